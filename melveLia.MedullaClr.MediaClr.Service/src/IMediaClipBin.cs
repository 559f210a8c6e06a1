#region Using directives

using melveLia;

using System;

#endregion

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// The <c>IMediaClipBin</c> interface interacts with the <c>MediaClipService</c> to handle the <see cref="MediaClip"/> <c>BinClips</c> and <c>SelectedClips</c> collections.
    /// </summary>
    public interface IMediaClipBin
    {
        /// <summary>
        /// Raised when the bin's clip set changes as a whole, as opposed to BinClipAdded and
        /// BinClipRemoved for single clips.
        /// </summary>
        event EventHandler BinClipsChanged;
        event EventHandler SelectedClipsChanged;
        event EventHandler CaretClipChanged;
        /// <summary>
        /// Carries the clip whose property changed, so handlers need not scan the collections.
        /// </summary>
        event EventHandler<MediaClipEventArgs> ClipPropertyChanged;
        event EventHandler<MediaClipEventArgs> BinClipAdded;
        event EventHandler<MediaClipEventArgs> BinClipRemoved;

        /// <summary>
        /// Gets the <see cref="MediaClip"/> bin clips.
        /// </summary>
        IMediaClipCollection BinClips { get; }

        /// <summary>
        /// Gets the <see cref="MediaClip"/> selected clips.
        /// </summary>
        IMediaClipCollection SelectedClips { get; }

        /// <summary>
        /// Gets the caret <see cref="MediaClip"/> for selected clips (i.e. the edit clip) or <c>null</c>..
        /// </summary>
        MediaClip CaretClip { get; set; }
    }
}
