// Stand-in for the native media engine: decoders, frame handles and drawing for threaded playback.
using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	public static partial class MedullaMedia
	{
		/// <summary>
		/// True: the stand-in reads its formats without installed codecs.
		/// </summary>
		public static bool HasInstalledMediaFileImportService()
		{
			return true;
		}

		/// <summary>
		/// True: <see cref="MotionJpegAviWriter"/> writes the exports.
		/// </summary>
		public static bool HasInstalledMediaTranscoder()
		{
			return true;
		}

		/// <summary>
		/// A new decoder over the media's frames, independent of every other decoder, for use on
		/// one thread; null for no media.
		/// </summary>
		public static ComObject GetVidCpuFrameDecoderFromMedia( ComObject media )
		{
			FrameSource source = ( media == null ) ? null : media.Target as FrameSource;
			return ( source == null ) ? null : new ComObject( new FrameDecoder( source ), true );
		}

		/// <summary>
		/// The frame at a time as a handle to a 24-bit BGR bitmap, which the caller disposes; null
		/// for another format or when the frame cannot be read.
		/// </summary>
		public static ComObject GetVideoFrameFormDecoder( ComObject decoder, decimal seconds, Guid format )
		{
			FrameDecoder frameDecoder = ( decoder == null ) ? null : decoder.Target as FrameDecoder;
			if ( format != MediaParam.MediaFormat_BGR_UNIT8 || frameDecoder == null )
				return null;
			Bitmap bitmap = frameDecoder.CreateFrameBitmap( seconds );
			return ( bitmap == null ) ? null : new ComObject( bitmap, true );
		}

		/// <summary>
		/// The size and pixel aspect ratio of a frame handle.
		/// </summary>
		public static VideoFrameInfo GetVideoFrameInfo( ComObject frame )
		{
			Bitmap bitmap = ( frame == null ) ? null : frame.Target as Bitmap;
			return ( bitmap == null ) ? null : new VideoFrameInfo( bitmap.Size, frame.PixelAspectRatio );
		}

		/// <summary>
		/// Draws a frame stretched into a rectangle of a device context; every stand-in frame is
		/// progressive, so the mode changes nothing.
		/// </summary>
		public static void DrawBitmap( ComObject frame, DeinterlaceModeType mode, IntPtr hdc, Rectangle dest )
		{
			Bitmap bitmap = ( frame == null ) ? null : frame.Target as Bitmap;
			if ( bitmap == null )
				return;
			using ( Graphics g = Graphics.FromHdc( hdc ) )
			{
				g.DrawImage( bitmap, dest );
			}
		}
	}
}
