#region Using directives

using melveLia;

using System;
using System.Windows.Forms;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// The <c>IMediaExportClipRequest</c> interface provides an interface to handle an export clip request.
    /// </summary>
    public interface IMediaExportClipRequest
    {
        /// <summary>
        /// Determines whether the given source clip needs to be transcoded depending on the given target clip.
        /// </summary>
        Boolean TranscodeRequired(MediaClip sourceClip, MediaClip targetClip);

        /// <summary>
        /// Prepares the clip which will be assigned to the export bin.
        /// </summary>
        MediaClip NewTranscodeTargetClipFrom(MediaClip sourceClip, String targetFileName);

        /// <summary>
        /// Performs post transcoding operations.
        /// </summary>
        void TranscodeFinished(MediaClip sourceClip, MediaClip targetClip);

        /// <summary>
        /// Sets export clip identity.
        /// </summary>
        void SetExportIdentity(Guid key, Byte[] identityData, String comment);
    }
}
