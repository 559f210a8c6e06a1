using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The size and pixel aspect ratio of one decoded frame.
	/// </summary>
	public class VideoFrameInfo
	{
		public VideoFrameInfo( Size size, Rational pixelAspectRatio )
		{
			Size = size;
			PixelAspectRatio = pixelAspectRatio;
		}

		public Size Size { get; private set; }
		public Rational PixelAspectRatio { get; private set; }
	}
}
