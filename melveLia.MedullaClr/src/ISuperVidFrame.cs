using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// One decoded video frame.
	/// </summary>
	public interface ISuperVidFrame
	{
		/// <summary>
		/// A new bitmap of the frame, which the caller disposes.
		/// </summary>
		Bitmap CreateBitmap( MedullaMedia.DeinterlaceModeType mode );

		VideoFrameInfo VideoFrameInf { get; }

		/// <summary>
		/// The engine's handle of the frame, for <c>MedullaMedia.DrawBitmap</c>; owned by the frame.
		/// </summary>
		ComObject Frame { get; }

		/// <summary>
		/// Frees the frame; calling it again does nothing.
		/// </summary>
		void Close();
	}
}
