#region Using directives

using melveLia;

using System.Windows.Forms;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// The <c>IMediaProjectExt</c> provides an interface to handle <see cref="MediaClip"/> instances.
    /// </summary>
    public interface IMediaProjectExt
    {
        /// <summary>
        /// Exposes the project's clips through the same collection contract as the bin, so lookup
        /// by file name and GID works the same way in both.
        /// </summary>
        IMediaClipCollection Clips { get; }
    }
}
