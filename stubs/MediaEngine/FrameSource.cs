// Stand-in for the native media engine: the frames of an opened media, decoded through System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The frames of an opened media as encoded images. It keeps no file open and no decoder
	/// state, so several decoders on several threads can read it at once.
	/// </summary>
	internal abstract class FrameSource : IMedia
	{
		public int FrameCount { get; protected set; }
		public Size Size { get; protected set; }
		public Rational FrameRate { get; protected set; }

		/// <summary>
		/// The encoded image of a frame (a JPEG, PNG, ... file's bytes).
		/// </summary>
		protected abstract byte[] ReadFrameData( int index );

		public VideoStreamInfo CreateStreamInfo()
		{
			TimeCode duration = new TimeCode( FrameCount * FrameRate.Den, FrameRate.Den, FrameRate.Num );
			return new VideoStreamInfo( Size, new Rational( 1, 1 ), FrameRate, false, duration, false, false );
		}

		/// <summary>
		/// The frame shown at a time: ⌊seconds·Num/Den + 0.001⌋ clamped to the frames, so an
		/// inexact time on the grid and the end time both find their frame.
		/// </summary>
		public int IndexAt( decimal seconds )
		{
			decimal index = Math.Floor( seconds * FrameRate.Num / FrameRate.Den + 0.001m );
			return (int)Math.Max( 0m, Math.Min( FrameCount - 1, index ) );
		}

		/// <summary>
		/// Decodes a frame into a new 24-bit bitmap of <see cref="Size"/>, scaling an image of
		/// another size.
		/// </summary>
		public Bitmap DecodeFrame( int index )
		{
			using ( MemoryStream stream = new MemoryStream( ReadFrameData( index ) ) )
			using ( Image image = Image.FromStream( stream ) )
			{
				return ToBitmap( image, Size );
			}
		}

		/// <summary>
		/// A new 24-bit bitmap of the given size holding the image.
		/// </summary>
		public static Bitmap ToBitmap( Image image, Size size )
		{
			Bitmap bitmap = new Bitmap( size.Width, size.Height, PixelFormat.Format24bppRgb );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				g.DrawImage( image, new Rectangle( Point.Empty, size ) );
			}
			return bitmap;
		}
	}
}
