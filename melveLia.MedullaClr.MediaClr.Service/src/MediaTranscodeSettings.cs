#region Using directives

using melveLia;

using System;
using System.Drawing;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The <c>MediaTranscodeSettings</c> hold what the encoder of one transcoding run needs: the quality profile,
	/// the container and the frame format of the written video.
	/// </summary>
	public class MediaTranscodeSettings
	{
		public MediaTranscodeSettings( MediaTranscodeProfile profile, String videoContainerFormat, Size frameSize, int pixelDepth )
		{
			this.Profile = profile;
			this.VideoContainerFormat = videoContainerFormat;
			this.FrameSize = frameSize;
			this.PixelDepth = pixelDepth;
		}

		/// <summary>
		/// Gets the quality profile.
		/// </summary>
		public MediaTranscodeProfile Profile { get; private set; }

		/// <summary>
		/// Gets the extension of the container written, ".avi" for Motion-JPEG AVI.
		/// </summary>
		public String VideoContainerFormat { get; private set; }

		/// <summary>
		/// Gets the frame size of the written video; <c>Size.Empty</c> keeps the source's frame size.
		/// </summary>
		public Size FrameSize { get; private set; }

		/// <summary>
		/// Gets the bits per pixel of the written frames: 24 for colour, 8 for grey.
		/// </summary>
		public int PixelDepth { get; private set; }
	}
}
