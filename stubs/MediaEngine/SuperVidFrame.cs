// Stand-in for the native media engine: one decoded frame held as a bitmap.
using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A decoded frame; it owns its bitmap.
	/// </summary>
	public class SuperVidFrame : ISuperVidFrame
	{
		private readonly Bitmap mBitmap;

		public SuperVidFrame( Bitmap frame, Rational pixelAspectRatio )
		{
			mBitmap = frame;
			Frame = new ComObject( frame, true );
			Frame.PixelAspectRatio = pixelAspectRatio;
			VideoFrameInf = new VideoFrameInfo( frame.Size, pixelAspectRatio );
		}

		public VideoFrameInfo VideoFrameInf { get; private set; }

		public ComObject Frame { get; private set; }

		/// <summary>
		/// A copy of the frame; every stand-in frame is progressive, so the mode changes nothing.
		/// </summary>
		public Bitmap CreateBitmap( MedullaMedia.DeinterlaceModeType mode )
		{
			return mBitmap.Clone( new Rectangle( Point.Empty, mBitmap.Size ), mBitmap.PixelFormat );
		}

		public void Close()
		{
			Frame.Dispose();
		}
	}
}
