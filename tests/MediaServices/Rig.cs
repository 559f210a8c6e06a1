/*
 * Builds the media components the tests share, links them the way designer code does, and writes
 * test images and AVI files into a private temporary folder. One Container owns every component,
 * so disposing it disposes them all before the folder is deleted. The links are set between
 * BeginInit and EndInit on the components that support initialization. Describe reads a written
 * file back, so tests can check its frame count and size as one string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace tests.MediaServices {
	/// <summary>
	/// The media components joined as the application's designer joins them, over a folder of test media.
	/// </summary>
	sealed class Rig : IDisposable {
		/// <summary>
		/// A unique folder under the system temp path, so repeated or parallel runs do not collide.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "media-" + Guid.NewGuid().ToString("N"));
		readonly Container components = new Container();
		public readonly MediaExportBinServiceComponent ExportBin;
		public readonly MediaBinComponent Source, Target, PreviewBin;
		public readonly MediaPropertyComponent Property;
		public readonly MediaServiceComponent Service;
		public readonly MediaPlaybackComponent Playback;
		public readonly MediaTranscodeServiceComponent Export, Preview, Analyse;

		public Rig() {
			Directory.CreateDirectory(Dir);
			ExportBin = new MediaExportBinServiceComponent(components);
			Source = new MediaBinComponent(components);
			Property = new MediaPropertyComponent(components);
			Service = new MediaServiceComponent(components);
			Target = new MediaBinComponent(components);
			Playback = new MediaPlaybackComponent(components);
			Export = new MediaTranscodeServiceComponent(components);
			PreviewBin = new MediaBinComponent(components);
			Preview = new MediaTranscodeServiceComponent(components);
			Analyse = new MediaTranscodeServiceComponent(components);
			// Service and Playback are created and linked but are not put in this init list.
			ISupportInitialize[] init = { ExportBin, Source, Property, Target, Export, PreviewBin, Preview, Analyse };
			foreach (ISupportInitialize c in init) c.BeginInit();
			ExportBin.SourceMediaBin = Source;
			ExportBin.TargetMediaBin = Target;
			// Lets the same path be added to the source bin more than once.
			Source.AllowIdenticalFileNames = true;
			Source.CaretMediaProperty = Property;
			Source.CaretMediaService = Service;
			Property.MediaCutInEnabled = false;
			Property.MediaCutOutEnabled = false;
			Property.MediaService = Service;
			Playback.MediaPropertyService = Property;
			Export.ExportBinService = ExportBin;
			// Target files get this extension before .avi, which gives names of the form
			// x.<extension>.avi.
			Export.NewFileNameExtension = "Mercalli";
			// Preview overwrites its temp-path target without asking and empties its target bin on
			// each run.
			Preview.AskDeleteFile = false;
			Preview.ClearTargetBin = true;
			Preview.NewFileNameExtension = "Mercalli";
			Preview.SourceClipsLinkedTo = MediaTranscodeServiceComponent.BinClipsLinking.ShortestVideoAudioFrames;
			Preview.SourceMediaBin = Source;
			Preview.TargetMediaBin = PreviewBin;
			Preview.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.Temp;
			// Analyse loads no stored settings and writes no output file.
			Analyse.AutoLoadPersistentSettings = false;
			Analyse.ExportBinService = ExportBin;
			Analyse.NewFileNameExtension = "Mercalli";
			Analyse.WriteOutputFile = false;
			foreach (ISupportInitialize c in init) c.EndInit();
		}

		/// <summary>
		/// A 32×24 Motion-JPEG AVI at 25 fps.
		/// </summary>
		public string Avi(string name, int frames) {
			string path = Path.Combine(Dir, name);
			// Every frame is a new blank 32×24 bitmap, so files differ only in their frame count.
			using (MotionJpegAviWriter writer = new MotionJpegAviWriter(path, new Size(32, 24), new Rational(25, 1), 90)) {
				for (int i = 0; i < frames; i++) {
					using (Bitmap frame = new Bitmap(32, 24)) writer.WriteFrame(frame);
				}
			}
			return path;
		}

		public string Png(string name) {
			string path = Path.Combine(Dir, name);
			// Creates any subfolder first, so names such as seq/f1.png work.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (Bitmap image = new Bitmap(8, 8)) image.Save(path, ImageFormat.Png);
			return path;
		}

		/// <summary>
		/// Frame count and frame size of a written file, read back through the media engine.
		/// </summary>
		public static string Describe(string path) {
			ISuperMedia media = SuperMedia.FromPath(path);
			VideoStreamInfo info = media.VideoStreamInf;
			media.Close();
			// Produces text such as "10 frames 32x24".
			return info.Duration.FrameNumber + " frames " + info.Size.Width + "x" + info.Size.Height;
		}

		public void Dispose() {
			// Disposes the components before deleting the folder, since they may still hold files
			// inside it.
			components.Dispose();
			Directory.Delete(Dir, true);
		}
	}
}
