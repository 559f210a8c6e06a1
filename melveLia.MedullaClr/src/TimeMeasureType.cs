using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The unit in which times are shown.
	/// </summary>
	public enum TimeMeasureType
	{
		/// <summary>SMPTE time codes, HH:MM:SS:FF.</summary>
		TimeCodes
	}
}
