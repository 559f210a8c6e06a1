using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Names the clip an event is about and, for a property change, which property changed.
	/// </summary>
	public class MediaClipEventArgs : EventArgs
	{
		public MediaClipEventArgs( MediaClip clip )
			: this( clip, null )
		{
		}

		public MediaClipEventArgs( MediaClip clip, string propertyName )
		{
			Clip = clip;
			PropertyName = propertyName;
		}

		public MediaClip Clip { get; private set; }

		/// <summary>
		/// "VideoStream", "TimeRange", "FileName" or "Status"; null when no property is meant.
		/// </summary>
		public string PropertyName { get; private set; }
	}
}
