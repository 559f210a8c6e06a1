#region Using directives

using melveLia;

using System;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The <c>MediaClipMonolithicTranscoder</c> writes the clips of one transcoding run into one combined file;
	/// each clip's <see cref="MediaClipTranscoder"/> gets it and appends its frames to it.
	/// </summary>
	public class MediaClipMonolithicTranscoder : IDisposable
	{
		public MediaClipMonolithicTranscoder()
		{
		}

		/// <summary>
		/// Releases all resources associated with this <c>MediaClipMonolithicTranscoder</c> instance.
		/// </summary>
		public virtual void Dispose()
		{
			// Overwrite...
		}

		/// <summary>
		/// Begins the combined file, before the first clip.
		/// </summary>
		public virtual void Begin()
		{
			// Overwrite...
		}

		/// <summary>
		/// Finishes the combined file, after the last clip.
		/// </summary>
		public virtual void Finish()
		{
			// Overwrite...
		}

		/// <summary>
		/// Aborts the combined file, when the run is stopped or fails.
		/// </summary>
		public virtual void Abort()
		{
			// Overwrite...
		}
	}
}
