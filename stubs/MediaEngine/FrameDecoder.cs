// Stand-in for the native media engine: a frame decoder that keeps its last decoded frame.
using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Decodes frames of one source for one thread, keeping the last frame because the same time
	/// is asked for on every paint.
	/// </summary>
	internal class FrameDecoder : IDisposable
	{
		private readonly FrameSource mSource;
		private Bitmap mLast;
		private int mLastIndex = -1;

		public FrameDecoder( FrameSource source )
		{
			mSource = source;
		}

		public FrameSource Source
		{
			get { return mSource; }
		}

		/// <summary>
		/// A new bitmap of the frame at a time, or null when it cannot be read.
		/// </summary>
		public Bitmap CreateFrameBitmap( decimal seconds )
		{
			lock ( this )
			{
				try
				{
					int index = mSource.IndexAt( seconds );
					if ( mLast == null || index != mLastIndex )
					{
						Dispose();
						mLast = mSource.DecodeFrame( index );
						mLastIndex = index;
					}
					return mLast.Clone( new Rectangle( Point.Empty, mLast.Size ), mLast.PixelFormat );
				}
				catch ( Exception )
				{
					return null;
				}
			}
		}

		public void Dispose()
		{
			if ( mLast != null )
				mLast.Dispose();
			mLast = null;
		}
	}
}
