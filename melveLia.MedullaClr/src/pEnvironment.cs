using System;

namespace melveLia.pSystemClr
{
	/// <summary>
	/// Facts about the machine the program runs on.
	/// </summary>
	public static class pEnvironment
	{
		/// <summary>
		/// True on a 64-bit operating system.
		/// </summary>
		public static bool Is64BitOperatingSystem
		{
			get { return Environment.Is64BitOperatingSystem; }
		}
	}
}
