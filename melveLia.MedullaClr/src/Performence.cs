using System;
using System.Diagnostics;

namespace melveLia.pSystemClr
{
	/// <summary>
	/// A monotonic clock for timing playback; safe to read from any thread.
	/// </summary>
	public static class Performence
	{
		/// <summary>
		/// The time in seconds since an arbitrary fixed start.
		/// </summary>
		public static double PerformanceTime()
		{
			return Stopwatch.GetTimestamp() / (double)Stopwatch.Frequency;
		}
	}
}
