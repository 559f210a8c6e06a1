/*
 * Event handlers for the main form that connect ribbon controls, media bins, playback, the frame
 * view and the transcode, preview and analysis services. Ribbon settings are written into the
 * transcode service, and that service's change events come back to refresh control enable state
 * and export state. Most handlers do nothing while DisableNotifyCount is nonzero or in the
 * designer, so code that changes controls itself can raise that count to keep these handlers from
 * reacting. Transcoding start and end adjust DisableUpdateTimerCount, and several handlers only
 * raise Need_ flags instead of updating at once.
 */
namespace MercalliProfApplication{ using Process = System.Diagnostics.Process;
using melveLia; public partial class FormMercalliProfApp
{

#region Control
/// <summary>
/// Writes the chosen export quality into the transcode service profile, so it applies to later
/// exports.
/// </summary>
private void exportQualityRibbonGroupComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
{
  if (DisableNotifyCount == 0 && !DesignMode)
  {
    melveLia.MedullaClr.Medulla.VerboseEvent("exportQualityRibbonGroupComboBox_SelectedIndexChanged: " + exportQualityRibbonGroupComboBox.SelectedIndex);
    // Index 1 and any index outside 0 to 2, including -1 for no selection, fall to Medium; the
    // combo box lists high, medium, low, so index 0 maps to High and index 2 to Low.
    switch (exportQualityRibbonGroupComboBox.SelectedIndex)
    {
      case 0: mediaTranscodeService.Profile = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile.High; break;
      case 2: mediaTranscodeService.Profile = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile.Low; break;
      default: mediaTranscodeService.Profile = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile.Medium; break;
    }
  }
}
#endregion Control

#region DoubleClick
/// <summary>
/// Opens the exported media form only when the target bin has a caret clip, so double-clicking
/// empty space in the list does nothing.
/// </summary>
private void mediaBinTargetListView_DoubleClick(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaBinTargetListView_DoubleClick");
  if (mediaBinTarget.CaretClip != null)
  {
    PerformExportedMediaForm();
  }
}

/// <summary>
/// Double-clicking the source list starts analysis only when the media service reports that
/// analysis is still needed; otherwise the click is ignored.
/// </summary>
private void mediaBinSourceListView_DoubleClick(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaBinSourceListView_DoubleClick");
  if (mercalliMediaService.AnalysisRequired)
  {
    PerformAnalyze();
  }
}
#endregion DoubleClick

#region RibbonButton
private void analyseAllRibbonGroupButton_Click(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("analyseAllRibbonGroupButton_Click");
  // Playback is stopped before the analysis service starts, so the player is not running while
  // clips are analysed.
  mediaPlayback.Stop();
  mediaAnalyseTranscodeService.Start();
  // Refreshes the caret clip's media after the analysis service has started.
  mediaBinSource.PerformUpdateCaretMedia();
}

private void exportRibbonGroupButton_Click(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("exportRibbonGroupButton_Click");
  // Stops playback first so the export does not start while the player is running.
  mediaPlayback.Stop();
  PerformExport();
}
#endregion RibbonButton


#region RibbonCheckBox
private void exportMonolithicFileRibbonGroupCheckBox_Click(object sender, System.EventArgs e)
{
  if (DisableNotifyCount == 0 && !DesignMode)
  {
    melveLia.MedullaClr.Medulla.VerboseEvent("exportMonolithicFileRibbonGroupCheckBox_Click");
    // Only the monolithic check box is wired to this handler; single files are made while it is
    // clear.
    mediaTranscodeService.CreateSingleFiles = !exportMonolithicFileRibbonGroupCheckBox.Checked;
  }
}

private void keepFileDateRibbonGroupCheckBox_Click(object sender, System.EventArgs e)
{
  if (DisableNotifyCount == 0 && !DesignMode)
  {
    melveLia.MedullaClr.Medulla.VerboseEvent("keepFileDateRibbonGroupCheckBox_Click");
    // Copies the check state straight into the service; while it is checked, the source file's
    // date stamp is used.
    mediaTranscodeService.UseSourceFileDateStamp = keepFileDateRibbonGroupCheckBox.Checked;
  }
}

private void amaturesVisibleRibbonGroupCheckBox_Click(object sender, System.EventArgs e)
{
  if (DisableNotifyCount == 0 && !DesignMode)
  {
    melveLia.MedullaClr.Medulla.VerboseEvent("amaturesVisibleRibbonGroupCheckBox_Click");
    // Both visibility check boxes only trigger UpdateUiConfig, which is expected to read the check
    // states itself.
    UpdateUiConfig();
  }
}

private void timelineVisisbleRibbonGroupCheckBox_Click(object sender, System.EventArgs e)
{
  if (DisableNotifyCount == 0 && !DesignMode)
  {
    melveLia.MedullaClr.Medulla.VerboseEvent("timelineVisisbleRibbonGroupCheckBox_Click");
    UpdateUiConfig();
  }
}
#endregion RibbonCheckBox

#region MediaTranscodeService
/// <summary>
/// The four setting-change handlers below and CreateSingleFilesChanged all rerun the same two
/// refreshes, enable state first and then export state.
/// </summary>
private void mediaTranscodeService_StatusChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && DisableNotifyCount == 0)
  {
    UpdateControlEnableState();
    UpdateExportState();
  }
}

private void mediaTranscodeService_TargetPathModeChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && DisableNotifyCount == 0)
  {
    UpdateControlEnableState();
    UpdateExportState();
  }
}

private void mediaTranscodeService_TargetDirectoryPathChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && DisableNotifyCount == 0)
  {
    UpdateControlEnableState();
    UpdateExportState();
  }
}

private void mediaTranscodeService_VideoContainerFormatChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && DisableNotifyCount == 0)
  {
    UpdateControlEnableState();
    UpdateExportState();
  }
}

/// <summary>
/// Lets the service build its monolithic transcoder from the event arguments instead of a default
/// one.
/// </summary>
private void mediaTranscodeService_CreateMonolithicTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs e)
{
  e.Transcoder = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MediaClipMonolithicTranscoderImp.From(e);
}

/// <summary>
/// Supplies a transcoder for each clip. The clip's identity is looked up once, recorded on the
/// media service, and passed into the transcoder, so the export uses the same identity the project
/// service holds for that clip.
/// </summary>
private void mediaTranscodeService_CreateClipTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs e)
{
  object identity = mercalliProjectService.MercalliUnitFor(e.SourceClip);
  mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, identity);
  e.Transcoder = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliClipTranscoder
  (
    e.SourceClip, e.TargetClip, e.Settings, e.TryoutMode,
    mercalliMediaService.SourceDecoImage, mercalliMediaService.TargetDecoImage,
    mercalliMediaService.GetCommonDisplayAttributs(), identity, e.MonolithicTranscoder
  );
  // Adds an analyze pre-action only when the project service says this clip still needs analysis
  // for the current range mode. A clip that is already analysed is transcoded without it.
  if (mercalliProjectService.AnalysisRequired(e.SourceClip, mercalliMediaService.AnalyzeRangeMode))
  {
    e.PreAction = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliClipTranscoderAnalyzeAction
    (
      e.SourceClip, e.TargetClip, identity, mercalliMediaService.AnalyzeRangeMode
    );
  }
}

private void mediaTranscodeService_FinishedClipTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e)
{
  // Records the identity again when the clip is finished, so the media service matches the project
  // service after the transcode.
  object identity = mercalliProjectService.MercalliUnitFor(e.SourceClip);
  mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, identity);}

private void mediaPreviewTranscodeService_FinishedClipTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaPreviewTranscodeService_FinishedClipTranscoder");
  try
  {
    // Opens the finished preview file with the program the system associates with it. Any failure,
    // such as a missing file or no associated program, is logged and shown in an error box instead
    // of being thrown.
    Process.Start(e.TargetClip.FileName);
  }
  catch (System.Exception ex)
  {
    melveLia.MedullaClr.Medulla.VerboseException(ex);
    System.Windows.Forms.MessageBox.Show(ex.Message, Localize.Title_Error_7866AE3950D24762939DF1163877635E, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
  }
}

private void mediaTranscodeProgress_CreateProgressForm(object sender, melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs e)
{
  e.ProgressForm = new melveLia.MercalliUI.FormTranscode();
}

private void mediaTranscodeService_BeginTranscoding(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaTranscodeService_BeginTranscoding");
  // A counter rather than a flag, so transcodes that overlap keep it above zero until every one
  // has ended. Each EndTranscoding handler below decrements it once, so starts and ends must stay
  // paired.
  ++DisableUpdateTimerCount;
  mediaPlayback.Stop();
  // The frame view overlay is closed while transcoding, in the same way it is closed when playback
  // starts.
  CloseFrameViewOverlayControl();
}

private void mediaTranscodeService_EndTranscoding(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaTranscodeService_EndTranscoding");
  --DisableUpdateTimerCount;
  // After an export, the first target clip becomes the caret and the exported media form opens.
  // With zero target clips this step is skipped, but the media service is still refreshed.
  if (mediaBinTarget.BinClips.Count > 0)
  {
    mediaBinTarget.CaretClip = mediaBinTarget.BinClips[0];
    PerformExportedMediaForm();
  }
  mercalliMediaService.Refresh();
}

private void mediaPreviewTranscodeService_EndTranscoding(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaPreviewTranscodeService_EndTranscoding");
  --DisableUpdateTimerCount;
  mercalliMediaService.Refresh();
}

private void mediaAnalyseTranscodeService_EndTranscoding(object sender, System.EventArgs e)
{
  melveLia.MedullaClr.Medulla.VerboseEvent("mediaAnalyseTranscodeService_EndTranscoding");
  --DisableUpdateTimerCount;
  mercalliMediaService.Refresh();
}

private void mediaTranscodeService_TranscodeRequiredChanged(object sender, System.EventArgs e)
{
  // Unlike the other service handlers, these two have no DesignMode or DisableNotifyCount guard.
  // They refresh export state and only raise the flag for the status bar.
  UpdateExportState();
  Need_UpdateExportStatusBar = true;
}

private void mediaTranscodeService_TranscodeRequiredClipCountChanged(object sender, System.EventArgs e)
{
  UpdateExportState();
  Need_UpdateExportStatusBar = true;
}

private void mediaTranscodeService_CreateSingleFilesChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && DisableNotifyCount == 0)
  {
    UpdateControlEnableState();
    UpdateExportState();
  }
}
#endregion MediaTranscodeService

#region MediaPresentation
private void mediaProperty_PlayingChanged(object sender, System.EventArgs e)
{
  // The overlay is hidden while playing and rebuilt when playback stops; nothing happens until the
  // form is initialized.
  if (Initialized)
  {
    if (mediaProperty.Playing)
    {
      CloseFrameViewOverlayControl();
    }
    else
    {
      UpdateFrameViewOverlay();
    }
  }
}

private void mediaProperty_MediaTimeChanged(object sender, System.EventArgs e)
{
  if (Initialized && DisableNotifyCount == 0)
  {
    UpdateTimelineScroll();
    // Play performance is only updated during playback, not when the time changes through seeking.
    if (mediaProperty.Playing) UpdatePlayPerformance();
  }
}

private void mediaProperty_OnlineChanged(object sender, System.EventArgs e)
{
  // GPU check runs only on a change to online, and never while the form is disposing or before it
  // is initialized.
  if (!Initialized || Disposing) return;

  if (mediaProperty.Online)
  {
    GpuCheck();
  }
}

private void mediaBin_BinClipsChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && !Disposing)
  {
    // Only marks the overlay for update, but refreshes enable state at once because clip count
    // affects which controls are usable.
    Need_UpdateFrameViewOverlay = true;
    UpdateControlEnableState();
  }
}

private void mediaBinSource_SelectedClipsChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && !Disposing)
  {
    Need_UpdateExportStatusBar = true;
  }
}

private void mediaPlayback_PlayingChanged(object sender, System.EventArgs e)
{
  if (!DesignMode && !Disposing)
  {
    // Turns the playback state into a call to OnStartPlayback or OnStopPlayback.
    if (mediaPlayback.Playing)
    {
      OnStartPlayback();
    }
    else
    {
      OnStopPlayback();
    }
  }
}
#endregion MediaPresentation

#region UpdateCheck
private void updateCheck_DataChanged(object sender, System.EventArgs e)
{
  PerformCheckUpdate();
}
#endregion UpdateCheck

#region FrameView
private void toolStripZoomSlider_ValueChanged(object sender, System.EventArgs e)
{
  if (Initialized && !DesignMode && DisableNotifyCount == 0)
  {
    UpdateViewZoom();
  }
}

private void frameView_DisplayScaleChanged(object sender, System.EventArgs e)
{
  if (Initialized && !DesignMode && DisableNotifyCount == 0)
  {
    // Raising DisableNotifyCount around the slider write stops toolStripZoomSlider_ValueChanged
    // from calling UpdateViewZoom, which would push the value back into the view and loop. The
    // double goes through float before decimal, so the slider gets at most about seven significant
    // digits, for example 1.5 becomes 1.5m.
    ++DisableNotifyCount;
    toolStripZoomSlider.Value = (decimal)(float)deshakeViewFrame.DisplayScale;
    --DisableNotifyCount;
  }
}

private void FrameView_ExtraDragOver(object sender, melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.DragValueEventArgs e)
{
  melveLia.MedullaClr.DragValueSetData dragValueSetData = e.Data;
  // Order matters: null is checked before Types is read, and Length before Types[0], so empty or
  // missing drag data is rejected instead of throwing. Only data whose first type is an effect
  // preset is accepted, and only while processing is enabled.
  if (!mercalliMediaService.ProcessingEnabled ||
      dragValueSetData == null ||
      dragValueSetData.Types.Length == 0 ||
      dragValueSetData.Types[0] != melveLia.MedullaClr.Medulla.ValueTreeDataType_EffectPreset)
  {
    e.Effect = System.Windows.Forms.DragDropEffects.None;
  }
  else
  {
    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
  }
}

private void FrameView_ExtraDragDrop(object sender, melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.DragValueEventArgs e)
{
  melveLia.MedullaClr.DragValueSetData dragValueSetData = e.Data;
  // Uses the same test as ExtraDragOver, so a drop is applied only where the drag-over showed
  // Copy. On success the preset is applied through the media service from the dragged data.
  if (!mercalliMediaService.ProcessingEnabled ||
      dragValueSetData == null ||
      dragValueSetData.Types.Length == 0 ||
      dragValueSetData.Types[0] != melveLia.MedullaClr.Medulla.ValueTreeDataType_EffectPreset)
  {
    e.Effect = System.Windows.Forms.DragDropEffects.None;
  }
  else
  {
    mercalliMediaService.ApplyPreset(dragValueSetData.CreateClipboardData());
  }
}
#endregion FrameView

#region Static
/// <summary>
/// Tutorial names, most of them bare file names and two of them full remote locations.
/// </summary>
private static readonly string TutorialBatchProcessing_FileName = "BatchProcessing.mp4";
private static readonly string TutorialQuickStart_FileName = "Overview.mp4";
private static readonly string TutorialStoryboard_FileName = "Storyboard.mp4";
private static readonly string TutorialCameraOptics_FileName = "CameraOptics.mp4";
private static readonly string TutorialStabilization_FileName = "Stabilization.mp4";
private static readonly string TutorialCmos_FileName = "Cmos.mp4";
private static readonly string TutorialWhatIsJello_FileName = "http://www.videotools.example/support/tutorials/WhatIsJello.mp4";
private static readonly string TutorialWhatIsVibration_FileName = "http://www.videotools.example/support/tutorials/WhatIsVibration.mp4";
private static readonly double TlRulerUnit = 1e12;
#endregion Static
}
}
