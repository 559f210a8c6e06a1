using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A point in time on a frame grid: the time is Value/Scale seconds and one frame lasts Step
	/// units. For a frame rate Num/Den the grid is Step = Den and Scale = Num, so 25 fps gives
	/// (v, 1, 25). A mutable value type: copies are independent.
	/// </summary>
	public struct TimeCode
	{
		/// <summary>
		/// No time at all ("no cut point"); equal only to itself.
		/// </summary>
		public static readonly TimeCode Disabled = new TimeCode( long.MinValue, 0, 0 );

		/// <summary>
		/// The first frame on the NTSC 29.97 fps grid.
		/// </summary>
		public static readonly TimeCode Ntsc2997Frame0 = new TimeCode( 0, 1001, 30000 );

		private long mValue;
		private readonly long mStep;
		private readonly long mScale;

		public TimeCode( long value, long step, long scale )
		{
			mValue = value;
			mStep = step;
			mScale = scale;
		}

		public long Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		/// <summary>
		/// The length of one frame in units of 1/Scale seconds.
		/// </summary>
		public long Step
		{
			get { return mStep; }
		}

		/// <summary>
		/// The units per second.
		/// </summary>
		public long Scale
		{
			get { return mScale; }
		}

		/// <summary>
		/// The time in seconds; 0 when Scale is 0.
		/// </summary>
		public decimal Time
		{
			get { return ( mScale == 0 ) ? 0m : (decimal)mValue / mScale; }
		}

		public double TimeDouble
		{
			get { return ( mScale == 0 ) ? 0.0 : (double)mValue / mScale; }
		}

		/// <summary>
		/// The length of one frame in seconds; 0 when Scale is 0.
		/// </summary>
		public double DurationDouble
		{
			get { return ( mScale == 0 ) ? 0.0 : (double)mStep / mScale; }
		}

		/// <summary>
		/// The number of the frame this time falls in; 0 when Step is 0.
		/// </summary>
		public long FrameNumber
		{
			get { return ( mStep == 0 ) ? 0 : mValue / mStep; }
		}

		/// <summary>
		/// A time code on the grid of a frame duration (the reciprocal of the frame rate).
		/// </summary>
		public static TimeCode From( long value, Rational frameDuration )
		{
			return new TimeCode( value, frameDuration.Num, frameDuration.Den );
		}

		public static TimeCode From( long value, long step, long scale )
		{
			return new TimeCode( value, step, scale );
		}

		/// <summary>
		/// The frame nearest to the given seconds (halves away from zero), on the grid of a frame
		/// duration; 10.01 s at 1/25 gives (250, 1, 25).
		/// </summary>
		public static TimeCode FromRoundSeconds( decimal seconds, Rational frameDuration )
		{
			decimal frames = Math.Round( seconds * frameDuration.Den / frameDuration.Num, MidpointRounding.AwayFromZero );
			return new TimeCode( (long)frames * frameDuration.Num, frameDuration.Num, frameDuration.Den );
		}

		/// <summary>
		/// True when value, step and scale are all equal, so the same time on another grid differs.
		/// </summary>
		public static bool ValueEquals( TimeCode a, TimeCode b )
		{
			return a.mValue == b.mValue && a.mStep == b.mStep && a.mScale == b.mScale;
		}

		public static bool operator ==( TimeCode a, TimeCode b )
		{
			return ValueEquals( a, b );
		}

		public static bool operator !=( TimeCode a, TimeCode b )
		{
			return !ValueEquals( a, b );
		}

		/// <summary>
		/// Compares the exact times, across grids: a.Value·b.Scale against b.Value·a.Scale.
		/// </summary>
		private static int CompareTime( TimeCode a, TimeCode b )
		{
			return ( (decimal)a.mValue * b.mScale ).CompareTo( (decimal)b.mValue * a.mScale );
		}

		public static bool operator <( TimeCode a, TimeCode b )
		{
			return CompareTime( a, b ) < 0;
		}

		public static bool operator >( TimeCode a, TimeCode b )
		{
			return CompareTime( a, b ) > 0;
		}

		public static bool operator <=( TimeCode a, TimeCode b )
		{
			return CompareTime( a, b ) <= 0;
		}

		public static bool operator >=( TimeCode a, TimeCode b )
		{
			return CompareTime( a, b ) >= 0;
		}

		public override bool Equals( object obj )
		{
			return ( obj is TimeCode ) && ValueEquals( this, (TimeCode)obj );
		}

		public override int GetHashCode()
		{
			return mValue.GetHashCode() ^ ( mStep.GetHashCode() * 31 ) ^ ( mScale.GetHashCode() * 961 );
		}
	}
}
