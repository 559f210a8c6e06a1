using System;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The media interface of the media engine, asked for when a media handle is wrapped.
	/// </summary>
	[Guid( "3C9E2A71-5B4D-4E8F-A016-7D2B9C4E1F63" )]
	public interface IMedia
	{
	}
}
