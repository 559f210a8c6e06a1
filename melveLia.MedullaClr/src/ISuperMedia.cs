using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// An opened media: its path, its video stream and its frames.
	/// </summary>
	public interface ISuperMedia
	{
		/// <summary>
		/// Exactly the path the media was opened from.
		/// </summary>
		string Path { get; }

		/// <summary>
		/// The facts of the video stream; null when the media has no video.
		/// </summary>
		VideoStreamInfo VideoStreamInf { get; }

		/// <summary>
		/// The handle of the media engine; null once the media is closed.
		/// </summary>
		object Media { get; }

		/// <summary>
		/// The frame shown at the given time, or null when it cannot be read. The caller closes it.
		/// </summary>
		ISuperVidFrame GetDisplayVideoFrame( decimal seconds );

		/// <summary>
		/// Releases the media; frames obtained earlier stay usable. Calling it again does nothing.
		/// </summary>
		void Close();
	}
}
