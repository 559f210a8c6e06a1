/*
 * Saves and restores the main window's settings, handles startup, keeps the timeline's scroll and
 * zoom in step with the media, and passes ribbon, menu and service events on to the media services
 * and the status bar. Load runs a set order: the media service settings, then layout fixes, then
 * the saved app settings, then one refresh of every UI part. Closing saves the settings and clears
 * the media bin. Many handlers act only when the shared DisableNotifyCount is zero, so code that
 * changes controls itself raises the count to keep its own change events from reaching the
 * services. Some service events set Need_ flags instead of redrawing at once; updateTimer_Tick
 * then does one update for all events that came in between ticks.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using melveLia.MercalliUI;
using melveLia.pApplication;

using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr;


#endregion

namespace MercalliProfApplication
{
	/// <summary>
	/// Summary description for FormMercalliProfApp.
	/// </summary>
	public partial class FormMercalliProfApp : KryptonForm
	{
        // ***********************************************************************
        // *************************** Settings **********************************
        // ***********************************************************************

        private void SaveAppSettings()
        {
            // The window bounds are saved before the Shift check, so they are stored even when the
            // other settings are skipped.
            melveLia.pProject.ApplicationWindowLayout.AutoSaveMainFormBounds(this);

            // Holding Shift while the form closes skips saving the transcode settings and the
            // registry flags. Load checks the same key but only to mark the log entry.
            bool key_shift = (Control.ModifierKeys & Keys.Shift) != 0;

            if (!key_shift)
            {
                try
                {
                    // Copies the transcode service's current target mode, directory and profile
                    // into the user settings object, so the next start can restore them.
                    Properties.Settings.Default.MediaTranscodeTargetPathMode = mediaTranscodeService.TargetPathMode;
                    Properties.Settings.Default.MediaTranscodeTargetPath = mediaTranscodeService.TargetDirectoryPath;
                    Properties.Settings.Default.MediaTranscodeProfile = mediaTranscodeService.Profile;

                    // CreateSubKey opens the "form" subkey under the per-user application key, or
                    // creates it if absent. The using block closes the key.
                    using (RegistryKey key = Application.UserAppDataRegistry.CreateSubKey("form"))
                    {
                        // The flags are stored as DWORD 1 or 0 and not as strings.
                        key.SetValue("TimelineVisible", GetTimelineVisible()?1:0,RegistryValueKind.DWord);
                        key.SetValue("ArmaturesVisible", GetArmaturesVisible() ? 1 : 0, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    // Any settings or registry failure is only logged with its stack trace, so
                    // closing goes on.
                    Medulla.VerboseEvent(ex.Message + "\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Collects files named on the command line, skipping args[0], which is the program's own
        /// path. Example: "app.exe -v a.mp4 missing.mp4" adds only a.mp4, because "-v" starts with
        /// '-' and missing.mp4 is not on disk.
        /// </summary>
        private void LoadStartupMedia()
        {
            List<string> files = new List<string>();
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                if (!string.IsNullOrEmpty(args[i]) && args[i][0] != '-' && File.Exists(args[i]))
                {
                    files.Add(args[i]);
                }
            }
            // The files go to the bin as one batch, and the bin is not touched when nothing
            // qualified.
            if (files.Count > 0)
            {
                mediaBinSource.AddMediaRange(files);
            }
        }

        // ***********************************************************************
        // ***************************** Expire **********************************
        // ***********************************************************************

        private bool Expire()
        {
            bool expireSet = false;
            return(expireSet);
        }

        // ***********************************************************************
        // ***************************** Tools ***********************************
        // ***********************************************************************

        private void GpuCheck()
        {
            if (!GpuCheched)
            {
                // The flag is set before the GPU query, so the warning can show at most once for
                // this form, however often GpuCheck is called.
                GpuCheched = true;
                if (!melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliService.GPUAvalable)
                {
                    MessageBox.Show(Localize.Dialog_NoGpu_35C26AAD21B04674A2D1C6B204916368, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private string GetMonolithicExportFileName()
        {
            // The filter is built from the container format chosen at this moment. The method
            // returns the chosen path, or null on cancel, which callers must handle.
            saveExportFileDialog.Filter = MediaTranscodeServiceComponent.FileDialogFilterTextOf(mediaTranscodeService.VideoContainerFormat);
            if (saveExportFileDialog.ShowDialog()==DialogResult.OK)
            {
                return saveExportFileDialog.FileName;
            }
            return null;
        }

        private void SetComboboxLayout(KryptonRibbonGroupComboBox ctrl, int minWidth, int dropDownWidth)
        {
            // AutoScaleDimensions is a SizeF, so this is float division. Widths are given in units
            // where a scale width of 6 equals 1. Example: a scale width of 12 gives pf = 2, so
            // minWidth 210 becomes 420 pixels and the drop-down width 350 becomes 700.
            float pf = AutoScaleDimensions.Width / 6;
            ctrl.DropDownWidth = (int)(pf * dropDownWidth);
            ctrl.MinimumSize = new Size((int)(pf * minWidth), 0);
            // Setting the inner ComboBox width and making the maximum equal to the minimum pins
            // the control to one width, so the ribbon cannot stretch or shrink it.
            ctrl.ComboBox.Width = ctrl.MinimumSize.Width;
            ctrl.MaximumSize = ctrl.MinimumSize;
        }

        /// <summary>
        /// Moves the splitter so Panel2 keeps only the height it needs. The splitter distance grows
        /// by the panel's current height minus the needed height. Example: a panel 300 high that
        /// needs 120 moves the splitter down by 180.
        /// </summary>
        private void LayoutTimelineOnStartup(bool tlVisisble)
        {
            // Unfortunatly Panel.Visible=False doesn't work on Startup!
            // fix Size of Panel manually
            KryptonSplitterPanel panel = viewerSplitContainer.Panel2;
            if (tlVisisble)
            {
                // When the timeline is visible, the needed height is the chart selector's
                // preferred height plus its top offset, and the user may drag the splitter.
                Size size = pathologyChartSelector.PreferredSize;
                size.Height += pathologyChartSelector.Top;
                viewerSplitContainer.SplitterDistance += panel.Size.Height - size.Height;
                viewerSplitContainer.IsSplitterFixed = false;
                pathologyChartSelector.Visible = true;
            }
            else
            {
                // When the timeline is hidden, only the ruler and the scrollbar keep their room.
                // The splitter is fixed so the user cannot drag the panel open.
                Size size = timeRuler.Size;
                size.Height += timelineScrollBar.Height;
                viewerSplitContainer.SplitterDistance += panel.Size.Height - size.Height;
                viewerSplitContainer.IsSplitterFixed = true;
                pathologyChartSelector.Visible = false;
            }
        }
          
        private void InstallCameraOptionControlLayoutChanged()
        {
            // Load calls this once. Each further call would add another handler, and the relayout
            // would then run more than once per change.
            groupOptionProfileAndRS.OptionChanged+=new EventHandler(groupOptionProfileAndRS_OptionChanged);
        }

        void groupOptionProfileAndRS_OptionChanged(object sender, EventArgs e)
        {
            LayoutCameraOptionControl();
        }

        private void LayoutCameraOptionControl()
        {
            // HACK:  That also solves a "glitch" in the layout of the controls
            // It does a removal & insert operation of the groups, which strangely seems to trigger a reposition of the items.

            ribbon.SuspendLayout();

            // The Visible toggle runs only when AdjustLayout reports true. SuspendLayout and
            // ResumeLayout group the ribbon changes into one pass, and CheckPerformLayout then
            // applies it.
            if (groupOptionProfileAndRS.AdjustLayout())
            {
                cameraProfileRSRibbonGroupCustomControl.Visible = false;
                cameraProfileRSRibbonGroupCustomControl.Visible = true;
            }
            
            ribbon.ResumeLayout();
            ribbon.CheckPerformLayout();
        }

        /// <summary>
        /// Load calls this before LoadAppSettings, so the timeline layout follows the checkbox
        /// state as it stands at that moment.
        /// </summary>
        private void LayoutWorkaround()
        {
            // Workaround: Fixes bugs in Krypton Layout
            SetComboboxLayout(exportQualityRibbonGroupComboBox, 210, 350);
            SetComboboxLayout(exportDirectoryRibbonGroupComboBox, 250, 300);
            LayoutTimelineOnStartup(GetTimelineVisible());
            LayoutCameraOptionControl();
        }

        private bool GetArmaturesVisible()
        {
            // The checkbox holds the state itself. SaveAppSettings writes it to the registry, and
            // the layout code reads it.
            return armaturesVisibleRibbonGroupCheckBox.Checked;
        }
        
        private bool GetTimelineVisible()
        {
            return timelineVisisbleRibbonGroupCheckBox.Checked;
        }
        

        private void SetTimelineVisible(bool value)
        {
            // Raising the count makes handlers that check DisableNotifyCount == 0 ignore this
            // programmatic change to Checked. The count returns to its old value afterwards.
            DisableNotifyCount++;
            timelineVisisbleRibbonGroupCheckBox.Checked = value;
            LayoutTimelineOnStartup(value);
            DisableNotifyCount--;
        }

        private void SetArmaturesVisible(bool value)
        {
            DisableNotifyCount++;
            armaturesVisibleRibbonGroupCheckBox.Checked = value;
            // The armature workspace cell follows the flag directly. The timeline instead moves
            // the splitter, because hiding a panel does not work at startup.
            kryptonWorkspaceCell3.Visible = value;
            DisableNotifyCount--;
        }

        /// <summary>
        /// Sets the scrollbar so its visible part is 1/TimelineScale of its full range. It then
        /// passes the scale to the ruler and the chart and moves the view to the current time. The
        /// finally block keeps DisableNotifyCount balanced even if a step throws.
        /// </summary>
        private void UpdateTimelineMetric()
        {
            try
            {
                DisableNotifyCount++;

                double tlScale = TimelineScale;
                // With a content scale of 1, the visible window always spans exactly one ruler
                // unit, whatever the zoom.
                double meScale = 1;  // Absolut

                // TimelineScrollBar
                {
                    // Example: scale 3 and unit 1000 give End 3000 and Content 1000, so Position
                    // can range from 0 to 2000.
                    timelineScrollBar.End = (long)(tlScale * TlRulerUnit);
                    timelineScrollBar.Content = (long)(meScale * TlRulerUnit);
                }

                // TimelineRuler
                {
                    timeRuler.NoniusScale = TimelineScale;
                }

                // Pathology-Chart
                {
                    pathologyChart.NoniusScale = TimelineScale;
                }

                UpdateTimelineScroll();

            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Keeps the current media time inside the visible window. The scroll position moves only
        /// when the time has left the window.
        /// </summary>
        private void UpdateTimelineScroll()
        {
            try
            {
                DisableNotifyCount++;

                double mediaTime = (double)mediaProperty.MediaTime;
                double mediaDuration = (double)mediaProperty.MediaDuration;
                // Turns the scroll position into seconds. Example: duration 60, scale 3, unit 1000
                // and Position 1000 give a start of 20, a page of 20 and an end of 40.
                double timelineStartTime = timelineScrollBar.Position * mediaDuration / (TimelineScale * TlRulerUnit);
                double pageSize = mediaDuration / TimelineScale;
                double timelineEndTime = timelineStartTime + pageSize;

                // With no media duration the conversion is meaningless, so the scrollbar is reset
                // to the start.
                if (mediaDuration <= 0)
                {
                    timelineScrollBar.Position = 0;
                }
                else
                {
                    // A time outside the window, with either edge counted as outside, puts the
                    // window's centre on that time. Example: time 50 in the window 20 to 40 gives
                    // a start of 40.
                    if ((mediaTime <= timelineStartTime) || (mediaTime >= timelineEndTime))
                    {
                        timelineStartTime = mediaTime - pageSize * 0.5;
                    }
                    // This is the reverse conversion: 40 × 1000 × 3 / 60 = 2000. The clamp keeps
                    // the window within the media. Example: time 5 gives a start of -5, so pos
                    // -250 becomes 0.
                    long pos = (long) (timelineStartTime * TlRulerUnit * TimelineScale / mediaDuration);
                    pos = Math.Max(0, pos);
                    pos = Math.Min(timelineScrollBar.End - timelineScrollBar.Content, pos);
                    timelineScrollBar.Position = pos;
                }

                // Passes the resulting position on to the ruler and the chart, while notifications
                // are still disabled.
                UpdateTimelineOffset();
            }
            finally
            {
                DisableNotifyCount--;
            }
        }
        
        /// <summary>
        /// Uses the same position-to-seconds conversion as UpdateTimelineScroll. With zero duration
        /// the ruler and chart keep their previous start. The scrollbar handler also calls this
        /// when the user drags the scrollbar.
        /// </summary>
        private void UpdateTimelineOffset()
        {
            
            double mediaDuration = (double)mediaProperty.MediaDuration;
            if (mediaDuration > 0)
            {
                double timelineStartTime = timelineScrollBar.Position * mediaDuration / (TimelineScale * TlRulerUnit);
                timeRuler.DisplayStartTime = timelineStartTime;
                pathologyChart.NoniusOffset = timelineStartTime;
            }
        }

        private void TimelineZoomIn()
        {
            // Each step multiplies the zoom by 1.5: 1, then 1.5, then 2.25. UpdateTimelineMetric
            // then rescales the scrollbar and moves the view to the current time.
            TimelineScale = Math.Max(1, TimelineScale * 1.5);
            UpdateTimelineMetric();
        }

        private void TimelineZoomOut()
        {
            // Zooming out divides by 1.5 but stops at 1, so the window is never wider than the
            // whole media. Example: 1.2 / 1.5 = 0.8, which is raised to 1.
            TimelineScale = Math.Max(1, TimelineScale / 1.5);
            UpdateTimelineMetric();
        }


        // ***********************************************************************
        // ******************************* Events Ctrl ***************************
        // ***********************************************************************

        private void FormMercalliProfApp_Load(object sender, EventArgs e)
        {
            try
            {
                bool key_shift = (Control.ModifierKeys & Keys.Shift) != 0;
                Medulla.VerboseEvent("FormMercalliProfApp_Load " + (key_shift ? "Reduced-Startup" : ""));

                // The designer also loads the form, so services, settings and layout are touched
                // only at run time.
                if (!DesignMode)
                {
                    mercalliMediaService.LoadSettings();

                    // The layout fixes run after the service settings are loaded and before the
                    // app settings.
                    LayoutWorkaround();

                    LoadAppSettings();

                    mercalliMediaService.SourceDecoImage = Properties.Resources.MercalliDisabled;
                    mercalliMediaService.TargetDecoImage = Properties.Resources.MercalliEnabled;

                    // Each UI part is refreshed once from the services' current state, so controls
                    // show the loaded settings before the user acts.
                    UpdateControlEnableState();
                    UpdateExportProfileState();
                    UpdateSplitscreenButtonState();
                    UpdateStatusBar();
                    UpdateViewerLabel();
                    UpdateAppWindowTitle();
                    UpdateExportState();
                    UpdateTimelineMetric();
                    UpdateClipViewProperties();
                    UpdateUiConfig();
                    UpdateViewZoom();
                    InitializeDisplayEvents();
                    // The option-change handler is added only after LayoutWorkaround has already
                    // run LayoutCameraOptionControl once.
                    InstallCameraOptionControlLayoutChanged();

                    // The play details view is shown only when verbose logging is on.
                    deshakeViewFrame.PlayDetailsViewVisible = Medulla.Verbose;
                    ribbon.SelectedTab = startRibbonTab;
                    kryptonWorkspaceCell2.SelectedPage = infoPage;
                }

                if (!DesignMode)
                {
                    if (Expire())
                    {
                        return;
                    }
                    
                    // From here on, updateTimer processes the Need_ flags set by service events.
                    updateTimer.Start();

                    // When an unlock dialog is needed, a timer delays it, and PaInitialied and the
                    // tutorial wait for its tick. Otherwise both happen here straight away.
                    if (FormUnlock.ShowDialogNeeded(applicationService))
                    {
                        mUnlockDelayTimer.Start();
                    }
                    else
                    {
                        PaInitialied = true;        // set flag, maintenance consequences
                        AutoShowTutorial(); 
                    }

                    updateCheck.Start();
					
					// Startup media is added last, once the services, timers and layout are ready.
					LoadStartupMedia();
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in Load is only logged, and the form still opens.
                Medulla.VerboseEvent(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void FormMercalliProfApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Playback stops first, then settings are saved while the controls still hold their
            // state, then the embedded player closes.
            mediaPlayback.Stop();

            SaveAppSettings();

            if (EmbeddedPlayer != null)
            {
                EmbeddedPlayer.Close();
            }
            
            // when an exception occures during the form intitializing, the maintenance operation would be performed on garbage 
            PaInitialied = false;        // maintanence consequences blocked
            // PaInitialied is cleared before the bin is emptied.
            mediaBinSource.ClearBin();
        }

        private void kryptonWorkspace_ActiveCellChanged(object sender, ActiveCellChangedEventArgs e)
        {
            // NewCell can be null. For each newly active cell, its close and context buttons are
            // hidden.
            if (e.NewCell != null)
            {
                e.NewCell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
                e.NewCell.Button.ContextButtonDisplay = ButtonDisplay.Hide;
            }
        }

        private void mUnlockDelayTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer at once makes this a one-shot delay, so the unlock dialog shows
            // only once.
            mUnlockDelayTimer.Stop();

            PerformUnlock();        // user has to enter the code
            PaInitialied = true;    // Form intialisation complete
            AutoShowTutorial();
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // DisableUpdateTimerCount guards against reentry: a tick that fires while an update is
            // still running does nothing.
            if (DisableUpdateTimerCount == 0)
            {
                DisableUpdateTimerCount++;
                
                if (Need_UpdateFrameViewOverlay)
                {
                    // Each flag is cleared before its update runs, so a request raised during the
                    // update stays set for the next tick. Several events between two ticks lead to
                    // just one redraw.
                    Need_UpdateFrameViewOverlay = false;
                    UpdateFrameViewOverlay();
                }
                if (Need_UpdateExportStatusBar)
                {
                    Need_UpdateExportStatusBar = false;
                    UpdateExportStatToolStripStatusLabel();
                }

                DisableUpdateTimerCount--;
            }
        }

        private void timelineScrollBar_PositionChanged(object sender, EventArgs e)
        {
            if (Initialized)
            {
                // UpdateTimelineScroll sets Position while the count is raised, so only user
                // scrolling reaches UpdateTimelineOffset here.
                if (DisableNotifyCount == 0)
                {
                    UpdateTimelineOffset();
                }
            }
        }

        private void timelineZoomInButton_Click(object sender, EventArgs e)
        {
            TimelineZoomIn();
        }

        private void timelineZoomOutButton_Click(object sender, EventArgs e)
        {
            TimelineZoomOut();
        }

        private void previewExportButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("previewRecordButton_Click");
            // Playback stops before the preview. Without an installed transcoder, the user gets a
            // warning, the codec install starts and no preview runs.
            mediaPlayback.Stop();
            if (!MedullaMedia.HasInstalledMediaTranscoder())
            {
                string caption = Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
                string text = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
                return;
            }
            // The preview runs in tryout mode whenever the application is not unlocked.
            mediaPreviewTranscodeService.TryoutMode = !FormUnlock.IsUnlocked(applicationService);
            mediaPreviewTranscodeService.Start();
        }

        private void amatureFlightRoll_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightRoll_Click");
            // A chart is chosen only when its button is enabled.
            if (amatureFlightRoll.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.RotZ;
            }
        }

        private void amatureFlightPlane_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightPlane_Click");
            if (amatureFlightPlane.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.Transl;
            }
        }

        private void amatureFlightTilt_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightTilt_Click");
            if (amatureFlightTilt.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.RotXY;
            }
        }

        private void amatureFlightSensor_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightSensor_Click");
            if (amatureFlightSensor.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.Cmos;
            }
        }

        private void amatureFlightCmosMap_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightCmosMap_Click");
            if (amatureFlightCmosMap.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.Cmos;
            }
        }

        private void amatureFlightVibrations_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("amatureFlightVibrations_Click");
            if (amatureFlightVibrations.Enabled)
            {
                pathologyChart.Chart = PathologyChartType.Cmos;
            }
        }

        private void groupOptionZRotationSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("groupOptionZRotationSlider_OpenChart");
            // Each slider's OpenChart event selects the matching chart and opens the timeline. The
            // X and Y rotation sliders share the RotXY chart.
            pathologyChart.Chart = PathologyChartType.RotZ;
            ShowTimeline();
        }

        private void optionZTranslateSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("optionZTranslateSlider_OpenChart");
            pathologyChart.Chart = PathologyChartType.TranslZ;
            ShowTimeline();
        }

        private void optionXRotationSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("optionXRotationSlider_OpenChart");
            pathologyChart.Chart = PathologyChartType.RotXY;
            ShowTimeline();
        }

        private void optionYRotationSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("optionYRotationSlider_OpenChart");
            pathologyChart.Chart = PathologyChartType.RotXY;
            ShowTimeline();
        }

        private void optionTranslateSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("optionTranslateSlider_OpenChart");
            pathologyChart.Chart = PathologyChartType.Transl;
            ShowTimeline();
        }

        private void optionDynScaleSlider_OpenChart(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("optionDynScaleSlider_OpenChart");
            pathologyChart.Chart = PathologyChartType.DynScale;
            ShowTimeline();
        }

        // ***********************************************************************
        // ***************************** Events **********************************
        // ***********************************************************************

        private void frameView_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("frameView_Click");
            // Clicking the frame view opens the tutorial only while no media is online.
            if (!mediaProperty.Online)
            {
                ShowTutorialForm();
            }
        }

        private void mTutorialListForm_SelectionChanged(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("mTutorialListForm_SelectionChanged");
            OpenTutorialVideo(mTutorialListForm.SelectedName, mTutorialListForm.SelectedFileName);
        }

        private void showTutorialTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so the tutorial opens once per start of the timer.
            showTutorialTimer.Stop();
            ShowTutorialForm();
        }

        // ***********************************************************************
        // ************************** Events ActionService ***********************
        // ***********************************************************************

        private void mercalliMediaService_ProcessingEnabledChanged(object sender, EventArgs e)
        {
            // Each service handler checks DesignMode and Disposing, so nothing updates in the
            // designer or while the form is being torn down.
            if (!DesignMode && !Disposing)
            {
                UpdateControlEnableState();
            }
        }

        private void mercalliMediaService_ProcessingRenderEnabledChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateControlEnableState();
            }
        }

        private void mercalliMediaService_VideoFormatTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateVidFormatToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_VideoRateTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateVideoRateToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_FieldOrderTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateFieldOrderToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_CutInOutTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateRangeToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_CutInOutDurationTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateRangeToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_MediaDurationTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateMediaDurationToolStripStatusLabel();
            }
        }

        private void mercalliMediaService_AnalyzingChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                // The overlay is redrawn on the next updateTimer tick, while the title changes at
                // once.
                Need_UpdateFrameViewOverlay = true;
                UpdateAppWindowTitle();
            }
        }

        private void mercalliMediaService_AnalyzingProgressChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateAppWindowTitle();
            }
        }

        private void mercalliMediaService_SplitscreenModeChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateSplitscreenButtonState();
            }
        }

        private void mercalliMediaService_AnalysisRequiredChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                // The flag only records that a redraw is needed. updateTimer_Tick does the redraw.
                Need_UpdateFrameViewOverlay = true;
            }
        }

        private void mercalliMediaService_SettingsChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                // Settings changes can come in bursts. The export status label is rebuilt once, on
                // the next tick.
                Need_UpdateExportStatusBar = true;
            }
        }

        private void mercalliMediaService_RequiredViewScaleTextChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateRequiredViewScaleToolStripStatusLabel();
            }

        }

        private void mercalliMediaService_ZAxisRotationOffsetChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                UpdateClipViewProperties();
            }
        }

        private void mediaService_WaitingChanged(object sender, EventArgs e)
        {
            // One WaitCursorSpan is held for as long as the service is waiting. A new one is made
            // only if none exists, and it is disposed when waiting ends, so repeated notices do
            // not stack.
            if (!mediaService.Waiting)
            {
                if (MediaServiceWaitObject != null)
                {
                    MediaServiceWaitObject.Dispose();
                    MediaServiceWaitObject = null;
                }
            }
            else
            {
                if (MediaServiceWaitObject == null)
                {
                    MediaServiceWaitObject = new WaitCursorSpan();
                }
            }
        }

        private void mediaService_MediaChanged(object sender, EventArgs e)
        {
            if (!DesignMode && !Disposing)
            {
                OnMediaExchanged();
            }
        }

        private void mercalliMediaService_WaitingChanged(object sender, EventArgs e)
        {
            // This service keeps its own wait object, apart from mediaService's, so each waiting
            // state starts and ends on its own.
            if (!mercalliMediaService.Waiting)
            {
                if (MercalliMediaServiceWaitObject != null)
                {
                    MercalliMediaServiceWaitObject.Dispose();
                    MercalliMediaServiceWaitObject = null;
                }
            }
            else
            {
                if (MercalliMediaServiceWaitObject == null)
                {
                    MercalliMediaServiceWaitObject = new WaitCursorSpan();
                }
            }
        }

        // ***********************************************************************
        // **************************** Events Application ***********************
        // ***********************************************************************

        private void AboutButtonSpecAny_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("AboutButtonSpecAny_Click");
            PerformAbout();
        }

        private void HelpButtonSpecAny_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("HelpButtonSpecAny_Click");
            PerformHelp(0);
        }

        private void HelpTutorialSpecAny_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("HelpTutorialSpecAny_Click");
            ShowTutorialForm();
        }

        private void UpdateCheck_SetupItem_Click(object sender, EventArgs e)
        {
			// The setup for 64-bit or 32-bit is chosen by the bitness of the operating system.
			if (melveLia.pSystemClr.pEnvironment.Is64BitOperatingSystem)
			{
            	updateCheck.OpenSetup64bit();
			}
			else
			{
			   	updateCheck.OpenSetup32bit();
			} 
        }

        private void UpdateCheck_HistoryItem_Click(object sender, EventArgs e)
        {
            updateCheck.OpenHistory();        
        }

        // ***********************************************************************
        // ************************** Events MIS *********************************
        // ***********************************************************************

        private void openMediaToolStripButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("openMediaToolStripButton_Click");
            if (mediaPlayback != null)
            {
                mediaPlayback.Stop();
            }
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (new WaitCursorSpan())
                {
                    // The selected file names are passed through ConvertImageSequenceFileNames
                    // before adding, and the bin is left alone when the result is empty.
                    string[] files = MediaServiceComponent.ConvertImageSequenceFileNames(openFileDialog.FileNames,true);
                    if (files.Length > 0)
                    {
                        mediaBinSource.AddMediaRange(files);
                    }
                }
            }
        }

        private void openImageSequenceContextMenuItem_Click(object sender, EventArgs e)
        {
            if (mediaPlayback != null)
            {
                mediaPlayback.Stop();
            }
            if (openImageSequenceDialog.ShowDialog() == DialogResult.OK)
            {
                using (new WaitCursorSpan())
                {
                    // The selected folder is added to the bin as one media entry.
                    mediaBinSource.AddMedia(openImageSequenceDialog.SelectedPath);
                }
            }
        }

        private void mediaClearRibbonGroupButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("mediaClearRibbonGroupButton_Click");
            if (mediaPlayback != null)
            {
                mediaPlayback.Stop();
            }
            using (new WaitCursorSpan())
            {
                mediaBinSource.ClearBin();
            }
        }

        private void mediaAnalyzeRibbonGroupButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("mediaAnalyzeRibbonGroupButton_Click");
            PerformAnalyze();
        }

        private void view90RotRightRibbonGroupButton_Click(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("view90RotRightRibbonGroupButton_Click");
                // π/2 radians is 90 degrees clockwise. The handler checks DisableNotifyCount, so
                // button changes made by code do not rotate the view.
                mercalliMediaService.AddZAxisRotationOffset((float)(Math.PI / 2), true);
            }
        }

        private void view90RotLeftRibbonGroupButton_Click(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("view90RotLeftRibbonGroupButton_Click");
                mercalliMediaService.AddZAxisRotationOffset(-(float)(Math.PI / 2), true);
            }
        }
        
        private void zRotationRibbonGroupNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("zRotationRibbonGroupNumericUpDown_ValueChanged");
                // Degrees are turned into radians for the service. Example: 90 becomes 1.5708.
                mercalliMediaService.SetZAxisRotationOffset((float)zRotationRibbonGroupNumericUpDown.Value * (float)Math.PI / 180f);
            }
        }

        private void splitscreenRibbonButton_Click(object sender, EventArgs e)
        {
            // Context menu items and ribbon buttons share this handler. Both must carry a Guid in
            // Tag, and any other sender is ignored.
            if (sender is KryptonContextMenuItem)
            {
                KryptonContextMenuItem item = (KryptonContextMenuItem)sender;
                if (DisableNotifyCount == 0)
                {
                    Medulla.VerboseEvent("splitscreenRibbonButton_Click");
                    mercalliMediaService.SetSplitscreenMode((Guid)item.Tag);
                }
            }
			else if (sender is KryptonRibbonGroupButton)
			{
				KryptonRibbonGroupButton item = (KryptonRibbonGroupButton)sender;				
				if (DisableNotifyCount == 0)
				{
                    Medulla.VerboseEvent("splitscreenRibbonButton_Click");
                    mercalliMediaService.SetSplitscreenMode((Guid)item.Tag);
                }			
			}
        }

        private void startExportRibbonGroupButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("startExportRibbonGroupButton_Click");
            PerformExport();        
        }

        private void exportIntoDirRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && !DesignMode)
            {
                Medulla.VerboseEvent("exportIntoDirRibbonGroupCheckBox_CheckedChanged: " + exportIntoDirRibbonGroupCheckBox.Checked);
                // Checked means all exports go into one directory. Unchecked goes back to the
                // default target path.
                mediaTranscodeService.TargetPathMode = exportIntoDirRibbonGroupCheckBox.Checked ? MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory : MediaTranscodeServiceComponent.TargetPathModeType.Default;
            }
        }

        private void exportDirectoryRibbonGroupComboBox_GotFocus(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_GotFocus");
            // Focusing the directory box switches to single-directory mode and selects all its
            // text, so typing replaces it. This handler does not check DisableNotifyCount.
            mediaTranscodeService.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory;
            exportDirectoryRibbonGroupComboBox.SelectionStart = 0;
            exportDirectoryRibbonGroupComboBox.SelectionLength = exportDirectoryRibbonGroupComboBox.Text.Length;
        }

        private void exportDirectoryRibbonGroupComboBox_TextUpdate(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && !DesignMode)
            {
                Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_TextUpdate: \n" + exportDirectoryRibbonGroupComboBox.Text + "\n");
                // Each edit passes the raw text to the service as it is typed.
                mediaTranscodeService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
            }
        }

        private void exportDirectoryRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && !DesignMode)
            {
                Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_SelectedIndexChanged: \n" + exportDirectoryRibbonGroupComboBox.Text + "\n");
                mediaTranscodeService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
            }
        }

        private void ChooseFolderButtonSpecAny_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("ChooseFolderButtonSpecAny_Click");

            // The dialog opens at the current target. OK sets both the path and single-directory
            // mode, and Cancel changes nothing.
            exportFolderBrowserDialog.SelectedPath = mediaTranscodeService.TargetDirectoryPath;
            if (exportFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                Medulla.VerboseEvent("TargetDirectoryPath = \n" + exportFolderBrowserDialog.SelectedPath + "\n");
                mediaTranscodeService.TargetDirectoryPath = exportFolderBrowserDialog.SelectedPath; 
                mediaTranscodeService.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory;
            }
        }
    }
}
