using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Fixed ids of the camera profiles and of the rolling-shutter modes.
	/// </summary>
	public static class MercalliParam
	{
		/// <summary>
		/// The camera profile for any camera; its values are those a new <c>DeshakeSettings</c> holds.
		/// </summary>
		public static readonly Guid Profile_SmartUniversal = new Guid( "3D7A1E52-6B0C-4F8E-A1D4-5C92E7B30F01" );

		/// <summary>
		/// Rolling-shutter mode on: the skew is measured by the analysis and corrected.
		/// </summary>
		public static readonly Guid RollingShutter_RS = new Guid( "3D7A1E52-6B0C-4F8E-A1D4-5C92E7B30F10" );

		/// <summary>
		/// Rolling-shutter mode off: no skew is measured or corrected.
		/// </summary>
		public static readonly Guid RollingShutter_Off = new Guid( "3D7A1E52-6B0C-4F8E-A1D4-5C92E7B30F11" );
	}
}
