/*
 * Builds the main ribbon window and sets up its help lookup. The constructor suspends ribbon
 * layout and calls helper methods that wire click handlers, Tag values, combo items and extra
 * ribbon buttons onto designer-created controls. It then assigns localized text to ribbon groups,
 * buttons, menu items, dialogs and the media service, opens a new project, binds the frame view
 * menu, enables offline unlock and sets the service's default profile. Initialized is cleared
 * first and set again only after ribbon layout resumes, so it reads false for anything that runs
 * during construction. Help lookup probes up to six candidate paths by UI culture, its parent
 * culture and "en", first under a Resources folder and then beside the assembly.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

using melveLia;
using melveLia.pApplication;


using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.FormControls;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

using MercalliProfApplication.Properties;

namespace MercalliProfApplication {
  public partial class FormMercalliProfApp : KryptonForm {

    /// <summary>
    /// The initializer value never lasts through construction: the constructor sets this to false
    /// on entry and back to true only as its last step.
    /// </summary>
    private bool Initialized = true;
    /// <summary>
    /// Fallback text only; the constructor replaces it with FormAbout.AssemblyProduct.
    /// </summary>
    private string AppTitle = "Fabrikam Mercalli";

    private bool Need_UpdateFrameViewOverlay = true;
    private bool Need_UpdateExportStatusBar = true;
    private double TimelineScale = 1.0;

    public FormMercalliProfApp() {
      //
      // Init
      //
      Initialized = false;
      //
      // New Design
      //
      InitializeComponent();

      // Paired with ribbon.ResumeLayout at the end of the constructor, so the dozens of text
      // assignments below are laid out once rather than after each change.
      ribbon.SuspendLayout();

      AppTitle = FormAbout.AssemblyProduct;
      // Export Registry
      //
      MediaExportSpecification.RegistrySpecPath = "SOFTWARE\\Fabrikam\\Mercalli\\4.0";

      //
      // Miscellaneous initializations
      //
      InitializeDisplayButtons();
      // These helpers only attach handlers, tags, items and button specs to controls, so they must
      // run after InitializeComponent has created those controls.
      InitializeExportButtons();
      InitializeRibbonExtraButtons();
      InitializeHelp();
      InitializeUnlock();
      //
      // Localize
      //

      startRibbonTab.Text =                               "  " + Localize.Ribbon_Start_32A47C07C8954B778F499E331D8CC44B                         + "  ";
      
      // Localized captions follow; where a ribbon button has no separate tooltip string, its
      // ToolTipBody reuses the caption text.
      mediaRibbonGroup.TextLine1 =                         Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
      openMediaRibbonGroupButton.TextLine1 =               Localize.Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127     + "...";
      openMediaRibbonGroupButton.ToolTipBody =             Localize.ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B;
      mediaClearRibbonGroupButton.TextLine1 =              Localize.Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA;
      mediaClearRibbonGroupButton.ToolTipBody =            Localize.ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C;
      
      cameraRibbonGroup.TextLine1 =                        Localize.Title_Camera_5F4B0E615D534247AF8F851E7FB61B70;
      // Given a single space, not a localized title, so the group gets a blank caption.
      setupRibbonGroup.TextLine1 = " ";
      panShotSmoothing.InnerLabelText =                    Localize.Button_PanShotSmoothing_0EF5FCEA2CAF40F9A16512FE618E93C2;
      optionTranslateSlider.InnerLabelText =               Localize.Button_PanShotSmoothing_0EF5FCEA2CAF40F9A16512FE618E93C2;
      
      displayRibbonGroup.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
      viewResultRibbonGroupButton.TextLine1 =              Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      viewResultRibbonGroupButton.ToolTipBody =            Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      viewSourceRibbonGroupButton.TextLine1 =              Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
      viewSourceRibbonGroupButton.ToolTipBody =            Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
      viewHrzSplitRibbonGroupButton.TextLine1 =            Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      viewHrzSplitRibbonGroupButton.ToolTipBody =          Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      viewVrtSplitRibbonGroupButton.TextLine1 =            Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
      viewVrtSplitRibbonGroupButton.ToolTipBody =          Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;

      startExportRibbonGroupButton.TextLine1 =         Localize.Button_StartExport_F87F22E704724E27941CF0E745F209DF;
      startExportRibbonGroupButton.ToolTipBody =       Localize.ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6;
      
      exportRibbonQATButton.Text =                     Localize.Button_StartExport_F87F22E704724E27941CF0E745F209DF;
      // QAT tooltips get the shortcut appended through KeyText, so the text stays in step with
      // whatever ShortcutKeys the designer set.
      exportRibbonQATButton.ToolTipBody =              KeyText(Localize.ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6, exportRibbonQATButton.ShortcutKeys);

      exportSettingsRibbonGroup.TextLine1 =            Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914;
      exportIntoDirRibbonGroupCheckBox.TextLine1 =     Localize.Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E;

      exportDisplayRibbonGroup.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
      exportViewResultRibbonGroupButton.TextLine1 =        Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      exportViewResultRibbonGroupButton.ToolTipBody =      Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      exportViewHrzSplitRibbonGroupButton.TextLine1 =      Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      exportViewHrzSplitRibbonGroupButton.ToolTipBody =    Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      exportViewVrtSplitRibbonGroupButton.TextLine1 =      Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
      exportViewVrtSplitRibbonGroupButton.ToolTipBody =    Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;

      infoPage.Text =                                  Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
      optionPage.Text =                                Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914;
      amaturePage.Text =                               Localize.Title_Amatures_76C88F313A2547E096434113D55BFE51;
      // A colon is appended because this label sits directly before the quality combo box filled
      // in InitializeExportButtons.
      exportQualityRibbonGroupLabel.TextLine1 =        Localize.Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 + ":";

      exportRibbonContext.ContextTitle =               Localize.Ribbon_Export_EE10F5E582424723B7394877C93C7366;
      exportRibbonTab.Text =                         Localize.Title_ExportStabilizedMedia_F3536DEA3A5C4CAD94686A26AA05F0FE;

      mediaBinSourcePage.Text =                        Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
      mediaBinTargetPage.Text =                        Localize.Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E;


      // The rotate cluster buttons get tooltips only; their Click handlers are attached in
      // InitializeDisplayButtons.
      ccd90RibbonGroupClusterButton.ToolTipBody =      Localize.ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C;
      cd90RibbonGroupClusterButton.ToolTipBody =       Localize.ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD;

      // Composed as "<select file> (<video>/<image>)", while the folder item below offers images
      // only.
      openVideoContextMenuItem.Text =                  Localize.Standard_SelectFile_B266BB711393455989EC9701C5B88AAB    + " (" + Localize.Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC + "/" + Localize.Standard_Image_5876854A58484C4BA6087019DCBCA9C3 + ")";
      openImageSequenceContextMenuItem.Text =          Localize.Standard_SelectFolder_0E5DDB2EECDC4BF5A3B35AD18EB36288    + " (" + Localize.Standard_Image_5876854A58484C4BA6087019DCBCA9C3 + ")";
      splitscreenResultContextMenuItem.Text =           Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      splitscreenHorizontalContextMenuItem.Text =       Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      splitscreenVerticalContextMenuItem.Text =         Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
      splitscreenLeftContextMenuItem.Text =             Localize.Standard_Left_E887C3F77222482F8272D1B3912843C7;
      splitscreenRightContextMenuItem.Text =            Localize.Standard_Right_F17DCAFB03364FCAAE683CE2AEB49BDB;
      splitscreenTopContextMenuItem.Text =              Localize.Standard_Top_BF896D95CEA24505B03A4175136A27EC;
      splitscreenBottomContextMenuItem.Text =           Localize.Standard_Bottom_8C32A3C6C87D4B318A8CF48A10995389;
      
      exportSettingsRibbonGroupButton.TextLine1 =       Localize.Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5;
      analyseAllRibbonQATButton.Text =                  Localize.Button_AnalyzeAllMedia_9728938DCA9B41FDA5A397BCA13ADDE4;
      analyseAllRibbonQATButton.ToolTipBody =           KeyText(Localize.ToolTip_AnalyzeAllCheckedMedia_4D4BD750C06E4D9AB542B041D526C105, analyseAllRibbonQATButton.ShortcutKeys);

      optionDynScaleSlider.InnerLabelText =             Localize.Title_DynamicScaling_FCD84FD043B843E29C76C306AC7A5E98;
      optionVideoSharpIntensitySlider.InnerLabelText =  Localize.Standard_NoiseReduction_D3B7C652D90541B29FDD42C65691B29B + " / " + Localize.Standard_Sharpness_45C383D1B80F487F872CE9FFAB30FEC8;

      saveExportFileDialog.Title =                      Localize.Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828;

      exportMonolithicFileRibbonGroupCheckBox.TextLine1    = Localize.Button_CombineVideos_8ECD5FB2BE6544D09E5EDA3D1A83E230;
      exportMonolithicFileRibbonGroupCheckBox.ToolTipBody  = Localize.ToolTip_ExportSelectedMediaBinAsSingleFile_AECE3E46808B4469A2D3E24E149A2C16;
      armaturesVisibleRibbonGroupCheckBox.TextLine1        = Localize.Title_Amatures_76C88F313A2547E096434113D55BFE51;
      timelineVisisbleRibbonGroupCheckBox.TextLine1        = Localize.Standard_Timeline_3C586613EB7B4B3B91084C4C57907621;
      
      keepFileDateRibbonGroupCheckBox.TextLine1         = Localize.Checkbox_KeepFileDate_7A7238C5FE214D398C6C8E9B01933DF7;
      keepFileDateRibbonGroupCheckBox.ToolTipBody       = Localize.ToolTip_KeepFileDate_244AE259B2974970B24788EF3BFD5640;
      
      // Uses the form's WinForms ToolTip component, because these are plain controls rather than
      // Krypton ribbon items with a ToolTipBody.
      toolTip.SetToolTip(previewExportButton,  Localize.ToolTip_OpenExternPreview_DAF7CEEAE9C947699775139361B5F94F);

      // One string is shared by the chart-opening button of all six option sliders below.
      var toolTipMeasureInfo = Localize.ToolTip_ShowInChart_E5E9CA6E071E4DF28359E74F6786D3AF;

      toolTip.SetToolTip(groupOptionZRotationSlider.OpenChartControl, toolTipMeasureInfo);
      toolTip.SetToolTip(optionZTranslateSlider.OpenChartControl, toolTipMeasureInfo);
      toolTip.SetToolTip(optionXRotationSlider.OpenChartControl, toolTipMeasureInfo);
      toolTip.SetToolTip(optionYRotationSlider.OpenChartControl, toolTipMeasureInfo);
      toolTip.SetToolTip(optionTranslateSlider.OpenChartControl, toolTipMeasureInfo);
      toolTip.SetToolTip(optionDynScaleSlider.OpenChartControl, toolTipMeasureInfo);

      uiRibbonGroup.TextLine1 = "UI";
      // A WinForms file dialog filter must alternate description and pattern, so this yields two
      // entries: media files using MedullaMedia.MediaSuffixPattern, then all files with "*.*".
      openFileDialog.Filter = Localize.Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 + "|" + MedullaMedia.MediaSuffixPattern + "|" + Localize.Standard_All_D8EA5B65003B44BD971652C20725D398 + "|" + "*.*";
      viewSplitRibbonGroupButton.TextLine1 = " ";

      //
      // Service Localize
      //

      mercalliMediaService.ProgressiveText =      Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
      // The media service is handed its status and unit strings so that the texts it produces come
      // out in the UI language.
      mercalliMediaService.TopFieldFirstText =    Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85;
      mercalliMediaService.BottomFieldFirstText = Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C;
      mercalliMediaService.FpsUnitText =          Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755;
      mercalliMediaService.SecondUnitText =       Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13;

      //
      // Project Setup
      //
      projectManager.OpenProject(new MercalliProject());
      //
      // Views
      //
      frameViewOptionMenu.FrameView =           deshakeViewFrame.FrameView;
      //
      // Enable Unlock Menu
      //
      FormUnlock.OfflineProductName = FormAbout.AssemblyTitle;
      // Offline unlocking is enabled, with the product name taken from the assembly title.
      FormUnlock.OfflineSupported = true;
      //
      // Set Default Settings
      //
      mercalliMediaService.SetDefaultProfile(MercalliParam.Profile_SmartUniversal);
      // Both defaults are set on the service after the project is opened.
      mercalliMediaService.SetDefaultRollingShutterMode(MercalliParam.RollingShutter_RS);
      //
      // Done
      //
      ribbon.ResumeLayout();
      // Set only after ResumeLayout, so the form counts as initialized once all wiring and
      // localization are done.
      Initialized = true;
    }


    //
    // Events
    //
    private void PrvDispose() {
      // Only sets the Disposing flag; nothing is released here.
      Disposing = true;
    }
    //
    // Key Text
    //
    private static string KeyText(string txt, Keys k) {
      // Appends the key on its own line in parentheses; for example "Export" with Keys.F5 gives
      // "Export\n(F5)". Keys is a flags enum, so a combination such as Control|E prints as "E,
      // Control".
      return txt + "\n(" + k.ToString() + ")";
    }
    //
    // Toolbar Buttons
    //
    private void InitializeRibbonExtraButtons() {

      // Builds the drop-down shown by the ribbon's help button: one item group with a video
      // tutorial entry and a help entry.
      var helpMenu = new KryptonContextMenu();

      // The image column is turned off because neither item has an image.
      var helpInformationMenu = new KryptonContextMenuItems { ImageColumn = false };
        var helpInformation = new KryptonContextMenuItem(Localize.Standard_Help_557C739018B64810918AE328E55344FA);
        var helpTutorial = new KryptonContextMenuItem(Localize.Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC + " - " + Localize.Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA);

      helpMenu.Items.Add(helpInformationMenu);
        // The tutorial is added before help, so it is listed first in the menu.
        helpInformationMenu.Items.Add(helpTutorial);
        helpInformationMenu.Items.Add(helpInformation);

      // Because this button spec carries a KryptonContextMenu, it opens the menu; the actions come
      // from the Click handlers on the two menu items.
      mHelpButtonSpecAny = new ButtonSpecAny();
        mHelpButtonSpecAny.Image = Resources.help16;
        mHelpButtonSpecAny.KryptonContextMenu = helpMenu;

      helpInformation.Click += HelpButtonSpecAny_Click;
      helpTutorial.Click += HelpTutorialSpecAny_Click;

      mAboutButtonSpecAny = new ButtonSpecAny();
        mAboutButtonSpecAny.Image = Resources.information16;
        mAboutButtonSpecAny.Click += AboutButtonSpecAny_Click;

      mUpdateAvailableButtonSpecAny = new ButtonSpecAny();
        mUpdateAvailableButtonSpecAny.Style = PaletteButtonStyle.ButtonSpec;
        mUpdateAvailableButtonSpecAny.Image = Resources.Update16;
        // Added hidden; it takes its place among the ribbon's button specs but shows nothing until
        // it is made visible.
        mUpdateAvailableButtonSpecAny.Visible = false;

      // Button specs are added in this order: update, help, about.
      ribbon.ButtonSpecs.Add(mUpdateAvailableButtonSpecAny);
      ribbon.ButtonSpecs.Add(mHelpButtonSpecAny);
      ribbon.ButtonSpecs.Add(mAboutButtonSpecAny);

      //
      // Extra render
      //
      var encodeMenu = new EncodeSettingsToolStripItem();
      // The encoder settings item is given the same transcode service whose target directory
      // InitializeExportButtons sets, and ConfigTypeA runs before its pixel depth and size options
      // are shown.
      encodeMenu.TranscodeService = mediaTranscodeService;
      encodeMenu.ConfigTypeA();
      encodeMenu.Control.PixelDepthVisible = true;
      encodeMenu.Control.KeepPixelSizeAspect = true;
      encodeMenu.Control.PixelSizeVisible = true;
      // A heading goes in first, so it sits above the encoder settings in the export settings
      // menu.
      exportSettingsContextMenuItems.Items.Add(new KryptonContextMenuHeading(Localize.Title_MediaEncoderSettings_192B51090F5C4DA58811D5419E02DF0B));
      exportSettingsContextMenuItems.Items.Add(encodeMenu);
    }
    //
    // Prepare Display Toolbar
    //
    private void InitializeDisplayButtons() {
      //
      // Top
      //
      ccd90RibbonGroupClusterButton.Click +=     view90RotLeftRibbonGroupButton_Click;
      // Left and right 90-degree rotation each have their own handler, unlike the split-screen
      // buttons below.
      cd90RibbonGroupClusterButton.Click +=      view90RotRightRibbonGroupButton_Click;

      //
      // Splitscreen
      //

      viewSourceRibbonGroupButton.Tag =      MediaParam.MediaSplitscreenValue_OnlySource;
      // Every split-screen button and menu item gets a MediaParam split-screen value in its Tag
      // and shares splitscreenRibbonButton_Click.
      viewSourceRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;

      viewResultRibbonGroupButton.Tag =      MediaParam.MediaSplitscreenValue_OnlyTarget;
      viewResultRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;
        
      viewVrtSplitRibbonGroupButton.Tag =      MediaParam.MediaSplitscreenValue_TopToBottom;
      viewVrtSplitRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;
        
      viewHrzSplitRibbonGroupButton.Tag =      MediaParam.MediaSplitscreenValue_LeftToRight;
      viewHrzSplitRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;

      //
      // Export Split
      //
      exportViewResultRibbonGroupButton.Tag =    viewResultRibbonGroupButton.Tag;
      // The export tab buttons copy their Tag from the matching view button, so this block must
      // stay below the lines that set those tags, or it would copy null.
      exportViewResultRibbonGroupButton.Click += splitscreenRibbonButton_Click;

      exportViewHrzSplitRibbonGroupButton.Tag =      viewHrzSplitRibbonGroupButton.Tag;
      exportViewHrzSplitRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;

      exportViewVrtSplitRibbonGroupButton.Tag =      viewVrtSplitRibbonGroupButton.Tag;
      exportViewVrtSplitRibbonGroupButton.Click +=   splitscreenRibbonButton_Click;


      // Context menu items get their values directly rather than copying them from the ribbon
      // buttons.
      splitscreenResultContextMenuItem.Tag =     MediaParam.MediaSplitscreenValue_OnlyTarget;
      splitscreenResultContextMenuItem.Click +=  splitscreenRibbonButton_Click;

      splitscreenHorizontalContextMenuItem.Tag =     MediaParam.MediaSplitscreenValue_LeftToRight;
      splitscreenHorizontalContextMenuItem.Click +=  splitscreenRibbonButton_Click;
      splitscreenVerticalContextMenuItem.Tag =       MediaParam.MediaSplitscreenValue_TopToBottom;
      splitscreenVerticalContextMenuItem.Click +=    splitscreenRibbonButton_Click;

      // The left, right, top and bottom part views exist only in the context menu, with no ribbon
      // button for them in this method.
      splitscreenLeftContextMenuItem.Tag =       MediaParam.MediaSplitscreenValue_LeftPart;
      splitscreenLeftContextMenuItem.Click +=    splitscreenRibbonButton_Click;
      splitscreenRightContextMenuItem.Tag =      MediaParam.MediaSplitscreenValue_RightPart;
      splitscreenRightContextMenuItem.Click +=   splitscreenRibbonButton_Click;
      splitscreenTopContextMenuItem.Tag =        MediaParam.MediaSplitscreenValue_TopPart;
      splitscreenTopContextMenuItem.Click +=     splitscreenRibbonButton_Click;
      splitscreenBottomContextMenuItem.Tag =     MediaParam.MediaSplitscreenValue_BottomPart;
      splitscreenBottomContextMenuItem.Click +=  splitscreenRibbonButton_Click;


    }
    //
    // Prepare Export
    //
    private void InitializeExportButtons() {

      //
      // Export Target
      //
      mediaTranscodeService.TargetDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);


      // Items are added in the order High, Medium, Low, so index 0 is High, 1 is Medium and 2 is
      // Low.
      exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9   + "    (" + Localize.Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 + ")");
      exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 + "    (" + Localize.Status_Recommended_023876A66C1947E1992604A62DF2D4DD + ")");
      exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD    + "    (" + Localize.Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 + ", " + Localize.Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 + ")");

      //
      // Directory
      //
      exportDirectoryRibbonGroupComboBox.DropDownStyle = ComboBoxStyle.DropDown;
      // DropDown style lets the user type any path, while autocomplete suggests and appends
      // matches from the list items added below.
      exportDirectoryRibbonGroupComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
      // AutoCompleteMode is set on the inner WinForms ComboBox reached through the Krypton
      // wrapper.
      exportDirectoryRibbonGroupComboBox.ComboBox.ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

      // The Documents folder is listed first, matching the transcode service's default target
      // directory set at the top of this method; the desktop follows.
      exportDirectoryRibbonGroupComboBox.Items.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
      exportDirectoryRibbonGroupComboBox.Items.Add(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

      exportDirectoryRibbonGroupComboBox.GotFocus += exportDirectoryRibbonGroupComboBox_GotFocus;
      //
      // Folder
      //
      var chooseFolderSpecAny = new ButtonSpecAny();
      // An extra button with a folder image is placed inside the directory combo box and opens the
      // folder chooser through ChooseFolderButtonSpecAny_Click.
      chooseFolderSpecAny.Type = PaletteButtonSpecStyle.ArrowDown;
      chooseFolderSpecAny.Enabled = ButtonEnabled.True;
      chooseFolderSpecAny.Image = Resources.OpenFolder14;

      exportDirectoryRibbonGroupComboBox.ButtonSpecs.Add(chooseFolderSpecAny);
      
      chooseFolderSpecAny.Click += ChooseFolderButtonSpecAny_Click;
    }
    //
    // Prepare Unlock
    //
    private void InitializeUnlock() {
      // Creating the timer with the form's components container ties its disposal to the form's;
      // it ticks every 1000 ms once enabled, and is not started here.
      mUnlockDelayTimer = new System.Windows.Forms.Timer(this.components);
        mUnlockDelayTimer.Interval = 1000;
        mUnlockDelayTimer.Tick += mUnlockDelayTimer_Tick;
    }

    //
    // Views
    //
    private void InitializeDisplayEvents() {
      // Subscribes to the frame view's extra drag-over and drop events.
      deshakeViewFrame.FrameView.ExtraDragOver += FrameView_ExtraDragOver;
      deshakeViewFrame.FrameView.ExtraDragDrop += FrameView_ExtraDragDrop;
    }
    //
    // Online Helps
    //
    private void InitializeHelp() {
      //
      // Get Configured?
      //
      string helpfile = null;

      // Two passes: mode 0 looks under the Resources folder, then mode 1 looks in culture folders
      // directly beside the assembly.
      if (string.IsNullOrEmpty(helpfile)) {
        helpfile = GetHelpFile(0);
      }

      if (string.IsNullOrEmpty(helpfile)) {
        helpfile = GetHelpFile(1);
      }

      // If no pass found a file, HelpNamespace is set to null.
      helpProvider.HelpNamespace = helpfile;
    }
    //
    // Help Subs
    //
    private string GetHelpFileViaLoc(string loc, int mode) {

      // Builds the candidate path from the assembly's directory. For example, with loc "de-DE",
      // mode 0 gives <dir>\Resources\de-DE\Mercalli.chm and mode 1 gives <dir>\de-DE\Mercalli.chm.
      string helpfile = "Mercalli.chm";

      string filepath = System.IO.Path.GetDirectoryName(FormAbout.MainAssembly.Location);
      // Any mode other than 1, not only 0, takes the Resources branch.
      if (mode != 1) {
        filepath = System.IO.Path.Combine(filepath, "Resources");
        filepath = System.IO.Path.Combine(filepath, loc);
        filepath = System.IO.Path.Combine(filepath, helpfile);
      }
      else {
        filepath = System.IO.Path.Combine(filepath, loc);
        filepath = System.IO.Path.Combine(filepath, helpfile);
      }
      // Null, not the unchecked path, is returned when the file is missing, so callers can move on
      // to the next candidate.
      if (System.IO.File.Exists(filepath)) {
        return filepath;
      }
      return null;
    }
    //
    // GetHelpFile
    //
    private string GetHelpFile(int mode) {
      //
      // Get Help-File
      //
      string helpfile = null;
      if (string.IsNullOrEmpty(helpfile)) {
        // Culture fallback: the full name first, such as "de-DE", then its parent "de", then "en".
        helpfile = GetHelpFileViaLoc(Thread.CurrentThread.CurrentUICulture.Name, mode);
      }
      //
      // Parent Culture
      //
      if (string.IsNullOrEmpty(helpfile)) {
        // For the invariant culture, both the name and the parent's name are empty, and
        // Path.Combine skips empty parts, so the probe becomes <dir>\Resources\Mercalli.chm in
        // mode 0.
        helpfile = GetHelpFileViaLoc( Thread.CurrentThread.CurrentUICulture.Parent.Name, mode);
      }
      //
      // EN Defined
      //
      if (string.IsNullOrEmpty(helpfile)) {
        // "en" is the last try; if it also fails, null is returned and InitializeHelp moves on to
        // the next mode.
        helpfile = GetHelpFileViaLoc("en", mode);
      }
      return helpfile;
    }
  }
}
