/*
 * Checks the stabilisation media service on top of the shared Rig: analysis of a synthetic shaking
 * clip, the order of its state events, rendering, settings changes, and exports in tryout and
 * normal mode. The constructor links the service, a project service and a project manager between
 * BeginInit and EndInit, opens a new project, and hooks the export's clip-transcoder creation to a
 * handler that builds the stabilising transcoder and, when the project reports it is needed, an
 * analysis pre-action. Shake writes the test clip, and Analyse runs an analysis while pumping
 * messages. ForFrames, LargestMotion and MiddleThirdBrightening read output back to measure the
 * motion left in it and how much its middle third is brightened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.pProject;
using melveLia.pVideoDeshake;
using tests.MediaServices;
using Xunit;
using Service = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent;

namespace tests.Mercalli {
	/// <summary>
	/// The stabilisation services on the media rig, joined and handled as the application's designer and
	/// event handlers join them, over a noise texture shaken by +3 / -3 px on even / odd frames.
	/// </summary>
	public class MercalliServiceTests : IDisposable {
		readonly Rig rig = new Rig();
		/// <summary>
		/// A container separate from the rig's, disposed first so the stabilisation components are
		/// gone before the rig's components.
		/// </summary>
		readonly Container components = new Container();
		readonly MercalliMediaServiceComponent service;
		readonly MercalliProjectServiceComponent project;
		/// <summary>
		/// Records each state event as its name plus the new value, so tests can check the order.
		/// </summary>
		readonly List<string> log = new List<string>();
		readonly string shake;

		public MercalliServiceTests() {
			service = new MercalliMediaServiceComponent(components);
			project = new MercalliProjectServiceComponent(components);
			ProjectManagerComponent manager = new ProjectManagerComponent(components);
			ISupportInitialize[] init = { service, project, manager };
			foreach (ISupportInitialize c in init) c.BeginInit();
			// Only the leading range is analysed, and the pre-action and the project check use the
			// same mode.
			service.AnalyzeRangeMode = MercalliAnalyzeRangeMode.OnlyLeadingRange;
			service.DefaultRollingShutterCompenstationEnabled = InheritBool.InheritTrue;
			service.ExportBinService = rig.ExportBin;
			service.MediaPlayback = rig.Playback;
			service.MediaProperty = rig.Property;
			service.MediaService = rig.Service;
			service.ProjectService = project;
			service.ProcessingEnabledChanged += (s, e) => log.Add("ProcessingEnabled " + service.ProcessingEnabled);
			service.ProcessingRenderEnabledChanged += (s, e) => log.Add("ProcessingRenderEnabled " + service.ProcessingRenderEnabled);
			service.AnalysisRequiredChanged += (s, e) => log.Add("AnalysisRequired " + service.AnalysisRequired);
			service.AnalyzingChanged += (s, e) => log.Add("Analyzing " + service.Analyzing);
			service.SettingsChanged += (s, e) => log.Add("SettingsChanged");
			project.MediaBinService = rig.Source;
			project.MercalliMediaService = service;
			project.ProjectManager = manager;
			foreach (ISupportInitialize c in init) c.EndInit();
			manager.OpenProject(new MercalliProject());
			service.SetDefaultProfile(MercalliParam.Profile_SmartUniversal);
			service.SetDefaultRollingShutterMode(MercalliParam.RollingShutter_RS);
			rig.Export.CreateClipTranscoder += CreateClipTranscoder;
			// Records the clip's unit as its export identity again once the clip is written, not
			// only when its transcoder is created.
			rig.Export.FinishedClipTranscoder += (s, e) => service.UpdateExportClipIdentity(e.SourceClip, project.MercalliUnitFor(e.SourceClip));
			rig.Export.CreateMonolithicTranscoder += (s, e) => e.Transcoder = MediaClipMonolithicTranscoderImp.From(e);
			rig.Export.AskDeleteFile = false;
			// 20 frames at 25 fps, 0.8 s.
			shake = Shake(rig.Dir, "shake.avi", 20);
		}

		public void Dispose() {
			components.Dispose();
			rig.Dispose();
		}

		/// <summary>
		/// The application's handler: the clip's unit as identity, the transcoder, and the analysis first when needed.
		/// </summary>
		void CreateClipTranscoder(object sender, Service.CreateClipTranscoderEventArgs e) {
			// The project's unit for the clip serves as the clip's identity for export records and
			// is also handed to the transcoder.
			object identity = project.MercalliUnitFor(e.SourceClip);
			service.UpdateExportClipIdentity(e.SourceClip, identity);
			e.Transcoder = new MercalliClipTranscoder(e.SourceClip, e.TargetClip, e.Settings, e.TryoutMode,
				service.SourceDecoImage, service.TargetDecoImage, service.GetCommonDisplayAttributs(), identity, e.MonolithicTranscoder);
			// The clip is analysed before rendering only when the project reports that analysis is
			// needed for the current range mode.
			if (project.AnalysisRequired(e.SourceClip, service.AnalyzeRangeMode))
				e.PreAction = new MercalliClipTranscoderAnalyzeAction(e.SourceClip, e.TargetClip, identity, service.AnalyzeRangeMode);
		}

		/// <summary>
		/// The stabilisation service joined to the rig's media components and a project, as the designer joins them.
		/// </summary>
		internal static MercalliMediaServiceComponent Join(Rig rig, Container components) {
			// Same links as the constructor, without the range mode, defaults, export bin and
			// event logging.
			MercalliMediaServiceComponent service = new MercalliMediaServiceComponent(components);
			MercalliProjectServiceComponent project = new MercalliProjectServiceComponent(components);
			ProjectManagerComponent manager = new ProjectManagerComponent(components);
			ISupportInitialize[] init = { service, project, manager };
			foreach (ISupportInitialize c in init) c.BeginInit();
			service.MediaPlayback = rig.Playback;
			service.MediaProperty = rig.Property;
			service.MediaService = rig.Service;
			service.ProjectService = project;
			project.MediaBinService = rig.Source;
			project.MercalliMediaService = service;
			project.ProjectManager = manager;
			foreach (ISupportInitialize c in init) c.EndInit();
			manager.OpenProject(new MercalliProject());
			return service;
		}

		/// <summary>
		/// 160×120 Motion-JPEG AVI at 25 fps: a grey noise texture (2 px cells) moved right by 3 px on even frames, left by 3 px on odd ones.
		/// </summary>
		internal static string Shake(string dir, string name, int frames) {
			string path = Path.Combine(dir, name);
			// A fixed seed, so every run writes the same texture.
			Random random = new Random(7);
			// 172 px is wide enough for a 160 px window that starts at x 3 or x 9.
			using (Bitmap texture = new Bitmap(172, 120))
			using (MotionJpegAviWriter writer = new MotionJpegAviWriter(path, new Size(160, 120), new Rational(25, 1), 95)) {
				for (int y = 0; y < 120; y += 2) {
					for (int x = 0; x < 172; x += 2) {
						int v = random.Next(256);
						// Fills one 2x2 cell: k % 2 picks the column and k / 2 the row.
						for (int k = 0; k < 4; k++) texture.SetPixel(x + k % 2, y + k / 2, Color.FromArgb(v, v, v));
					}
				}
				for (int i = 0; i < frames; i++) {
					// The window starts at x 3 on even frames and at x 9 on odd ones, so
					// consecutive frames jump 6 px, with the direction alternating.
					using (Bitmap frame = texture.Clone(new Rectangle(i % 2 == 0 ? 3 : 9, 0, 160, 120), texture.PixelFormat)) writer.WriteFrame(frame);
				}
			}
			return path;
		}

		/// <summary>
		/// Analyses the caret clip as the analyse window does, pumping the UI thread's messages until it ends.
		/// </summary>
		internal static void Analyse(MercalliMediaServiceComponent service) {
			SynchronizationContext old = SynchronizationContext.Current;
			// Installs a Windows Forms context on this thread for the analysis and restores the
			// previous one in finally.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			try {
				service.StartAnalyze();
				// Gives up after one minute, so a stuck analysis cannot hang the test.
				DateTime limit = DateTime.Now.AddMinutes(1);
				while (service.Analyzing && DateTime.Now < limit) {
					Application.DoEvents();
					Thread.Sleep(1);
				}
			}
			finally {
				SynchronizationContext.SetSynchronizationContext(old);
			}
		}

		/// <summary>
		/// Each frame of a file, read back through the media engine.
		/// </summary>
		static void ForFrames(string path, Action<Bitmap, int> action) {
			ISuperMedia media = SuperMedia.FromPath(path);
			for (int i = 0; i < media.VideoStreamInf.Duration.FrameNumber; i++) {
				// Frame i is read at i / 25 s, matching the 25 fps of the test files.
				ISuperVidFrame frame = media.GetDisplayVideoFrame(i / 25m);
				using (Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.BothFields)) action(bitmap, i);
				frame.Close();
			}
			media.Close();
		}

		/// <summary>
		/// Largest horizontal motion between consecutive frames of a file, skipping the first and last pair.
		/// </summary>
		static float LargestMotion(string path) {
			// An analyser outside the service, so motion is measured independently of it.
			DeshakeAnalyzer analyzer = new DeshakeAnalyzer(new Size(160, 120), false);
			ForFrames(path, (frame, i) => analyzer.AddFrame(frame));
			DeshakeMotion[] motion = analyzer.Finish(0, 25).Motion;
			float largest = 0;
			// Scans indices 2 through Length - 2, leaving out the first two entries and the last
			// one.
			for (int i = 2; i < motion.Length - 1; i++) largest = Math.Max(largest, Math.Abs(motion[i].Dx));
			return largest;
		}

		/// <summary>
		/// Mean grey of the middle third of the frame less that of the top third, averaged over the frames.
		/// </summary>
		static double MiddleThirdBrightening(string path) {
			double sum = 0;
			int frames = 0;
			ForFrames(path, (frame, i) => {
				// Compares rows 40..79 with rows 0..39 across the full 160 px width, green channel
				// only; the division by frames * 40 * 160 turns the sum into a mean per pixel.
				for (int y = 0; y < 40; y++)
					for (int x = 0; x < 160; x++) sum += frame.GetPixel(x, y + 40).G - frame.GetPixel(x, y).G;
				frames++;
			});
			return sum / (frames * 40 * 160);
		}

		[Fact]
		public void AnalysingMeasuresTheShakeAndStepsTheStates() {
			rig.Source.AddMedia(shake);
			// Adding the clip enables processing and marks analysis as required.
			Assert.Equal(new[] { "ProcessingEnabled True", "AnalysisRequired True" }, log);
			Assert.Equal("160x120 : 1.000", service.VideoFormatText);
			// The scale text is empty before analysis and a percentage after it.
			Assert.Equal("", service.RequiredViewScaleText);
			log.Clear();
			Analyse(service);

			// Analysis moves the states in exactly this order and ends with one settings change.
			Assert.Equal(new[] { "Analyzing True", "ProcessingRenderEnabled True", "AnalysisRequired False", "Analyzing False", "SettingsChanged" }, log);
			Assert.Equal(1.0, service.AnalyzingProgress);
			DeshakeMotion[] motion = service.Analysis.Motion;
			Assert.Equal(20, motion.Length);
			for (int i = 1; i < 20; i++) {
				// Even entries lie near +6 px and odd ones near -6 px, the jump between the two
				// windows, while vertical motion stays near 0; entry 0 has no previous frame and
				// is not checked.
				Assert.InRange(motion[i].Dx, i % 2 == 0 ? 5.5f : -6.5f, i % 2 == 0 ? 6.5f : -5.5f);
				Assert.InRange(motion[i].Dy, -0.5f, 0.5f);
			}
			Assert.Equal("104 %", service.RequiredViewScaleText);
		}

		[Fact]
		public void RenderingMovesThePictureAgainstTheShake() {
			rig.Source.AddMedia(shake);
			Analyse(service);
			string rendered = Path.Combine(rig.Dir, "rendered.avi");
			// Renders each source frame through the service into a new file, so its motion can be
			// measured.
			using (MotionJpegAviWriter writer = new MotionJpegAviWriter(rendered, new Size(160, 120), new Rational(25, 1), 95))
				ForFrames(shake, (frame, i) => {
					using (Bitmap view = service.RenderView(frame, i)) writer.WriteFrame(view);
				});

			Assert.InRange(LargestMotion(shake), 5.5f, 6.5f);
			// About 6 px of motion in the source and under 1 px after rendering.
			Assert.InRange(LargestMotion(rendered), 0f, 1f);
			DeshakeCorrection correction = service.Correction;
			// Adjacent frames are corrected in opposite directions, each by more than 2 px.
			Assert.True(correction.Correction[1].Dx > 2 && correction.Correction[2].Dx < -2);
		}

		[Fact]
		public void SettingChangesRaiseSettingsChangedAndTheRangeOrRollingShutterModeAsksForAnalysis() {
			rig.Source.AddMedia(shake);
			// Analysis covers the first 10 frames only.
			rig.Property.SetCutInOut(new TimeCode(0, 1, 25), new TimeCode(10, 1, 25));
			Analyse(service);
			int identities = 0;
			rig.ExportBin.TranscodeRequiredChanged += (s, e) => identities++;
			log.Clear();
			service.ApplyPreset(new Dictionary<SettingsOption, double> { { SettingsOption.PanShotSmoothing, 80 } });
			service.SetOption(SettingsOption.PanShotSmoothing, 120);
			service.SetOption(SettingsOption.PanShotSmoothing, 100);
			// The preset and the two option changes raise only two SettingsChanged events and two
			// export-record changes.
			Assert.Equal(new[] { "SettingsChanged", "SettingsChanged" }, log);
			Assert.Equal(2, identities);

			// Widening the cut to 15 frames asks for analysis, and narrowing back to the analysed
			// 10 frames clears the request; turning the rolling shutter mode off asks again and
			// changes settings, while rendering stays enabled.
			rig.Property.SetCutInOut(new TimeCode(0, 1, 25), new TimeCode(15, 1, 25));
			rig.Property.SetCutInOut(new TimeCode(0, 1, 25), new TimeCode(10, 1, 25));
			identities = 0;
			service.RollingShutterMode = MercalliParam.RollingShutter_Off;
			Assert.Equal(new[] { "SettingsChanged", "SettingsChanged", "AnalysisRequired True", "AnalysisRequired False", "AnalysisRequired True", "SettingsChanged" }, log);
			Assert.True(service.ProcessingRenderEnabled);
			Assert.Equal(1, identities);
		}

		[Fact]
		public void ExportWritesTheCorrectedClipWithTheWatermarkOnlyInTryoutMode() {
			rig.Source.AddMedia(shake);
			string target = Path.Combine(rig.Dir, "shake.Mercalli.avi");
			// No analysis was run beforehand, so the pre-action analyses the clip during the
			// export.
			rig.Export.TryoutMode = true;
			rig.Export.Start();

			Assert.False(service.AnalysisRequired);
			Assert.Equal("20 frames 160x120", Rig.Describe(target));
			Assert.InRange(LargestMotion(target), 0f, 1f);
			// In tryout mode the middle third is at least 30 grey levels brighter than the top
			// third; after the normal export below, the difference is within 5.
			Assert.InRange(MiddleThirdBrightening(target), 30, 255);
			// The export recorded the clip, and a later option change makes it need transcoding
			// again.
			Assert.False(rig.ExportBin.TranscodeRequired(rig.Source.CaretClip, null));

			service.SetOption(SettingsOption.ClipAdjustments, 10);
			Assert.True(rig.ExportBin.TranscodeRequired(rig.Source.CaretClip, null));
			rig.Export.TryoutMode = false;
			rig.Export.Start();
			Assert.InRange(MiddleThirdBrightening(target), -5, 5);
		}

		[Fact]
		public void CombinedExportAnalysesEachClipIntoOneFile() {
			// A 20-frame clip and a 10-frame clip go into one 30-frame file, and both clips are
			// analysed during the export.
			rig.Source.AddMediaRange(new[] { shake, Shake(rig.Dir, "short.avi", 10) });
			rig.Export.CreateSingleFiles = false;
			string all = Path.Combine(rig.Dir, "all.avi");
			rig.Export.Start(all);

			Assert.Equal("30 frames 160x120", Rig.Describe(all));
			Assert.All(rig.Source.BinClips, clip => Assert.False(project.AnalysisRequired(clip, MercalliAnalyzeRangeMode.OnlyLeadingRange)));
		}
	}
}
