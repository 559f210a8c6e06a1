#region Using directives

using melveLia;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;

using System;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// The <c>IMediaClipCollection</c> interface provides an interface to manage an <see cref="MediaClip"/> collection.
    /// </summary>
    /// <seealso cref="IContainerCollection{T}"/>
    public interface IMediaClipCollection : IContainerCollection<MediaClip>
    {
        /// <summary>
        /// Gets a <see cref="MediaClip"/> in this collection by the given file name.
        /// </summary>
        MediaClip FindByFileName(String fileName);

        /// <summary>
        /// Determines whether a <see cref="MediaClip"/> with the given file name exits in this collection.
        /// </summary>
        Boolean ContainsFileName(String fileName);

        /// <summary>
        /// Gets a <see cref="MediaClip"/> in this collection by the given GID.
        /// </summary>
        MediaClip FindByGID(Guid gid);

        /// <summary>
        /// Determines whether a <see cref="MediaClip"/> with the given GID exits in this collection.
        /// </summary>
        Boolean ContainsGID(Guid gid);
    }

    /// <summary>
    /// The <c>MediaTranscodeProfile</c> enumeration sets media transcoding profiles.
    /// </summary>
    public enum MediaTranscodeProfile
    {
        /// <summary>
        /// Medium is declared first and so is 0, the default value of an unassigned profile field;
        /// the order of the levels is not by quality.
        /// </summary>
        Medium,
        Low,
        High,
        /// <summary>
        /// Unknown is pinned to -1 so that it stays out of the 0-based range of the real profiles.
        /// </summary>
        Unknown = -1
    }
}
