/*
 * Exercises a source bin wired through the shared Rig to a property, media service, playback and
 * export component. Each test adds generated PNG or Motion-JPEG AVI files to the bin, then checks
 * what the linked components report: the events raised on adding, the caret clip opened in the
 * media service, the clip status for missing or undecodable files, cut points kept per clip,
 * frame-step limits and looping playback. xUnit builds a new instance for each test, so each test
 * gets its own Rig and temporary folder, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

namespace tests.MediaServices {
	/// <summary>
	/// The source bin with its media, property and playback components: loading, checking, errors, cuts,
	/// frame steps and playback.
	/// </summary>
	public class MediaBinTests : IDisposable {
		readonly Rig rig = new Rig();

		public void Dispose() {
			rig.Dispose();
		}

		/// <summary>
		/// Frame n on a 25 fps time base; the tests rely on Frame(10) being 0.4 s and Frame(30)
		/// being 1.2 s.
		/// </summary>
		static TimeCode Frame(long n) {
			return new TimeCode(n, 1, 25);
		}

		[Fact]
		public void LoadsClipsAndSequenceFoldersAndOpensTheCaretClip() {
			string a = rig.Png("a.png");
			// Image files that share a folder with other images collapse into one entry for that
			// folder, while a.png stays a single file: three paths go in and two come out.
			string[] files = MediaServiceComponent.ConvertImageSequenceFileNames(new[] { a, rig.Png("seq/f1.png"), rig.Png("seq/f2.png") }, true);
			Assert.Equal(new[] { a, Path.Combine(rig.Dir, "seq") }, files);
			List<string> log = new List<string>();
			// Records the event order: adding a whole range must raise one bin, one selection and
			// one caret change, not one set per file.
			rig.Source.BinClipsChanged += (s, e) => log.Add("Bin");
			rig.Source.SelectedClipsChanged += (s, e) => log.Add("Selected");
			rig.Source.CaretClipChanged += (s, e) => log.Add("Caret");

			rig.Source.AddMediaRange(files);
			Assert.Equal(new[] { "Bin", "Selected", "Caret" }, log);
			// Added clips start checked, and the first one added becomes the caret clip that the
			// media service opens.
			Assert.Equal(2, rig.Source.SelectedClips.Count);
			Assert.Equal(a, rig.Service.Media.Path);

			MediaClip sequence = rig.Source.BinClips[1];
			// Making the sequence the caret clip opens it; the two-image sequence reports 0.08 s.
			rig.Source.CaretClip = sequence;
			Assert.Equal(MediaClip.StatusType.Ready, sequence.Status);
			Assert.Equal(0.08m, rig.Property.MediaDuration);

			// The rig sets AllowIdenticalFileNames, so adding a.png again gives a third clip; a
			// bin without that setting ignores the duplicate and stays at two.
			rig.Source.AddMedia(a);
			Assert.Equal(3, rig.Source.BinClips.Count);
			using (MediaBinComponent plain = new MediaBinComponent()) {
				plain.AddMediaRange(files);
				plain.AddMedia(a);
				Assert.Equal(2, plain.BinClips.Count);
			}
		}

		[Fact]
		public void UncheckingAClipTakesItOutOfTheExport() {
			// Both clips are checked, so both count as needing transcoding.
			rig.Source.AddMediaRange(new[] { rig.Avi("x.avi", 5), rig.Avi("y.avi", 5) });
			Assert.Equal(2, rig.Export.TranscodeRequiredClipCount);
			int countChanged = 0;
			rig.Export.TranscodeRequiredClipCountChanged += (s, e) => countChanged++;

			// Unchecking removes the clip from SelectedClips and lowers the export count, raising
			// the count-changed event exactly once.
			rig.Source.BinClips[1].Selected = false;
			Assert.Equal(new[] { rig.Source.BinClips[0] }, rig.Source.SelectedClips);
			Assert.Equal(1, rig.Export.TranscodeRequiredClipCount);
			Assert.Equal(1, countChanged);
		}

		[Fact]
		public void MissingFileIsOfflineAndUndecodableFileAnError() {
			rig.Source.AddMedia(rig.Avi("x.avi", 5));
			// The clip goes straight into BinClips, bypassing AddMedia, with a path that does not
			// exist.
			MediaClip missing = new MediaClip(Path.Combine(rig.Dir, "gone.avi"));
			rig.Source.BinClips.Add(missing);
			// Opening a missing file marks the clip Offline and leaves the media service with no
			// media.
			rig.Source.CaretClip = missing;
			Assert.Equal(MediaClip.StatusType.Offline, missing.Status);
			Assert.Null(rig.Service.Media);

			string text = Path.Combine(rig.Dir, "t.avi");
			// A text file with a video extension cannot be decoded. AddMedia still adds it and
			// makes it the caret clip, but marks it Error, unchecks it and sets the service's
			// error text to the localized message, a blank line and the path.
			File.WriteAllText(text, "no video");
			rig.Source.AddMedia(text);
			MediaClip broken = rig.Source.CaretClip;
			Assert.Equal(MediaClip.StatusType.Error, broken.Status);
			Assert.False(broken.Selected);
			Assert.Equal(Localize.Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA + "\n\n" + text, rig.Service.ErrorText);
		}

		[Fact]
		public void CutPointsStayWithTheirClipAndClampToTheEnd() {
			rig.Source.AddMediaRange(new[] { rig.Avi("a.avi", 50), rig.Avi("b.avi", 50) });
			MediaClip a = rig.Source.BinClips[0], b = rig.Source.BinClips[1];
			// The cut applies to the caret clip a; switching to b and back checks that it stays on
			// a and does not spread to b.
			rig.Property.SetCutInOut(Frame(10), Frame(30));
			rig.Source.CaretClip = b;
			rig.Source.CaretClip = a;
			Assert.Equal(TimeCode.Disabled, b.CutInTimeCode);
			Assert.Equal(TimeCode.Disabled, b.CutOutTimeCode);
			// Frame 30 at 25 fps is 1.2 s, and frame 10 is 0.4 s.
			Assert.Equal(1.2m, a.CutOutTimeCode.Time);
			Assert.Equal(0.4m, rig.Property.MediaCutInTime);
			Assert.Equal(1.2m, rig.Property.MediaCutOutTime);

			// Frame 75 is 3 s, which is past the end of the 2 s clip, so the cut-out is clamped to
			// the clip's 2 s end.
			rig.Property.SetCutInOut(Frame(10), Frame(75));
			Assert.Equal(2m, a.CutOutTimeCode.Time);
		}

		[Fact]
		public void FrameStepsStopAtTheFirstAndLastFrame() {
			// 50 frames at 25 fps make a clip 2 s long.
			rig.Source.AddMedia(rig.Avi("a.avi", 50));
			Assert.Equal(2m, rig.Property.MediaDuration);
			Assert.Equal(25m, rig.Property.FrameRate.Rate);
			// Each step moves one 0.04 s frame: three steps reach 0.12 s, which is frame number 3.
			for (int i = 0; i < 3; i++) rig.Property.FrameForward();
			Assert.Equal(0.12m, rig.Property.MediaTime);
			Assert.Equal(3, rig.Property.VideoFrameNumber);
			rig.Property.MediaTime = 0m;
			// Stepping back from 0 s, and stepping forward from 1.96 s (the start of the last
			// frame), both leave the time unchanged.
			rig.Property.FrameBackward();
			Assert.Equal(0m, rig.Property.MediaTime);
			rig.Property.MediaTime = 1.96m;
			rig.Property.FrameForward();
			Assert.Equal(1.96m, rig.Property.MediaTime);
		}

		[Fact]
		public void PlaybackLoopsWithinTheCutRangeUntilTheTimeIsSet() {
			rig.Source.AddMedia(rig.Avi("a.avi", 50));
			// The cut range is 0.4 s to 1.2 s, and playback starts at the cut-in.
			rig.Property.SetCutInOut(Frame(10), Frame(30));
			rig.Property.MediaTime = 0.4m;
			rig.Playback.Play();
			Assert.True(rig.Playback.Playing && rig.Playback.StopEnabled && !rig.Playback.PlayEnabled);
			List<decimal> times = new List<decimal>();
			// Pumps Windows Forms messages for 1.4 s, which is longer than the 0.8 s range, and
			// samples the time about every 10 ms.
			for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 1400; ) {
				Application.DoEvents();
				times.Add(rig.Property.MediaTime);
				System.Threading.Thread.Sleep(10);
			}
			// Every sample stays inside the cut range, one sample gets near the cut-out, and at
			// least one drop between samples shows the wrap back to the cut-in.
			Assert.All(times, t => Assert.InRange(t, 0.4m, 1.2m));
			Assert.True(times.Exists(t => t >= 1.1m));
			bool wrapped = false;
			for (int i = 1; i < times.Count; i++) wrapped |= times[i] < times[i - 1];
			Assert.True(wrapped, "wraps to the cut-in");

			// Setting the time by hand stops playback.
			rig.Property.MediaTime = 0.2m;
			Assert.False(rig.Playback.Playing);
		}

		[Fact]
		public void PropertyComponentReadsItsServiceAfterInitAndBuildsItsTextsWithoutInit() {
			rig.Source.AddMedia(rig.Avi("a.avi", 50));
			// late is wired between BeginInit and EndInit and has the duration right after
			// EndInit; plain is wired without init and has its format text only after messages
			// have been pumped.
			using (MediaPropertyComponent late = new MediaPropertyComponent(), plain = new MediaPropertyComponent()) {
				late.BeginInit();
				late.MediaService = rig.Service;
				late.EndInit();
				Assert.Equal(2m, late.MediaDuration);
				plain.MediaService = rig.Service;
				for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 600; ) Application.DoEvents();
				// The 32x24 size of the test video, followed by a ratio printed with three
				// decimals.
				Assert.Equal("32x24 : 1.000", plain.VideoFormatText);
			}
		}

		[Fact]
		public void DisposedComponentsLetGoOfTheServicesTheyAreLinkedTo() {
			rig.Source.AddMedia(rig.Avi("a.avi", 5));
			// Each new component links to a rig component. Disposing the linking service must not
			// close the master's media, and disposing playback must clear its own link.
			MediaServiceComponent linked = new MediaServiceComponent { MasterMediaService = rig.Service };
			MediaPlaybackComponent playback = new MediaPlaybackComponent { MediaPropertyService = rig.Property };
			linked.Dispose();
			playback.Dispose();
			Assert.NotNull(rig.Service.Media);
			Assert.Null(playback.MediaPropertyService);
		}
	}
}
