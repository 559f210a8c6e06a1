#region Using directives

using melveLia;
using melveLia.pSystemClr.ContainerClr;

using System;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The <c>MediaClipCollection</c> holds the <see cref="MediaClip"/> instances of a bin, with lookup by file name and GID.
	/// </summary>
	public class MediaClipCollection : ContainerCollection<MediaClip>, IMediaClipCollection
	{
		/// <summary>
		/// Gets the first <see cref="MediaClip"/> whose file name equals the given one (ordinal), or <c>null</c>.
		/// </summary>
		public MediaClip FindByFileName( String fileName )
		{
			if ( String.IsNullOrEmpty( fileName ) )
				return null;

			foreach ( MediaClip clip in this )
			{
				if ( String.Equals( clip.FileName, fileName, StringComparison.Ordinal ) )
					return clip;
			}
			return null;
		}

		public Boolean ContainsFileName( String fileName )
		{
			return FindByFileName( fileName ) != null;
		}

		/// <summary>
		/// Gets the <see cref="MediaClip"/> with the given GID, or <c>null</c>.
		/// </summary>
		public MediaClip FindByGID( Guid gid )
		{
			foreach ( MediaClip clip in this )
			{
				if ( clip.GID == gid )
					return clip;
			}
			return null;
		}

		public Boolean ContainsGID( Guid gid )
		{
			return FindByGID( gid ) != null;
		}
	}
}
