/*
 * Shows the clips of one media bin in an owner-drawn list view in virtual mode and keeps the list
 * and the bin in step both ways. UpdateClipsLinking picks the bin from ExportBinService or
 * MediaBinService according to ClipsLinkedTo. Setting MediaClipBin moves the bin's event handlers
 * to the new bin, and those handlers resize, redraw or reselect the list. Rows are built on demand
 * in RetrieveVirtualItem from BinClips, so a row index is always an index into BinClips.
 * DisableNotifyCount is raised while the control itself changes the bin or the list selection, so
 * the resulting events are not echoed back. Between BeginInit and EndInit, property setters skip
 * all updating, and EndInit does the linking once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class MediaBinListViewControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Chooses which bin the list shows, evaluated in UpdateClipsLinking; both Auto values fall
        /// back to MediaBinService when no ExportBinService is set.
        /// </summary>
        public enum BinClipLinking
        {
            AutoSourceClips,
            AutoTargetClips,
            OnlyBinServiceClips
        }

        /// <summary>
        /// The designer texts of the column headers are replaced by localized strings; no bin is
        /// linked here, which happens in the setters or in EndInit.
        /// </summary>
        public MediaBinListViewControl()
        {
            InitializeComponent();
            fileNameColumnHeader.Text = Localize.Txt_Status_Name_7422BD323035441BA283237680AD7490;
            pathColumnHeader.Text = Localize.Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3;
            vidSizeColumnHeader.Text = Localize.Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65;
            vidDurationColumnHeader.Text = Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888;
            vidRateColumnHeader.Text = Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755;
            parColumnHeader.Text = Localize.Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A;
        }

        /// <summary>
        /// PrvDisposing is set first so the setters below skip UpdateClipsLinking and
        /// UpdateListViewItems; setting the bin and the export service to null detaches this
        /// control's handlers from their events.
        /// </summary>
        private void PrvDispose()
        {
            PrvDisposing = true;
            MediaBinService = null;
            MediaClipBin = null;
            ExportBinService = null;
            ExportClipRequest = null;
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Until EndInit, setters whose updates check Initialized and the bin event handlers skip
        /// their work, so designer code can set properties in any order.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// Linking and list size are computed once here, after all properties are set; in
        /// DesignMode the services are left untouched.
        /// </summary>
        public void EndInit()
        {
            Initialized = true;
            if (!DesignMode)
            {
                UpdateClipsLinking();
                UpdateListViewItems();
            }
        }

        #endregion

        /// <summary>
        /// Used directly for OnlyBinServiceClips, as fallback for the Auto modes, and as the bin
        /// that dropped files are added to.
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        [DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent MediaBinService
        {
            get
            {
                return mMediaBinService;
            }
            set
            {
                if (mMediaBinService != value)
                {
                    mMediaBinService = value;
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateClipsLinking();
                    }
                }
            }
        }

        /// <summary>
        /// Normally set by UpdateClipsLinking rather than by users, hence hidden from the designer.
        /// The old bin's handlers are removed before the new bin's are added, so at most one bin
        /// drives the list; removing with a new delegate works because delegates compare by target
        /// and method.
        /// </summary>
        [Browsable (false ),DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden )]
        public IMediaClipBin MediaClipBin
        {
            get
            {
                return mMediaClipBin;
            }
            set
            {
                if (mMediaClipBin != value)
                {
                    if (mMediaClipBin != null)
                    {
                        mMediaClipBin.BinClipsChanged -= new EventHandler(mMediaClipBin_BinClipsChanged);
                        mMediaClipBin.SelectedClipsChanged -= new EventHandler(mMediaClipBin_SelectedClipsChanged);
                        mMediaClipBin.CaretClipChanged -= new EventHandler(mMediaClipBin_CaretClipChanged);
                        mMediaClipBin.ClipPropertyChanged -= new EventHandler<MediaClipEventArgs>(mMediaClipBin_ClipPropertyChanged);
                    }
                    mMediaClipBin = value;
                    if (mMediaClipBin != null)
                    {
                        mMediaClipBin.BinClipsChanged += new EventHandler(mMediaClipBin_BinClipsChanged);
                        mMediaClipBin.SelectedClipsChanged += new EventHandler(mMediaClipBin_SelectedClipsChanged);
                        mMediaClipBin.CaretClipChanged += new EventHandler(mMediaClipBin_CaretClipChanged);
                        mMediaClipBin.ClipPropertyChanged += new EventHandler<MediaClipEventArgs>(mMediaClipBin_ClipPropertyChanged);
                    }
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateListViewItems();
                    }
                }
            }
        }

        /// <summary>
        /// The four bin handlers below do nothing while DisableNotifyCount is above zero, that is
        /// while this control is itself changing the bin, and before EndInit.
        /// </summary>
        void mMediaClipBin_ClipPropertyChanged(object sender, MediaClipEventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                // Only the row of the changed clip is redrawn.
                UpdateClipItem(e.Clip);
            }
        }

        void mMediaClipBin_CaretClipChanged(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                UpdateListViewCaret();
            }
        }

        void mMediaClipBin_SelectedClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                UpdateListViewSelection();
            }
        }

        void mMediaClipBin_BinClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                UpdateListViewItems();
            }
        }

        /// <summary>
        /// When set, the Auto modes link to its source or target bin. ExportClipRequest follows the
        /// service: it is cleared only if it was the old service, and taken from the new service
        /// only if empty, so a request assigned from elsewhere is kept.
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        [DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
        public MediaExportBinServiceComponent ExportBinService
        {
            get
            {
                return mExportBinService;
            }
            set
            {
                if (mExportBinService != value)
                {
                    if (mExportBinService != null)
                    {
                        // This check runs before mExportBinService is replaced, while it still
                        // names the old service.
                        if (ExportClipRequest == mExportBinService)
                        {
                            ExportClipRequest = null;
                        }
                        mExportBinService.SourceClipsChanged -= new EventHandler(mExportBinService_SourceClipsChanged);
                        mExportBinService.TargetClipsChanged -= new EventHandler(mExportBinService_TargetClipsChanged);
                        mExportBinService.TranscodeRequiredChanged -= new EventHandler(mExportBinService_TranscodeRequiredChanged);
                    }
                    mExportBinService = value;
                    if (mExportBinService != null)
                    {
                        if (ExportClipRequest == null)
                        {
                            ExportClipRequest = mExportBinService;
                        }
                        mExportBinService.SourceClipsChanged += new EventHandler(mExportBinService_SourceClipsChanged);
                        mExportBinService.TargetClipsChanged += new EventHandler(mExportBinService_TargetClipsChanged);
                        mExportBinService.TranscodeRequiredChanged += new EventHandler(mExportBinService_TranscodeRequiredChanged);
                    }
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateClipsLinking();
                    }
                }
            }
        }

        /// <summary>
        /// Row colors depend on TranscodeRequired only in the two transcode styles, so only those
        /// redraw; all rows are redrawn because RetrieveVirtualItem recomputes each row's color.
        /// </summary>
        void mExportBinService_TranscodeRequiredChanged(object sender, EventArgs e)
        {
            if ((Style == MediaBinListViewStyle.TranscodeSource) || (Style == MediaBinListViewStyle.TranscodeTarget))
            {
                if (Initialized && !PrvDisposing && !DesignMode)
                {
                    RedrawItems();
                }
            }
        }

        /// <summary>
        /// A replaced source or target bin is picked up by relinking, since UpdateClipsLinking
        /// reads SourceMediaBin and TargetMediaBin anew.
        /// </summary>
        void mExportBinService_TargetClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && !PrvDisposing && !DesignMode)
            {
                UpdateClipsLinking();
            }
        }

        void mExportBinService_SourceClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && !PrvDisposing && !DesignMode)
            {
                UpdateClipsLinking();
            }
        }

        /// <summary>
        /// Changing the mode relinks at once unless initialization is pending, the control is
        /// disposing, or it runs in the designer.
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        [DefaultValue(typeof(BinClipLinking), "AutoSourceClips")]
        public BinClipLinking ClipsLinkedTo
        {
            get
            {
                return mClipsLinkedTo;
            }
            set
            {
                if (mClipsLinkedTo != value)
                {
                    mClipsLinkedTo = value;
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateClipsLinking();
                    }
                }
            }
        }

        /// <summary>
        /// Queried by ApplyStyleLVI for TranscodeRequired; null turns transcode coloring off.
        /// Assigning it does not redraw the list.
        /// </summary>
        [Browsable (false ),DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden )]
        [System.ComponentModel.Category("Request")]
        public IMediaExportClipRequest ExportClipRequest
        {
            get
            {
                return mExportClipRequest;
            }
            set
            {
                if (mExportClipRequest != value)
                {
                    mExportClipRequest = value;
                }
            }
        }

        /// <summary>
        /// Decides the row coloring in ApplyStyleLVI; the setter only invalidates the control.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [DefaultValue(typeof(MediaBinListViewStyle), "Standard")]
        public MediaBinListViewStyle Style
        {
            get
            {
                return mStyle;
            }
            set
            {
                if (mStyle != value)
                {
                    mStyle = value;
                    if (Initialized && !PrvDisposing)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Applied at once through UpdateSelecting, without the Initialized check the other setters
        /// use.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [DefaultValue(typeof(MediaBinListViewSelecting), "None")]
        public MediaBinListViewSelecting Selecting
        {
            get
            {
                return mSelecting;
            }
            set
            {
                if (mSelecting != value)
                {
                    mSelecting = value;
                    UpdateSelecting();
                }
            }
        }

        /// <summary>
        /// Checked by the Delete key handler and by both label edit handlers; setting it causes no
        /// redraw.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [DefaultValue(typeof(bool), "false")]
        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                mReadOnly = value;
            }
        }

        private bool mAllowRename = false;

        /// <summary>
        /// True and not ReadOnly: the name cell can be edited, which renames the clip's file within its
        /// folder.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [DefaultValue(typeof(bool), "false")]
        public bool AllowRename
        {
            get
            {
                return mAllowRename;
            }
            // Handlers are added or removed only when the value actually changes, so they are
            // never attached twice.
            set
            {
                if (mAllowRename != value)
                {
                    mAllowRename = value;
                    mListView.LabelEdit = value;
                    if (value)
                    {
                        mListView.BeforeLabelEdit += new LabelEditEventHandler(listView_BeforeLabelEdit);
                        mListView.AfterLabelEdit += new LabelEditEventHandler(listView_AfterLabelEdit);
                    }
                    else
                    {
                        mListView.BeforeLabelEdit -= new LabelEditEventHandler(listView_BeforeLabelEdit);
                        mListView.AfterLabelEdit -= new LabelEditEventHandler(listView_AfterLabelEdit);
                    }
                }
            }
        }

        /// <summary>
        /// Stopped before the list deletes, renames or adds clips.
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        [DefaultValue(typeof(MediaPlaybackComponent), "null")]
        public MediaPlaybackComponent MediaPlayback { get; set; }

        /// <summary>
        /// Used as row color in the TranscodeTarget style for clips whose TranscodeRequired is
        /// true; setting it does not redraw.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [Description("Z.B. für einen nicht mehr gültigen Target-Clip")]
        [DefaultValue(typeof(System.Drawing.Color), "Gray")]
        public Color GrayTextColor
        {
            get
            {
                return mGrayTextColor;
            }
            set
            {
                mGrayTextColor = value;
            }
        }

        /// <summary>
        /// Used as row color in the TranscodeSource style for clips whose TranscodeRequired is
        /// true; setting it does not redraw.
        /// </summary>
        [System.ComponentModel.Category("PStyle")]
        [Description("Z.B. für einen Source-Clip, der noch zu berechnen ist")]
        [DefaultValue(typeof(System.Drawing.Color), "DarkRed")]
        public Color ExportTextColor
        {
            get
            {
                return mExportTextColor;
            }
            set
            {
                mExportTextColor = value;
            }
        }


        /// <summary>
        /// Declared without override, so it hides the inherited property and forwards to the inner
        /// list view rather than the control itself.
        /// </summary>
        [System.ComponentModel.Category("Style")]
        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return mListView.ForeColor;
            }
            set
            {
                mListView.ForeColor = value;
            }
        }

        [System.ComponentModel.Category("Style")]
        [DefaultValue(typeof(System.Drawing.Color), "White")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return mListView.BackColor;
            }
            set
            {
                mListView.BackColor = value;
            }
        }

        /// <summary>
        /// Null when no bin is linked; every row index used in this control is an index into this
        /// collection.
        /// </summary>
        [Browsable (false )]
        public IMediaClipCollection BinClips
        {
            get
            {
                if (MediaClipBin != null)
                {
                    return MediaClipBin.BinClips;
                }
                return null;
            }
        }

        [Browsable (false )]
        public IMediaClipCollection SelectedClips
        {
            get
            {
                if (MediaClipBin != null)
                {
                    return MediaClipBin.SelectedClips;
                }
                return null;
            }
        }

        /// <summary>
        /// Setting the caret without a linked bin is silently ignored.
        /// </summary>
        [Browsable (false ),DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden )]
        public MediaClip CaretClip
        {
            get
            {
                if (MediaClipBin != null)
                {
                    return MediaClipBin.CaretClip;
                }
                return null;
            }
            set
            {
                if (MediaClipBin != null)
                {
                    MediaClipBin.CaretClip = value;
                }
            }
        }




        /// <summary>
        /// For example a 1920 by 1080 interlaced stream gives "1920x1080i"; clips without video
        /// stream info give an empty cell.
        /// </summary>
        private string GetText_VidSize(MediaClip clip)
        {
            if (clip.VideoStreamInf == null)
            {
                return "";
            }
            return string.Format("{0}x{1}{2}", clip.VideoStreamInf.Size.Width, clip.VideoStreamInf.Size.Height, clip.VideoStreamInf.Interlaced ? "i" : "p");
        }

        private string GetText_VidDuration(MediaClip clip)
        {
            if (clip.VideoStreamInf == null)
            {
                return "";
            }
            return MedullaMedia.SmpteTimeCodeTextFrom(clip.VideoStreamInf.Duration);
        }

        /// <summary>
        /// The rate is formatted with three decimals, for example 29.97003 gives "29.970".
        /// </summary>
        private string GetText_VidRate(MediaClip clip)
        {
            if (clip.VideoStreamInf == null)
            {
                return "";
            }
            return string.Format("{0}", clip.VideoStreamInf.FrameRate.Rate.ToString("0.000"));
        }

        private string GetText_PAR(MediaClip clip)
        {
            if (clip.VideoStreamInf == null)
            {
                return "";
            }
            return string.Format("{0}", clip.VideoStreamInf.PixelAspectRatio.Rate.ToString("0.000"));
        }

        private string GetText_CutIn(MediaClip clip)
        {
            return MedullaMedia.SmpteTimeCodeTextFrom(clip.CutInTimeCode);
        }

        private string GetText_CutOut(MediaClip clip)
        {
            return MedullaMedia.SmpteTimeCodeTextFrom(clip.CutOutTimeCode);
        }

        /// <summary>
        /// Sub-items are added in the designer's column order: name, folder, resolution, duration,
        /// rate, PAR. Tag holds the clip for ItemSelectionChanged, and Checked mirrors
        /// clip.Selected.
        /// </summary>
        private ListViewItem MakeLVI(MediaClip clip)
        {
            ListViewItem result = new ListViewItem(Path.GetFileName(clip.FileName));
            result.Tag = clip;
            result.Checked = clip.Selected;
            result.SubItems.Add(Path.GetDirectoryName(clip.FileName));
            result.SubItems.Add(GetText_VidSize(clip));
            result.SubItems.Add(GetText_VidDuration(clip));
            result.SubItems.Add(GetText_VidRate(clip));
            result.SubItems.Add(GetText_PAR(clip));
            return result;
        }

        /// <summary>
        /// Offline clips are shown in italics. In the transcode styles the item color is applied to
        /// all sub-items, so the whole row takes the color; the Standard style leaves colors alone.
        /// </summary>
        private void ApplyStyleLVI(ListViewItem lvi, MediaClip clip)
        {
            if (clip.Status == MediaClip.StatusType.Offline)
            {
                lvi.Font = new Font(this.Font, FontStyle.Italic);
            }
            if (this.ExportClipRequest != null)
            {
                switch (Style)
                {
                    case MediaBinListViewStyle.TranscodeSource:
                        {
                            lvi.UseItemStyleForSubItems = true;
                            if (ExportClipRequest.TranscodeRequired(clip, null))
                            {
                                lvi.ForeColor = ExportTextColor;
                            }
                            break;
                        }
                    case MediaBinListViewStyle.TranscodeTarget:
                        {
                            lvi.UseItemStyleForSubItems = true;
                            if (ExportClipRequest.TranscodeRequired(clip, null))
                            {
                                lvi.ForeColor = GrayTextColor;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The default branch handles values outside the enum like AutoSourceClips. Assigning
        /// MediaClipBin resizes the list through its setter only when the bin actually changes.
        /// </summary>
        private void UpdateClipsLinking()
        {
            switch (ClipsLinkedTo)
            {
                case BinClipLinking.AutoSourceClips:
                    {
                        if (ExportBinService != null)
                        {
                            MediaClipBin = ExportBinService.SourceMediaBin;
                        }
                        else
                        {
                            MediaClipBin = MediaBinService;
                        }
                        break;
                    }
                case BinClipLinking.AutoTargetClips:
                    {
                        if (ExportBinService != null)
                        {
                            MediaClipBin = ExportBinService.TargetMediaBin;
                        }
                        else
                        {
                            MediaClipBin = MediaBinService;
                        }
                        break;
                    }
                case BinClipLinking.OnlyBinServiceClips:
                    {
                        MediaClipBin = MediaBinService;
                        break;
                    }
                default:
                    {
                        if (ExportBinService != null)
                        {
                            MediaClipBin = ExportBinService.SourceMediaBin;
                        }
                        else
                        {
                            MediaClipBin = MediaBinService;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Values other than Checkbox turn the list view's check boxes off.
        /// </summary>
        private void UpdateSelecting()
        {
            switch (Selecting)
            {
                case MediaBinListViewSelecting.None:
                    {
                        mListView.CheckBoxes = false;
                        break;
                    }
                case MediaBinListViewSelecting.Checkbox:
                    {
                        mListView.CheckBoxes = true;
                        break;
                    }
                default:
                    {
                        mListView.CheckBoxes = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the clip is changed; repainting the row is up to the caller.
        /// </summary>
        private void ToggleCheck(MediaClip clip)
        {
            clip.Selected = !clip.Selected;
        }

        private void ToggleCheck(int itemIndex)
        {
            ToggleCheck(BinClips[itemIndex]);
        }

        /// <summary>
        /// In virtual mode only the row count is set; rows are fetched later through
        /// RetrieveVirtualItem.
        /// </summary>
        private void UpdateListViewItems()
        {
            if (BinClips == null)
            {
                mListView.VirtualListSize = 0;
            }
            else
            {
                mListView.VirtualListSize = BinClips.Count;
            }
        }

        /// <summary>
        /// A clip's selection is shown as the check state of its row, built in MakeLVI, so a full
        /// redraw refreshes it.
        /// </summary>
        private void UpdateListViewSelection()
        {
            DisableNotifyCount++;
            if (BinClips != null)
            {
                RedrawItems();
            }
            DisableNotifyCount--;
        }

        /// <summary>
        /// Makes the list selection follow the bin's caret. The row count is set again first so the
        /// caret's index lies in range. Examples: caret on row 7 with row 3 selected gives a
        /// selection of only row 7; caret on row 3 with row 3 selected changes nothing; with rows 2
        /// and 5 selected the selection is only cleared; no caret clears it. The counter keeps
        /// ItemSelectionChanged from setting the caret back.
        /// </summary>
        internal void UpdateListViewCaret()
        {
            DisableNotifyCount++;
            if (BinClips != null)
            {
                IMediaClipCollection clcol = SelectedClips;
                if (clcol != null)
                {
                    mListView.VirtualListSize = BinClips.Count;
                    mListView.BeginUpdate();
                    if (CaretClip == null)
                    {
                        mListView.SelectedIndices.Clear();
                    }
                    else
                    {
                        int itemIndex = BinClips.IndexOf(CaretClip);
                        if (mListView.SelectedIndices.Count > 1)
                        {
                            mListView.SelectedIndices.Clear();
                        }
                        else if (mListView.SelectedIndices.Count != 1 || mListView.SelectedIndices[0] != itemIndex)
                        {
                            mListView.SelectedIndices.Clear();
                            mListView.SelectedIndices.Add(itemIndex);
                        }
                    }
                    mListView.EndUpdate();
                }
            }
            DisableNotifyCount--;
        }

        /// <summary>
        /// Redraws only the row at the clip's index in BinClips.
        /// </summary>
        private void UpdateClipItem(MediaClip clip)
        {
            if (BinClips != null)
            {
                int itemIndex = BinClips.IndexOf(clip);
                mListView.RedrawItems(itemIndex, itemIndex, true);
                    
            }
        }

        /// <summary>
        /// The empty list is skipped because 0 to -1 is no valid item range.
        /// </summary>
        internal void RedrawItems()
        {
            if (mListView.VirtualListSize > 0)
            {
                mListView.RedrawItems(0, mListView.VirtualListSize - 1, true);
            }
        }

        /// <summary>
        /// Row indices are copied into a clip list first, so the clips can be removed after
        /// enumeration has finished.
        /// </summary>
        private List<MediaClip> GetLVSelectedClips()
        {
            List<MediaClip> result = new List<MediaClip>();
            foreach (int itemIndex in mListView.SelectedIndices)
            {
                result.Add(BinClips[itemIndex]);
            }
            return result;
        }

        internal void PerformDelete()
        {
            StopPlayback();
            // The counter is raised so that BinClipsChanged, CaretClipChanged and similar events
            // raised by the removal and by the caret change are ignored. The list is then resized
            // once, by UpdateListViewItems, instead of from each notification; before the new
            // selection is set, since a resize may clear it.
            DisableNotifyCount++;
            mListView.BeginUpdate();
            BinClips.RemoveRange(GetLVSelectedClips());
            UpdateListViewItems();
            mListView.SelectedIndices.Clear();
            // After removal the last remaining clip becomes selected and the caret; for example
            // deleting rows 1 and 3 of five clips leaves three and selects row 2. An emptied bin
            // leaves nothing selected.
            if (BinClips.Count > 0)
            {
                mListView.SelectedIndices.Add(BinClips.Count - 1);
                CaretClip = BinClips[BinClips.Count - 1];
            }
            mListView.EndUpdate();
            DisableNotifyCount--;
        }

        /// <summary>
        /// Does nothing when no playback component is set.
        /// </summary>
        private void StopPlayback()
        {
            if (MediaPlayback != null)
            {
                MediaPlayback.Stop();
            }
        }

        /// <summary>
        /// Editing does not even start when read-only or when no bin is linked.
        /// </summary>
        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            e.CancelEdit = ReadOnly || (BinClips == null);
        }

        /// <summary>
        /// An empty, unchanged or unusable name, one that already exists in the folder, or a clip whose
        /// file is missing cancels the edit. Otherwise the file (or sequence folder) is renamed and the clip takes the new path.
        /// </summary>
        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The edit starts as canceled so every early return rejects the label; only a
            // completed move accepts it, and an exception from a move leaves it canceled.
            e.CancelEdit = true;
            if (ReadOnly || (BinClips == null) || string.IsNullOrEmpty(e.Label) || (e.Label.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
            {
                return;
            }
            MediaClip clip = BinClips[e.Item];
            // For example a clip "C:\v\a.mov" renamed to "b.mov" gets "C:\v\b.mov"; the name never
            // leaves the clip's folder.
            string newFileName = Path.Combine(Path.GetDirectoryName(clip.FileName), e.Label);
            // A clip path can name a folder, which is then moved as a directory.
            bool isFolder = Directory.Exists(clip.FileName);
            if ((e.Label == Path.GetFileName(clip.FileName)) || File.Exists(newFileName) || Directory.Exists(newFileName) || (!isFolder && !File.Exists(clip.FileName)))
            {
                return;
            }
            StopPlayback();
            if (isFolder)
            {
                Directory.Move(clip.FileName, newFileName);
            }
            else
            {
                File.Move(clip.FileName, newFileName);
            }
            clip.FileName = newFileName;
            e.CancelEdit = false;
        }

        /// <summary>
        /// A fresh item is built for each request. An index outside BinClips still gets a blank
        /// item, because a virtual list view requires an item to be supplied.
        /// </summary>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if ((BinClips != null) && (e.ItemIndex >= 0) && (e.ItemIndex < BinClips.Count))
            {
                MediaClip clip = BinClips[e.ItemIndex];
                ListViewItem lvi = MakeLVI(clip);
                ApplyStyleLVI(lvi, clip);
                e.Item = lvi;
            }
            else
            {
                e.Item = new ListViewItem("");
            }
        }

        /// <summary>
        /// Deleting needs a linked bin and a control that is not read-only.
        /// </summary>
        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && !ReadOnly && (BinClips != null))
            {
                PerformDelete();
            }
        }

        /// <summary>
        /// Marks Delete as an input key so it reaches the list view's key events instead of being
        /// handled as a command key.
        /// </summary>
        private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.IsInputKey = true;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selecting a row makes its clip the caret; deselecting does nothing. The counter keeps
        /// the bin's CaretClipChanged from running UpdateListViewCaret back into the list.
        /// </summary>
        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0 && BinClips != null)
            {
                MediaClip clip = (MediaClip)e.Item.Tag;
                DisableNotifyCount++;
                if (e.IsSelected)
                {
                    CaretClip = clip;
                }
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Copy is offered as soon as one dropped file passes QuickCanLoadCheck, otherwise None;
        /// data that is no DataObject, or a missing MediaBinService, leaves the effect untouched.
        /// </summary>
        private void listView_DragOver(object sender, DragEventArgs e)
        {
            DataObject dob = e.Data as DataObject;
            if ((dob != null) && (MediaBinService != null) && dob.ContainsFileDropList())
            {
                System.Collections.Specialized.StringCollection fileList = dob.GetFileDropList();
                e.Effect = DragDropEffects.None;
                foreach (string filename in fileList)
                {
                    if (MediaServiceComponent.QuickCanLoadCheck(filename))
                    {
                        e.Effect = DragDropEffects.Copy;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only files passing QuickCanLoadCheck are added, in one AddMediaRange call, after
        /// playback is stopped.
        /// </summary>
        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            DataObject dob = e.Data as DataObject;
            if ((dob != null) && (MediaBinService != null) && dob.ContainsFileDropList())
            {
                List<string> canLoadFiles = new List<string>();
                System.Collections.Specialized.StringCollection fileList = dob.GetFileDropList();
                foreach (string filename in fileList)
                {
                    if (MediaServiceComponent.QuickCanLoadCheck(filename))
                    {
                        canLoadFiles.Add(filename);
                    }
                }
                StopPlayback();
                MediaBinService.AddMediaRange(canLoadFiles);
            }
        }

        /// <summary>
        /// A click on the check box glyph toggles the clip's Selected flag and repaints only that
        /// row.
        /// </summary>
        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            ListView lview = (ListView)sender;
            ListViewHitTestInfo hti = lview.HitTest(e.Location);
            if (hti.Location == ListViewHitTestLocations.StateImage)
            {
                ToggleCheck(hti.Item.Index);
                lview.Invalidate(hti.Item.Bounds);
            }
        }

        /// <summary>
        /// The item is drawn by default; in check box mode an unchecked row also gets an empty box
        /// at its left edge. For example a 17-pixel row gets a 15 by 15 box offset one pixel right
        /// and down.
        /// </summary>
        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ListView lview = (ListView)sender;
            e.DrawDefault = true;
            if (Selecting == MediaBinListViewSelecting.Checkbox)
            {
                if (!e.Item.Checked)
                {
                    Rectangle r = lview.GetItemRect(e.ItemIndex, ItemBoundsPortion.Entire);
                    r.Height -= 2;
                    r.Width = r.Height;
                    r.X += 1;
                    r.Y += 1;
                    ControlPaint.DrawCheckBox(e.Graphics, r, ButtonState.Normal);
                }
            }
        }

        /// <summary>
        /// Column headers are drawn by default; owner drawing is enabled for the items.
        /// </summary>
        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// A double-click on a row is raised as this control's DoubleClick event, so users of the
        /// control can handle it.
        /// </summary>
        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnDoubleClick(e);
        }

    }
}
