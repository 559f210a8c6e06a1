/*
 * Declares the fields of a Krypton ribbon main window and how it is disposed. The fields cover
 * ribbon tabs, groups and buttons for media, camera, display and export settings; a workspace
 * whose cells hold viewer, amature, info, option and media-bin pages; status-bar labels; dialogs
 * and timers; and media, transcode, project and update components. Transcode work appears three
 * times, each as its own service and progress pair, and three MediaBinComponent fields hold three
 * separate bins. Dispose runs PrvDispose before it releases the components container, then always
 * passes on to the base form.
 */
namespace MercalliProfApplication
{
    using melveLia;
    using melveLia.MercalliUI;
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr;
    using melveLia.MedullaClr.MediaClr.FormControls;
    using melveLia.MedullaClr.MediaClr.Krypton;
    using melveLia.MedullaClr.MediaClr.Service;
    using melveLia.pApplication;
    using melveLia.pVideoDeshake;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using KRF = ComponentFactory.Krypton.Ribbon;
    using KRT = ComponentFactory.Krypton.Toolkit;
    using KRW = ComponentFactory.Krypton.Workspace;
    using NAV = ComponentFactory.Krypton.Navigator;
    public partial class FormMercalliProfApp : KRT.KryptonForm
    {
        /// <summary>
        /// Container for components that register with the form; Dispose below releases it only on
        /// the managed path and only when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// KryptonManager is the Krypton toolkit component that sets the palette shared by the
        /// Krypton controls of the application.
        /// </summary>
        private KRT.KryptonManager kryptonManager;

        private StatusStrip statusStrip;

        /// <summary>
        /// Root of the ribbon UI; it hosts two tabs, startRibbonTab and exportRibbonTab, each of
        /// which owns its own groups of buttons, lines and custom controls.
        /// </summary>
        private KRF.KryptonRibbon ribbon;

        private KRT.KryptonPanel kryptonPanel;

        /// <summary>
        /// The workspace lays out cells inside a sequence, and each cell shows one or more
        /// KryptonPage instances as tabs, so a page field below belongs to exactly one cell at a
        /// time.
        /// </summary>
        private KRW.KryptonWorkspace kryptonWorkspace;

        private KRW.KryptonWorkspaceSequence kryptonWorkspaceSequence1;

        private KRW.KryptonWorkspaceCell kryptonWorkspaceCell1;

        private NAV.KryptonPage viewerPage;

        private KRW.KryptonWorkspaceCell kryptonWorkspaceCell3;

        private NAV.KryptonPage amaturePage;

        private KRW.KryptonWorkspaceCell kryptonWorkspaceCell2;

        private NAV.KryptonPage infoPage;

        private NAV.KryptonPage optionPage;

        private NAV.KryptonPage kryptonPage5;

        private NAV.KryptonPage kryptonPage6;

        /// <summary>
        /// Split container inside the viewer page; the horizontal and vertical split buttons and
        /// context-menu items refer to the same kind of split view.
        /// </summary>
        private KRT.KryptonSplitContainer viewerSplitContainer;

        private KRT.KryptonPanel amaturePanel;

        private FlowLayoutPanel amatureFlowLayoutPanel;

        private KRF.KryptonRibbonTab startRibbonTab;

        private KRF.KryptonRibbonGroup mediaRibbonGroup;

        private KRF.KryptonRibbonGroupTriple mediaRibbonGroupTriple1;

        private KRF.KryptonRibbonGroupButton openMediaRibbonGroupButton;

        /// <summary>
        /// Source bin; together with mediaBinTarget and mediaPreviewTargetBin these are three
        /// distinct MediaBinComponent instances, so media added to one bin is not implied to appear
        /// in another.
        /// </summary>
        private MediaBinComponent mediaBinSource;

        private MediaPlaybackComponent mediaPlayback;

        private MediaPropertyComponent mediaProperty;

        private MediaServiceComponent mediaService;

        /// <summary>
        /// Fully qualified because the melveLia.Medulla.SDK namespaces are not brought in by the
        /// using directives above.
        /// </summary>
        private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent mercalliProjectService;

        private melveLia.pProject.ProjectManagerComponent projectManager;

        private DeshakeViewFrameControl deshakeViewFrame;

        private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent mercalliMediaService;

        private PathologyChartControl pathologyChart;

        private TimeRulerControl timeRuler;

        private TimeCodeEditControl timeCodeEdit;

        private PathologyChartSelectorControl pathologyChartSelector;

        private AmatureFlightGForceControl amatureFlightGForce;

        private AmatureFlightPlaneControl amatureFlightPlane;

        private AmatureFlightRollControl amatureFlightRoll;

        private AmatureFlightSensorControl amatureFlightSensor;

        private AmatureFlightSuppressControl amatureFlightSuppress;

        private KRT.KryptonPanel infoPanel;

        private KRT.KryptonPanel optionPanel;

        private TableLayoutPanel optionTableLayoutPanel;

        /// <summary>
        /// Dialog for picking files; image sequences use the folder dialog openImageSequenceDialog
        /// instead, since a sequence is selected as a directory.
        /// </summary>
        private OpenFileDialog openFileDialog;

        private GroupOptionCheckedSliderControl groupOptionZRotationSlider;

        private OptionSliderControl optionTranslateSlider;

        private KRF.KryptonRibbonGroup cameraRibbonGroup;

        private KRF.KryptonRibbonGroupLines cameraRibbonGroupLines1;

        /// <summary>
        /// A ribbon custom-control item wraps an ordinary control, here groupOptionSuppressZoom, so
        /// that it can sit inside a ribbon group line.
        /// </summary>
        private KRF.KryptonRibbonGroupCustomControl cameraSuppresZoomRibbonGroupCustomControl;

        private GroupOptionSuppressZoomControl groupOptionSuppressZoom;

        private KRF.KryptonRibbonGroupLines cameraRibbonGroupLines2;

        private KRF.KryptonRibbonGroupCustomControl cameraProfileRSRibbonGroupCustomControl;

        private GroupOptionProfileAndRSControl groupOptionProfileAndRS;

        private KRF.KryptonRibbonGroupLines cameraRibbonGroupLines3;

        private KRF.KryptonRibbonGroupCustomControl cameraPanShotSmoothingRibbonGroupCustomControl;

        private OptionSliderControl panShotSmoothing;

        private KRF.KryptonRibbonGroup displayRibbonGroup;

        private ToolStripStatusLabel videoFormatToolStripStatusLabel;

        private ToolStripStatusLabel videoRateToolStripStatusLabel;

        private ToolStripStatusLabel fieldOrderToolStripStatusLabel;

        private ToolStripStatusLabel durationToolStripStatusLabel;

        private ToolStripStatusLabel rangeToolStripStatusLabel;

        private KRF.KryptonRibbonGroup setupRibbonGroup;

        private KRF.KryptonRibbonGroupLines displayRibbonGroupLines1;

        private KRF.KryptonRibbonGroupButton viewResultRibbonGroupButton;

        private KRF.KryptonRibbonGroupButton viewSourceRibbonGroupButton;

        private KRF.KryptonRibbonGroupButton viewHrzSplitRibbonGroupButton;

        private KRF.KryptonRibbonGroupButton viewVrtSplitRibbonGroupButton;

        private KRF.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;

        private KRT.KryptonGroup optionTranslateXYSliderGroup;

        private KRT.KryptonGroup optionZRotationSliderGroup;

        private KRT.KryptonGroup optionZTranslateSliderGroup;

        private KRT.KryptonGroup optionBorderGroup;

        private KRT.KryptonGroup optionExtrasGroup;

        private KRT.KryptonGroup optionXRotationSliderGroup;

        private KRT.KryptonGroup optionYRotationSliderGroup;

        private GroupOptionCheckedSliderControl optionZTranslateSlider;

        private GroupOptionBorderModeControl optionBoder;

        private OptionCheckboxControl optionDynCamera;

        private GroupOptionCheckedSliderControl optionXRotationSlider;

        private GroupOptionCheckedSliderControl optionYRotationSlider;

        private KRF.KryptonRibbonTab exportRibbonTab;

        private KRF.KryptonRibbonGroup exportControlRibbonGroup;

        private KRF.KryptonRibbonGroupTriple exportControlRibbonGroupTriple1;

        private KRF.KryptonRibbonGroupButton startExportRibbonGroupButton;

        private KRF.KryptonRibbonGroup exportSettingsRibbonGroup;

        /// <summary>
        /// Main transcode pair with mediaTranscodeProgress; the preview and analyse pairs further
        /// down are separate instances, so progress reported by one pair is not seen by the others.
        /// </summary>
        private MediaTranscodeServiceComponent mediaTranscodeService;

        private MediaBinComponent mediaBinTarget;

        private KRF.KryptonRibbonGroupLines exportRibbonGroupLines1;

        private KRF.KryptonRibbonGroupCheckBox exportIntoDirRibbonGroupCheckBox;

        private KRF.KryptonRibbonGroupComboBox exportDirectoryRibbonGroupComboBox;

        private MediaTranscodeProgressComponent mediaTranscodeProgress;

        /// <summary>
        /// Folder picker for the export target directory; saveExportFileDialog is a separate dialog
        /// that asks for a single file path.
        /// </summary>
        private FolderBrowserDialog exportFolderBrowserDialog;

        private KRF.KryptonRibbonGroup exportDisplayRibbonGroup;

        private KRF.KryptonRibbonGroupLines exportRibbonGroupLines3;

        private KRF.KryptonRibbonGroupButton exportViewResultRibbonGroupButton;

        private KRF.KryptonRibbonGroupButton exportViewHrzSplitRibbonGroupButton;

        private KRF.KryptonRibbonGroupButton exportViewVrtSplitRibbonGroupButton;

        /// <summary>
        /// Krypton palette holding the style values that other Krypton controls can reference.
        /// </summary>
        private KRT.KryptonPalette stylePalette;

        private KRF.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;

        private HelpProvider helpProvider;

        private MediaSingletonComponent mediaSingleton;

        private KRF.KryptonRibbonGroupTriple mediaRibbonGroupTriple3;

        private KRF.KryptonRibbonGroupButton mediaClearRibbonGroupButton;

        /// <summary>
        /// WinForms Timer, so its Tick event is raised on the UI thread and handlers can touch
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;

        private KRF.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator4;

        private KRF.KryptonRibbonGroupLines exportRibbonGroupLines2;

        private KRF.KryptonRibbonGroupLabel exportQualityRibbonGroupLabel;

        private KRF.KryptonRibbonGroupComboBox exportQualityRibbonGroupComboBox;

        private NAV.KryptonPage mediaBinSourcePage;

        private NAV.KryptonPage mediaBinTargetPage;

        private KRW.KryptonWorkspaceCell kryptonWorkspaceCell4;

        private NAV.KryptonPage kryptonPage1;

        private NAV.KryptonPage kryptonPage2;

        private MediaBinListViewControl mediaBinSourceListView;

        private MediaBinListViewControl mediaBinTargetListView;

        private MediaExportBinServiceComponent mediaExportBinService;

        private KRF.KryptonRibbonContext exportRibbonContext;

        private TableLayoutPanel infoTableLayoutPanel;

        private ExportInformationControl exportInfo;

        private InformationControl mediaInfo;

        private ToolStripStatusLabel exportStatStripStatusLabel;

        private ToolStripStatusLabel reqViewScaleToolStripStatusLabel;

        private UpdateCheckComponentClr updateCheck;

        private FrameViewOptionMenuComponent frameViewOptionMenu;

        private KRT.KryptonGroup optionDynScaleGroup;
        private OptionSliderControl optionDynScaleSlider;
        private KRT.KryptonGroup openVideoSharpGroup;
        private OptionSliderControl optionVideoSharpIntensitySlider;
        private KRF.KryptonRibbonGroupButton viewSplitRibbonGroupButton;
        /// <summary>
        /// A Krypton context menu holds a KryptonContextMenuItems collection, which in turn holds
        /// the menu items and separators declared on the following lines.
        /// </summary>
        private KRT.KryptonContextMenu splitscreenContextMenu;
        private KRT.KryptonContextMenuItems splitscreenContextMenuItems;
        private KRT.KryptonContextMenuItem splitscreenResultContextMenuItem;
        private KRT.KryptonContextMenuSeparator kryptonContextMenuSeparator1;
        private KRT.KryptonContextMenuItem splitscreenHorizontalContextMenuItem;
        private KRT.KryptonContextMenuItem splitscreenVerticalContextMenuItem;
        private KRT.KryptonContextMenuSeparator kryptonContextMenuSeparator2;
        private KRT.KryptonContextMenuItem splitscreenLeftContextMenuItem;
        private KRT.KryptonContextMenuItem splitscreenRightContextMenuItem;
        private KRT.KryptonContextMenuItem splitscreenTopContextMenuItem;
        private KRT.KryptonContextMenuItem splitscreenBottomContextMenuItem;
        private AmatureFlightSensorControl amatureFlightCmosMap;
        private AmatureFlightSensorControl amatureFlightVibrations;
        private AmatureFlightPlaneControl amatureFlightTilt;
        /// <summary>
        /// Menu with two entries, one for a video file and one for an image sequence.
        /// </summary>
        private KRT.KryptonContextMenu openMediaContextMenu;
        private KRT.KryptonContextMenuItems kryptonContextMenuItems1;
        private KRT.KryptonContextMenuItem openVideoContextMenuItem;
        private KRT.KryptonContextMenuItem openImageSequenceContextMenuItem;
        private FolderBrowserDialog openImageSequenceDialog;

        /// <summary>
        /// Timeline navigation: the scroll bar, the in/out range button and the two zoom buttons
        /// below work on the same time ruler area.
        /// </summary>
        private ScrollBarControl timelineScrollBar;

        private RangeButtonControl cutInOutButton;

        /// <summary>
        /// Button for a preview export, which uses its own bin, transcode service and progress
        /// component declared right after it.
        /// </summary>
        private KRT.KryptonButton previewExportButton;
        private MediaBinComponent mediaPreviewTargetBin;
        private MediaTranscodeServiceComponent mediaPreviewTranscodeService;
        private MediaTranscodeProgressComponent mediaPreviewTranscodeProgress;

        private KRT.KryptonButton timelineZoomInButton;
        private KRT.KryptonButton timelineZoomOutButton;

        /// <summary>
        /// Inside this class the name Disposing resolves to this private field, not to the
        /// inherited Control.Disposing property, so reads within the form see this field's value.
        /// </summary>
        private bool Disposing = false;

        private MediaBinTools mediaSourceBinTools;

        private MediaTranscodeServiceComponent mediaAnalyseTranscodeService;

        private MediaTranscodeProgressComponent mediaAnalyseTranscodeProgress;

        /// <summary>
        /// Explicit false matches the CLR default for bool; the same holds for the zero and false
        /// initialisers of the fields below.
        /// </summary>
        private bool PaInitialied = false;

        /// <summary>
        /// Quick access toolbar buttons, shown in the ribbon's quick access toolbar rather than on
        /// a tab.
        /// </summary>
        private KRF.KryptonRibbonQATButton analyseAllRibbonQATButton;
        private KRF.KryptonRibbonQATButton exportRibbonQATButton;
        private ToolStripStatusLabel playPerformanceStripStatusLabel;

        private KRF.KryptonRibbonGroupTriple exportRibbonGroupTriple1;
        private KRF.KryptonRibbonGroupButton exportSettingsRibbonGroupButton;
        private KRT.KryptonContextMenu exportSettingsContextMenu;
        private KRT.KryptonContextMenuItems exportSettingsContextMenuItems;
        private KRF.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;

        private KRF.KryptonRibbonGroupLines displayRotationRibbonGroupLines1;
        /// <summary>
        /// Cluster of two rotation buttons next to a numeric box for the Z rotation value.
        /// </summary>
        private KRF.KryptonRibbonGroupCluster displayRotationRibbonGroupCluster;
        private KRF.KryptonRibbonGroupClusterButton ccd90RibbonGroupClusterButton;
        private KRF.KryptonRibbonGroupClusterButton cd90RibbonGroupClusterButton;
        private KRF.KryptonRibbonGroupNumericUpDown zRotationRibbonGroupNumericUpDown;
        /// <summary>
        /// Int counters rather than bool flags, so each can hold a value above one.
        /// </summary>
        private int DisableNotifyCount = 0;
        private int DisableUpdateTimerCount = 0;
        private bool GpuCheched = false;
        /// <summary>
        /// Two separate WaitCursorSpan fields, one per media service component, so the state of one
        /// service's wait cursor is held apart from the other's.
        /// </summary>
        private KRT.WaitCursorSpan MediaServiceWaitObject;
        private KRT.WaitCursorSpan MercalliMediaServiceWaitObject;

        /// <summary>
        /// ButtonSpecAny is a Krypton button specification: a button drawn inside a Krypton
        /// control's header or caption area instead of a standalone control.
        /// </summary>
        private KRT.ButtonSpecAny mHelpButtonSpecAny;

        private KRT.ButtonSpecAny mAboutButtonSpecAny;

        private KRT.ButtonSpecAny mUpdateAvailableButtonSpecAny;

        private ToolTip toolTip;
        private KRF.KryptonRibbonGroupTriple exportRibbonGroupTriple2;
        private KRF.KryptonRibbonGroupCheckBox exportMonolithicFileRibbonGroupCheckBox;
        private KRF.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator5;

        /// <summary>
        /// Dialog that asks for a single output file path, separate from the export folder browser.
        /// </summary>
        private SaveFileDialog saveExportFileDialog;

        private KRF.KryptonRibbonGroup uiRibbonGroup;
        private KRF.KryptonRibbonGroupLines uiRibbonGroupLines;
        private KRF.KryptonRibbonGroupCheckBox armaturesVisibleRibbonGroupCheckBox;

        /// <summary>
        /// Secondary forms are held as fields, so the same instance can be found again while it is
        /// still open.
        /// </summary>
        private FormExportedMedia mExportedMediaForm;


        private KRF.KryptonRibbonGroupCheckBox timelineVisisbleRibbonGroupCheckBox;

        /// <summary>
        /// WinForms timer, raised on the UI thread like updateTimer.
        /// </summary>
        private System.Windows.Forms.Timer mUnlockDelayTimer;
        private KRF.KryptonRibbonGroupCheckBox keepFileDateRibbonGroupCheckBox;

        private FormTutorialList mTutorialListForm;

        private System.Windows.Forms.Timer showTutorialTimer;

        private ToolStripStatusLabel spacerToolStripStatusLabel;

        /// <summary>
        /// Zoom slider hosted in the status strip; the type is fully qualified because its
        /// namespace is not among the using directives.
        /// </summary>
        private melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider toolStripZoomSlider;

        private ApplicationServiceComponent applicationService;

        /// <summary>
        /// Control laid over the frame view, tracked together with OverlayControl, which starts as
        /// OverlayControlType.None before any overlay has been set.
        /// </summary>
        private Control mFrameViewOverlayControl;
        private OverlayControlType OverlayControl = OverlayControlType.None;

        private PAV2ServiceComponentClr paV2Service;

        private PlayCtrlControl playCtrl;

        /// <summary>
        /// Fully qualified type name for the embedded video tutorial player form.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.Krypton.FormVideoTutorial EmbeddedPlayer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) managed objects must not be touched, so only
            // the base call runs; a null container also skips PrvDispose.
            if (disposing && (this.components != null))
            {
                // Runs before the container is disposed, so the components PrvDispose still
                // touches are intact when it runs.
                this.PrvDispose();
                this.components.Dispose ();
            }

            // Reached on every path, so the form's own handle and resources are released even when
            // the branch above was skipped.
            base.Dispose(disposing);
        }

    } // class FormMercalliProfApp

} // namespace MercalliProfApplication

// eof "FormMercalliProfApp.cs"
