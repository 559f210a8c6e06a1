/*
 * Drives the export, preview and analyse transcode services of the shared Rig with transcoders
 * defined here, and checks what each run produces. The constructor logs the Begin, End and
 * Finished events of all three services into one list, and CreateClipTranscoder handlers add
 * clip-level entries to it, so a test can compare the whole order of calls. CopyTranscoder copies
 * a clip's cut range frame by frame, either into its own file or into a CombinedFile's shared
 * writer; LogTranscoder and LogAction only log and count. The tests check target names, frame
 * counts and sizes through Rig.Describe, as well as target bins, export records, progress under
 * Stop, and encode settings stored in the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using Microsoft.Win32;
using Xunit;
using Service = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent;

namespace tests.MediaServices {
	/// <summary>
	/// The export, preview and analyse services driving transcoders of the test's own, as the pipeline's
	/// rules need: event order, target names and bins, export records, progress and stop.
	/// </summary>
	public class TranscodeTests : IDisposable {
		readonly Rig rig = new Rig();
		readonly List<string> log = new List<string>();

		public TranscodeTests() {
			foreach (Service service in new[] { rig.Export, rig.Preview, rig.Analyse }) {
				service.BeginTranscoding += (s, e) => log.Add("Begin");
				service.EndTranscoding += (s, e) => log.Add("End");
				// Logs only the file name, so the run order can be compared as plain strings.
				service.FinishedClipTranscoder += (s, e) => log.Add("Finished " + Path.GetFileName(e.TargetClip.FileName));
			}
		}

		public void Dispose() {
			rig.Dispose();
		}

		/// <summary>
		/// x.avi (10 frames, cut to frames 3..6 as the caret clip) and y.avi (10 frames, never opened), both checked.
		/// </summary>
		void LoadXY() {
			// Both clips are checked; x becomes the caret clip, so the cut below applies only to
			// x.
			rig.Source.AddMediaRange(new[] { rig.Avi("x.avi", 10), rig.Avi("y.avi", 10) });
			// Frames 3 to 7 at 25 fps run from 0.12 s to 0.28 s, which is four frames.
			rig.Property.SetCutInOut(new TimeCode(3, 1, 25), new TimeCode(7, 1, 25));
		}

		void CopyFrames(Service service) {
			service.CreateClipTranscoder += (s, e) => {
				log.Add("Create " + Path.GetFileName(e.TargetClip.FileName));
				// The transcoder keeps the event args so it can read the settings and the
				// monolithic transcoder in Begin.
				e.Transcoder = new CopyTranscoder(e);
			};
		}

		[Fact]
		public void ExportWritesOneFilePerClipIntoTheDirectory() {
			LoadXY();
			CopyFrames(rig.Export);
			string d = Path.Combine(rig.Dir, "D");
			rig.Export.TargetPathMode = Service.TargetPathModeType.IntoSingleDirectory;
			rig.Export.TargetDirectoryPath = d;
			rig.Export.AskDeleteFile = false;
			rig.Export.FrameSize = new Size(16, 12);
			rig.Export.Start(null);

			// One Begin and one End wrap a create/finish pair for each clip, and each target name
			// carries the extension before .avi.
			Assert.Equal(new[] { "Begin", "Create x.Mercalli.avi", "Finished x.Mercalli.avi", "Create y.Mercalli.avi", "Finished y.Mercalli.avi", "End" }, log);
			// x's cut range gives 4 frames and y, which has no cut, gives all 10; both are scaled
			// to the requested 16x12.
			Assert.Equal("4 frames 16x12", Rig.Describe(Path.Combine(d, "x.Mercalli.avi")));
			Assert.Equal("10 frames 16x12", Rig.Describe(Path.Combine(d, "y.Mercalli.avi")));
			// The written files land in the target bin with no cut-out, and the export records
			// leave no clip needing transcoding.
			Assert.Equal(2, rig.Target.BinClips.Count);
			Assert.All(rig.Target.BinClips, c => Assert.Equal(TimeCode.Disabled, c.CutOutTimeCode));
			Assert.Equal(Service.ProcessStatus.Idle, rig.Export.CurrentStatus);
			Assert.Equal(0, rig.Export.TranscodeRequiredClipCount);

			// Changing x's cut-in makes x differ from its export record, so one clip needs
			// transcoding again.
			rig.Property.SetCutInOut(new TimeCode(2, 1, 25), new TimeCode(7, 1, 25));
			Assert.Equal(1, rig.Export.TranscodeRequiredClipCount);
		}

		[Fact]
		public void CombinedExportWritesAllClipsIntoOneFile() {
			LoadXY();
			CopyFrames(rig.Export);
			List<MediaClipMonolithicTranscoder> handedIn = new List<MediaClipMonolithicTranscoder>();
			// Collects the monolithic transcoder handed to each clip, so the test can check that
			// both clips share the same one.
			rig.Export.CreateClipTranscoder += (s, e) => handedIn.Add(e.MonolithicTranscoder);
			rig.Export.CreateMonolithicTranscoder += (s, e) => e.Transcoder = new CombinedFile(e.TargetFileName, log);
			rig.Export.CreateSingleFiles = false;
			string all = Path.Combine(rig.Dir, "all.avi");
			rig.Export.Start(all);

			// The monolithic Begin comes before both clips, each clip targets all.avi, and the
			// monolithic Finish comes just before End.
			Assert.Equal(new[] { "Begin", "Begin all.avi", "Create all.avi", "Finished all.avi", "Create all.avi", "Finished all.avi", "Finish all.avi", "End" }, log);
			Assert.Same(handedIn[0], handedIn[1]);
			// The 4 frames of x's cut plus the 10 of y make 14 frames, all at the combined
			// writer's 32x24.
			Assert.Equal("14 frames 32x24", Rig.Describe(all));
			Assert.Equal(all, Assert.Single(rig.Target.BinClips).FileName);
			// The combined file in the target bin counts as exported, so it needs no transcoding.
			Assert.False(rig.ExportBin.TranscodeRequired(rig.Target.BinClips[0], null));
		}

		[Fact]
		public void PreviewReplacesItsTempFileWithTheWholeClip() {
			// A unique name keeps the temp-path target from colliding with other runs.
			string x = rig.Avi("x" + Guid.NewGuid().ToString("N") + ".avi", 10);
			rig.Source.AddMedia(x);
			rig.Property.SetCutInOut(new TimeCode(3, 1, 25), new TimeCode(7, 1, 25));
			// The preview target is the source name plus the extension, inside the system temp
			// folder; it is pre-filled with stale text so the test can see it replaced.
			string temp = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(x) + ".Mercalli.avi");
			File.WriteAllText(temp, "stale");
			// The preview bin already holds the source, and ClearTargetBin makes the run replace
			// it.
			rig.PreviewBin.AddMedia(x);
			CopyFrames(rig.Preview);
			try {
				rig.Preview.Start();
				// Preview ignores x's 3..7 cut and writes all 10 frames.
				Assert.Equal("10 frames 32x24", Rig.Describe(temp));
			}
			finally {
				// Deleted in finally because the file lies outside the rig's folder.
				File.Delete(temp);
			}
			Assert.Equal(temp, Assert.Single(rig.PreviewBin.BinClips).FileName);
			Assert.Single(log, "Finished " + Path.GetFileName(temp));
			// Preview leaves no export record, so the source still needs transcoding.
			Assert.True(rig.ExportBin.TranscodeRequired(rig.Source.BinClips[0], null));
		}

		[Fact]
		public void AnalyseRunsOnlyThePreActions() {
			LoadXY();
			rig.Analyse.CreateClipTranscoder += (s, e) => {
				e.Transcoder = new LogTranscoder(e, 10, log);
				e.PreAction = new LogAction(e, log);
			};
			rig.Analyse.Start();

			// For each clip, the action runs until MoveNext returns false on its fifth call, then
			// finishes and is disposed; the transcoder is then disposed without Begin, NextFrame
			// or Finish.
			string[] clip = { "Action Begin", "MoveNext", "MoveNext", "MoveNext", "MoveNext", "MoveNext", "Action Finish", "Action Dispose", "Dispose" };
			List<string> expected = new List<string> { "Begin" };
			expected.AddRange(clip);
			expected.AddRange(clip);
			expected.Add("End");
			Assert.Equal(expected, log);
			// Only x.avi and y.avi remain in the folder, the target bin stays empty and both clips
			// still need export, so no output was written.
			Assert.Equal(2, Directory.GetFiles(rig.Dir).Length);
			Assert.Empty(rig.Target.BinClips);
			Assert.Equal(2, rig.Export.TranscodeRequiredClipCount);
		}

		[Fact]
		public void StopAbortsTheRunningClipAndProgressStaysWithinZeroToOne() {
			// Clips on files that were never written go straight into the bin, so only the test
			// transcoders touch them; this one's cut-in (50) lies after its cut-out (25).
			MediaClip inverted = new MediaClip(Path.Combine(rig.Dir, "a.avi")) { Selected = true };
			inverted.SetCutInOut(new TimeCode(50, 1, 25), new TimeCode(25, 1, 25));
			MediaClip fourSeconds = new MediaClip(Path.Combine(rig.Dir, "b.avi")) { Selected = true };
			fourSeconds.SetCutInOut(new TimeCode(0, 1, 25), new TimeCode(100, 1, 25));
			rig.Source.BinClips.Add(inverted);
			rig.Source.BinClips.Add(fourSeconds);
			// The inverted clip's transcoder ends after 10 frames, while the other runs 100
			// frames, which is 4 s at the 0.04 s per frame that LogTranscoder reports.
			rig.Export.CreateClipTranscoder += (s, e) => e.Transcoder = new LogTranscoder(e, e.SourceClip == inverted ? 10 : 100, log);
			List<float> progress = new List<float>();
			rig.Export.ProgressChanged += (s, e) => {
				progress.Add(rig.Export.ProgressTotal);
				// Stop is called from inside the progress handler once the total progress reaches
				// 0.75.
				if (rig.Export.ProgressTotal >= 0.7499f) rig.Export.Stop();
			};
			rig.Export.TargetPathMode = Service.TargetPathModeType.IntoSingleDirectory;
			rig.Export.TargetDirectoryPath = rig.Dir;
			rig.Export.Start();

			// With NextFrame entries removed: the first clip begins, finishes and is disposed; the
			// second begins, is aborted by Stop and is disposed; End still fires.
			Assert.Equal(new[] { "Begin", "Begin", "Finish", "Dispose", "Finished a.Mercalli.avi", "Begin", "Abort", "Dispose", "End" }, log.FindAll(l => l != "NextFrame"));
			// Progress stays within 0..1 even with the inverted range, and the last value reported
			// is the one that triggered Stop.
			Assert.All(progress, p => Assert.InRange(p, 0f, 1f));
			Assert.Equal(0.75f, progress[progress.Count - 1], 3);
			Assert.Equal(Service.ProcessStatus.Idle, rig.Export.CurrentStatus);
			Assert.Null(rig.Export.CurrentTranscodingTargetClip);
		}

		[Fact]
		public void EncodeSettingsAreKeptUnderTheRegistryPath() {
			string key = @"SOFTWARE\melveLiaTests\" + Guid.NewGuid().ToString("N");
			try {
				// The registry path is static, so settings changed while it is set are stored
				// under this key for the current user.
				Service.PersistentSettingsRegistryPath = key;
				rig.Export.FrameSize = new Size(80, 60);
				rig.Export.PixelDepth = 8;
				// The path is cleared before later is created and set again after; once it is set,
				// later reads 80x60 and depth 8, while Analyse, which has
				// AutoLoadPersistentSettings off, keeps an empty size.
				Service.PersistentSettingsRegistryPath = null;
				using (Service later = new Service()) {
					Service.PersistentSettingsRegistryPath = key;
					Assert.Equal(new Size(80, 60), later.FrameSize);
					Assert.Equal(8, later.PixelDepth);
					Assert.Equal(Size.Empty, rig.Analyse.FrameSize);
				}
			}
			finally {
				Service.PersistentSettingsRegistryPath = null;
				// Removes the whole test key tree, so a run leaves nothing behind in the user's
				// registry.
				Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\melveLiaTests");
			}
		}

		/// <summary>
		/// Copies the target clip's frame range of the source into the target file, or into the combined file.
		/// </summary>
		class CopyTranscoder : MediaClipTranscoder {
			/// <summary>
			/// Kept so Begin can read the settings and the monolithic transcoder.
			/// </summary>
			readonly Service.CreateClipTranscoderEventArgs args;
			ISuperMedia media;
			MotionJpegAviWriter writer;
			decimal time;

			public CopyTranscoder(Service.CreateClipTranscoderEventArgs e) : base(e.SourceClip, e.TargetClip) {
				args = e;
			}

			public override void Begin() {
				media = SuperMedia.FromPath(SourceFileName);
				// Starts at the cut-in, or at 0 when no cut-in is set.
				time = (CutInTimeCode == TimeCode.Disabled) ? 0m : CutInTimeCode.Time;
				// An empty requested frame size keeps the source's size.
				Size size = args.Settings.FrameSize.IsEmpty ? media.VideoStreamInf.Size : args.Settings.FrameSize;
				// Writes into a file of its own, or into the combined file's writer when a
				// monolithic transcoder is present.
				writer = (args.MonolithicTranscoder == null) ? new MotionJpegAviWriter(TargetFileName, size, new Rational(25, 1), 90) : ((CombinedFile)args.MonolithicTranscoder).Writer;
			}

			public override bool NextFrame() {
				// Ends at the cut-out or at the media's end; with a 0.12..0.28 s cut and 0.04 s
				// steps it writes frames at 0.12, 0.16, 0.20 and 0.24 s, then stops at 0.28 s.
				decimal end = (CutOutTimeCode == TimeCode.Disabled) ? media.VideoStreamInf.Duration.Time : CutOutTimeCode.Time;
				if (time >= end) return false;
				ISuperVidFrame frame = media.GetDisplayVideoFrame(time);
				using (Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.OnlyTopField)) writer.WriteFrame(bitmap);
				frame.Close();
				time += 0.04m;
				return true;
			}

			public override void Finish() {
				// The shared writer is closed once by CombinedFile.Finish, not by each clip.
				if (args.MonolithicTranscoder == null) writer.Close();
			}

			public override void PrvDispose() {
				media.Close();
			}
		}

		/// <summary>
		/// Monolithic transcoder that owns one writer for every clip of a combined export and logs
		/// its Begin and Finish.
		/// </summary>
		class CombinedFile : MediaClipMonolithicTranscoder {
			readonly string path;
			readonly List<string> log;
			public MotionJpegAviWriter Writer;

			public CombinedFile(string path, List<string> log) {
				this.path = path;
				this.log = log;
			}

			public override void Begin() {
				log.Add("Begin " + Path.GetFileName(path));
				// Fixed at 32x24, the size of the rig's test videos.
				Writer = new MotionJpegAviWriter(path, new Size(32, 24), new Rational(25, 1), 90);
			}

			public override void Finish() {
				log.Add("Finish " + Path.GetFileName(path));
				Writer.Close();
			}
		}

		/// <summary>
		/// Logs its calls; its progress rises by 0.04 s a frame.
		/// </summary>
		class LogTranscoder : MediaClipTranscoder {
			readonly List<string> log;
			readonly int frames;
			int frame;

			public LogTranscoder(Service.CreateClipTranscoderEventArgs e, int frames, List<string> log) : base(e.SourceClip, e.TargetClip) {
				this.frames = frames;
				this.log = log;
			}

			public override float Progress {
				get { return frame * 0.04f; }
			}

			public override void Begin() { log.Add("Begin"); }
			public override void Finish() { log.Add("Finish"); }
			public override void Abort() { log.Add("Abort"); }
			public override void PrvDispose() { log.Add("Dispose"); }

			public override bool NextFrame() {
				log.Add("NextFrame");
				// Returns true for the first frames calls and false on the call after that, so
				// frames + 1 NextFrame entries are logged.
				return ++frame <= frames;
			}
		}

		class LogAction : MediaClipTranscoderExtraAction {
			readonly List<string> log;
			int moves;

			public LogAction(Service.CreateClipTranscoderEventArgs e, List<string> log) : base(e.SourceClip, e.TargetClip) {
				this.log = log;
			}

			public override void Begin() { log.Add("Action Begin"); }
			public override void Finish() { log.Add("Action Finish"); }
			public override void Abort() { log.Add("Action Abort"); }
			public override void Dispose() { log.Add("Action Dispose"); }

			public override bool MoveNext() {
				log.Add("MoveNext");
				// Returns true for four calls and false on the fifth, which gives five MoveNext
				// entries.
				return ++moves < 5;
			}
		}
	}
}
