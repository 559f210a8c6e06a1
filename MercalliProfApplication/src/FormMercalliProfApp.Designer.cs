using System;
using System.Collections.Generic;

namespace MercalliProfApplication
{
    public partial class FormMercalliProfApp : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMercalliProfApp));
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.stylePalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.playPerformanceStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.videoFormatToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.videoRateToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.durationToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fieldOrderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.rangeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.reqViewScaleToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.exportStatStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.spacerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripZoomSlider = new melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider();
            this.ribbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.analyseAllRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
            this.exportRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
            this.exportRibbonContext = new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext();
            this.startRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.mediaRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.mediaRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.openMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.openMediaContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.openVideoContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.openImageSequenceContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.mediaRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.mediaClearRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.cameraRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.cameraRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.cameraProfileRSRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.groupOptionProfileAndRS = new melveLia.MercalliUI.GroupOptionProfileAndRSControl();
            this.mercalliMediaService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent(this.components);
            this.mediaExportBinService = new melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent(this.components);
            this.mediaBinSource = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent(this.components);
            this.mediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.mediaBinTarget = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaPlayback = new melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent(this.components);
            this.mercalliProjectService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent(this.components);
            this.projectManager = new melveLia.pProject.ProjectManagerComponent(this.components);
            this.mediaBinSourceListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.setupRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.cameraRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.cameraSuppresZoomRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.groupOptionSuppressZoom = new melveLia.MercalliUI.GroupOptionSuppressZoomControl();
            this.kryptonRibbonGroupSeparator2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.cameraRibbonGroupLines3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.cameraPanShotSmoothingRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.panShotSmoothing = new melveLia.MercalliUI.OptionSliderControl();
            this.displayRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.displayRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.viewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewSourceRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.splitscreenContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.splitscreenContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.splitscreenResultContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.splitscreenHorizontalContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.splitscreenVerticalContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.splitscreenLeftContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.splitscreenRightContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.splitscreenTopContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.splitscreenBottomContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonRibbonGroupSeparator3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.displayRotationRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.displayRotationRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
            this.ccd90RibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.cd90RibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.zRotationRibbonGroupNumericUpDown = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            this.uiRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.uiRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.armaturesVisibleRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.timelineVisisbleRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.exportRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.exportControlRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportControlRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.startExportRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportSettingsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportIntoDirRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.exportDirectoryRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupSeparator4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.exportRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportQualityRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            this.exportQualityRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.exportRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportSettingsRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportSettingsContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.exportSettingsContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonRibbonGroupSeparator5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.exportRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportMonolithicFileRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.keepFileDateRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.exportDisplayRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportRibbonGroupLines3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportViewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonWorkspace = new ComponentFactory.Krypton.Workspace.KryptonWorkspace();
            this.kryptonWorkspaceSequence1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceCell1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.viewerPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.viewerSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.previewExportButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.timeCodeEdit = new melveLia.MercalliUI.TimeCodeEditControl();
            this.playCtrl = new melveLia.MedullaClr.MediaClr.Krypton.PlayCtrlControl();
            this.deshakeViewFrame = new melveLia.MercalliUI.DeshakeViewFrameControl();
            this.cutInOutButton = new melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl();
            this.timelineZoomOutButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pathologyChartSelector = new melveLia.MercalliUI.PathologyChartSelectorControl();
            this.pathologyChart = new melveLia.MercalliUI.PathologyChartControl();
            this.timeRuler = new melveLia.MercalliUI.TimeRulerControl();
            this.timelineZoomInButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.timelineScrollBar = new melveLia.MedullaClr.MediaClr.Krypton.ScrollBarControl();
            this.kryptonWorkspaceCell3 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.amaturePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.amaturePanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.amatureFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.amatureFlightRoll = new melveLia.MercalliUI.AmatureFlightRollControl();
            this.amatureFlightPlane = new melveLia.MercalliUI.AmatureFlightPlaneControl();
            this.amatureFlightTilt = new melveLia.MercalliUI.AmatureFlightPlaneControl();
            this.amatureFlightGForce = new melveLia.MercalliUI.AmatureFlightGForceControl();
            this.amatureFlightSuppress = new melveLia.MercalliUI.AmatureFlightSuppressControl();
            this.amatureFlightSensor = new melveLia.MercalliUI.AmatureFlightSensorControl();
            this.amatureFlightCmosMap = new melveLia.MercalliUI.AmatureFlightSensorControl();
            this.amatureFlightVibrations = new melveLia.MercalliUI.AmatureFlightSensorControl();
            this.kryptonWorkspaceCell2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.infoPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.infoPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.infoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.exportInfo = new melveLia.MercalliUI.ExportInformationControl();
            this.mediaTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.mediaInfo = new melveLia.MercalliUI.InformationControl();
            this.optionPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.optionPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.optionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.optionTranslateXYSliderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionTranslateSlider = new melveLia.MercalliUI.OptionSliderControl();
            this.optionZRotationSliderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.groupOptionZRotationSlider = new melveLia.MercalliUI.GroupOptionCheckedSliderControl();
            this.optionBorderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionBoder = new melveLia.MercalliUI.GroupOptionBorderModeControl();
            this.optionDynScaleGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionDynScaleSlider = new melveLia.MercalliUI.OptionSliderControl();
            this.openVideoSharpGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionVideoSharpIntensitySlider = new melveLia.MercalliUI.OptionSliderControl();
            this.optionExtrasGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionDynCamera = new melveLia.MercalliUI.OptionCheckboxControl();
            this.optionZTranslateSliderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionZTranslateSlider = new melveLia.MercalliUI.GroupOptionCheckedSliderControl();
            this.optionXRotationSliderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionXRotationSlider = new melveLia.MercalliUI.GroupOptionCheckedSliderControl();
            this.optionYRotationSliderGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.optionYRotationSlider = new melveLia.MercalliUI.GroupOptionCheckedSliderControl();
            this.mediaBinSourcePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaSourceBinTools = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools();
            this.mediaBinTargetPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinTargetListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.kryptonPage5 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage6 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mediaTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.exportFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.mediaSingleton = new melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.kryptonWorkspaceCell4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.updateCheck = new melveLia.MedullaClr.UpdateCheckComponentClr(this.components);
            this.frameViewOptionMenu = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewOptionMenuComponent(this.components);
            this.openImageSequenceDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.mediaPreviewTargetBin = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaPreviewTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.mediaPreviewTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.mediaAnalyseTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.mediaAnalyseTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.showTutorialTimer = new System.Windows.Forms.Timer(this.components);
            this.applicationService = new melveLia.pApplication.ApplicationServiceComponent(this.components);
            this.paV2Service = new melveLia.MedullaClr.PAV2ServiceComponentClr(this.components);
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptionSuppressZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panShotSmoothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).BeginInit();
            this.kryptonWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).BeginInit();
            this.kryptonWorkspaceCell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).BeginInit();
            this.viewerPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).BeginInit();
            this.viewerSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).BeginInit();
            this.viewerSplitContainer.Panel2.SuspendLayout();
            this.viewerSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deshakeViewFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutInOutButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyChartSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineScrollBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell3)).BeginInit();
            this.kryptonWorkspaceCell3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.amaturePage)).BeginInit();
            this.amaturePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.amaturePanel)).BeginInit();
            this.amaturePanel.SuspendLayout();
            this.amatureFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightPlane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightTilt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightGForce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightSuppress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightCmosMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightVibrations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).BeginInit();
            this.kryptonWorkspaceCell2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPage)).BeginInit();
            this.infoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.infoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionPage)).BeginInit();
            this.optionPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionPanel)).BeginInit();
            this.optionPanel.SuspendLayout();
            this.optionTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateXYSliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateXYSliderGroup.Panel)).BeginInit();
            this.optionTranslateXYSliderGroup.Panel.SuspendLayout();
            this.optionTranslateXYSliderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZRotationSliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZRotationSliderGroup.Panel)).BeginInit();
            this.optionZRotationSliderGroup.Panel.SuspendLayout();
            this.optionZRotationSliderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionBorderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionBorderGroup.Panel)).BeginInit();
            this.optionBorderGroup.Panel.SuspendLayout();
            this.optionBorderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionBoder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleGroup.Panel)).BeginInit();
            this.optionDynScaleGroup.Panel.SuspendLayout();
            this.optionDynScaleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openVideoSharpGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openVideoSharpGroup.Panel)).BeginInit();
            this.openVideoSharpGroup.Panel.SuspendLayout();
            this.openVideoSharpGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionVideoSharpIntensitySlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionExtrasGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionExtrasGroup.Panel)).BeginInit();
            this.optionExtrasGroup.Panel.SuspendLayout();
            this.optionExtrasGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZTranslateSliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZTranslateSliderGroup.Panel)).BeginInit();
            this.optionZTranslateSliderGroup.Panel.SuspendLayout();
            this.optionZTranslateSliderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionXRotationSliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionXRotationSliderGroup.Panel)).BeginInit();
            this.optionXRotationSliderGroup.Panel.SuspendLayout();
            this.optionXRotationSliderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionYRotationSliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionYRotationSliderGroup.Panel)).BeginInit();
            this.optionYRotationSliderGroup.Panel.SuspendLayout();
            this.optionYRotationSliderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourcePage)).BeginInit();
            this.mediaBinSourcePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSourceBinTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetPage)).BeginInit();
            this.mediaBinTargetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell4)).BeginInit();
            this.kryptonWorkspaceCell4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTargetBin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonManager
            // 
            this.kryptonManager.GlobalPalette = this.stylePalette;
            this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Custom;
            // 
            // stylePalette
            // 
            this.stylePalette.BasePaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Black;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Back.Color1 = global::System.Drawing.Color.Transparent;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Border.Color1 = System.Drawing.Color.DimGray;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.stylePalette.Common.StateDisabled.Back.Color1 = global::System.Drawing.Color.Silver;
            this.stylePalette.Common.StateDisabled.Border.Color1 = global::System.Drawing.Color.DarkGray;
            this.stylePalette.Common.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.stylePalette.ContextMenu.StateCommon.ControlInner.Back.Color1 = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Back.Color1 = global::System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Border.Color1 = global::System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.Heading.Back.Color1 = global::System.Drawing.Color.Gainsboro;
            this.stylePalette.ContextMenu.StateCommon.Heading.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.Heading.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.Heading.Content.ShortText.Color1 = global::System.Drawing.Color.Black;
            this.stylePalette.ContextMenu.StateCommon.Heading.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Back.Color1 = global::System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.ItemSplit.Back.Color1 = global::System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.Separator.Back.Color1 = global::System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.Separator.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.Separator.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateDisabled.ItemTextAlternate.ShortText.Color1 = global::System.Drawing.Color.DimGray;
            this.stylePalette.ContextMenu.StateHighlight.ItemHighlight.Back.Color1 = global::System.Drawing.Color.DarkOrange;
            this.stylePalette.ContextMenu.StateHighlight.ItemSplit.Border.Color1 = global::System.Drawing.Color.Silver;
            this.stylePalette.ContextMenu.StateHighlight.ItemSplit.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateNormal.ItemTextAlternate.ShortText.Color1 = global::System.Drawing.Color.DarkGray;
            this.stylePalette.ContextMenu.StateNormal.ItemTextStandard.LongText.Color1 = global::System.Drawing.Color.LightSteelBlue;
            this.stylePalette.ContextMenu.StateNormal.ItemTextStandard.ShortText.Color1 = global::System.Drawing.Color.WhiteSmoke;
            this.stylePalette.FormStyles.FormCommon.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.LabelStyles.LabelCaptionPanel.StateCommon.ShortText.Color1 = global::System.Drawing.Color.Silver;
            this.stylePalette.LabelStyles.LabelCaptionPanel.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePalette.LabelStyles.LabelCustom1.StateNormal.ShortText.Color1 = global::System.Drawing.Color.Gold;
            this.stylePalette.LabelStyles.LabelNormalPanel.StateCommon.ShortText.Color1 = global::System.Drawing.Color.Gainsboro;
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor3 = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor4 = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor5 = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.ToolMenuStatus.StatusStrip.StatusStripText = System.Drawing.Color.LightGray;
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playPerformanceStripStatusLabel,
            this.videoFormatToolStripStatusLabel,
            this.videoRateToolStripStatusLabel,
            this.durationToolStripStatusLabel,
            this.fieldOrderToolStripStatusLabel,
            this.rangeToolStripStatusLabel,
            this.reqViewScaleToolStripStatusLabel,
            this.exportStatStripStatusLabel,
            this.spacerToolStripStatusLabel,
            this.toolStripZoomSlider});
            this.statusStrip.Location = new System.Drawing.Point(0, 740);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(1264, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip";
            // 
            // playPerformanceStripStatusLabel
            // 
            this.playPerformanceStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.playPerformanceStripStatusLabel.Name = "playPerformanceStripStatusLabel";
            this.playPerformanceStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            this.playPerformanceStripStatusLabel.Text = "play-per";
            this.playPerformanceStripStatusLabel.Visible = false;
            // 
            // videoFormatToolStripStatusLabel
            // 
            this.videoFormatToolStripStatusLabel.Name = "videoFormatToolStripStatusLabel";
            this.videoFormatToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.videoFormatToolStripStatusLabel.Size = new System.Drawing.Size(72, 17);
            this.videoFormatToolStripStatusLabel.Text = "VidFormat";
            // 
            // videoRateToolStripStatusLabel
            // 
            this.videoRateToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.videoRateToolStripStatusLabel.Name = "videoRateToolStripStatusLabel";
            this.videoRateToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.videoRateToolStripStatusLabel.Size = new System.Drawing.Size(40, 17);
            this.videoRateToolStripStatusLabel.Text = "Rate";
            // 
            // durationToolStripStatusLabel
            // 
            this.durationToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.durationToolStripStatusLabel.Name = "durationToolStripStatusLabel";
            this.durationToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.durationToolStripStatusLabel.Size = new System.Drawing.Size(63, 17);
            this.durationToolStripStatusLabel.Text = "Duration";
            // 
            // fieldOrderToolStripStatusLabel
            // 
            this.fieldOrderToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.fieldOrderToolStripStatusLabel.Name = "fieldOrderToolStripStatusLabel";
            this.fieldOrderToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.fieldOrderToolStripStatusLabel.Size = new System.Drawing.Size(72, 17);
            this.fieldOrderToolStripStatusLabel.Text = "FieldOrder";
            // 
            // rangeToolStripStatusLabel
            // 
            this.rangeToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.rangeToolStripStatusLabel.Name = "rangeToolStripStatusLabel";
            this.rangeToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rangeToolStripStatusLabel.Size = new System.Drawing.Size(50, 17);
            this.rangeToolStripStatusLabel.Text = "Range";
            // 
            // reqViewScaleToolStripStatusLabel
            // 
            this.reqViewScaleToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.reqViewScaleToolStripStatusLabel.Name = "reqViewScaleToolStripStatusLabel";
            this.reqViewScaleToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.reqViewScaleToolStripStatusLabel.Size = new System.Drawing.Size(69, 17);
            this.reqViewScaleToolStripStatusLabel.Text = "ViewScale";
            // 
            // exportStatStripStatusLabel
            // 
            this.exportStatStripStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.exportStatStripStatusLabel.Name = "exportStatStripStatusLabel";
            this.exportStatStripStatusLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.exportStatStripStatusLabel.Size = new System.Drawing.Size(53, 17);
            this.exportStatStripStatusLabel.Text = "ExtStat";
            // 
            // spacerToolStripStatusLabel
            // 
            this.spacerToolStripStatusLabel.Name = "spacerToolStripStatusLabel";
            this.spacerToolStripStatusLabel.Size = new System.Drawing.Size(650, 17);
            this.spacerToolStripStatusLabel.Spring = true;
            // 
            // toolStripZoomSlider
            // 
            this.toolStripZoomSlider.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripZoomSlider.BackColor = System.Drawing.Color.Transparent;
            this.toolStripZoomSlider.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Name = "toolStripZoomSlider";
            this.toolStripZoomSlider.Size = new System.Drawing.Size(180, 20);
            this.toolStripZoomSlider.Text = "toolStripZoomSlider";
            this.toolStripZoomSlider.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripZoomSlider.ValueChanged += new System.EventHandler(this.toolStripZoomSlider_ValueChanged);
            // 
            // ribbon
            // 
            this.ribbon.Name = "ribbon";
            this.ribbon.QATButtons.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton[] {
            this.analyseAllRibbonQATButton,
            this.exportRibbonQATButton});
            this.ribbon.RibbonAppButton.AppButtonVisible = false;
            this.ribbon.RibbonContexts.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext[] {
            this.exportRibbonContext});
            this.ribbon.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.startRibbonTab,
            this.exportRibbonTab});
            this.ribbon.SelectedContext = "Export";
            this.ribbon.SelectedTab = this.startRibbonTab;
            this.ribbon.Size = new System.Drawing.Size(1264, 114);
            this.ribbon.TabIndex = 1;
            // 
            // analyseAllRibbonQATButton
            // 
            this.analyseAllRibbonQATButton.Image = global::MercalliProfApplication.Properties.Resources.StartAnalysis16;
            this.analyseAllRibbonQATButton.ShortcutKeys = global::System.Windows.Forms.Keys.F4;
            this.analyseAllRibbonQATButton.Text = "Analyse";
            this.analyseAllRibbonQATButton.Click += new System.EventHandler(this.analyseAllRibbonGroupButton_Click);
            // 
            // exportRibbonQATButton
            // 
            this.exportRibbonQATButton.Image = global::MercalliProfApplication.Properties.Resources.Record16;
            this.exportRibbonQATButton.ShortcutKeys = global::System.Windows.Forms.Keys.F5;
            this.exportRibbonQATButton.Text = "Export";
            this.exportRibbonQATButton.Click += new System.EventHandler(this.exportRibbonGroupButton_Click);
            // 
            // exportRibbonContext
            // 
            this.exportRibbonContext.ContextColor = System.Drawing.Color.Coral;
            this.exportRibbonContext.ContextName = "Export";
            this.exportRibbonContext.ContextTitle = "Export";
            // 
            // startRibbonTab
            // 
            this.startRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.mediaRibbonGroup,
            this.cameraRibbonGroup,
            this.setupRibbonGroup,
            this.displayRibbonGroup,
            this.uiRibbonGroup});
            this.startRibbonTab.KeyTip = "S";
            this.startRibbonTab.Text = "Start";
            // 
            // mediaRibbonGroup
            // 
            this.mediaRibbonGroup.AllowCollapsed = false;
            this.mediaRibbonGroup.DialogBoxLauncher = false;
            this.mediaRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.mediaRibbonGroupTriple1,
            this.mediaRibbonGroupTriple3});
            this.mediaRibbonGroup.TextLine1 = "Media";
            // 
            // mediaRibbonGroupTriple1
            // 
            this.mediaRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.openMediaRibbonGroupButton});
            this.mediaRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // openMediaRibbonGroupButton
            // 
            this.openMediaRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.openMediaRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.OpenMedias32;
            this.openMediaRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.OpenMedias32;
            this.openMediaRibbonGroupButton.KryptonContextMenu = this.openMediaContextMenu;
            this.openMediaRibbonGroupButton.TextLine1 = "Open Media...";
            this.openMediaRibbonGroupButton.Click += new System.EventHandler(this.openMediaToolStripButton_Click);
            // 
            // openMediaContextMenu
            // 
            this.openMediaContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems1});
            // 
            // kryptonContextMenuItems1
            // 
            this.kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.openVideoContextMenuItem,
            this.openImageSequenceContextMenuItem});
            // 
            // openVideoContextMenuItem
            // 
            this.openVideoContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.MediaFile16;
            this.openVideoContextMenuItem.Text = "Open Video";
            this.openVideoContextMenuItem.Click += new System.EventHandler(this.openMediaToolStripButton_Click);
            // 
            // openImageSequenceContextMenuItem
            // 
            this.openImageSequenceContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.MediaFolder16;
            this.openImageSequenceContextMenuItem.Text = "Open Image Sequence";
            this.openImageSequenceContextMenuItem.Click += new System.EventHandler(this.openImageSequenceContextMenuItem_Click);
            // 
            // mediaRibbonGroupTriple3
            // 
            this.mediaRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.mediaClearRibbonGroupButton});
            this.mediaRibbonGroupTriple3.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Small;
            // 
            // mediaClearRibbonGroupButton
            // 
            this.mediaClearRibbonGroupButton.ImageLarge = null;
            this.mediaClearRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.Clear16;
            this.mediaClearRibbonGroupButton.TextLine1 = "Clear";
            this.mediaClearRibbonGroupButton.Click += new System.EventHandler(this.mediaClearRibbonGroupButton_Click);
            // 
            // cameraRibbonGroup
            // 
            this.cameraRibbonGroup.DialogBoxLauncher = false;
            this.cameraRibbonGroup.Image = global::MercalliProfApplication.Properties.Resources.Camera32;
            this.cameraRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.cameraRibbonGroupLines2});
            this.cameraRibbonGroup.TextLine1 = "Camera";
            // 
            // cameraRibbonGroupLines2
            // 
            this.cameraRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.cameraProfileRSRibbonGroupCustomControl});
            // 
            // cameraProfileRSRibbonGroupCustomControl
            // 
            this.cameraProfileRSRibbonGroupCustomControl.CustomControl = this.groupOptionProfileAndRS;
            // 
            // groupOptionProfileAndRS
            // 
            this.groupOptionProfileAndRS.AutoSize = true;
            this.groupOptionProfileAndRS.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.groupOptionProfileAndRS.Location = new System.Drawing.Point(225, 11);
            this.groupOptionProfileAndRS.Name = "groupOptionProfileAndRS";
            this.groupOptionProfileAndRS.Service = this.mercalliMediaService;
            this.groupOptionProfileAndRS.Size = new System.Drawing.Size(454, 56);
            this.groupOptionProfileAndRS.TabIndex = 3;
            this.groupOptionProfileAndRS.TabStop = false;
            // 
            // mercalliMediaService
            // 
            this.mercalliMediaService.AnalyzeRangeMode = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliAnalyzeRangeMode.OnlyLeadingRange;
            this.mercalliMediaService.DefaultRollingShutterCompenstationEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.InheritBool.InheritTrue;
            this.mercalliMediaService.ExportBinService = this.mediaExportBinService;
            this.mercalliMediaService.MediaPlayback = this.mediaPlayback;
            this.mercalliMediaService.MediaProperty = this.mediaProperty;
            this.mercalliMediaService.MediaService = this.mediaService;
            this.mercalliMediaService.ProjectService = this.mercalliProjectService;
            this.mercalliMediaService.SourceBinListView = this.mediaBinSourceListView;
            this.mercalliMediaService.SourceDecoImage = null;
            this.mercalliMediaService.TargetDecoImage = null;
            this.mercalliMediaService.AnalyzingProgressChanged += new System.EventHandler(this.mercalliMediaService_AnalyzingProgressChanged);
            this.mercalliMediaService.WaitingChanged += new System.EventHandler(this.mercalliMediaService_WaitingChanged);
            this.mercalliMediaService.ProcessingEnabledChanged += new System.EventHandler(this.mercalliMediaService_ProcessingEnabledChanged);
            this.mercalliMediaService.MediaDurationTextChanged += new System.EventHandler(this.mercalliMediaService_MediaDurationTextChanged);
            this.mercalliMediaService.CutInOutTextChanged += new System.EventHandler(this.mercalliMediaService_CutInOutTextChanged);
            this.mercalliMediaService.ZAxisRotationOffsetChanged += new System.EventHandler(this.mercalliMediaService_ZAxisRotationOffsetChanged);
            this.mercalliMediaService.AnalyzingChanged += new System.EventHandler(this.mercalliMediaService_AnalyzingChanged);
            this.mercalliMediaService.CutInOutDurationTextChanged += new System.EventHandler(this.mercalliMediaService_CutInOutDurationTextChanged);
            this.mercalliMediaService.ProcessingRenderEnabledChanged += new System.EventHandler(this.mercalliMediaService_ProcessingRenderEnabledChanged);
            this.mercalliMediaService.AnalysisRequiredChanged += new System.EventHandler(this.mercalliMediaService_AnalysisRequiredChanged);
            this.mercalliMediaService.RequiredViewScaleTextChanged += new System.EventHandler(this.mercalliMediaService_RequiredViewScaleTextChanged);
            this.mercalliMediaService.FieldOrderTextChanged += new System.EventHandler(this.mercalliMediaService_FieldOrderTextChanged);
            this.mercalliMediaService.SettingsChanged += new System.EventHandler(this.mercalliMediaService_SettingsChanged);
            this.mercalliMediaService.VideoFormatTextChanged += new System.EventHandler(this.mercalliMediaService_VideoFormatTextChanged);
            this.mercalliMediaService.SplitscreenModeChanged += new System.EventHandler(this.mercalliMediaService_SplitscreenModeChanged);
            this.mercalliMediaService.VideoRateTextChanged += new System.EventHandler(this.mercalliMediaService_VideoRateTextChanged);
            // 
            // mediaExportBinService
            // 
            this.mediaExportBinService.SourceMediaBin = this.mediaBinSource;
            this.mediaExportBinService.TargetMediaBin = this.mediaBinTarget;
            // 
            // mediaBinSource
            // 
            this.mediaBinSource.AllowIdenticalFileNames = true;
            this.mediaBinSource.CaretMediaProperty = this.mediaProperty;
            this.mediaBinSource.CaretMediaService = this.mediaService;
            this.mediaBinSource.SelectedClipsChanged += new System.EventHandler(this.mediaBinSource_SelectedClipsChanged);
            this.mediaBinSource.BinClipsChanged += new System.EventHandler(this.mediaBin_BinClipsChanged);
            // 
            // mediaProperty
            // 
            this.mediaProperty.MediaBin = null;
            this.mediaProperty.MediaCutInEnabled = false;
            this.mediaProperty.MediaCutOutEnabled = false;
            this.mediaProperty.MediaService = this.mediaService;
            this.mediaProperty.OnlineChanged += new System.EventHandler(this.mediaProperty_OnlineChanged);
            this.mediaProperty.PlayingChanged += new System.EventHandler(this.mediaProperty_PlayingChanged);
            this.mediaProperty.MediaTimeChanged += new System.EventHandler(this.mediaProperty_MediaTimeChanged);
            // 
            // mediaService
            // 
            this.mediaService.WaitingChanged += new System.EventHandler(this.mediaService_WaitingChanged);
            this.mediaService.MediaChanged += new System.EventHandler(this.mediaService_MediaChanged);
            // 
            // mediaPlayback
            // 
            this.mediaPlayback.MediaPropertyService = this.mediaProperty;
            this.mediaPlayback.PlayingChanged += new System.EventHandler(this.mediaPlayback_PlayingChanged);
            // 
            // mercalliProjectService
            // 
            this.mercalliProjectService.MediaBinService = this.mediaBinSource;
            this.mercalliProjectService.MercalliMediaService = this.mercalliMediaService;
            this.mercalliProjectService.ProjectManager = this.projectManager;
            // 
            // mediaBinSourceListView
            // 
            this.mediaBinSourceListView.AllowDrop = true;
            this.mediaBinSourceListView.AllowRename = true;
            this.mediaBinSourceListView.BackColor = global::System.Drawing.Color.DimGray;
            this.mediaBinSourceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinSourceListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinSourceListView.ExportTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mediaBinSourceListView.ForeColor = global::System.Drawing.Color.WhiteSmoke;
            this.mediaBinSourceListView.Location = new System.Drawing.Point(0, 25);
            this.mediaBinSourceListView.MediaBinService = this.mediaBinSource;
            this.mediaBinSourceListView.MediaPlayback = this.mediaPlayback;
            this.mediaBinSourceListView.Name = "mediaBinSourceListView";
            this.mediaBinSourceListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.Checkbox;
            this.mediaBinSourceListView.Size = new System.Drawing.Size(279, 575);
            this.mediaBinSourceListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.TranscodeSource;
            this.mediaBinSourceListView.TabIndex = 0;
            this.mediaBinSourceListView.DoubleClick += new System.EventHandler(this.mediaBinSourceListView_DoubleClick);
            // 
            // setupRibbonGroup
            // 
            this.setupRibbonGroup.DialogBoxLauncher = false;
            this.setupRibbonGroup.Image = global::MercalliProfApplication.Properties.Resources.Slider16;
            this.setupRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.cameraRibbonGroupLines1,
            this.kryptonRibbonGroupSeparator2,
            this.cameraRibbonGroupLines3});
            this.setupRibbonGroup.TextLine1 = "Setup";
            // 
            // cameraRibbonGroupLines1
            // 
            this.cameraRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.cameraSuppresZoomRibbonGroupCustomControl});
            // 
            // cameraSuppresZoomRibbonGroupCustomControl
            // 
            this.cameraSuppresZoomRibbonGroupCustomControl.CustomControl = this.groupOptionSuppressZoom;
            // 
            // groupOptionSuppressZoom
            // 
            this.groupOptionSuppressZoom.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.groupOptionSuppressZoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.groupOptionSuppressZoom.CheckboxTextColor = System.Drawing.Color.DimGray;
            this.groupOptionSuppressZoom.Location = new System.Drawing.Point(738, 11);
            this.groupOptionSuppressZoom.Margin = new System.Windows.Forms.Padding(1);
            this.groupOptionSuppressZoom.MinimumSize = new System.Drawing.Size(200, 60);
            this.groupOptionSuppressZoom.Name = "groupOptionSuppressZoom";
            this.groupOptionSuppressZoom.Padding = new System.Windows.Forms.Padding(1);
            this.groupOptionSuppressZoom.Service = this.mercalliMediaService;
            this.groupOptionSuppressZoom.Size = new System.Drawing.Size(200, 60);
            this.groupOptionSuppressZoom.TabIndex = 3;
            this.groupOptionSuppressZoom.TabStop = false;
            // 
            // cameraRibbonGroupLines3
            // 
            this.cameraRibbonGroupLines3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.cameraPanShotSmoothingRibbonGroupCustomControl});
            // 
            // cameraPanShotSmoothingRibbonGroupCustomControl
            // 
            this.cameraPanShotSmoothingRibbonGroupCustomControl.CustomControl = this.panShotSmoothing;
            // 
            // panShotSmoothing
            // 
            this.panShotSmoothing.AutoSize = true;
            this.panShotSmoothing.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.panShotSmoothing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panShotSmoothing.InnerLabelColor = System.Drawing.Color.DimGray;
            this.panShotSmoothing.InnerLabelText = "Kameraschwenk glätten";
            this.panShotSmoothing.Location = new System.Drawing.Point(967, 11);
            this.panShotSmoothing.MinimumSize = new System.Drawing.Size(200, 60);
            this.panShotSmoothing.Name = "panShotSmoothing";
            this.panShotSmoothing.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.PanShotSmoothing;
            this.panShotSmoothing.Service = this.mercalliMediaService;
            this.panShotSmoothing.Size = new System.Drawing.Size(200, 60);
            this.panShotSmoothing.TabIndex = 3;
            this.panShotSmoothing.TabStop = false;
            // 
            // displayRibbonGroup
            // 
            this.displayRibbonGroup.DialogBoxLauncher = false;
            this.displayRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.displayRibbonGroupLines1,
            this.kryptonRibbonGroupSeparator3,
            this.displayRotationRibbonGroupLines1});
            this.displayRibbonGroup.KeyTipGroup = "D";
            this.displayRibbonGroup.TextLine1 = "Display";
            // 
            // displayRibbonGroupLines1
            // 
            this.displayRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.viewResultRibbonGroupButton,
            this.viewSourceRibbonGroupButton,
            this.viewHrzSplitRibbonGroupButton,
            this.viewVrtSplitRibbonGroupButton,
            this.viewSplitRibbonGroupButton});
            // 
            // viewResultRibbonGroupButton
            // 
            this.viewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewResultRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.RenderEnabled16;
            this.viewResultRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.RenderEnabled16;
            this.viewResultRibbonGroupButton.TextLine1 = "View Result";
            // 
            // viewSourceRibbonGroupButton
            // 
            this.viewSourceRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewSourceRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.RenderDisabled16;
            this.viewSourceRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.RenderDisabled16;
            this.viewSourceRibbonGroupButton.TextLine1 = "View Source";
            // 
            // viewHrzSplitRibbonGroupButton
            // 
            this.viewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewHrzSplitRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.SplitscreenHrz16;
            this.viewHrzSplitRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.SplitscreenHrz16;
            this.viewHrzSplitRibbonGroupButton.TextLine1 = "Horizontal Compare";
            // 
            // viewVrtSplitRibbonGroupButton
            // 
            this.viewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewVrtSplitRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.SplitscreenVrt16;
            this.viewVrtSplitRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.SplitscreenVrt16;
            this.viewVrtSplitRibbonGroupButton.TextLine1 = "Vertical Compare";
            // 
            // viewSplitRibbonGroupButton
            // 
            this.viewSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.viewSplitRibbonGroupButton.ImageLarge = null;
            this.viewSplitRibbonGroupButton.ImageSmall = null;
            this.viewSplitRibbonGroupButton.KryptonContextMenu = this.splitscreenContextMenu;
            // 
            // splitscreenContextMenu
            // 
            this.splitscreenContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.splitscreenContextMenuItems});
            // 
            // splitscreenContextMenuItems
            // 
            this.splitscreenContextMenuItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.splitscreenResultContextMenuItem,
            this.kryptonContextMenuSeparator1,
            this.splitscreenHorizontalContextMenuItem,
            this.splitscreenVerticalContextMenuItem,
            this.kryptonContextMenuSeparator2,
            this.splitscreenLeftContextMenuItem,
            this.splitscreenRightContextMenuItem,
            this.splitscreenTopContextMenuItem,
            this.splitscreenBottomContextMenuItem});
            // 
            // splitscreenResultContextMenuItem
            // 
            this.splitscreenResultContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.RenderEnabled16;
            this.splitscreenResultContextMenuItem.Text = "View Result";
            // 
            // splitscreenHorizontalContextMenuItem
            // 
            this.splitscreenHorizontalContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.SplitscreenHrz16;
            this.splitscreenHorizontalContextMenuItem.Text = "Horizontal";
            // 
            // splitscreenVerticalContextMenuItem
            // 
            this.splitscreenVerticalContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.SplitscreenVrt16;
            this.splitscreenVerticalContextMenuItem.Text = "Vertical";
            // 
            // splitscreenLeftContextMenuItem
            // 
            this.splitscreenLeftContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.ArrowLeft16;
            this.splitscreenLeftContextMenuItem.Text = "Left";
            // 
            // splitscreenRightContextMenuItem
            // 
            this.splitscreenRightContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.ArrowRight16;
            this.splitscreenRightContextMenuItem.Text = "Right";
            // 
            // splitscreenTopContextMenuItem
            // 
            this.splitscreenTopContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.ArrowUp16;
            this.splitscreenTopContextMenuItem.Text = "Top";
            // 
            // splitscreenBottomContextMenuItem
            // 
            this.splitscreenBottomContextMenuItem.Image = global::MercalliProfApplication.Properties.Resources.ArrowDown16;
            this.splitscreenBottomContextMenuItem.Text = "Bottom";
            // 
            // displayRotationRibbonGroupLines1
            // 
            this.displayRotationRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.displayRotationRibbonGroupCluster,
            this.zRotationRibbonGroupNumericUpDown});
            // 
            // displayRotationRibbonGroupCluster
            // 
            this.displayRotationRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.ccd90RibbonGroupClusterButton,
            this.cd90RibbonGroupClusterButton});
            // 
            // ccd90RibbonGroupClusterButton
            // 
            this.ccd90RibbonGroupClusterButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.rotateLeft16;
            // 
            // cd90RibbonGroupClusterButton
            // 
            this.cd90RibbonGroupClusterButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.rotateRight16;
            // 
            // zRotationRibbonGroupNumericUpDown
            // 
            this.zRotationRibbonGroupNumericUpDown.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.zRotationRibbonGroupNumericUpDown.Minimum = new decimal(new int[] {
            359,
            0,
            0,
            -2147483648});
            this.zRotationRibbonGroupNumericUpDown.MinimumSize = new global::System.Drawing.Size(40, 0);
            this.zRotationRibbonGroupNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.zRotationRibbonGroupNumericUpDown.ValueChanged += new System.EventHandler(this.zRotationRibbonGroupNumericUpDown_ValueChanged);
            // 
            // uiRibbonGroup
            // 
            this.uiRibbonGroup.DialogBoxLauncher = false;
            this.uiRibbonGroup.Image = global::MercalliProfApplication.Properties.Resources.ui16;
            this.uiRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.uiRibbonGroupLines});
            this.uiRibbonGroup.TextLine1 = "UI";
            // 
            // uiRibbonGroupLines
            // 
            this.uiRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.armaturesVisibleRibbonGroupCheckBox,
            this.timelineVisisbleRibbonGroupCheckBox});
            // 
            // armaturesVisibleRibbonGroupCheckBox
            // 
            this.armaturesVisibleRibbonGroupCheckBox.Checked = true;
            this.armaturesVisibleRibbonGroupCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.armaturesVisibleRibbonGroupCheckBox.TextLine1 = "Armatures";
            this.armaturesVisibleRibbonGroupCheckBox.Click += new System.EventHandler(this.amaturesVisibleRibbonGroupCheckBox_Click);
            // 
            // timelineVisisbleRibbonGroupCheckBox
            // 
            this.timelineVisisbleRibbonGroupCheckBox.Checked = true;
            this.timelineVisisbleRibbonGroupCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.timelineVisisbleRibbonGroupCheckBox.TextLine1 = "Timeline";
            this.timelineVisisbleRibbonGroupCheckBox.Click += new System.EventHandler(this.timelineVisisbleRibbonGroupCheckBox_Click);
            // 
            // exportRibbonTab
            // 
            this.exportRibbonTab.ContextName = "Export";
            this.exportRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.exportControlRibbonGroup,
            this.exportSettingsRibbonGroup,
            this.exportDisplayRibbonGroup});
            this.exportRibbonTab.KeyTip = "E";
            this.exportRibbonTab.Text = "Export";
            // 
            // exportControlRibbonGroup
            // 
            this.exportControlRibbonGroup.AllowCollapsed = false;
            this.exportControlRibbonGroup.DialogBoxLauncher = false;
            this.exportControlRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportControlRibbonGroupTriple1});
            this.exportControlRibbonGroup.TextLine1 = " ";
            // 
            // exportControlRibbonGroupTriple1
            // 
            this.exportControlRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.startExportRibbonGroupButton});
            this.exportControlRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // startExportRibbonGroupButton
            // 
            this.startExportRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.Record32;
            this.startExportRibbonGroupButton.ImageSmall = null;
            this.startExportRibbonGroupButton.TextLine1 = "Start Export";
            this.startExportRibbonGroupButton.Click += new System.EventHandler(this.startExportRibbonGroupButton_Click);
            // 
            // exportSettingsRibbonGroup
            // 
            this.exportSettingsRibbonGroup.DialogBoxLauncher = false;
            this.exportSettingsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportRibbonGroupLines1,
            this.kryptonRibbonGroupSeparator4,
            this.exportRibbonGroupLines2,
            this.kryptonRibbonGroupSeparator1,
            this.exportRibbonGroupTriple1,
            this.kryptonRibbonGroupSeparator5,
            this.exportRibbonGroupTriple2});
            this.exportSettingsRibbonGroup.TextLine1 = "Target";
            // 
            // exportRibbonGroupLines1
            // 
            this.exportRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportIntoDirRibbonGroupCheckBox,
            this.exportDirectoryRibbonGroupComboBox});
            // 
            // exportIntoDirRibbonGroupCheckBox
            // 
            this.exportIntoDirRibbonGroupCheckBox.TextLine1 = "Export Files into Directory";
            this.exportIntoDirRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.exportIntoDirRibbonGroupCheckBox_CheckedChanged);
            // 
            // exportDirectoryRibbonGroupComboBox
            // 
            this.exportDirectoryRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportDirectoryRibbonGroupComboBox.DropDownWidth = 240;
            this.exportDirectoryRibbonGroupComboBox.FormattingEnabled = false;
            this.exportDirectoryRibbonGroupComboBox.ItemHeight = 15;
            this.exportDirectoryRibbonGroupComboBox.MaximumSize = new global::System.Drawing.Size(240, 0);
            this.exportDirectoryRibbonGroupComboBox.MinimumSize = new global::System.Drawing.Size(240, 0);
            this.exportDirectoryRibbonGroupComboBox.Text = "";
            this.exportDirectoryRibbonGroupComboBox.UiScaleCompensation = 0.15D;
            this.exportDirectoryRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.exportDirectoryRibbonGroupComboBox_SelectedIndexChanged);
            this.exportDirectoryRibbonGroupComboBox.TextUpdate += new System.EventHandler(this.exportDirectoryRibbonGroupComboBox_TextUpdate);
            // 
            // exportRibbonGroupLines2
            // 
            this.exportRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportQualityRibbonGroupLabel,
            this.exportQualityRibbonGroupComboBox});
            // 
            // exportQualityRibbonGroupLabel
            // 
            this.exportQualityRibbonGroupLabel.TextLine1 = "Quality:";
            // 
            // exportQualityRibbonGroupComboBox
            // 
            this.exportQualityRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportQualityRibbonGroupComboBox.DropDownWidth = 200;
            this.exportQualityRibbonGroupComboBox.FormattingEnabled = false;
            this.exportQualityRibbonGroupComboBox.ItemHeight = 15;
            this.exportQualityRibbonGroupComboBox.MaximumSize = new global::System.Drawing.Size(200, 0);
            this.exportQualityRibbonGroupComboBox.MinimumSize = new global::System.Drawing.Size(200, 0);
            this.exportQualityRibbonGroupComboBox.Text = "";
            this.exportQualityRibbonGroupComboBox.UiScaleCompensation = 0.15D;
            this.exportQualityRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.exportQualityRibbonGroupComboBox_SelectedIndexChanged);
            // 
            // exportRibbonGroupTriple1
            // 
            this.exportRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportSettingsRibbonGroupButton});
            // 
            // exportSettingsRibbonGroupButton
            // 
            this.exportSettingsRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.exportSettingsRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.Settings32;
            this.exportSettingsRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.Settings16;
            this.exportSettingsRibbonGroupButton.KryptonContextMenu = this.exportSettingsContextMenu;
            this.exportSettingsRibbonGroupButton.TextLine1 = "Setup";
            // 
            // exportSettingsContextMenu
            // 
            this.exportSettingsContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.exportSettingsContextMenuItems});
            // 
            // exportRibbonGroupTriple2
            // 
            this.exportRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportMonolithicFileRibbonGroupCheckBox,
            this.keepFileDateRibbonGroupCheckBox});
            this.exportRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // exportMonolithicFileRibbonGroupCheckBox
            // 
            this.exportMonolithicFileRibbonGroupCheckBox.TextLine1 = "Separate Files";
            this.exportMonolithicFileRibbonGroupCheckBox.Click += new System.EventHandler(this.exportMonolithicFileRibbonGroupCheckBox_Click);
            // 
            // keepFileDateRibbonGroupCheckBox
            // 
            this.keepFileDateRibbonGroupCheckBox.TextLine1 = "Keep File date";
            this.keepFileDateRibbonGroupCheckBox.Click += new System.EventHandler(this.keepFileDateRibbonGroupCheckBox_Click);
            // 
            // exportDisplayRibbonGroup
            // 
            this.exportDisplayRibbonGroup.DialogBoxLauncher = false;
            this.exportDisplayRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportRibbonGroupLines3});
            this.exportDisplayRibbonGroup.TextLine1 = "Display";
            // 
            // exportRibbonGroupLines3
            // 
            this.exportRibbonGroupLines3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportViewResultRibbonGroupButton,
            this.exportViewHrzSplitRibbonGroupButton,
            this.exportViewVrtSplitRibbonGroupButton});
            // 
            // exportViewResultRibbonGroupButton
            // 
            this.exportViewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewResultRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.RenderEnabled16;
            this.exportViewResultRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.RenderEnabled16;
            this.exportViewResultRibbonGroupButton.TextLine1 = "View Result";
            // 
            // exportViewHrzSplitRibbonGroupButton
            // 
            this.exportViewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewHrzSplitRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.SplitscreenHrz16;
            this.exportViewHrzSplitRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.SplitscreenHrz16;
            this.exportViewHrzSplitRibbonGroupButton.TextLine1 = "Horizontal Compare";
            // 
            // exportViewVrtSplitRibbonGroupButton
            // 
            this.exportViewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewVrtSplitRibbonGroupButton.ImageLarge = global::MercalliProfApplication.Properties.Resources.SplitscreenVrt16;
            this.exportViewVrtSplitRibbonGroupButton.ImageSmall = global::MercalliProfApplication.Properties.Resources.SplitscreenVrt16;
            this.exportViewVrtSplitRibbonGroupButton.TextLine1 = "Vertical Compare";
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonWorkspace);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 114);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(1264, 626);
            this.kryptonPanel.TabIndex = 2;
            // 
            // kryptonWorkspace
            // 
            this.kryptonWorkspace.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kryptonWorkspace.ContextMenus.ShowContextMenu = false;
            this.kryptonWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonWorkspace.Location = new System.Drawing.Point(0, 0);
            this.kryptonWorkspace.Name = "kryptonWorkspace";
            this.kryptonWorkspace.Root.Children.AddRange(new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell[] {
            this.kryptonWorkspaceSequence1});
            this.kryptonWorkspace.Root.UniqueName = "C514B2B3BC524A39A5807489CFF6E050";
            this.kryptonWorkspace.Size = new System.Drawing.Size(1264, 626);
            this.kryptonWorkspace.TabIndex = 0;
            this.kryptonWorkspace.TabStop = true;
            this.kryptonWorkspace.ActiveCellChanged += new System.EventHandler<ComponentFactory.Krypton.Workspace.ActiveCellChangedEventArgs>(this.kryptonWorkspace_ActiveCellChanged);
            // 
            // kryptonWorkspaceSequence1
            // 
            this.kryptonWorkspaceSequence1.Children.AddRange(new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell[] {
            this.kryptonWorkspaceCell1,
            this.kryptonWorkspaceCell3,
            this.kryptonWorkspaceCell2});
            this.kryptonWorkspaceSequence1.UniqueName = "63FD7D953EBB4ACDACB341CEE68AC04E";
            // 
            // kryptonWorkspaceCell1
            // 
            this.kryptonWorkspaceCell1.AllowPageDrag = true;
            this.kryptonWorkspaceCell1.AllowTabFocus = false;
            this.kryptonWorkspaceCell1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
            this.kryptonWorkspaceCell1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.viewerPage});
            this.kryptonWorkspaceCell1.SelectedIndex = 0;
            this.kryptonWorkspaceCell1.StarSize = "45*,50*";
            this.kryptonWorkspaceCell1.UniqueName = "7B69E34456B9452C81847521AC533930";
            // 
            // viewerPage
            // 
            this.viewerPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.viewerPage.Controls.Add(this.viewerSplitContainer);
            this.viewerPage.Flags = 65534;
            this.viewerPage.LastVisibleSet = true;
            this.viewerPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.viewerPage.Name = "viewerPage";
            this.viewerPage.Size = new System.Drawing.Size(840, 600);
            this.viewerPage.Text = "Viewer";
            this.viewerPage.ToolTipTitle = "Page ToolTip";
            this.viewerPage.UniqueName = "0DFC481902A448C61D9AB783E25D774F";
            // 
            // viewerSplitContainer
            // 
            this.viewerSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.viewerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.viewerSplitContainer.Name = "viewerSplitContainer";
            this.viewerSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // viewerSplitContainer.Panel1
            // 
            this.viewerSplitContainer.Panel1.Controls.Add(this.previewExportButton);
            this.viewerSplitContainer.Panel1.Controls.Add(this.timeCodeEdit);
            this.viewerSplitContainer.Panel1.Controls.Add(this.playCtrl);
            this.viewerSplitContainer.Panel1.Controls.Add(this.deshakeViewFrame);
            // 
            // viewerSplitContainer.Panel2
            // 
            this.viewerSplitContainer.Panel2.Controls.Add(this.cutInOutButton);
            this.viewerSplitContainer.Panel2.Controls.Add(this.timelineZoomOutButton);
            this.viewerSplitContainer.Panel2.Controls.Add(this.pathologyChartSelector);
            this.viewerSplitContainer.Panel2.Controls.Add(this.timeRuler);
            this.viewerSplitContainer.Panel2.Controls.Add(this.pathologyChart);
            this.viewerSplitContainer.Panel2.Controls.Add(this.timelineZoomInButton);
            this.viewerSplitContainer.Panel2.Controls.Add(this.timelineScrollBar);
            this.viewerSplitContainer.Size = new System.Drawing.Size(840, 600);
            this.viewerSplitContainer.SplitterDistance = 472;
            this.viewerSplitContainer.TabIndex = 0;
            // 
            // previewExportButton
            // 
            this.previewExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.previewExportButton.Location = new System.Drawing.Point(798, 434);
            this.previewExportButton.Name = "previewExportButton";
            this.previewExportButton.Size = new System.Drawing.Size(34, 30);
            this.previewExportButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.previewExportButton.StateCommon.Border.Rounding = 5;
            this.previewExportButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.previewExportButton.TabIndex = 3;
            this.previewExportButton.Values.Image = global::MercalliProfApplication.Properties.Resources.PreviewRecord24;
            this.previewExportButton.Values.Text = "";
            this.previewExportButton.Click += new System.EventHandler(this.previewExportButton_Click);
            // 
            // timeCodeEdit
            // 
            this.timeCodeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timeCodeEdit.AutoSize = true;
            this.timeCodeEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.timeCodeEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeCodeEdit.Location = new System.Drawing.Point(11, 440);
            this.timeCodeEdit.MediaProperty = this.mediaProperty;
            this.timeCodeEdit.MinimumSize = new System.Drawing.Size(98, 22);
            this.timeCodeEdit.Name = "timeCodeEdit";
            this.timeCodeEdit.Size = new System.Drawing.Size(133, 30);
            this.timeCodeEdit.TabIndex = 2;
            // 
            // playCtrl
            // 
            this.playCtrl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.playCtrl.BackColor = global::System.Drawing.Color.Transparent;
            this.playCtrl.Location = new System.Drawing.Point(289, 429);
            this.playCtrl.MediaBinService = this.mediaBinSource;
            this.playCtrl.MediaPlaybackService = this.mediaPlayback;
            this.playCtrl.MediaProperty = this.mediaProperty;
            this.playCtrl.MinimumSize = new global::System.Drawing.Size(0, 40);
            this.playCtrl.Name = "playCtrl";
            this.playCtrl.ShowGotoCutIOButton = true;
            this.playCtrl.ShowPageNavButton = true;
            this.playCtrl.ShowRepeatingButton = true;
            this.playCtrl.Size = new System.Drawing.Size(262, 40);
            this.playCtrl.TabIndex = 4;
            // 
            // deshakeViewFrame
            // 
            this.deshakeViewFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.deshakeViewFrame.Location = new System.Drawing.Point(0, 0);
            this.deshakeViewFrame.Margin = new System.Windows.Forms.Padding(0);
            this.deshakeViewFrame.MediaBinService = this.mediaBinSource;
            this.deshakeViewFrame.MediaPlayback = this.mediaPlayback;
            this.deshakeViewFrame.Name = "deshakeViewFrame";
            this.deshakeViewFrame.Service = this.mercalliMediaService;
            this.deshakeViewFrame.Size = new System.Drawing.Size(840, 424);
            this.deshakeViewFrame.TabIndex = 0;
            this.deshakeViewFrame.DisplayScaleChanged += new System.EventHandler(this.frameView_DisplayScaleChanged);
            this.deshakeViewFrame.Click += new System.EventHandler(this.frameView_Click);
            // 
            // cutInOutButton
            // 
            this.cutInOutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cutInOutButton.BackColor = global::System.Drawing.Color.Transparent;
            this.cutInOutButton.BorderRounding = 0;
            this.cutInOutButton.ButtonPadding = new global::System.Windows.Forms.Padding(2, 1, 2, 1);
            this.cutInOutButton.FillColorA = global::System.Drawing.Color.Turquoise;
            this.cutInOutButton.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderSecondary;
            this.cutInOutButton.Location = new System.Drawing.Point(798, -5);
            this.cutInOutButton.Margin = new System.Windows.Forms.Padding(0);
            this.cutInOutButton.MediaProperty = this.mediaProperty;
            this.cutInOutButton.Name = "cutInOutButton";
            this.cutInOutButton.Size = new System.Drawing.Size(42, 29);
            this.cutInOutButton.TabIndex = 3;
            // 
            // timelineZoomOutButton
            // 
            this.timelineZoomOutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timelineZoomOutButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.timelineZoomOutButton.Location = new System.Drawing.Point(18, 107);
            this.timelineZoomOutButton.Margin = new System.Windows.Forms.Padding(0);
            this.timelineZoomOutButton.Name = "timelineZoomOutButton";
            this.timelineZoomOutButton.Size = new System.Drawing.Size(18, 18);
            this.timelineZoomOutButton.TabIndex = 5;
            this.timelineZoomOutButton.Values.Image = global::MercalliProfApplication.Properties.Resources.ZoomOut16;
            this.timelineZoomOutButton.Values.Text = "";
            this.timelineZoomOutButton.Click += new System.EventHandler(this.timelineZoomOutButton_Click);
            // 
            // pathologyChartSelector
            // 
            this.pathologyChartSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pathologyChartSelector.AutoSize = true;
            this.pathologyChartSelector.BackColor = global::System.Drawing.Color.Transparent;
            this.pathologyChartSelector.ChartControl = this.pathologyChart;
            this.pathologyChartSelector.Location = new System.Drawing.Point(798, 27);
            this.pathologyChartSelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pathologyChartSelector.Name = "pathologyChartSelector";
            this.pathologyChartSelector.Service = this.mercalliMediaService;
            this.pathologyChartSelector.Size = new System.Drawing.Size(41, 114);
            this.pathologyChartSelector.TabIndex = 2;
            // 
            // pathologyChart
            // 
            this.pathologyChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pathologyChart.BackColor = global::System.Drawing.Color.Transparent;
            this.pathologyChart.Chart = melveLia.MercalliUI.PathologyChartType.Pathology;
            this.pathologyChart.ChartPadding = new global::System.Windows.Forms.Padding(8, 1, 8, 8);
            this.pathologyChart.Location = new System.Drawing.Point(0, 24);
            this.pathologyChart.Margin = new global::System.Windows.Forms.Padding(1, 0, 1, 1);
            this.pathologyChart.Name = "pathologyChart";
            this.pathologyChart.Service = this.mercalliMediaService;
            this.pathologyChart.Size = new System.Drawing.Size(797, 83);
            this.pathologyChart.StatusFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic);
            this.pathologyChart.TabIndex = 1;
            // 
            // timeRuler
            // 
            this.timeRuler.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.timeRuler.BorderColorFocused = global::System.Drawing.Color.Black;
            this.timeRuler.FriendControl = this.pathologyChart;
            this.timeRuler.Location = new System.Drawing.Point(0, 0);
            this.timeRuler.Margin = new global::System.Windows.Forms.Padding(1, 1, 1, 0);
            this.timeRuler.MediaProperty = this.mediaProperty;
            this.timeRuler.Name = "timeRuler";
            this.timeRuler.NeedleKnobOffset = new global::System.Drawing.Point(0, 0);
            this.timeRuler.Padding = new global::System.Windows.Forms.Padding(8, 3, 8, 0);
            this.timeRuler.Size = new System.Drawing.Size(797, 24);
            this.timeRuler.TabIndex = 0;
            // 
            // timelineZoomInButton
            // 
            this.timelineZoomInButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timelineZoomInButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.timelineZoomInButton.Location = new System.Drawing.Point(0, 107);
            this.timelineZoomInButton.Margin = new System.Windows.Forms.Padding(0);
            this.timelineZoomInButton.Name = "timelineZoomInButton";
            this.timelineZoomInButton.Size = new System.Drawing.Size(18, 18);
            this.timelineZoomInButton.TabIndex = 4;
            this.timelineZoomInButton.Values.Image = global::MercalliProfApplication.Properties.Resources.ZoomIn16;
            this.timelineZoomInButton.Values.Text = "";
            this.timelineZoomInButton.Click += new System.EventHandler(this.timelineZoomInButton_Click);
            // 
            // timelineScrollBar
            // 
            this.timelineScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.timelineScrollBar.Location = new System.Drawing.Point(37, 108);
            this.timelineScrollBar.Margin = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.timelineScrollBar.Name = "timelineScrollBar";
            this.timelineScrollBar.Size = new System.Drawing.Size(752, 16);
            this.timelineScrollBar.TabIndex = 3;
            this.timelineScrollBar.ZoomEnabled = false;
            this.timelineScrollBar.PositionChanged += new System.EventHandler(this.timelineScrollBar_PositionChanged);
            // 
            // kryptonWorkspaceCell3
            // 
            this.kryptonWorkspaceCell3.AllowPageDrag = true;
            this.kryptonWorkspaceCell3.AllowTabFocus = false;
            this.kryptonWorkspaceCell3.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Name = "kryptonWorkspaceCell3";
            this.kryptonWorkspaceCell3.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.amaturePage});
            this.kryptonWorkspaceCell3.SelectedIndex = 0;
            this.kryptonWorkspaceCell3.StarSize = "7*,10*";
            this.kryptonWorkspaceCell3.UniqueName = "CA3D9D785E114B574EBE9B92345FF7B0";
            // 
            // amaturePage
            // 
            this.amaturePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.amaturePage.Controls.Add(this.amaturePanel);
            this.amaturePage.Flags = 65534;
            this.amaturePage.LastVisibleSet = true;
            this.amaturePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.amaturePage.Name = "amaturePage";
            this.amaturePage.Size = new System.Drawing.Size(129, 600);
            this.amaturePage.Text = "Amatures";
            this.amaturePage.ToolTipTitle = "Page ToolTip";
            this.amaturePage.UniqueName = "F1F1D092AB7C4089F296FDF024090F5F";
            // 
            // amaturePanel
            // 
            this.amaturePanel.Controls.Add(this.amatureFlowLayoutPanel);
            this.amaturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.amaturePanel.Location = new System.Drawing.Point(0, 0);
            this.amaturePanel.Name = "amaturePanel";
            this.amaturePanel.Size = new System.Drawing.Size(129, 600);
            this.amaturePanel.TabIndex = 0;
            // 
            // amatureFlowLayoutPanel
            // 
            this.amatureFlowLayoutPanel.AutoScroll = true;
            this.amatureFlowLayoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightRoll);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightPlane);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightTilt);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightGForce);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightSuppress);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightSensor);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightCmosMap);
            this.amatureFlowLayoutPanel.Controls.Add(this.amatureFlightVibrations);
            this.amatureFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.amatureFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.amatureFlowLayoutPanel.Name = "amatureFlowLayoutPanel";
            this.amatureFlowLayoutPanel.Size = new System.Drawing.Size(129, 600);
            this.amatureFlowLayoutPanel.TabIndex = 0;
            // 
            // amatureFlightRoll
            // 
            this.amatureFlightRoll.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightRoll.Location = new System.Drawing.Point(3, 3);
            this.amatureFlightRoll.Name = "amatureFlightRoll";
            this.amatureFlightRoll.Service = this.mercalliMediaService;
            this.amatureFlightRoll.Size = new System.Drawing.Size(100, 94);
            this.amatureFlightRoll.TabIndex = 2;
            this.amatureFlightRoll.Click += new System.EventHandler(this.amatureFlightRoll_Click);
            // 
            // amatureFlightPlane
            // 
            this.amatureFlightPlane.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightPlane.Location = new System.Drawing.Point(3, 103);
            this.amatureFlightPlane.Name = "amatureFlightPlane";
            this.amatureFlightPlane.Service = this.mercalliMediaService;
            this.amatureFlightPlane.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightPlane.TabIndex = 1;
            this.amatureFlightPlane.Click += new System.EventHandler(this.amatureFlightPlane_Click);
            // 
            // amatureFlightTilt
            // 
            this.amatureFlightTilt.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightTilt.Location = new System.Drawing.Point(3, 189);
            this.amatureFlightTilt.Mode = 1;
            this.amatureFlightTilt.Name = "amatureFlightTilt";
            this.amatureFlightTilt.Service = this.mercalliMediaService;
            this.amatureFlightTilt.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightTilt.TabIndex = 7;
            this.amatureFlightTilt.Click += new System.EventHandler(this.amatureFlightTilt_Click);
            // 
            // amatureFlightGForce
            // 
            this.amatureFlightGForce.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightGForce.Location = new System.Drawing.Point(3, 275);
            this.amatureFlightGForce.Name = "amatureFlightGForce";
            this.amatureFlightGForce.Service = this.mercalliMediaService;
            this.amatureFlightGForce.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightGForce.TabIndex = 0;
            // 
            // amatureFlightSuppress
            // 
            this.amatureFlightSuppress.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightSuppress.Location = new System.Drawing.Point(3, 361);
            this.amatureFlightSuppress.Name = "amatureFlightSuppress";
            this.amatureFlightSuppress.Service = this.mercalliMediaService;
            this.amatureFlightSuppress.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightSuppress.TabIndex = 4;
            // 
            // amatureFlightSensor
            // 
            this.amatureFlightSensor.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightSensor.Location = new System.Drawing.Point(3, 447);
            this.amatureFlightSensor.Name = "amatureFlightSensor";
            this.amatureFlightSensor.Service = this.mercalliMediaService;
            this.amatureFlightSensor.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightSensor.TabIndex = 3;
            this.amatureFlightSensor.Click += new System.EventHandler(this.amatureFlightSensor_Click);
            // 
            // amatureFlightCmosMap
            // 
            this.amatureFlightCmosMap.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightCmosMap.Location = new System.Drawing.Point(3, 533);
            this.amatureFlightCmosMap.Mode = 1;
            this.amatureFlightCmosMap.Name = "amatureFlightCmosMap";
            this.amatureFlightCmosMap.Service = this.mercalliMediaService;
            this.amatureFlightCmosMap.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightCmosMap.TabIndex = 5;
            this.amatureFlightCmosMap.Click += new System.EventHandler(this.amatureFlightCmosMap_Click);
            // 
            // amatureFlightVibrations
            // 
            this.amatureFlightVibrations.BackColor = global::System.Drawing.Color.Transparent;
            this.amatureFlightVibrations.Location = new System.Drawing.Point(3, 619);
            this.amatureFlightVibrations.Mode = 2;
            this.amatureFlightVibrations.Name = "amatureFlightVibrations";
            this.amatureFlightVibrations.Service = this.mercalliMediaService;
            this.amatureFlightVibrations.Size = new System.Drawing.Size(100, 80);
            this.amatureFlightVibrations.TabIndex = 6;
            this.amatureFlightVibrations.Click += new System.EventHandler(this.amatureFlightVibrations_Click);
            // 
            // kryptonWorkspaceCell2
            // 
            this.kryptonWorkspaceCell2.AllowPageDrag = true;
            this.kryptonWorkspaceCell2.AllowTabFocus = false;
            this.kryptonWorkspaceCell2.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell2.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell2.Name = "kryptonWorkspaceCell2";
            this.kryptonWorkspaceCell2.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.infoPage,
            this.optionPage,
            this.mediaBinSourcePage,
            this.mediaBinTargetPage});
            this.kryptonWorkspaceCell2.SelectedIndex = 0;
            this.kryptonWorkspaceCell2.StarSize = "15*,50*";
            this.kryptonWorkspaceCell2.UniqueName = "A1A4512C2C0F4A4C9C887F9CF62FDF4C";
            // 
            // infoPage
            // 
            this.infoPage.AutoHiddenSlideSize = new System.Drawing.Size(250, 200);
            this.infoPage.Controls.Add(this.infoPanel);
            this.infoPage.Flags = 65534;
            this.infoPage.ImageSmall = global::MercalliProfApplication.Properties.Resources.ParamInfo16;
            this.infoPage.LastVisibleSet = true;
            this.infoPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.infoPage.Name = "infoPage";
            this.infoPage.Size = new System.Drawing.Size(279, 600);
            this.infoPage.Text = "Information";
            this.infoPage.ToolTipTitle = "Page ToolTip";
            this.infoPage.UniqueName = "E3095E08581C4AB1FD91F832E953D948";
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.infoTableLayoutPanel);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPanel.Location = new System.Drawing.Point(0, 0);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(279, 600);
            this.infoPanel.TabIndex = 0;
            // 
            // infoTableLayoutPanel
            // 
            this.infoTableLayoutPanel.AutoScroll = true;
            this.infoTableLayoutPanel.AutoSize = true;
            this.infoTableLayoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            this.infoTableLayoutPanel.ColumnCount = 1;
            this.infoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoTableLayoutPanel.Controls.Add(this.exportInfo, 0, 0);
            this.infoTableLayoutPanel.Controls.Add(this.mediaInfo, 0, 1);
            this.infoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.infoTableLayoutPanel.Name = "infoTableLayoutPanel";
            this.infoTableLayoutPanel.RowCount = 3;
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.Size = new System.Drawing.Size(279, 600);
            this.infoTableLayoutPanel.TabIndex = 2;
            // 
            // exportInfo
            // 
            this.exportInfo.AutoSize = true;
            this.exportInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportInfo.Location = new System.Drawing.Point(3, 3);
            this.exportInfo.MediaExportBinService = this.mediaExportBinService;
            this.exportInfo.MediaTranscodeService = this.mediaTranscodeService;
            this.exportInfo.Name = "exportInfo";
            this.exportInfo.Padding = new global::System.Windows.Forms.Padding(10);
            this.exportInfo.Size = new System.Drawing.Size(273, 83);
            this.exportInfo.TabIndex = 2;
            // 
            // mediaTranscodeService
            // 
            this.mediaTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaTranscodeService.NewFileNameExtension = "Mercalli";
            this.mediaTranscodeService.SourceClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.CutTrimmedClipFrames;
            this.mediaTranscodeService.TargetClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.CutTrimmedClipFrames;
            this.mediaTranscodeService.CreateSingleFilesChanged += new System.EventHandler(this.mediaTranscodeService_CreateSingleFilesChanged);
            this.mediaTranscodeService.TargetDirectoryPathChanged += new System.EventHandler(this.mediaTranscodeService_TargetDirectoryPathChanged);
            this.mediaTranscodeService.TranscodeRequiredChanged += new System.EventHandler(this.mediaTranscodeService_TranscodeRequiredChanged);
            this.mediaTranscodeService.TranscodeRequiredClipCountChanged += new System.EventHandler(this.mediaTranscodeService_TranscodeRequiredClipCountChanged);
            this.mediaTranscodeService.StatusChanged += new System.EventHandler(this.mediaTranscodeService_StatusChanged);
            this.mediaTranscodeService.EndTranscoding += new System.EventHandler(this.mediaTranscodeService_EndTranscoding);
            this.mediaTranscodeService.FinishedClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs>(this.mediaTranscodeService_FinishedClipTranscoder);
            this.mediaTranscodeService.VideoContainerFormatChanged += new System.EventHandler(this.mediaTranscodeService_VideoContainerFormatChanged);
            this.mediaTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            this.mediaTranscodeService.TargetPathModeChanged += new System.EventHandler(this.mediaTranscodeService_TargetPathModeChanged);
            this.mediaTranscodeService.CreateMonolithicTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs>(this.mediaTranscodeService_CreateMonolithicTranscoder);
            this.mediaTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            // 
            // mediaInfo
            // 
            this.mediaInfo.AnalyzeTimeVisible = false;
            this.mediaInfo.AutoSize = true;
            this.mediaInfo.BackColor = global::System.Drawing.Color.Transparent;
            this.mediaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaInfo.Location = new System.Drawing.Point(3, 92);
            this.mediaInfo.Name = "mediaInfo";
            this.mediaInfo.Padding = new global::System.Windows.Forms.Padding(10);
            this.mediaInfo.Service = this.mercalliMediaService;
            this.mediaInfo.Size = new System.Drawing.Size(273, 505);
            this.mediaInfo.TabIndex = 0;
            // 
            // optionPage
            // 
            this.optionPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.optionPage.Controls.Add(this.optionPanel);
            this.optionPage.Flags = 65534;
            this.optionPage.ImageSmall = global::MercalliProfApplication.Properties.Resources.Settings16;
            this.optionPage.LastVisibleSet = true;
            this.optionPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.optionPage.Name = "optionPage";
            this.optionPage.Size = new System.Drawing.Size(288, 600);
            this.optionPage.Text = "Settings";
            this.optionPage.ToolTipTitle = "Page ToolTip";
            this.optionPage.UniqueName = "9E84C44DD0F34967CB9F2648CF87CCAE";
            // 
            // optionPanel
            // 
            this.optionPanel.AutoSize = true;
            this.optionPanel.Controls.Add(this.optionTableLayoutPanel);
            this.optionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionPanel.Location = new System.Drawing.Point(0, 0);
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new System.Drawing.Size(288, 600);
            this.optionPanel.TabIndex = 0;
            // 
            // optionTableLayoutPanel
            // 
            this.optionTableLayoutPanel.AutoScroll = true;
            this.optionTableLayoutPanel.AutoSize = true;
            this.optionTableLayoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            this.optionTableLayoutPanel.ColumnCount = 1;
            this.optionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.optionTableLayoutPanel.Controls.Add(this.optionTranslateXYSliderGroup, 0, 0);
            this.optionTableLayoutPanel.Controls.Add(this.optionZRotationSliderGroup, 0, 1);
            this.optionTableLayoutPanel.Controls.Add(this.optionBorderGroup, 0, 2);
            this.optionTableLayoutPanel.Controls.Add(this.optionDynScaleGroup, 0, 3);
            this.optionTableLayoutPanel.Controls.Add(this.openVideoSharpGroup, 0, 4);
            this.optionTableLayoutPanel.Controls.Add(this.optionExtrasGroup, 0, 5);
            this.optionTableLayoutPanel.Controls.Add(this.optionZTranslateSliderGroup, 0, 6);
            this.optionTableLayoutPanel.Controls.Add(this.optionXRotationSliderGroup, 0, 7);
            this.optionTableLayoutPanel.Controls.Add(this.optionYRotationSliderGroup, 0, 8);
            this.optionTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.optionTableLayoutPanel.Name = "optionTableLayoutPanel";
            this.optionTableLayoutPanel.Padding = new global::System.Windows.Forms.Padding(4);
            this.optionTableLayoutPanel.RowCount = 9;
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.optionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.optionTableLayoutPanel.Size = new System.Drawing.Size(288, 600);
            this.optionTableLayoutPanel.TabIndex = 0;
            // 
            // optionTranslateXYSliderGroup
            // 
            this.optionTranslateXYSliderGroup.AutoSize = true;
            this.optionTranslateXYSliderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionTranslateXYSliderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionTranslateXYSliderGroup.Location = new System.Drawing.Point(7, 7);
            this.optionTranslateXYSliderGroup.Name = "optionTranslateXYSliderGroup";
            // 
            // optionTranslateXYSliderGroup.Panel
            // 
            this.optionTranslateXYSliderGroup.Panel.Controls.Add(this.optionTranslateSlider);
            this.optionTranslateXYSliderGroup.Size = new System.Drawing.Size(257, 60);
            this.optionTranslateXYSliderGroup.TabIndex = 2;
            // 
            // optionTranslateSlider
            // 
            this.optionTranslateSlider.AutoSize = true;
            this.optionTranslateSlider.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.optionTranslateSlider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionTranslateSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionTranslateSlider.InnerLabelColor = System.Drawing.Color.Silver;
            this.optionTranslateSlider.InnerLabelText = "Pan Shot Smothing";
            this.optionTranslateSlider.Location = new System.Drawing.Point(0, 0);
            this.optionTranslateSlider.MinimumSize = new System.Drawing.Size(10, 58);
            this.optionTranslateSlider.Name = "optionTranslateSlider";
            this.optionTranslateSlider.OpenCharVisible = true;
            this.optionTranslateSlider.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.PanShotSmoothing;
            this.optionTranslateSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionTranslateSlider.Service = this.mercalliMediaService;
            this.optionTranslateSlider.Size = new System.Drawing.Size(255, 58);
            this.optionTranslateSlider.TabIndex = 1;
            this.optionTranslateSlider.OpenChart += new System.EventHandler(this.optionTranslateSlider_OpenChart);
            // 
            // optionZRotationSliderGroup
            // 
            this.optionZRotationSliderGroup.AutoSize = true;
            this.optionZRotationSliderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionZRotationSliderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionZRotationSliderGroup.Location = new System.Drawing.Point(7, 73);
            this.optionZRotationSliderGroup.Name = "optionZRotationSliderGroup";
            // 
            // optionZRotationSliderGroup.Panel
            // 
            this.optionZRotationSliderGroup.Panel.Controls.Add(this.groupOptionZRotationSlider);
            this.optionZRotationSliderGroup.Size = new System.Drawing.Size(257, 80);
            this.optionZRotationSliderGroup.TabIndex = 3;
            // 
            // groupOptionZRotationSlider
            // 
            this.groupOptionZRotationSlider.AutoSize = true;
            this.groupOptionZRotationSlider.BackColor = global::System.Drawing.Color.DimGray;
            this.groupOptionZRotationSlider.BackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.groupOptionZRotationSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOptionZRotationSlider.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.groupOptionZRotationSlider.Location = new System.Drawing.Point(0, 0);
            this.groupOptionZRotationSlider.Name = "groupOptionZRotationSlider";
            this.groupOptionZRotationSlider.OpenCharVisible = true;
            this.groupOptionZRotationSlider.OptionEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.AlignmentRotationEnabled;
            this.groupOptionZRotationSlider.OptionValue = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.AlignmentRotation;
            this.groupOptionZRotationSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.groupOptionZRotationSlider.Service = this.mercalliMediaService;
            this.groupOptionZRotationSlider.Size = new System.Drawing.Size(255, 78);
            this.groupOptionZRotationSlider.SliderBackColor = global::System.Drawing.Color.DimGray;
            this.groupOptionZRotationSlider.SliderBackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.groupOptionZRotationSlider.TabIndex = 0;
            this.groupOptionZRotationSlider.OpenChart += new System.EventHandler(this.groupOptionZRotationSlider_OpenChart);
            // 
            // optionBorderGroup
            // 
            this.optionBorderGroup.AutoSize = true;
            this.optionBorderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionBorderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionBorderGroup.Location = new System.Drawing.Point(7, 159);
            this.optionBorderGroup.Name = "optionBorderGroup";
            // 
            // optionBorderGroup.Panel
            // 
            this.optionBorderGroup.Panel.Controls.Add(this.optionBoder);
            this.optionBorderGroup.Size = new System.Drawing.Size(257, 119);
            this.optionBorderGroup.TabIndex = 5;
            // 
            // optionBoder
            // 
            this.optionBoder.AutoSize = true;
            this.optionBoder.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.optionBoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionBoder.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.optionBoder.Location = new System.Drawing.Point(0, 0);
            this.optionBoder.Name = "optionBoder";
            this.optionBoder.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionBoder.Service = this.mercalliMediaService;
            this.optionBoder.Size = new System.Drawing.Size(255, 117);
            this.optionBoder.TabIndex = 0;
            // 
            // optionDynScaleGroup
            // 
            this.optionDynScaleGroup.AutoSize = true;
            this.optionDynScaleGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionDynScaleGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionDynScaleGroup.Location = new System.Drawing.Point(7, 284);
            this.optionDynScaleGroup.Name = "optionDynScaleGroup";
            // 
            // optionDynScaleGroup.Panel
            // 
            this.optionDynScaleGroup.Panel.Controls.Add(this.optionDynScaleSlider);
            this.optionDynScaleGroup.Size = new System.Drawing.Size(257, 60);
            this.optionDynScaleGroup.TabIndex = 9;
            // 
            // optionDynScaleSlider
            // 
            this.optionDynScaleSlider.AutoSize = true;
            this.optionDynScaleSlider.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.optionDynScaleSlider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionDynScaleSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionDynScaleSlider.InnerLabelColor = System.Drawing.Color.Silver;
            this.optionDynScaleSlider.InnerLabelText = "Dynamic Scale-Rate";
            this.optionDynScaleSlider.Location = new System.Drawing.Point(0, 0);
            this.optionDynScaleSlider.MinimumSize = new System.Drawing.Size(10, 58);
            this.optionDynScaleSlider.Name = "optionDynScaleSlider";
            this.optionDynScaleSlider.OpenCharVisible = true;
            this.optionDynScaleSlider.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.DynamicScale;
            this.optionDynScaleSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionDynScaleSlider.Service = this.mercalliMediaService;
            this.optionDynScaleSlider.Size = new System.Drawing.Size(255, 58);
            this.optionDynScaleSlider.TabIndex = 1;
            this.optionDynScaleSlider.OpenChart += new System.EventHandler(this.optionDynScaleSlider_OpenChart);
            // 
            // openVideoSharpGroup
            // 
            this.openVideoSharpGroup.AutoSize = true;
            this.openVideoSharpGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.openVideoSharpGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.openVideoSharpGroup.Location = new System.Drawing.Point(7, 350);
            this.openVideoSharpGroup.Name = "openVideoSharpGroup";
            // 
            // openVideoSharpGroup.Panel
            // 
            this.openVideoSharpGroup.Panel.Controls.Add(this.optionVideoSharpIntensitySlider);
            this.openVideoSharpGroup.Size = new System.Drawing.Size(257, 60);
            this.openVideoSharpGroup.TabIndex = 10;
            // 
            // optionVideoSharpIntensitySlider
            // 
            this.optionVideoSharpIntensitySlider.AutoSize = true;
            this.optionVideoSharpIntensitySlider.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(100)))));
            this.optionVideoSharpIntensitySlider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionVideoSharpIntensitySlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionVideoSharpIntensitySlider.InnerLabelColor = System.Drawing.Color.Silver;
            this.optionVideoSharpIntensitySlider.InnerLabelText = "Denoise - Sharp";
            this.optionVideoSharpIntensitySlider.Location = new System.Drawing.Point(0, 0);
            this.optionVideoSharpIntensitySlider.MinimumSize = new System.Drawing.Size(10, 58);
            this.optionVideoSharpIntensitySlider.Name = "optionVideoSharpIntensitySlider";
            this.optionVideoSharpIntensitySlider.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.ClipAdjustments;
            this.optionVideoSharpIntensitySlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionVideoSharpIntensitySlider.Service = this.mercalliMediaService;
            this.optionVideoSharpIntensitySlider.Size = new System.Drawing.Size(255, 58);
            this.optionVideoSharpIntensitySlider.TabIndex = 1;
            // 
            // optionExtrasGroup
            // 
            this.optionExtrasGroup.AutoSize = true;
            this.optionExtrasGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionExtrasGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionExtrasGroup.Location = new System.Drawing.Point(7, 416);
            this.optionExtrasGroup.Name = "optionExtrasGroup";
            // 
            // optionExtrasGroup.Panel
            // 
            this.optionExtrasGroup.Panel.Controls.Add(this.optionDynCamera);
            this.optionExtrasGroup.Size = new System.Drawing.Size(257, 25);
            this.optionExtrasGroup.TabIndex = 6;
            // 
            // optionDynCamera
            // 
            this.optionDynCamera.AutoSize = true;
            this.optionDynCamera.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionDynCamera.BackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(100)))), ((int)(((byte)(80)))));
            this.optionDynCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionDynCamera.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.optionDynCamera.Location = new System.Drawing.Point(0, 0);
            this.optionDynCamera.Name = "optionDynCamera";
            this.optionDynCamera.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.DynamicEnabled;
            this.optionDynCamera.Padding = new global::System.Windows.Forms.Padding(6, 2, 2, 2);
            this.optionDynCamera.Service = this.mercalliMediaService;
            this.optionDynCamera.Size = new System.Drawing.Size(255, 23);
            this.optionDynCamera.TabIndex = 0;
            this.optionDynCamera.UseExtraSelectColors = true;
            // 
            // optionZTranslateSliderGroup
            // 
            this.optionZTranslateSliderGroup.AutoSize = true;
            this.optionZTranslateSliderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionZTranslateSliderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionZTranslateSliderGroup.Location = new System.Drawing.Point(7, 447);
            this.optionZTranslateSliderGroup.Name = "optionZTranslateSliderGroup";
            // 
            // optionZTranslateSliderGroup.Panel
            // 
            this.optionZTranslateSliderGroup.Panel.Controls.Add(this.optionZTranslateSlider);
            this.optionZTranslateSliderGroup.Size = new System.Drawing.Size(257, 80);
            this.optionZTranslateSliderGroup.TabIndex = 4;
            // 
            // optionZTranslateSlider
            // 
            this.optionZTranslateSlider.AutoSize = true;
            this.optionZTranslateSlider.BackColor = global::System.Drawing.Color.DimGray;
            this.optionZTranslateSlider.BackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionZTranslateSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionZTranslateSlider.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.optionZTranslateSlider.Location = new System.Drawing.Point(0, 0);
            this.optionZTranslateSlider.Name = "optionZTranslateSlider";
            this.optionZTranslateSlider.OpenCharVisible = true;
            this.optionZTranslateSlider.OptionEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.ZAxisTranslateEnabled;
            this.optionZTranslateSlider.OptionValue = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.ZAxisTranslate;
            this.optionZTranslateSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionZTranslateSlider.Service = this.mercalliMediaService;
            this.optionZTranslateSlider.Size = new System.Drawing.Size(255, 78);
            this.optionZTranslateSlider.SliderBackColor = global::System.Drawing.Color.DimGray;
            this.optionZTranslateSlider.SliderBackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionZTranslateSlider.TabIndex = 0;
            this.optionZTranslateSlider.OpenChart += new System.EventHandler(this.optionZTranslateSlider_OpenChart);
            // 
            // optionXRotationSliderGroup
            // 
            this.optionXRotationSliderGroup.AutoSize = true;
            this.optionXRotationSliderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionXRotationSliderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionXRotationSliderGroup.Location = new System.Drawing.Point(7, 533);
            this.optionXRotationSliderGroup.Name = "optionXRotationSliderGroup";
            // 
            // optionXRotationSliderGroup.Panel
            // 
            this.optionXRotationSliderGroup.Panel.Controls.Add(this.optionXRotationSlider);
            this.optionXRotationSliderGroup.Size = new System.Drawing.Size(257, 80);
            this.optionXRotationSliderGroup.TabIndex = 7;
            // 
            // optionXRotationSlider
            // 
            this.optionXRotationSlider.AutoSize = true;
            this.optionXRotationSlider.BackColor = global::System.Drawing.Color.DimGray;
            this.optionXRotationSlider.BackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionXRotationSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionXRotationSlider.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.optionXRotationSlider.Location = new System.Drawing.Point(0, 0);
            this.optionXRotationSlider.Name = "optionXRotationSlider";
            this.optionXRotationSlider.OpenCharVisible = true;
            this.optionXRotationSlider.OptionEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.XAxisRotationEnabled;
            this.optionXRotationSlider.OptionValue = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.XAxisRotation;
            this.optionXRotationSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionXRotationSlider.Service = this.mercalliMediaService;
            this.optionXRotationSlider.Size = new System.Drawing.Size(255, 78);
            this.optionXRotationSlider.SliderBackColor = global::System.Drawing.Color.DimGray;
            this.optionXRotationSlider.SliderBackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionXRotationSlider.TabIndex = 0;
            this.optionXRotationSlider.OpenChart += new System.EventHandler(this.optionXRotationSlider_OpenChart);
            // 
            // optionYRotationSliderGroup
            // 
            this.optionYRotationSliderGroup.AutoSize = true;
            this.optionYRotationSliderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionYRotationSliderGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.optionYRotationSliderGroup.Location = new System.Drawing.Point(7, 619);
            this.optionYRotationSliderGroup.Name = "optionYRotationSliderGroup";
            // 
            // optionYRotationSliderGroup.Panel
            // 
            this.optionYRotationSliderGroup.Panel.Controls.Add(this.optionYRotationSlider);
            this.optionYRotationSliderGroup.Size = new System.Drawing.Size(257, 80);
            this.optionYRotationSliderGroup.TabIndex = 8;
            // 
            // optionYRotationSlider
            // 
            this.optionYRotationSlider.AutoSize = true;
            this.optionYRotationSlider.BackColor = global::System.Drawing.Color.DimGray;
            this.optionYRotationSlider.BackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionYRotationSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionYRotationSlider.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.optionYRotationSlider.Location = new System.Drawing.Point(0, 0);
            this.optionYRotationSlider.Name = "optionYRotationSlider";
            this.optionYRotationSlider.OpenCharVisible = true;
            this.optionYRotationSlider.OptionEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.YAxisRotationEnabled;
            this.optionYRotationSlider.OptionValue = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.YAxisRotation;
            this.optionYRotationSlider.Padding = new global::System.Windows.Forms.Padding(2);
            this.optionYRotationSlider.Service = this.mercalliMediaService;
            this.optionYRotationSlider.Size = new System.Drawing.Size(255, 78);
            this.optionYRotationSlider.SliderBackColor = global::System.Drawing.Color.DimGray;
            this.optionYRotationSlider.SliderBackColorSelect = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.optionYRotationSlider.TabIndex = 0;
            this.optionYRotationSlider.OpenChart += new System.EventHandler(this.optionYRotationSlider_OpenChart);
            // 
            // mediaBinSourcePage
            // 
            this.mediaBinSourcePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.mediaBinSourcePage.Controls.Add(this.mediaBinSourceListView);
            this.mediaBinSourcePage.Controls.Add(this.mediaSourceBinTools);
            this.mediaBinSourcePage.Flags = 65534;
            this.mediaBinSourcePage.ImageSmall = global::MercalliProfApplication.Properties.Resources.MediaBinSource16;
            this.mediaBinSourcePage.LastVisibleSet = true;
            this.mediaBinSourcePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.mediaBinSourcePage.Name = "mediaBinSourcePage";
            this.mediaBinSourcePage.Size = new System.Drawing.Size(279, 600);
            this.mediaBinSourcePage.Text = "Media Bin";
            this.mediaBinSourcePage.ToolTipTitle = "Page ToolTip";
            this.mediaBinSourcePage.UniqueName = "4AD0B713099742329EAF1A844BDFB796";
            // 
            // mediaSourceBinTools
            // 
            this.mediaSourceBinTools.AutoSize = true;
            this.mediaSourceBinTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.mediaSourceBinTools.ListView = this.mediaBinSourceListView;
            this.mediaSourceBinTools.Location = new System.Drawing.Point(0, 0);
            this.mediaSourceBinTools.MediaClipBin = this.mediaBinSource;
            this.mediaSourceBinTools.Name = "mediaSourceBinTools";
            this.mediaSourceBinTools.ShowAdd = true;
            this.mediaSourceBinTools.ShowMoveUpDown = true;
            this.mediaSourceBinTools.ShowRemove = true;
            this.mediaSourceBinTools.Size = new System.Drawing.Size(279, 25);
            this.mediaSourceBinTools.TabIndex = 1;
            // 
            // mediaBinTargetPage
            // 
            this.mediaBinTargetPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.mediaBinTargetPage.Controls.Add(this.mediaBinTargetListView);
            this.mediaBinTargetPage.Flags = 65534;
            this.mediaBinTargetPage.ImageSmall = global::MercalliProfApplication.Properties.Resources.MediaBinTarget16;
            this.mediaBinTargetPage.LastVisibleSet = true;
            this.mediaBinTargetPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.mediaBinTargetPage.Name = "mediaBinTargetPage";
            this.mediaBinTargetPage.Size = new System.Drawing.Size(288, 556);
            this.mediaBinTargetPage.Text = "Exports Bin";
            this.mediaBinTargetPage.ToolTipTitle = "Page ToolTip";
            this.mediaBinTargetPage.UniqueName = "C7011BBCED98481D50A74E334C2A0E51";
            // 
            // mediaBinTargetListView
            // 
            this.mediaBinTargetListView.BackColor = global::System.Drawing.Color.DimGray;
            this.mediaBinTargetListView.ClipsLinkedTo = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.BinClipLinking.AutoTargetClips;
            this.mediaBinTargetListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinTargetListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinTargetListView.ForeColor = global::System.Drawing.Color.WhiteSmoke;
            this.mediaBinTargetListView.GrayTextColor = global::System.Drawing.Color.DarkGray;
            this.mediaBinTargetListView.Location = new System.Drawing.Point(0, 0);
            this.mediaBinTargetListView.Name = "mediaBinTargetListView";
            this.mediaBinTargetListView.Size = new System.Drawing.Size(288, 556);
            this.mediaBinTargetListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.TranscodeTarget;
            this.mediaBinTargetListView.TabIndex = 0;
            this.mediaBinTargetListView.DoubleClick += new System.EventHandler(this.mediaBinTargetListView_DoubleClick);
            // 
            // kryptonPage5
            // 
            this.kryptonPage5.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage5.Flags = 65534;
            this.kryptonPage5.LastVisibleSet = true;
            this.kryptonPage5.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage5.Name = "kryptonPage5";
            this.kryptonPage5.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage5.Text = "kryptonPage5";
            this.kryptonPage5.ToolTipTitle = "Page ToolTip";
            this.kryptonPage5.UniqueName = "95B75D33097C4ADB6EAB8D3614D73B88";
            // 
            // kryptonPage6
            // 
            this.kryptonPage6.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage6.Flags = 65534;
            this.kryptonPage6.LastVisibleSet = true;
            this.kryptonPage6.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage6.Name = "kryptonPage6";
            this.kryptonPage6.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage6.Text = "kryptonPage6";
            this.kryptonPage6.ToolTipTitle = "Page ToolTip";
            this.kryptonPage6.UniqueName = "5869E9967FB141C2FEB53B1D6C0C9879";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // mediaTranscodeProgress
            // 
            this.mediaTranscodeProgress.MediaTranscodeService = this.mediaTranscodeService;
            this.mediaTranscodeProgress.ParentForm = this;
            this.mediaTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // mediaSingleton
            // 
            this.mediaSingleton.TimeMeasure = melveLia.MedullaClr.MediaClr.TimeMeasureType.TimeCodes;
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // kryptonWorkspaceCell4
            // 
            this.kryptonWorkspaceCell4.AllowPageDrag = true;
            this.kryptonWorkspaceCell4.AllowTabFocus = false;
            this.kryptonWorkspaceCell4.Name = "kryptonWorkspaceCell4";
            this.kryptonWorkspaceCell4.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.kryptonPage1,
            this.kryptonPage2});
            this.kryptonWorkspaceCell4.SelectedIndex = 0;
            this.kryptonWorkspaceCell4.UniqueName = "B03BC7FCA5A442174393CF40683AE3A4";
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage1.Text = "kryptonPage1";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "EF0865BEF8EE44D28E976A84034A32CA";
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage2.Flags = 65534;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage2.Text = "kryptonPage2";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "BC57D5FE44B24831FB957CFAC0EC0E5A";
            // 
            // updateCheck
            // 
            this.updateCheck.DownloadPath = "https://updates.example/support/mercalli-40-version.txt";
            this.updateCheck.HistoryPath = "https://updates.example/gb/history-mercalli-40.html";
            this.updateCheck.Setup32bitPath = "https://updates.example/support/mercalli/mercalli-40-sal32bit.exe";
            this.updateCheck.Setup64bitPath = "https://updates.example/support/mercalli/mercalli-40-sal64bit.exe";
            this.updateCheck.DataChanged += new System.EventHandler(this.updateCheck_DataChanged);
            // 
            // frameViewOptionMenu
            // 
            this.frameViewOptionMenu.FrameView = null;
            // 
            // openImageSequenceDialog
            // 
            this.openImageSequenceDialog.ShowNewFolderButton = false;
            // 
            // mediaPreviewTranscodeService
            // 
            this.mediaPreviewTranscodeService.AskDeleteFile = false;
            this.mediaPreviewTranscodeService.ClearTargetBin = true;
            this.mediaPreviewTranscodeService.NewFileNameExtension = "Mercalli";
            this.mediaPreviewTranscodeService.SourceClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.ShortestVideoAudioFrames;
            this.mediaPreviewTranscodeService.SourceMediaBin = this.mediaBinSource;
            this.mediaPreviewTranscodeService.TargetMediaBin = this.mediaPreviewTargetBin;
            this.mediaPreviewTranscodeService.TargetPathMode = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.TargetPathModeType.Temp;
            this.mediaPreviewTranscodeService.EndTranscoding += new System.EventHandler(this.mediaPreviewTranscodeService_EndTranscoding);
            this.mediaPreviewTranscodeService.FinishedClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs>(this.mediaPreviewTranscodeService_FinishedClipTranscoder);
            this.mediaPreviewTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            this.mediaPreviewTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            // 
            // mediaPreviewTranscodeProgress
            // 
            this.mediaPreviewTranscodeProgress.MediaTranscodeService = this.mediaPreviewTranscodeService;
            this.mediaPreviewTranscodeProgress.ParentForm = this;
            this.mediaPreviewTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // mediaAnalyseTranscodeService
            // 
            this.mediaAnalyseTranscodeService.AutoLoadPersistentSettings = false;
            this.mediaAnalyseTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaAnalyseTranscodeService.NewFileNameExtension = "Mercalli";
            this.mediaAnalyseTranscodeService.SourceClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.CutTrimmedClipFrames;
            this.mediaAnalyseTranscodeService.TargetClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.CutTrimmedClipFrames;
            this.mediaAnalyseTranscodeService.WriteOutputFile = false;
            this.mediaAnalyseTranscodeService.EndTranscoding += new System.EventHandler(this.mediaAnalyseTranscodeService_EndTranscoding);
            this.mediaAnalyseTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            this.mediaAnalyseTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            // 
            // mediaAnalyseTranscodeProgress
            // 
            this.mediaAnalyseTranscodeProgress.MediaTranscodeService = this.mediaAnalyseTranscodeService;
            this.mediaAnalyseTranscodeProgress.ParentForm = this;
            this.mediaAnalyseTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // showTutorialTimer
            // 
            this.showTutorialTimer.Tick += new System.EventHandler(this.showTutorialTimer_Tick);
            // 
            // paV2Service
            // 
            this.paV2Service.ApplicationService = this.applicationService;
            this.paV2Service.Deactivateable = true;
            this.paV2Service.IvKeyID = 0;
            this.paV2Service.ProductID = 4;
            this.paV2Service.ProductName = "mercalliSAL";
            this.paV2Service.ProductVersion1000 = 4000;
            this.paV2Service.RegistryPath = "Software\\melveLia\\Mercalli\\4.0";
            // 
            // FormMercalliProfApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 762);
            this.Controls.Add(this.kryptonPanel);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMercalliProfApp";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "Vendor Mercalli";
            this.Load += new System.EventHandler(this.FormMercalliProfApp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMercalliProfApp_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptionSuppressZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panShotSmoothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).EndInit();
            this.kryptonWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).EndInit();
            this.kryptonWorkspaceCell1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).EndInit();
            this.viewerPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).EndInit();
            this.viewerSplitContainer.Panel1.ResumeLayout(false);
            this.viewerSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).EndInit();
            this.viewerSplitContainer.Panel2.ResumeLayout(false);
            this.viewerSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).EndInit();
            this.viewerSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deshakeViewFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutInOutButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyChartSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineScrollBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell3)).EndInit();
            this.kryptonWorkspaceCell3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.amaturePage)).EndInit();
            this.amaturePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.amaturePanel)).EndInit();
            this.amaturePanel.ResumeLayout(false);
            this.amatureFlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightPlane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightTilt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightGForce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightSuppress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightCmosMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amatureFlightVibrations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).EndInit();
            this.kryptonWorkspaceCell2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPage)).EndInit();
            this.infoPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.infoTableLayoutPanel.ResumeLayout(false);
            this.infoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionPage)).EndInit();
            this.optionPage.ResumeLayout(false);
            this.optionPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionPanel)).EndInit();
            this.optionPanel.ResumeLayout(false);
            this.optionPanel.PerformLayout();
            this.optionTableLayoutPanel.ResumeLayout(false);
            this.optionTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateXYSliderGroup.Panel)).EndInit();
            this.optionTranslateXYSliderGroup.Panel.ResumeLayout(false);
            this.optionTranslateXYSliderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateXYSliderGroup)).EndInit();
            this.optionTranslateXYSliderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionTranslateSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZRotationSliderGroup.Panel)).EndInit();
            this.optionZRotationSliderGroup.Panel.ResumeLayout(false);
            this.optionZRotationSliderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionZRotationSliderGroup)).EndInit();
            this.optionZRotationSliderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionBorderGroup.Panel)).EndInit();
            this.optionBorderGroup.Panel.ResumeLayout(false);
            this.optionBorderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionBorderGroup)).EndInit();
            this.optionBorderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionBoder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleGroup.Panel)).EndInit();
            this.optionDynScaleGroup.Panel.ResumeLayout(false);
            this.optionDynScaleGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleGroup)).EndInit();
            this.optionDynScaleGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionDynScaleSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openVideoSharpGroup.Panel)).EndInit();
            this.openVideoSharpGroup.Panel.ResumeLayout(false);
            this.openVideoSharpGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.openVideoSharpGroup)).EndInit();
            this.openVideoSharpGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionVideoSharpIntensitySlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionExtrasGroup.Panel)).EndInit();
            this.optionExtrasGroup.Panel.ResumeLayout(false);
            this.optionExtrasGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionExtrasGroup)).EndInit();
            this.optionExtrasGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionDynCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionZTranslateSliderGroup.Panel)).EndInit();
            this.optionZTranslateSliderGroup.Panel.ResumeLayout(false);
            this.optionZTranslateSliderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionZTranslateSliderGroup)).EndInit();
            this.optionZTranslateSliderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionXRotationSliderGroup.Panel)).EndInit();
            this.optionXRotationSliderGroup.Panel.ResumeLayout(false);
            this.optionXRotationSliderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionXRotationSliderGroup)).EndInit();
            this.optionXRotationSliderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionYRotationSliderGroup.Panel)).EndInit();
            this.optionYRotationSliderGroup.Panel.ResumeLayout(false);
            this.optionYRotationSliderGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionYRotationSliderGroup)).EndInit();
            this.optionYRotationSliderGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourcePage)).EndInit();
            this.mediaBinSourcePage.ResumeLayout(false);
            this.mediaBinSourcePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSourceBinTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetPage)).EndInit();
            this.mediaBinTargetPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell4)).EndInit();
            this.kryptonWorkspaceCell4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTargetBin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPreviewTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
