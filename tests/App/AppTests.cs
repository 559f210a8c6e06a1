/*
 * Drives the real main window in-process under xUnit, reaching its private controls and services
 * by reflection and firing their protected handlers directly. Each test gets its own temp folder
 * with a 50-frame shaking AVI, resets the stored settings, and starts a WinForms timer that
 * answers modal dialogs and records one note for each. Until pumps the message loop, so that
 * timer, the window's own timers and any work on the UI thread make progress while a test waits.
 * Start must run before Field, Click, Press or Overlay, which all read the current form. Dispose
 * closes the visible forms, resets static export state, stops the timer and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MercalliUI;
using melveLia.pApplication;
using melveLia.UI.Controls;
using MercalliProfApplication;
using tests.MediaServices;
using tests.Mercalli;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace tests.App {
	/// <summary>
	/// The application's main window as the program starts it, run through its ribbon, keys and overlay. The unlock
	/// dialog, message boxes and the save dialog are answered as a user answers them: a key is tried, then "Continue
	/// tryout"; "OK"; a file name, then "Save". Each test starts from the stored settings' defaults.
	/// </summary>
	public class AppTests : IDisposable {
		/// <summary>
		/// Field, Call, Press and the View lookup in Click use these flags, so they find only
		/// non-public instance members.
		/// </summary>
		const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
		/// <summary>
		/// A fresh folder for each test instance; Dispose deletes it and everything in it.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Notes in the order first seen; AnswerDialogs skips a note it already holds, so a dialog
		/// that stays open over several ticks is listed once.
		/// </summary>
		readonly List<string> dialogs = new List<string>();
		/// <summary>
		/// Ticks run only while messages are pumped, in Until or in a modal dialog's own loop,
		/// scanning every 50 ms.
		/// </summary>
		readonly Timer answer = new Timer { Interval = 50 };
		readonly string shake;
		FormMercalliProfApp form;
		/// <summary>
		/// The name typed into a save dialog; it stays null unless a test sets it before the export
		/// that opens one.
		/// </summary>
		string saveAs;

		public AppTests() {
			Directory.CreateDirectory(dir);
			// The first test checks this clip as 160x120 at 25 f/s and 2.000 seconds, which is the
			// 50 frames asked for here.
			shake = MercalliServiceTests.Shake(dir, "shake.avi", 50);
			// The false argument means a missing key is not an error; removing both keys makes
			// window and option state start from defaults.
			Application.UserAppDataRegistry.DeleteSubKeyTree("form", false);
			Application.UserAppDataRegistry.DeleteSubKeyTree("mercalli", false);
			// The settings class lives in the application assembly, so its Default instance is
			// reached by reflection; the three transcode values are changed by the settings test
			// and must be reset here.
			ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(FormMercalliProfApp).Assembly
				.GetType("MercalliProfApplication.Properties.Settings").GetProperty("Default").GetValue(null);
			settings["MediaTranscodeTargetPathMode"] = MediaTranscodeServiceComponent.TargetPathModeType.Default;
			settings["MediaTranscodeTargetPath"] = "";
			settings["MediaTranscodeProfile"] = MediaTranscodeProfile.Medium;
			// Started before any window exists, so the unlock dialog that Start brings up is
			// answered.
			answer.Tick += AnswerDialogs;
			answer.Start();
		}

		public void Dispose() {
			// The snapshot is needed because closing forms changes Application.OpenForms; this
			// also closes lists a test left open, such as the tutorial or exported-media list.
			foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList()) open.Close();
			if (form != null) form.Dispose();
			// Static state, reset so that one test's export setting does not reach the next test.
			MediaExportSpecification.RegistrySpecPath = null;
			answer.Dispose();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Notes each modal dialog once, with the main window's title while the analyse window is open, and answers it.
		/// </summary>
		void AnswerDialogs(object sender, EventArgs e) {
			// ToList snapshots the modal forms, because pressing a button closes the dialog while
			// the loop is still running.
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
				List<Control> controls = All(dialog).ToList();
				Button button = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Continue tryout" || b.Text == "OK" || b.Text == "Save");
				string note = dialog.Text;
				if (dialog is FormUnlock) {
					// Activation is tried with a typed key first; the note then takes the last
					// label's text, which the first test expects to be "Activation refused".
					controls.OfType<TextBox>().First().Text = "1234-5678";
					controls.OfType<Button>().First(b => b.Text == "Activate").PerformClick();
					note += ": " + dialog.Controls.OfType<Label>().Last().Text;
				}
				else if (dialog is FormAnalyze) note += ": " + form.Text;
				else if (button != null && button.Text == "Save") controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = saveAs;
				else note += ": " + dialog.GetType().GetField("msgbox_text", Private)?.GetValue(dialog);
				// A note is the dialog title plus a detail, for example "Unlock " + product + ":
				// Activation refused".
				if (!dialogs.Contains(note)) dialogs.Add(note);
				// The analyse window is left alone and closes by itself; every other dialog gets
				// its Continue tryout, OK or Save button pressed.
				if (!(dialog is FormAnalyze)) button.PerformClick();
			}
		}

		/// <summary>
		/// Walks the whole tree depth-first and yields each parent before its children, lazily, so
		/// callers use ToList, Single or OfType on it.
		/// </summary>
		static IEnumerable<Control> All(Control parent) {
			foreach (Control child in parent.Controls) {
				yield return child;
				foreach (Control grandChild in All(child)) yield return grandChild;
			}
		}

		/// <summary>
		/// Shows a new main window, as the program does, and waits until the unlock dialog was answered.
		/// </summary>
		void Start() {
			form = new FormMercalliProfApp();
			form.Show();
			// Uses Until's one-minute default; the later steps of every test expect the unlock
			// dialog to have been answered already.
			Until(() => dialogs.Any(d => d.StartsWith("Unlock")));
		}

		/// <summary>
		/// Clears the bin with its button, then loads files as the command line and the import dialog do.
		/// </summary>
		void Open(params string[] files) {
			// Clearing first also drops the tests.dll clip that was taken from the command line,
			// so the bin holds only the files given here.
			Click("mediaClearRibbonGroupButton");
			Field<MediaBinComponent>("mediaBinSource").AddMediaRange(files);
			// Once the first file is shown, the title is its path + " -- " + product, as the first
			// test checks.
			Until(() => form.Text.StartsWith(files[0]));
		}

		/// <summary>
		/// Presses the analyse button on the viewer's overlay, once it asks for the analysis; the analyse window has
		/// closed when the press returns.
		/// </summary>
		void Analyse() {
			// Waiting for the "analyzed" band means the overlay button exists, so the Single calls
			// below find exactly one.
			Overlay("analyzed");
			OverlayButtonControl overlay = Field<DeshakeViewFrameControl>("deshakeViewFrame").OverlayControls.OfType<OverlayButtonControl>().Single();
			// The analyse window is modal, so the answer timer keeps ticking inside its loop; that
			// is how the note with the main title, which shows the progress, gets recorded.
			overlay.Controls.OfType<Button>().Single().PerformClick();
		}

		/// <summary>
		/// A folder of ten 160×120 images, an image sequence.
		/// </summary>
		string Sequence() {
			string sequence = Path.Combine(dir, "seq");
			Directory.CreateDirectory(sequence);
			for (int i = 1; i <= 10; i++)
				using (Bitmap frame = new Bitmap(160, 120)) frame.Save(Path.Combine(sequence, "f" + i.ToString("0000") + ".png"), ImageFormat.Png);
			return sequence;
		}

		MercalliMediaServiceComponent Service {
			get { return Field<MercalliMediaServiceComponent>("mercalliMediaService"); }
		}

		T Field<T>(string name) {
			// The field is read from the current form, so Start must have run; a wrong name makes
			// GetField return null and this line throw.
			return (T)typeof(FormMercalliProfApp).GetField(name, Private).GetValue(form);
		}

		/// <summary>
		/// Waits up to a second for a status-bar label to show the text, then checks it.
		/// </summary>
		void AssertStatus(string expected, string label) {
			// Until returns quietly on timeout, so the assert afterwards reports the text that is
			// actually shown.
			Until(() => Field<ToolStripStatusLabel>(label).Text == expected, 1000);
			Assert.Equal(expected, Field<ToolStripStatusLabel>(label).Text);
		}

		/// <summary>
		/// Waits two ticks of the window's update timer, which lays the band over the viewer, then up to a second for
		/// the band to show a text with the part in it (null: no band), and returns what it shows.
		/// </summary>
		string Overlay(string part) {
			// A condition that is never true makes Until just pump messages for 200 ms.
			Until(() => false, 200);
			// The result is null while no overlay button exists, which is the state that
			// Overlay(null) waits for.
			Func<string> shown = () => Field<DeshakeViewFrameControl>("deshakeViewFrame").OverlayControls.OfType<OverlayButtonControl>().SingleOrDefault()?.CommentText;
			Until(() => part == null ? shown() == null : (shown() ?? "").Contains(part), 1000);
			return shown();
		}

		/// <summary>
		/// Clicks a ribbon item, menu item or check box of the main window: a ribbon button by its mouse events on the
		/// button it shows, anything else by its click.
		/// </summary>
		void Click(string item) {
			object target = Field<object>(item);
			// Ribbon items keep the control they draw in a private View field; a KryptonButtonView
			// reacts to a mouse down and up at (2,2), not to OnClick.
			Control view = (Control)target.GetType().GetField("View", Private)?.GetValue(target);
			if (view != null && view.GetType().Name == "KryptonButtonView") {
				MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
				Call(view, "OnMouseDown", mouse);
				Call(view, "OnMouseUp", mouse);
			}
			else Call(view ?? target, "OnClick", EventArgs.Empty);
			// Pumps for 100 ms so that the handlers and timers the click starts can run before the
			// test checks anything.
			Until(() => false, 100);
		}

		void Press(Keys key) {
			// An empty Message is passed; only the key value is used by the shortcuts tested here,
			// F4 and F5.
			typeof(FormMercalliProfApp).GetMethod("ProcessCmdKey", Private).Invoke(form, new object[] { new Message(), key });
			Until(() => false, 100);
		}

		static void Call(object target, string method, EventArgs e) {
			// The handler is looked up by the exact argument type, so a DragEventArgs call finds
			// the matching overload.
			target.GetType().GetMethod(method, Private, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
		}

		/// <summary>
		/// Share of the pixels in the middle third of a written file's tenth frame that are not dark (green above 30).
		/// </summary>
		static double BrightShareOfTheMiddleThird(string path) {
			ISuperMedia media = SuperMedia.FromPath(path);
			// 0.4 seconds is 10 frame periods into these 25 f/s files.
			ISuperVidFrame frame = media.GetDisplayVideoFrame(0.4m);
			int bright = 0, all = 0;
			// Rows from Height/3 up to below 2*Height/3; for 120 rows that is rows 40 to 79, times
			// 160 columns, 6400 pixels.
			using (Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.BothFields))
				for (int y = bitmap.Height / 3; y < bitmap.Height * 2 / 3; y++)
					for (int x = 0; x < bitmap.Width; x++, all++)
						if (bitmap.GetPixel(x, y).G > 30) bright++;
			// Closing the frame and the media releases the file before a test deletes or
			// overwrites it.
			frame.Close();
			media.Close();
			return bright / (double)all;
		}

		static void Until(Func<bool> done, int milliseconds = 60000) {
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			// Polls every 5 ms while pumping messages, until the condition holds or the time runs
			// out.
			while (!done() && DateTime.Now < end) {
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void StartTakesTheCommandLineKeepsTheLicenceAndShowsAnImportedClip() {
			Start();
			// The runner's command line names one file that exists, tests.dll, and switches: only the file is taken.
			Assert.Equal(new[] { "tests.dll" }, Field<MediaBinComponent>("mediaBinSource").BinClips.Select(c => Path.GetFileName(c.FileName)));
			Assert.Equal(FormAbout.AssemblyProduct, form.Text);
			AssertStatus("No Video loaded", "videoFormatToolStripStatusLabel");
			// Before anything is loaded, the only note is from the unlock dialog.
			Assert.Equal(new[] { "Unlock " + FormAbout.AssemblyProduct + ": Activation refused" }, dialogs);

			Open(shake);
			Assert.Equal(new[] { "shake.avi" }, Field<MediaBinComponent>("mediaBinSource").BinClips.Select(c => Path.GetFileName(c.FileName)));
			Assert.Equal(shake + " -- " + FormAbout.AssemblyProduct, form.Text);
			Assert.Equal("shake.avi", Field<KryptonPage>("viewerPage").Text);
			AssertStatus("Video: 160x120 : 1.000", "videoFormatToolStripStatusLabel");
			AssertStatus("25.000 f/s", "videoRateToolStripStatusLabel");
			AssertStatus("Progressive", "fieldOrderToolStripStatusLabel");
			// 50 frames at 25 f/s give 2.000 seconds, so the range ends at 00:00:02:00.
			AssertStatus("2.000 Sec.", "durationToolStripStatusLabel");
			AssertStatus("Range: 00:00:00:00 to 00:00:02:00 : 2.000 Sec.", "rangeToolStripStatusLabel");
			Assert.EndsWith("must be analyzed first.", Overlay("analyzed"));
			Assert.Equal(2, dialogs.Count);
			// Loading the first clip adds exactly one message box, about hardware acceleration.
			Assert.StartsWith(FormAbout.AssemblyProduct + ": The hardware acceleration", dialogs[1]);

			Click("mediaClearRibbonGroupButton");
			Assert.Empty(Field<MediaBinComponent>("mediaBinSource").BinClips);
			Assert.Equal("Drop Media into the black area or", Overlay("Drop"));
			AssertStatus("No Video loaded", "videoFormatToolStripStatusLabel");
			// With the bin empty, both the clear button and analyse-all are disabled.
			Assert.False(Field<KryptonRibbonGroupButton>("mediaClearRibbonGroupButton").Enabled || Field<KryptonRibbonQATButton>("analyseAllRibbonQATButton").Enabled);
		}

		[Fact]
		public void AnalysingFromTheOverlayShowsProgressInTheTitleAndEnablesTheResult() {
			Start();
			Open(shake);
			Analyse();
			// The pattern matches a progress value with one decimal, then two spaces and the main
			// title, which is recorded while the analyse window is open.
			Assert.Contains(dialogs, d => System.Text.RegularExpressions.Regex.IsMatch(d, @"^Analysis: \d+\.\d%  shake\.avi -- "));
			// After analysis the overlay band is gone.
			Assert.Null(Overlay(null));
			Assert.True(Field<KryptonRibbonGroupClusterButton>("cd90RibbonGroupClusterButton").Enabled);
			AssertStatus("Modified", "exportStatStripStatusLabel");
			AssertStatus("104 %", "reqViewScaleToolStripStatusLabel");
			Assert.Equal(shake + " -- " + FormAbout.AssemblyProduct, form.Text);
		}

		[Fact]
		public void RotationButtonsAndBoxTurnTheResult() {
			Start();
			Open(shake);
			KryptonRibbonGroupNumericUpDown degrees = Field<KryptonRibbonGroupNumericUpDown>("zRotationRibbonGroupNumericUpDown");
			Assert.False(degrees.Enabled);
			Analyse();
			Click("cd90RibbonGroupClusterButton");
			// One clockwise press sets 90; two counter-clockwise presses from there reach -90, and
			// one more shows 180 instead of -180.
			Assert.Equal(90, degrees.Value);
			Click("ccd90RibbonGroupClusterButton");
			Click("ccd90RibbonGroupClusterButton");
			Assert.Equal(-90, degrees.Value);
			Click("ccd90RibbonGroupClusterButton");
			Assert.Equal(180, degrees.Value);
			degrees.Value = 45;
			// The box takes degrees and the service holds radians: 45 degrees is π/4, compared to
			// 4 decimals.
			Assert.Equal(Math.PI / 4, Service.ZAxisRotationOffset, 4);
		}

		[Fact]
		public void AnalyseAllKeyAnalysesEveryClipWithoutWritingAFile() {
			Start();
			Open(shake, Sequence());
			Press(Keys.F4);
			MediaBinComponent bin = Field<MediaBinComponent>("mediaBinSource");
			MercalliProjectServiceComponent project = Field<MercalliProjectServiceComponent>("mercalliProjectService");
			Assert.All(bin.BinClips, clip => Assert.False(project.AnalysisRequired(clip, Service.AnalyzeRangeMode)));
			// The only AVI in the folder is the source, so analysing wrote no export.
			Assert.Equal(new[] { "shake.avi" }, Directory.GetFiles(dir, "*.avi").Select(Path.GetFileName));
			Assert.Empty(Field<MediaBinComponent>("mediaBinTarget").BinClips);
			bin.CaretClip = bin.BinClips[1];
			// The image sequence was analysed too, so selecting it shows no band.
			Assert.Null(Overlay(null));
		}

		[Fact]
		public void AnEffectPresetDroppedOnTheViewerSetsTheClipsSettingsOnlyWithAClip() {
			Start();
			Control view = Field<DeshakeViewFrameControl>("deshakeViewFrame").FrameView;
			DragValueSetData preset = new DragValueSetData(new[] { Medulla.ValueTreeDataType_EffectPreset }, new Dictionary<SettingsOption, double> { { SettingsOption.PanShotSmoothing, 80 } });
			Func<string, DragDropEffects> drag = what => {
				DragEventArgs e = new DragEventArgs(new DataObject(preset), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
				Call(view, what, e);
				return e.Effect;
			};
			// With no clip loaded the viewer refuses the preset.
			Assert.Equal(DragDropEffects.None, drag("OnDragOver"));
			Open(shake);
			int changes = 0;
			Service.SettingsChanged += (s, e) => changes++;
			Assert.Equal(DragDropEffects.Copy, drag("OnDragOver"));
			drag("OnDragDrop");
			Assert.Equal(80, Service.GetOption(SettingsOption.PanShotSmoothing));
			// The drop sets smoothing to 80 and raises SettingsChanged exactly once.
			Assert.Equal(1, changes);
		}

		[Fact]
		public void InstrumentsChartButtonsTimelineZoomAndViewerZoomWorkTheirViews() {
			Start();
			Open(shake);
			Analyse();
			PathologyChartControl chart = Field<PathologyChartControl>("pathologyChart");
			Click("amatureFlightRoll");
			Assert.Equal(PathologyChartType.RotZ, chart.Chart);
			Click("timelineVisisbleRibbonGroupCheckBox");
			Assert.False(Field<PathologyChartSelectorControl>("pathologyChartSelector").Visible);
			Call(Field<GroupOptionCheckedSliderControl>("optionZTranslateSlider").OpenChartControl, "OnClick", EventArgs.Empty);
			Assert.Equal(PathologyChartType.TranslZ, chart.Chart);
			Assert.True(Field<PathologyChartSelectorControl>("pathologyChartSelector").Visible);
			Click("armaturesVisibleRibbonGroupCheckBox");
			Assert.False(Field<ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell>("kryptonWorkspaceCell3").Visible);

			Click("timelineZoomInButton");
			Click("timelineZoomInButton");
			// Each zoom-in multiplies by 1.5: 1 becomes 1.5, then 2.25, on both the ruler and the
			// chart.
			Assert.Equal(2.25, Field<TimeRulerControl>("timeRuler").NoniusScale);
			Assert.Equal(2.25, chart.NoniusScale);
			Click("timelineZoomOutButton");
			Click("timelineZoomOutButton");
			Click("timelineZoomOutButton");
			// Two zoom-outs bring it back to 1, and the third leaves it at 1.
			Assert.Equal(1, chart.NoniusScale);
			Field<melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider>("toolStripZoomSlider").Value = 2;
			Assert.Equal(2, Field<DeshakeViewFrameControl>("deshakeViewFrame").DisplayScale);
		}

		[Fact]
		public void CutInAndOutShowTheRangeAndExportOnlyIt() {
			Start();
			Open(shake);
			MediaPropertyComponent property = Field<MediaPropertyComponent>("mediaProperty");
			Control range = Field<Control>("cutInOutButton");
			property.MediaTime = 0.4m;
			// A click on the left quarter of the range button sets the in point at the current
			// time, and one on the right quarter sets the out point.
			Call(range, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, range.Width / 4, range.Height / 2, 0));
			property.MediaTime = 1.2m;
			Call(range, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, range.Width * 3 / 4, range.Height / 2, 0));
			// At 25 f/s, 0.4 s is frame 10 and 1.2 s is 1 s plus 5 frames; 0.8 s between them is
			// the 20 frames exported.
			AssertStatus("Range: 00:00:00:10 to 00:00:01:05 : 0.800 Sec.", "rangeToolStripStatusLabel");
			Press(Keys.F5);
			Assert.StartsWith("20 frames", Rig.Describe(Path.Combine(dir, "shake.Mercalli.avi")));
		}

		[Fact]
		public void AClickOnTheEmptyViewerListsTheTutorials() {
			Start();
			Click("mediaClearRibbonGroupButton");
			Click("deshakeViewFrame");
			ListBox list = All(Application.OpenForms.OfType<FormTutorialList>().Single()).OfType<ListBox>().Single();
			// With no clip loaded, a click on the viewer opens the tutorial list with eight
			// entries.
			Assert.Equal(8, list.Items.Count);
			Assert.Equal("Quick Start", list.Items[0]);
		}

		[Fact]
		public void ViewModeButtonsAndTheSplitMenuSetTheViewAndFollowItsCheckMarks() {
			Start();
			Open(shake);
			string[] buttons = { "viewSourceRibbonGroupButton", "viewHrzSplitRibbonGroupButton", "viewVrtSplitRibbonGroupButton", "viewResultRibbonGroupButton" };
			foreach (string button in buttons) {
				Click(button);
				// Exactly one view button is checked at a time, and its Tag is the split mode
				// handed to the service.
				Assert.Equal(new[] { button }, buttons.Where(b => Field<KryptonRibbonGroupButton>(b).Checked));
				Assert.Equal(Field<KryptonRibbonGroupButton>(button).Tag, Service.SplitscreenMode);
			}
			Click("splitscreenLeftContextMenuItem");
			Assert.Equal(MediaParam.MediaSplitscreenValue_LeftPart, Service.SplitscreenMode);
			Assert.True(Field<KryptonContextMenuItem>("splitscreenLeftContextMenuItem").Checked);
			// Choosing from the split menu unchecks all four view buttons.
			Assert.DoesNotContain(buttons, b => Field<KryptonRibbonGroupButton>(b).Checked);
			Click("exportViewHrzSplitRibbonGroupButton");
			// The export tab's horizontal split button checks the matching view button.
			Assert.True(Field<KryptonRibbonGroupButton>("viewHrzSplitRibbonGroupButton").Checked);
		}

		[Fact]
		public void ASettingChangeAsksForExportAgainAndTheRollingShutterModeForAnalysis() {
			Start();
			Open(shake);
			Analyse();
			Press(Keys.F5);
			AssertStatus("-", "exportStatStripStatusLabel");
			ValueSliderControl slider = Field<OptionSliderControl>("panShotSmoothing").Controls.OfType<ValueSliderControl>().Single();
			// A press at the slider's left end sets smoothing to 0, and the export state changes
			// back to Modified.
			Call(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
			Assert.Equal(0, Service.GetOption(SettingsOption.PanShotSmoothing));
			AssertStatus("Modified", "exportStatStripStatusLabel");

			// Clearing the rolling-shutter check box makes the overlay ask for re-analysis.
			Field<GroupOptionProfileAndRSControl>("groupOptionProfileAndRS").Controls.OfType<CheckBox>().Single().Checked = false;
			Assert.Contains("re-analysis", Overlay("re-analysis"));
		}

		[Fact]
		public void ExportWritesTheClipIntoTheTypedFolderAndListsIt() {
			Start();
			Open(shake);
			string folder = Path.Combine(dir, "out");
			Field<KryptonRibbon>("ribbon").SelectedTab = Field<KryptonRibbonTab>("exportRibbonTab");
			Click("exportIntoDirRibbonGroupCheckBox");
			ComboBox box = Field<KryptonRibbonGroupComboBox>("exportDirectoryRibbonGroupComboBox").ComboBox;
			box.Focus();
			box.Text = folder;
			// The export goes into the typed folder, which did not exist before, and then shows
			// the exported file in a list window.
			Click("startExportRibbonGroupButton");

			string[] files = Directory.GetFiles(folder);
			Assert.Equal(new[] { "shake.Mercalli.avi" }, files.Select(Path.GetFileName));
			Assert.StartsWith("50 frames", Rig.Describe(files[0]));
			Assert.Equal("shake.Mercalli.avi", All(Application.OpenForms.OfType<FormExportedMedia>().Last()).OfType<ListView>().Single().Items.Cast<ListViewItem>().Single().Text);
			AssertStatus("-", "exportStatStripStatusLabel");
		}

		[Fact]
		public void CombinedExportWritesAllClipsIntoTheFileNamedInTheSaveDialog() {
			Start();
			Open(shake, Sequence());
			Click("exportMonolithicFileRibbonGroupCheckBox");
			saveAs = Path.Combine(dir, "all.avi");
			Press(Keys.F5);
			// 50 clip frames and 10 sequence frames give 60.
			Assert.StartsWith("60 frames", Rig.Describe(saveAs));
		}

		[Fact]
		public void TheResultViewExportCarriesTheTryoutBandAndTheHorizontalCompareNoneInTheMiddle() {
			Start();
			string black = Path.Combine(dir, "black.avi");
			// An all-black source, so any bright pixels in the export come from the tryout band.
			using (MotionJpegAviWriter writer = new MotionJpegAviWriter(black, new Size(160, 120), new Rational(25, 1), 90))
				for (int i = 0; i < 25; i++)
					using (Bitmap frame = new Bitmap(160, 120)) writer.WriteFrame(frame);
			Open(black);
			string target = Path.Combine(dir, "black.Mercalli.avi");
			Press(Keys.F5);
			// The tryout band fills the middle third, so 90 to 100 percent of its pixels are
			// bright.
			Assert.InRange(BrightShareOfTheMiddleThird(target), 0.9, 1);
			// Deleting the file makes the second measurement read only the new export.
			File.Delete(target);
			Click("exportViewHrzSplitRibbonGroupButton");
			Press(Keys.F5);
			// In the horizontal split, the middle third stays entirely dark.
			Assert.Equal(0, BrightShareOfTheMiddleThird(target));
		}

		[Fact]
		public void ExportAndViewSettingsAreKeptForTheNextWindow() {
			Start();
			Open(shake);
			// Quality index 2 is stored as the Low transcode profile, as the second window shows.
			Field<KryptonRibbonGroupComboBox>("exportQualityRibbonGroupComboBox").SelectedIndex = 2;
			Field<KryptonRibbon>("ribbon").SelectedTab = Field<KryptonRibbonTab>("exportRibbonTab");
			Click("exportIntoDirRibbonGroupCheckBox");
			ComboBox box = Field<KryptonRibbonGroupComboBox>("exportDirectoryRibbonGroupComboBox").ComboBox;
			box.Focus();
			box.Text = dir;
			Click("timelineVisisbleRibbonGroupCheckBox");
			Click("armaturesVisibleRibbonGroupCheckBox");
			Click("viewHrzSplitRibbonGroupButton");
			Rectangle bounds = new Rectangle(30, 40, 1000, 700);
			form.Bounds = bounds;
			form.Close();
			form.Dispose();
			// Clearing the notes makes the second Start wait for a new unlock dialog and not find
			// the old note.
			dialogs.Clear();

			Start();
			Assert.Equal(MediaTranscodeProfile.Low, Field<MediaTranscodeServiceComponent>("mediaTranscodeService").Profile);
			Assert.Equal(2, Field<KryptonRibbonGroupComboBox>("exportQualityRibbonGroupComboBox").SelectedIndex);
			Assert.True(Field<KryptonRibbonGroupCheckBox>("exportIntoDirRibbonGroupCheckBox").Checked);
			Assert.Equal(dir, Field<KryptonRibbonGroupComboBox>("exportDirectoryRibbonGroupComboBox").Text);
			Assert.False(Field<KryptonRibbonGroupCheckBox>("timelineVisisbleRibbonGroupCheckBox").Checked);
			Assert.False(Field<KryptonRibbonGroupCheckBox>("armaturesVisibleRibbonGroupCheckBox").Checked);
			Assert.Equal(MediaParam.MediaSplitscreenValue_LeftToRight, Service.SplitscreenMode);
			// Window bounds come back exactly, together with the export, panel and split settings.
			Assert.Equal(bounds, form.Bounds);
			// The program keeps them under a registry key named by its product version, which a new build must not change.
			Assert.Equal("4.0.0.0", typeof(FormMercalliProfApp).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
		}
	}
}
