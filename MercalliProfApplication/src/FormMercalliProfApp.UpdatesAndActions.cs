/*
 * Keeps the main form's ribbon, status bar, window title and viewer overlay in step with the
 * media, transcode and bin services, and carries out user actions such as analyze, export, help,
 * tutorials and loading saved settings. Most Update methods return at once until Initialized is
 * set, and wrap their control writes in an increment and decrement of DisableNotifyCount.
 * UpdateStatusBar calls one updater per status label. UpdateFrameViewOverlay chooses an overlay
 * type, and SetOverlayControl rebuilds the single overlay held in mFrameViewOverlayControl.
 * Localized tutorial files are found by trying three directory layouts, each over a chain of
 * culture names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;

using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using System.Threading;
using melveLia.MercalliUI;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.pApplication;
using System.Reflection;
using System.Runtime.InteropServices;
using melveLia.pProject;
using melveLia;
using melveLia.MedullaClr.MediaClr;

namespace MercalliProfApplication
{
    public partial class FormMercalliProfApp : KryptonForm
    {
        /// <summary>
        /// Sets Enabled on ribbon and quick-access buttons from service state. View and preview
        /// buttons follow ProcessingEnabled alone, rotation controls also need
        /// ProcessingRenderEnabled, export start follows the transcode service, and clear and
        /// analyse-all need a non-empty source bin.
        /// </summary>
        private void UpdateControlEnableState()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            // The finally block lowers DisableNotifyCount even if a service property throws, so
            // the counter cannot stay raised.
            try
            {
                // disable Updates to avoid nasty notify-chains
                DisableNotifyCount++;

                bool showArmatures = mercalliMediaService.ProcessingEnabled;
                bool processingRenderEnabled = mercalliMediaService.ProcessingRenderEnabled;

                previewExportButton.Enabled = showArmatures;
                // Rotation controls need both flags. For example, ProcessingEnabled true with
                // ProcessingRenderEnabled false leaves the view buttons enabled but these three
                // disabled.
                ccd90RibbonGroupClusterButton.Enabled = showArmatures && processingRenderEnabled;
                cd90RibbonGroupClusterButton.Enabled = showArmatures && processingRenderEnabled;
                zRotationRibbonGroupNumericUpDown.Enabled = showArmatures && processingRenderEnabled;

                viewSourceRibbonGroupButton.Enabled = showArmatures;
                viewResultRibbonGroupButton.Enabled = showArmatures;
                viewVrtSplitRibbonGroupButton.Enabled = showArmatures;
                viewHrzSplitRibbonGroupButton.Enabled = showArmatures;
                viewSplitRibbonGroupButton.Enabled = showArmatures;

                // The export view buttons copy the Enabled state of the view buttons set just
                // above, so these lines must stay after them.
                exportViewResultRibbonGroupButton.Enabled = viewResultRibbonGroupButton.Enabled;
                exportViewHrzSplitRibbonGroupButton.Enabled = viewHrzSplitRibbonGroupButton.Enabled;
                exportViewVrtSplitRibbonGroupButton.Enabled = viewVrtSplitRibbonGroupButton.Enabled;

                startExportRibbonGroupButton.Enabled = mediaTranscodeService.StartEnabled;
                // The quick-access export button copies the ribbon start button, so it must be set
                // after it.
                exportRibbonQATButton.Enabled = startExportRibbonGroupButton.Enabled;

                // A null BinClips list counts as empty, so the button is disabled rather than
                // throwing.
                mediaClearRibbonGroupButton.Enabled = mediaBinSource.BinClips != null && mediaBinSource.BinClips.Count > 0;

                // Analyse-all uses the same rule as the clear button: at least one clip must be in
                // the source bin.
                analyseAllRibbonQATButton.Enabled = mediaClearRibbonGroupButton.Enabled;
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Shows the transcode service's current profile in the export quality combo box. It only
        /// reads the service and never writes to it.
        /// </summary>
        private void UpdateExportProfileState()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            try
            {
                // disable Updates to avoid nasty notify-chains
                DisableNotifyCount++;
                // Combo index order is 0 high, 1 medium, 2 low; any profile not listed falls back
                // to medium.
                switch (mediaTranscodeService.Profile)
                {
                    case MediaTranscodeProfile.Low:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 2;
                        break;
                    case MediaTranscodeProfile.High:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 0;
                        break;
                    case MediaTranscodeProfile.Medium:
                    default:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 1;
                        break;
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Copies the transcode service's export settings into the export ribbon controls. When the
        /// service has no target directory, it also writes the user's Personal folder back into the
        /// service, so later reads of TargetDirectoryPath return that default.
        /// </summary>
        private void UpdateExportState()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            try
            {
                // disable Updates to avoid nasty notify-chains
                DisableNotifyCount++;

                // if the directory is not set (or protected for this non admin user)
                // then use the MyDocument as default
                if (String.IsNullOrEmpty(mediaTranscodeService.TargetDirectoryPath))
                {
                    // This assignment changes the service itself, not just the UI.
                    mediaTranscodeService.TargetDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                // The directory combo shows the path only in single-directory mode. In other modes
                // it is blank, even though the service still keeps the path.
                if (mediaTranscodeService.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory)
                {
                    exportDirectoryRibbonGroupComboBox.Text = mediaTranscodeService.TargetDirectoryPath;
                }
                else
                {
                    exportDirectoryRibbonGroupComboBox.Text = "";
                }

                exportIntoDirRibbonGroupCheckBox.Checked =
                    mediaTranscodeService.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory;

                // The monolithic-file checkbox is the inverse of CreateSingleFiles. Checked means
                // all clips go into one output file.
                exportMonolithicFileRibbonGroupCheckBox.Checked = !mediaTranscodeService.CreateSingleFiles;

                keepFileDateRibbonGroupCheckBox.Checked = mediaTranscodeService.UseSourceFileDateStamp;

                // Single-file mode uses the "S" variants of the record icons at both sizes.
                // Monolithic mode uses the plain record icons.
                if (mediaTranscodeService.CreateSingleFiles)
                {
                    startExportRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.RecordS32;
                    exportRibbonQATButton.Image = global::MercalliProfApplication.Properties.Resources.RecordS16;
                }
                else
                {
                    startExportRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.Record32;
                    exportRibbonQATButton.Image = global::MercalliProfApplication.Properties.Resources.Record16;
                }
                // When a transcode is required, the tab gets the "Export" context name and the
                // button's second line shows the clip count. One resource word is used for counts
                // below 2 and another otherwise: a count of 1 gives "(1 " plus the first word, and
                // 3 gives "(3 " plus the second.
                if (mediaTranscodeService.TranscodeRequired)
                {
                    exportRibbonTab.ContextName = "Export";
                    startExportRibbonGroupButton.TextLine2 = String.Format("({0} {1})",
                        mediaTranscodeService.TranscodeRequiredClipCount,
                        mediaTranscodeService.TranscodeRequiredClipCount < 2? Localize.Standard_File_0C425A44CFE648869E04074431CCF19E: Localize.Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89);
                }
                else
                {
                    // Clearing both values removes the tab context and the count line.
                    exportRibbonTab.ContextName = String.Empty;
                    startExportRibbonGroupButton.TextLine2 = "";
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }


        /// <summary>
        /// Checks the view buttons and context menu items that match the current splitscreen mode
        /// Guid. It then shows the checked menu item's image on the split button and mirrors the
        /// checked state onto the export view buttons.
        /// </summary>
        private void UpdateSplitscreenButtonState()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            Guid splitscreen = mercalliMediaService.SplitscreenMode;

            DisableNotifyCount++;
            viewSourceRibbonGroupButton.Checked = splitscreen == MediaParam.MediaSplitscreenValue_OnlySource;
            viewResultRibbonGroupButton.Checked = splitscreen == MediaParam.MediaSplitscreenValue_OnlyTarget;
            viewHrzSplitRibbonGroupButton.Checked = splitscreen == MediaParam.MediaSplitscreenValue_LeftToRight;
            viewVrtSplitRibbonGroupButton.Checked = splitscreen == MediaParam.MediaSplitscreenValue_TopToBottom;

            // Each of these seven items must carry a Guid in its Tag, because the loop below
            // unboxes Tag with a cast.
            KryptonContextMenuItem[] menuItems = new KryptonContextMenuItem[] {
                splitscreenResultContextMenuItem, splitscreenHorizontalContextMenuItem, splitscreenVerticalContextMenuItem,
                splitscreenLeftContextMenuItem, splitscreenRightContextMenuItem, splitscreenTopContextMenuItem, splitscreenBottomContextMenuItem
            };
            // This stays null when no menu item matches the mode, so the split button's small
            // image is then cleared.
            Image image = null;
            foreach (KryptonContextMenuItem item in menuItems)
            {
                item.Checked = (Guid)item.Tag == splitscreen;
                if (item.Checked)
                {
                    image = item.Image;
                }
            }
            viewSplitRibbonGroupButton.ImageSmall = image;

            // Only result, horizontal and vertical have export counterparts. The source-only view
            // has no export button to mirror.
            exportViewResultRibbonGroupButton.Checked = viewResultRibbonGroupButton.Checked;
            exportViewHrzSplitRibbonGroupButton.Checked = viewHrzSplitRibbonGroupButton.Checked;
            exportViewVrtSplitRibbonGroupButton.Checked = viewVrtSplitRibbonGroupButton.Checked;
            DisableNotifyCount--;
        }


        /// <summary>
        /// Sets the viewer page tab text to the file name of the loaded media. With no media it
        /// uses a single space rather than an empty string.
        /// </summary>
        private void UpdateViewerLabel()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            if (mediaService.Media == null)
            {
                viewerPage.Text = " ";
            }
            else
            {
                viewerPage.Text = System.IO.Path.GetFileName(mediaService.Media.Path);
            }
        }

        /// <summary>
        /// Builds the window title in one of three forms: the bare app title with no media,
        /// progress plus file name while analyzing, or the full media path otherwise.
        /// </summary>
        private void UpdateAppWindowTitle()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            if (mediaService.Media == null)
            { 
                Text = AppTitle;
            }
            else
            if (mercalliMediaService.Analyzing)
            {
                // The progress is multiplied by 100 and shown with one decimal. A progress of
                // 0.256 on "clip.mp4" gives "25.6%  clip.mp4 -- " followed by the app title. Note
                // that argument {2} is placed before {1}.
                Text = String.Format("{0:0.0}%  {2} -- {1}", 100 * mercalliMediaService.AnalyzingProgress, AppTitle, System.IO.Path.GetFileName(mediaService.Media.Path));
            }
            else 
            {
                Text = mediaService.Media.Path + " -- " + AppTitle;
            }
        }

        /// <summary>
        /// Does nothing while the label is hidden, which is the state between OnStopPlayback and
        /// the next OnStartPlayback. Each call asks the view frame for a new 16x16 image.
        /// </summary>
        private void UpdatePlayPerformance()
        {
            if (playPerformanceStripStatusLabel.Visible)
            {
                playPerformanceStripStatusLabel.Image = deshakeViewFrame.CreatePlayingPerformanceImage(new Size(16, 16));
            }
        }

        /// <summary>
        /// Shows ZAxisRotationOffset, which is in radians, as degrees with two decimals in the
        /// rotation box. Unlike most updaters here, it does not check Initialized.
        /// </summary>
        private void UpdateClipViewProperties()
        {
            try
            {
                DisableNotifyCount++;
                const Int32 MultiPrecision = 100;
                // The cast truncates toward zero after the value is scaled by 100. For 0.5 rad:
                // 100*0.5*180/π = 2864.79, which truncates to 2864 and displays as 28.64.
                Int32 value = (Int32)(MultiPrecision * mercalliMediaService.ZAxisRotationOffset * 180 / Math.PI);
                // C# remainder keeps the sign of the dividend, so negative angles stay negative.
                // For -7 rad: -40107 % 36000 = -4107, which displays as -41.07.
                value %= 360 * MultiPrecision;
                zRotationRibbonGroupNumericUpDown.Value = (decimal) value / MultiPrecision;
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Reapplies armature and timeline visibility from the current check state of their two
        /// ribbon checkboxes.
        /// </summary>
        private void UpdateUiConfig()
        {
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            SetArmaturesVisible(armaturesVisibleRibbonGroupCheckBox.Checked);
            SetTimelineVisible(timelineVisisbleRibbonGroupCheckBox.Checked);
            
        }

        /// <summary>
        /// Acts only when the timeline checkbox is unchecked. It checks the box and then reapplies
        /// the UI config so the timeline appears.
        /// </summary>
        private void ShowTimeline()
        {
            if (!timelineVisisbleRibbonGroupCheckBox.Checked)
            {
                timelineVisisbleRibbonGroupCheckBox.Checked = true;
                UpdateUiConfig();
            }
        }

        /// <summary>
        /// Uses the zoom slider value as the view's display scale. Any scale above 1 adds 200
        /// pixels of scroll padding on every side, and a scale of 1 or below removes the padding.
        /// </summary>
        private void UpdateViewZoom()
        {
            try
            {
                DisableNotifyCount++;

                float scale = (float)toolStripZoomSlider.Value;
                if (scale > 1)
                {
                    deshakeViewFrame.ScrollEnlargement = new Padding(200);
                }
                else
                {
                    deshakeViewFrame.ScrollEnlargement = new Padding(0);
                }
                deshakeViewFrame.DisplayScale = scale;
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// An empty or null format text shows the no-video resource string. Otherwise the label
        /// reads the video resource word, a colon, then the format text.
        /// </summary>
        private void UpdateVidFormatToolStripStatusLabel()
        {
            string vidFormatText = mercalliMediaService.VideoFormatText;
            if (String.IsNullOrEmpty(vidFormatText))
            {
                videoFormatToolStripStatusLabel.Text = Localize.Status_NoVideoLoaded_8BD35B60657D487D9BDCC8F10FE68332;
            }
            else
            {
                videoFormatToolStripStatusLabel.Text = Localize.Status_Video_60FC82C9018647CDABE68F0E2D490F1B + ": " + vidFormatText;
            }
        }


        /// <summary>
        /// Hides the label when the service has no rate text. The text is assigned either way.
        /// </summary>
        private void UpdateVideoRateToolStripStatusLabel()
        {
            string videoRateText = mercalliMediaService.VideoRateText;
            videoRateToolStripStatusLabel.Visible = !String.IsNullOrEmpty(videoRateText);
            videoRateToolStripStatusLabel.Text = videoRateText;
        }


        /// <summary>
        /// Same pattern as the rate label: the label is hidden when the field order text is null or
        /// empty.
        /// </summary>
        private void UpdateFieldOrderToolStripStatusLabel()
        {
            string fieldOrderText = mercalliMediaService.FieldOrderText;
            fieldOrderToolStripStatusLabel.Visible = !String.IsNullOrEmpty(fieldOrderText);
            fieldOrderToolStripStatusLabel.Text = fieldOrderText;
        }

        /// <summary>
        /// Only the cut-in text decides whether the range label is visible. When it is shown, the
        /// text follows "&lt;range word&gt;: &lt;in&gt; &lt;to word&gt; &lt;out&gt; :
        /// &lt;duration&gt;", using whatever the out and duration texts hold.
        /// </summary>
        private void UpdateRangeToolStripStatusLabel()
        {
            string cutInText = mercalliMediaService.CutInTimeText;
            string cutOutText = mercalliMediaService.CutOutTimeText;
            string cutInOutDurationText = mercalliMediaService.CutInOutDurationText;
            if (String.IsNullOrEmpty(cutInText))
            {
                rangeToolStripStatusLabel.Visible = false;
            }
            else
            {
                rangeToolStripStatusLabel.Visible = true;
                rangeToolStripStatusLabel.Text =
                    String.Format("{0}: {1} {2} {3} : {4}", 
                    Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E, cutInText, Localize.Status_RangeTo_4428D15E872441BD98C6464393C761F9, cutOutText, cutInOutDurationText); ;
            }
        }

        /// <summary>
        /// Shows the media duration and hides the label when there is no duration text.
        /// </summary>
        private void UpdateMediaDurationToolStripStatusLabel()
        {
            string mediaDurationText = mercalliMediaService.MediaDurationText;
            durationToolStripStatusLabel.Visible = !String.IsNullOrEmpty(mediaDurationText);
            durationToolStripStatusLabel.Text = mediaDurationText;
        }

        /// <summary>
        /// Shows the required view scale text and hides the label when it is empty.
        /// </summary>
        private void UpdateRequiredViewScaleToolStripStatusLabel()
        {
            string viewScaleText = mercalliMediaService.RequiredViewScaleText;
            reqViewScaleToolStripStatusLabel.Visible = !String.IsNullOrEmpty(viewScaleText);
            reqViewScaleToolStripStatusLabel.Text = viewScaleText;
        }

        /// <summary>
        /// Clears Need_UpdateExportStatusBar first, so any pending refresh request counts as
        /// served. It then sets the label to one of four states: blank, deactivated, "-" for
        /// unmodified, or modified.
        /// </summary>
        private void UpdateExportStatToolStripStatusLabel()
        {
            Need_UpdateExportStatusBar = false;
            // This check must come first because the branches below dereference CaretClip. It also
            // blanks the label whenever processing or rendering is off.
            if (mediaBinSource.CaretClip == null || !mercalliMediaService.ProcessingEnabled || !mercalliMediaService.ProcessingRenderEnabled)
            {
                exportStatStripStatusLabel.Text = "";
            }
            else 
            if (!mediaBinSource.CaretClip.Selected)
            {
                exportStatStripStatusLabel.Text = Localize.Status_ExportDeactivated_93E019B0A29940E289418767A5D2B52A;
            }
            else 
            if (!this.mediaExportBinService.TranscodeRequired(mediaBinSource.CaretClip, null))
            {
                exportStatStripStatusLabel.Text = "-";
            }
            else
            {
                exportStatStripStatusLabel.Text = Localize.Status_Modified_0483A9F59D204D59B9B7CEFBE7DBCCAD;
            }
        }

        /// <summary>
        /// Refreshes every status label in turn. The export-stat call also resets the
        /// Need_UpdateExportStatusBar flag.
        /// </summary>
        private void UpdateStatusBar()
        {   
            if (!Initialized)
            {   // UI or bins are no already initialized
                return;
            }
            UpdateVidFormatToolStripStatusLabel();
            UpdateVideoRateToolStripStatusLabel();
            UpdateFieldOrderToolStripStatusLabel();
            UpdateRangeToolStripStatusLabel();
            UpdateMediaDurationToolStripStatusLabel();

            UpdateExportStatToolStripStatusLabel();

            UpdateRequiredViewScaleToolStripStatusLabel();
        }

        /// <summary>
        /// After the media changes, refreshes the viewer tab text, the window title and the
        /// export-stat label. All three depend on the current media or caret clip.
        /// </summary>
        private void OnMediaExchanged()
        {
            UpdateViewerLabel();
            UpdateAppWindowTitle();
            UpdateExportStatToolStripStatusLabel();
        }

        /// <summary>
        /// Shows the performance label before the first update, because UpdatePlayPerformance does
        /// nothing while the label is hidden.
        /// </summary>
        private void OnStartPlayback()
        {
            playPerformanceStripStatusLabel.Visible = true;
            UpdatePlayPerformance();
        }
        private void OnStopPlayback()
        {
            playPerformanceStripStatusLabel.Visible = false;
        }



        /// <summary>
        /// Runs the modal analyze dialog against the media service. DisableUpdateTimerCount stays
        /// raised for the whole dialog and is lowered in finally. Playback is stopped and any
        /// viewer overlay removed before the dialog opens. Any exception is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void PerformAnalyze()
        {
            try
            {
                DisableUpdateTimerCount++;

                mediaPlayback.Stop();
                CloseFrameViewOverlayControl();
                using (FormAnalyze dialog = new FormAnalyze())
                {
                    dialog.Service = mercalliMediaService;
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                DisableUpdateTimerCount--;
            }
        }


        private void PerformAbout()
        {
            FormAbout.ShowModalDialog(this, applicationService);
        }


        /// <summary>
        /// Opens the help file named by helpProvider. An id of 0 opens the file at its default
        /// page, and any other id opens that topic number, passed as a string. With no help
        /// namespace it shows a message and returns.
        /// </summary>
        private void PerformHelp(Int32 id)
        {
            if (String.IsNullOrEmpty(helpProvider.HelpNamespace))
            {
                System.Windows.Forms.MessageBox.Show("Could not find help-file");
                return;
            }
            if (id == 0)
            {
                Help.ShowHelp(this, helpProvider.HelpNamespace);
            }
            else
            {
                Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.TopicId, id.ToString());
            }
        }


        private void PerformUnlock()
        {
            FormUnlock.AutoShowModalDialog(this, applicationService);
        }

        /// <summary>
        /// Starts an export. The order is: stop playback, clear the target bin, require the media
        /// singleton, check that a transcoder is installed, set tryout mode, ask for a single
        /// output file name if needed, start the transcode, then show the exported-media window.
        /// </summary>
        private void PerformExport()
        {
            String targetPath = null;
            string errTitle = Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
            string errCaption = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;

            mediaPlayback.Stop();
            // The target bin is cleared before anything else, so the exported-media window lists
            // only clips produced by this call. This also means the bin stays empty when the
            // export is abandoned below.
            mediaBinTarget.ClearBin();
            
            if (MediaSingletonComponent.Singleton == null )
            {
                throw new NullReferenceException("MediaSingletonComponent.Singleton");
            }
            // - check Installation
            if (!MedullaMedia.HasInstalledMediaTranscoder())
            {
                MessageBox.Show(errCaption, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
                return;
            }
            if (mercalliMediaService.SplitscreenMode == MediaParam.MediaSplitscreenValue_OnlyTarget)
            {   // FormUnlock mus be shown with all export results
                // Tryout mode can be on only in the result-only view, and then only when the app
                // is not unlocked. Every other splitscreen mode clears it.
                mediaTranscodeService.TryoutMode = !FormUnlock.IsUnlocked(applicationService);
            }
            else
            {
                mediaTranscodeService.TryoutMode = false;
            }

            if (!mediaTranscodeService.CreateSingleFiles)
            {
                // A null or empty name from the file prompt means the user cancelled, so the
                // transcode is never started. In single-file mode targetPath stays null when
                // passed to Start.
                targetPath = GetMonolithicExportFileName(); // Synchronous 
                if (String.IsNullOrEmpty(targetPath))
                {
                    return;
                }
            }
            mediaTranscodeService.Start(targetPath);
            PerformExportedMediaForm();
         }
        /// <summary>
        /// Disposes any earlier exported-media window and, when the target bin holds clips after
        /// Start returns, opens a new modeless one owned by this form.
        /// </summary>
        private void PerformExportedMediaForm()
        {
            if (this.mExportedMediaForm != null)
            {
                mExportedMediaForm.Dispose();
            }

            if (mediaBinTarget.BinClips.Count <= 0)
            {	
                return;
            }

            mExportedMediaForm = new FormExportedMedia();
            mExportedMediaForm.MediaBin = mediaBinTarget;
            mExportedMediaForm.Show(this);
        }

        /// <summary>
        /// Compares the version reported by updateCheck with the entry assembly's version. Only
        /// when the reported version is greater does it show the update button, labelled with the
        /// new version. The button gets a context menu with a download item first and a
        /// version-history item second.
        /// </summary>
        private void PerformCheckUpdate()
        {

                if (updateCheck.Data != null && !String.IsNullOrEmpty(updateCheck.Data.VersionText))   //! update check done before updateCheker.Data.VersionText THROWS nullreferenceexception occasionally
                {
                    Version currentVersion = Assembly.GetEntryAssembly().GetName().Version;
                    Medulla.VerboseEvent("Update Check current:" + currentVersion.ToString() + "  new:" + updateCheck.Data.Version.ToString());
                    if (updateCheck.Data.Version > currentVersion)
                    {
                        this.mUpdateAvailableButtonSpecAny.Text = "" + Localize.Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 + " " + updateCheck.Data.Version.ToString();
                        ToolStripMenuItem historyItem = new ToolStripMenuItem(Localize.Button_VersionHistory_158D4807DC464998B876C26C82F2644F);
                        ToolStripMenuItem setupItem = new ToolStripMenuItem(Localize.Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07);
                        historyItem.Image = Properties.Resources.information16;
                        setupItem.Image = Properties.Resources.Setup16;

                        historyItem.Click += new EventHandler(UpdateCheck_HistoryItem_Click);
                        setupItem.Click += new EventHandler(UpdateCheck_SetupItem_Click);

                        // The new strip is created in this.components, so it is disposed along
                        // with the form's component container.
                        mUpdateAvailableButtonSpecAny.ContextMenuStrip = new ContextMenuStrip(this.components);
                        mUpdateAvailableButtonSpecAny.ContextMenuStrip.ShowCheckMargin = false;
                        mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(setupItem);
                        mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(historyItem);

                        mUpdateAvailableButtonSpecAny.Visible = true;
                    }
                }

        }

        /// <summary>
        /// Removes the current overlay from the view frame, disposes it and clears the field. Does
        /// nothing when no overlay is open.
        /// </summary>
        private void CloseFrameViewOverlayControl()
        {
            if (mFrameViewOverlayControl != null)
            {
                deshakeViewFrame.OverlayControls.Remove(mFrameViewOverlayControl);
                mFrameViewOverlayControl.Dispose();
                mFrameViewOverlayControl = null;
            }
        }

        /// <summary>
        /// Builds the overlay shown when no media is loaded, docked at the top. The resource text
        /// is split on newline or '|'. The first part becomes the comment and the second the button
        /// label, and each part that is missing keeps the "?!?" placeholder. For example, "A | B"
        /// gives comment "A" and button "B".
        /// </summary>
        private void OpenFrameViewNoMediaOverlay()
        {
            string text = Localize.Button_DropMediaOrClick_83B0D10AABEE4F788691103538F0BE36;
            string[] texts = text.Split('\n', '|');

            OverlayButtonControl control = new OverlayButtonControl();
            // The old overlay is closed before the field is overwritten. If these lines were
            // swapped, the previous control would never be removed or disposed.
            this.CloseFrameViewOverlayControl();
            this.mFrameViewOverlayControl = control;

            control.Dock = DockStyle.Top;
            control.CommentText = "?!?";
            control.ButtonText = "?!?";
            control.ButtonImage = Properties.Resources.OpenMedias32;
            if (texts.Length >= 1)
            {
                control.CommentText = texts[0].Trim();
            }
            if (texts.Length >= 2)
            {
                control.ButtonText = texts[1].Trim();
            }

            this.deshakeViewFrame.OverlayControls.Add(this.mFrameViewOverlayControl);
            // Clicking the overlay runs the same handler as the open-media toolbar button.
            control.Click += new EventHandler(openMediaToolStripButton_Click);
        }
        /// <summary>
        /// Builds the analyze overlay docked at the bottom. The flag only chooses between the
        /// first-analysis message and the re-analyze message. Clicking the overlay runs the
        /// ribbon's analyze handler.
        /// </summary>
        private void OpenFrameViewAnalyzeOverlay(bool firstAnalyszePass)
        {
            OverlayButtonControl control = new OverlayButtonControl();
            this.CloseFrameViewOverlayControl();
            this.mFrameViewOverlayControl = control;

            control.Dock = DockStyle.Bottom;
            if (firstAnalyszePass)
            {
                control.CommentText = Localize.Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90;
            }
            else
            {
                control.CommentText = Localize.Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6;
            }
            control.ButtonText = Localize.Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD;
            control.ButtonImage = Properties.Resources.StartAnalysis32;

            this.deshakeViewFrame.OverlayControls.Add(this.mFrameViewOverlayControl);

            control.Click += new EventHandler(mediaAnalyzeRibbonGroupButton_Click);
        }

        /// <summary>
        /// Rebuilds the overlay only when the requested type differs from the current one or no
        /// overlay exists, so repeated calls with the same type keep the existing control. The None
        /// type simply leaves the overlay closed.
        /// </summary>
        private void SetOverlayControl(OverlayControlType type)
        {
            if (OverlayControl != type || mFrameViewOverlayControl == null)
            {
                CloseFrameViewOverlayControl();
                OverlayControl = type;
                switch (OverlayControl)
                {
                    case OverlayControlType.None:
                        break;
                    case OverlayControlType.NoMedia:
                        OpenFrameViewNoMediaOverlay();
                        break;
                    case OverlayControlType.AnalyzeRequiredFirst:
                        OpenFrameViewAnalyzeOverlay(true);
                        break;
                    case OverlayControlType.NeedReAnalyze:
                        OpenFrameViewAnalyzeOverlay(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Chooses the overlay type. An empty or null bin gives NoMedia. Analysis required and not
        /// running gives NeedReAnalyze when rendering is already enabled, and AnalyzeRequiredFirst
        /// otherwise. Every other case, including an analysis in progress, gives None.
        /// </summary>
        private void UpdateFrameViewOverlay()
        {
            if (mediaBinSource.BinClips == null || mediaBinSource.BinClips.Count == 0)
            {
                SetOverlayControl(OverlayControlType.NoMedia);
            }
            else
            if (mercalliMediaService.AnalysisRequired && !mercalliMediaService.Analyzing)
            {
                if (mercalliMediaService.ProcessingRenderEnabled)
                {
                    SetOverlayControl(OverlayControlType.NeedReAnalyze); 
                }
                else
                {
                    SetOverlayControl(OverlayControlType.AnalyzeRequiredFirst);
                }
            }
            else
            {
                SetOverlayControl(OverlayControlType.None);
            }
        }


        private static String GetFileViaLoc(String fileName, String loc, Int32 mode) 
        {
            String assemblydir = Path.GetDirectoryName(FormAbout.MainAssembly.Location);
            switch (mode)
            {
                default:
                    assemblydir = Path.Combine(assemblydir, "Resources");
                    assemblydir = Path.Combine(assemblydir, loc);
                    assemblydir = Path.Combine(assemblydir, fileName);
                    break;
                case 1:
                    assemblydir = Path.Combine(assemblydir, loc);
                    assemblydir = Path.Combine(assemblydir, fileName);
                    break;
                case 2:
                    assemblydir = Path.Combine(assemblydir, fileName);
                    break;
            }
   

            if (File.Exists(assemblydir))
            {
                return assemblydir;
            }
            return null;
        }
        /// <summary>
        /// Tries culture names in the order listed below and returns the first path that exists, or
        /// null. In mode 2 the culture is ignored, so all six tries check the same path.
        /// </summary>
        private static String GetFileViaLoc(String fileName, Int32 mode)
        {
            // 1. favour main iso name de, it, fr, nl ...
            // 2. favour main language name - should not occur
            // 3. favour culture name with region - may vary and not found in our stock, but try
            // 4. favour parent culture name for neutral region - unlikely
            // 5. then english, finally german

            String filepath = null;
            // This first test always passes because filepath starts as null. It keeps every step
            // in the same form.
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, melveLia.pSystemClr.Localize.TwoLetterISOName, mode); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, melveLia.pSystemClr.Localize.TwoLetterLanguageName, mode); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, Thread.CurrentThread.CurrentUICulture.Name, mode); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, Thread.CurrentThread.CurrentUICulture.Parent.Name, mode); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, "en", mode); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, "de", mode); }
            
            return filepath;
        }

        /// <summary>
        /// Tries the three layouts in the order 0, 1, 2, each across the full culture chain. This
        /// means a file under Resources for any fallback culture wins over a culture folder
        /// directly under the app directory. Returns null when no candidate exists.
        /// </summary>
        public String DetectLocalizedFileName(String fileName)
        {
            // 0 : try appLoc/Resources/???/
            // 1 : try appLoc/???/
            // 2 : try appLoc/

            String filepath = null;

      
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, 0); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, 1); }
            if (String.IsNullOrEmpty(filepath))
            { filepath = GetFileViaLoc(fileName, 2); }

            return filepath;
        }



        /// <summary>
        /// A name longer than 10 characters that starts with "http:" is handed to Process.Start. A
        /// name starting with "https:" does not match this prefix and goes to the local lookup
        /// instead. Local files are resolved through DetectLocalizedFileName and played in a new
        /// tutorial player window.
        /// </summary>
        private void OpenTutorialVideo(string title, String fileName)
        {
            if (fileName.Length>10 && fileName.Substring(0, 5) == "http:")
            {
                try
                {
                    System.Diagnostics.Process.Start(fileName);
                }
                catch (Exception e)
                {
                    // URL launch failures are logged and also shown to the user. Local playback
                    // failures further down are only logged.
                    Medulla.VerboseException(e);
                    MessageBox.Show(e.Message, Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                String videoFileName = DetectLocalizedFileName(fileName);
                if (( !String.IsNullOrEmpty(videoFileName)) && File.Exists(videoFileName))
                {
                    try
                    {
                        // Any open player is closed and a fresh FormVideoTutorial is created for
                        // every video, so only one player window exists at a time.
                        if (EmbeddedPlayer != null)
                        {
                            EmbeddedPlayer.Close();
                            EmbeddedPlayer = null;
                        }
                        if (EmbeddedPlayer == null)
                        {
                            EmbeddedPlayer = new FormVideoTutorial();
                        }
                        EmbeddedPlayer.Text = title;
                        EmbeddedPlayer.Show(this);
                        EmbeddedPlayer.PlayMediaFile(videoFileName);
                    }
                    catch (Exception e)
                    {
                        Medulla.VerboseException(e);
                    }
                }
                else
                {
                    // The message shows the name as requested, not a resolved path, because
                    // resolution found nothing.
                    MessageBox.Show("Could not find file: "+fileName);
                }
            }
        }

        /// <summary>
        /// Opens a tutorial video with a null title for the player window.
        /// </summary>
        private void OpenTutorialVideo(String fileName)
        {
            this.OpenTutorialVideo(null, fileName);
        }

        /// <summary>
        /// Disposes any earlier tutorial list and builds a new modeless one with eight fixed
        /// tutorials in a set order. Selection changes go to mTutorialListForm_SelectionChanged.
        /// </summary>
        private void ShowTutorialForm()
        {
            if (mTutorialListForm != null)
            {
                mTutorialListForm.Dispose();
            }
            
            mTutorialListForm = new FormTutorialList();
            mTutorialListForm.SelectionChanged += new EventHandler(mTutorialListForm_SelectionChanged);

            mTutorialListForm.Text = Localize.Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC+" - "+ Localize.Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA;
            mTutorialListForm.AddTutorial("Quick Start", TutorialQuickStart_FileName);
            mTutorialListForm.AddTutorial("Batch Processing", TutorialBatchProcessing_FileName);
            mTutorialListForm.AddTutorial("Storyboard", TutorialStoryboard_FileName);
            mTutorialListForm.AddTutorial("Stabilization", TutorialStabilization_FileName);
            mTutorialListForm.AddTutorial("Camera Optics", TutorialCameraOptics_FileName);
            mTutorialListForm.AddTutorial("CMOS Vibrations/Wobble/Jello?", TutorialWhatIsJello_FileName);
            mTutorialListForm.AddTutorial("CMOS Exceptional Case?", TutorialWhatIsVibration_FileName);
            mTutorialListForm.AddTutorial("CMOS Options", TutorialCmos_FileName);
            mTutorialListForm.Show(this);
        }

        /// <summary>
        /// Starts showTutorialTimer only when FormTutorialList.AlwaysOpen is set. The list itself
        /// is opened later by the timer's handler.
        /// </summary>
        private void AutoShowTutorial()
        {
            if (FormTutorialList.AlwaysOpen)
            {
                showTutorialTimer.Start();
            }
        }


        /// <summary>
        /// Always restores the main window bounds. Holding Shift at this moment skips every other
        /// setting.
        /// </summary>
        private void LoadAppSettings()
        {
            ApplicationWindowLayout.AutoLoadMainFormBounds(this);
            // ControlKeys.Shift -> do not load settings from registry
            if ((Control.ModifierKeys & Keys.Shift) == 0)
            {
                try
                {
                    mediaTranscodeService.TargetPathMode = Properties.Settings.Default.MediaTranscodeTargetPathMode;
                    mediaTranscodeService.TargetDirectoryPath = Properties.Settings.Default.MediaTranscodeTargetPath;
                    mediaTranscodeService.Profile = Properties.Settings.Default.MediaTranscodeProfile;

                    Object value;
                    // CreateSubKey opens the "form" key, creating it if it does not exist. A
                    // missing value defaults to 1, which means visible.
                    using (Microsoft.Win32.RegistryKey form = Application.UserAppDataRegistry.CreateSubKey("form"))
                    {
                        value = form.GetValue("TimelineVisible", 1);
                        // The cast needs a DWORD registry value. Any other value type throws and
                        // is handled by the catch below.
                        SetTimelineVisible((Int32)value != 0);

                        value = form.GetValue("ArmaturesVisible", 1);
                        SetArmaturesVisible((Int32)value != 0);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is only logged. Settings after the failing line are left
                    // unapplied; for example, an error while setting Profile skips both visibility
                    // settings.
                    Medulla.VerboseEvent(e.Message + "\n" + e.StackTrace);
                }
            }
        }
    }
}
