using System;
using System.Globalization;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The media engine's functions: supported suffixes and SMPTE time code text here, decoding
	/// and drawing in the engine part.
	/// </summary>
	public static partial class MedullaMedia
	{
		/// <summary>
		/// How interlaced frames are shown.
		/// </summary>
		public enum DeinterlaceModeType
		{
			/// <summary>Only the top field.</summary>
			OnlyTopField,
			/// <summary>Both fields.</summary>
			BothFields
		}

		/// <summary>
		/// The suffixes of the readable media as "*.ext" entries joined by ';'.
		/// </summary>
		public static string MediaSuffixPattern
		{
			get { return "*.avi;*.bmp;*.gif;*.jpeg;*.jpg;*.png;*.tif;*.tiff"; }
		}

		/// <summary>
		/// One description/pattern pair for a file dialog filter.
		/// </summary>
		public static string MediaFileSuffixPattern
		{
			get { return "Media files|" + MediaSuffixPattern; }
		}

		/// <summary>
		/// "HH:MM:SS:FF", non-drop-frame, counting whole frames at the rounded frame rate;
		/// "--:--:--:--" for <see cref="TimeCode.Disabled"/>.
		/// </summary>
		public static string SmpteTimeCodeTextFrom( TimeCode tc )
		{
			if ( tc == TimeCode.Disabled )
				return "--:--:--:--";
			long fps = RoundFps( tc.Scale, tc.Step );
			long n = tc.FrameNumber;
			long seconds = n / fps;
			return String.Format( CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}:{3:00}",
			                      seconds / 3600, seconds / 60 % 60, seconds % 60, n % fps );
		}

		/// <summary>
		/// Reads "HH:MM:SS:FF" at the given frame rate into a time code on its grid. False, with
		/// <see cref="TimeCode.Disabled"/>, for text that is not four digit groups, for minutes,
		/// seconds or frames out of range, or for a rate of 0.
		/// </summary>
		public static bool TryParseSmpteTimeCode( out TimeCode tc, string text, Rational frameRate )
		{
			tc = TimeCode.Disabled;
			if ( text == null || frameRate.Num == 0 || frameRate.Den == 0 )
				return false;
			string[] parts = text.Split( ':' );
			if ( parts.Length != 4 )
				return false;
			long[] values = new long[ 4 ];
			for ( int i = 0; i < 4; i++ )
			{
				if ( parts[ i ].Length == 0 || parts[ i ].Length > 9 )
					return false;
				foreach ( char c in parts[ i ] )
				{
					if ( c < '0' || c > '9' )
						return false;
				}
				values[ i ] = long.Parse( parts[ i ], CultureInfo.InvariantCulture );
			}
			long fps = RoundFps( frameRate.Num, frameRate.Den );
			if ( values[ 1 ] >= 60 || values[ 2 ] >= 60 || values[ 3 ] >= fps )
				return false;
			long frames = ( ( values[ 0 ] * 60 + values[ 1 ] ) * 60 + values[ 2 ] ) * fps + values[ 3 ];
			tc = new TimeCode( frames * frameRate.Den, frameRate.Den, frameRate.Num );
			return true;
		}

		/// <summary>
		/// Frames per whole second for SMPTE text: num/den rounded, at least 1.
		/// </summary>
		private static long RoundFps( long num, long den )
		{
			if ( den == 0 )
				return 1;
			return Math.Max( 1L, (long)Math.Round( (decimal)num / den, MidpointRounding.AwayFromZero ) );
		}
	}
}
