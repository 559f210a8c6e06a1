/*
 * Puts the stabilised viewer, the motion chart and the analyse dialog on a borderless form at the
 * screen origin, bound to a service that the service tests join to the rig, with a 20-frame shaken
 * clip added in the constructor. Place follows designer initialisation, sizes the form to the
 * control and pumps messages so that it is painted. The viewer tests copy the shown picture from
 * the screen and measure its motion with a DeshakeAnalyzer. The chart tests count direction
 * changes of one coloured series in a drawn bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using melveLia;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MercalliUI;
using melveLia.pVideoDeshake;
using tests.MediaServices;
using tests.Mercalli;
using Xunit;

namespace tests.MercalliUI {
	/// <summary>
	/// The viewer, the chart and the analyse window on a form, joined to the stabilisation services as the
	/// application's designer joins them, over a noise texture shaken by +3 / -3 px on even / odd frames.
	/// </summary>
	public class ViewerTests : IDisposable {
		readonly Rig rig = new Rig();
		readonly Container components = new Container();
		readonly MercalliMediaServiceComponent service;
		/// <summary>
		/// Borderless and placed at the screen origin, so that the whole viewer is on screen when
		/// its pixels are copied.
		/// </summary>
		readonly Form form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };

		public ViewerTests() {
			service = MercalliServiceTests.Join(rig, components);
			rig.Source.AddMedia(MercalliServiceTests.Shake(rig.Dir, "shake.avi", 20));
		}

		public void Dispose() {
			form.Dispose();
			components.Dispose();
			rig.Dispose();
		}

		/// <summary>
		/// Places a control on the shown form, linked between BeginInit and EndInit as the designer does.
		/// </summary>
		T Place<T>(T control, Action<T> link, int width, int height) where T : Control {
			((ISupportInitialize)control).BeginInit();
			// Bounds are set inside the init bracket and before linking, so the control already
			// has its final size when it is bound to its services.
			control.Bounds = new Rectangle(0, 0, width, height);
			link(control);
			form.Controls.Add(control);
			((ISupportInitialize)control).EndInit();
			// The form is resized to exactly the control, and the 200 ms pump lets it show and
			// paint before the caller reads it.
			form.ClientSize = new Size(width, height);
			form.Show();
			Pump(200);
			return control;
		}

		DeshakeViewFrameControl Viewer() {
			return Place(new DeshakeViewFrameControl(), v => {
				v.MediaBinService = rig.Source;
				v.MediaPlayback = rig.Playback;
				v.Service = service;
			}, 160, 120);
		}

		static void Pump(int milliseconds) {
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end) {
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Largest horizontal motion between the pictures shown in an area of the viewer over ten frames, skipping the first pair.
		/// </summary>
		float ShownMotion(DeshakeViewFrameControl viewer, Guid mode, Rectangle area) {
			// Each call switches the split-screen mode first; the analyser is sized to the sampled
			// area, not to the whole viewer.
			service.SetSplitscreenMode(mode);
			DeshakeAnalyzer analyzer = new DeshakeAnalyzer(area.Size, false);
			for (int i = 0; i < 10; i++) {
				// i / 25 steps one frame at 25 fps, and the 120 ms pump gives the viewer time to
				// show each frame before its pixels are copied.
				rig.Property.MediaTime = i / 25m;
				Pump(120);
				using (Bitmap shown = new Bitmap(area.Width, area.Height)) {
					// Copies on-screen pixels, so the result depends on the form being visible and
					// uncovered.
					using (Graphics g = Graphics.FromImage(shown)) g.CopyFromScreen(viewer.PointToScreen(area.Location), Point.Empty, area.Size);
					analyzer.AddFrame(shown);
				}
			}
			float largest = 0;
			DeshakeMotion[] motion = analyzer.Finish(0, 25).Motion;
			// Indices 0 and 1 are left out; with a shake of +3 / −3 px that alternates each frame,
			// the source moves about 6 px between frames.
			for (int i = 2; i < motion.Length; i++) largest = Math.Max(largest, Math.Abs(motion[i].Dx));
			return largest;
		}

		[Fact]
		public void ViewerShowsTheResultSteadierThanTheSource() {
			DeshakeViewFrameControl viewer = Viewer();
			MercalliServiceTests.Analyse(service);

			// The source alone shows 5 to 7 px of motion and the target alone under 1 px; in the
			// left-to-right split, the left half shows the source and the right half the target.
			Assert.InRange(ShownMotion(viewer, MediaParam.MediaSplitscreenValue_OnlySource, new Rectangle(0, 0, 160, 120)), 5f, 7f);
			Assert.InRange(ShownMotion(viewer, MediaParam.MediaSplitscreenValue_OnlyTarget, new Rectangle(0, 0, 160, 120)), 0f, 1f);
			Assert.InRange(ShownMotion(viewer, MediaParam.MediaSplitscreenValue_LeftToRight, new Rectangle(0, 0, 80, 120)), 5f, 7f);
			Assert.InRange(ShownMotion(viewer, MediaParam.MediaSplitscreenValue_LeftToRight, new Rectangle(80, 0, 80, 120)), 0f, 1f);
		}

		[Fact]
		public void ZoomEnlargesThePictureIntoAScrolledAreaAndTheWheelZooms() {
			DeshakeViewFrameControl viewer = Viewer();
			int changes = 0;
			viewer.DisplayScaleChanged += (s, e) => changes++;
			viewer.ScrollEnlargement = new Padding(200);
			viewer.DisplayScale = 2;
			// The frame view is the scaled picture plus the enlargement on each side: 160 × 2 +
			// 200 + 200 = 720 wide and 120 × 2 + 400 = 640 high.
			Assert.Equal(new Size(720, 640), viewer.FrameView.Size);

			Cursor.Position = viewer.PointToScreen(new Point(80, 60));
			// A WM_MOUSEWHEEL with a delta of −120 in the high word of wParam, one notch toward
			// the user, passed through the viewer's message filter while the cursor is over the
			// picture.
			Message wheel = Message.Create(viewer.FrameView.Handle, 0x020A, new IntPtr(-120 << 16), IntPtr.Zero);
			Assert.True(((IMessageFilter)viewer).PreFilterMessage(ref wheel));
			// One notch down takes scale 2 to 1.6, a factor of 1.25; the count is 2, one change
			// for setting 2 and one for the wheel.
			Assert.Equal(1.6, viewer.DisplayScale, 6);
			Assert.Equal(2, changes);
			viewer.ScrollEnlargement = Padding.Empty;
			// With no enlargement, scale 1 returns the frame view to 160 × 120.
			viewer.DisplayScale = 1;
			Assert.Equal(new Size(160, 120), viewer.FrameView.Size);
		}

		[Fact]
		public void PlayingShowsGreenWhileTheViewerKeepsUp() {
			DeshakeViewFrameControl viewer = Viewer();
			using (Bitmap image = (Bitmap)viewer.CreatePlayingPerformanceImage(new Size(16, 16)))
				Assert.Equal(Color.Gray.ToArgb(), image.GetPixel(8, 4).ToArgb());
			rig.Playback.Play();
			Pump(400);
			using (Bitmap image = (Bitmap)viewer.CreatePlayingPerformanceImage(new Size(16, 16)))
				Assert.Equal(Color.LimeGreen.ToArgb(), image.GetPixel(8, 4).ToArgb());
			rig.Playback.Stop();
		}

		/// <summary>
		/// Direction changes of a series drawn in a colour, read column by column from the chart's picture.
		/// </summary>
		static int Reversals(PathologyChartControl chart, Color color) {
			// direction holds the last non-zero sign of vertical movement; a reversal counts only
			// when a new non-zero sign differs from a previous non-zero one, so flat stretches
			// neither count nor reset it.
			int reversals = 0, direction = 0;
			double last = double.NaN;
			using (Bitmap picture = new Bitmap(chart.Width, chart.Height)) {
				chart.DrawToBitmap(picture, new Rectangle(Point.Empty, picture.Size));
				for (int x = 0; x < picture.Width; x++) {
					double sum = 0, count = 0;
					// Rows above 16 are ignored; a column's series height is the mean y of its
					// pixels in exactly that colour, and columns with none are skipped without
					// updating last.
					for (int y = 16; y < picture.Height; y++)
						if (picture.GetPixel(x, y).ToArgb() == color.ToArgb()) { sum += y; count++; }
					if (count == 0) continue;
					// The change is rounded before its sign is taken, so shifts under half a pixel
					// count as flat: means of 30.2 then 30.6 give Round(0.4) = 0.
					int d = double.IsNaN(last) ? 0 : Math.Sign(Math.Round(sum / count - last));
					if (d != 0 && d != direction) {
						if (direction != 0) reversals++;
						direction = d;
					}
					last = sum / count;
				}
			}
			return reversals;
		}

		[Fact]
		public void ChartDrawsTheChosenSeriesOverTheVisiblePage() {
			PathologyChartControl chart = Place(new PathologyChartControl(), c => c.Service = service, 400, 80);
			Assert.False(chart.Enabled);
			MercalliServiceTests.Analyse(service);
			Assert.True(chart.Enabled);

			// Over the whole clip the alternating shake gives 16 to 19 reversals; a NoniusScale of
			// 4 from offset 0.2 leaves 3 to 5, and the DynScale series shows none in that colour.
			Assert.InRange(Reversals(chart, Color.DarkOrange), 16, 19);
			chart.NoniusScale = 4;
			chart.NoniusOffset = 0.2;
			Assert.InRange(Reversals(chart, Color.DarkOrange), 3, 5);
			chart.Chart = PathologyChartType.DynScale;
			Assert.Equal(0, Reversals(chart, Color.DarkOrange));
		}

		[Fact]
		public void AnalyseWindowAnalysesTheClipAndCloses() {
			// Installs a Windows Forms synchronization context on the test thread, so work posted
			// to the current context runs on the dialog's message loop; the modal dialog returns
			// OK with all 20 frames analysed.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			using (FormAnalyze dialog = new FormAnalyze()) {
				dialog.Service = service;
				Assert.Equal(DialogResult.OK, dialog.ShowDialog(form));
			}
			Assert.False(service.AnalysisRequired);
			Assert.Equal(20, service.Analysis.FrameCount);
		}
	}
}
