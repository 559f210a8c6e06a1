/*
 * Tests the player controls on a shown form against the rig's media property and source, after the
 * constructor adds a 50-frame clip that the tests read as 2 s at 25 fps. Mouse input is simulated
 * by calling the controls' protected mouse handlers through reflection. Pump runs the message loop
 * for effects that arrive later, such as playback. Each test reads back the media times, cut
 * points, scroll positions or export frame sizes that the controls wrote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MercalliUI;
using tests.MediaServices;
using Xunit;

namespace tests.MercalliUI {
	/// <summary>
	/// The player's controls on a shown form, joined to the media components over a 2 s clip at 25 fps.
	/// </summary>
	public class PlayerTests : IDisposable {
		readonly Rig rig = new Rig();
		readonly Form form = new Form { ClientSize = new Size(400, 200) };

		public PlayerTests() {
			form.Show();
			rig.Source.AddMedia(rig.Avi("clip.avi", 50), true, true, true);
		}

		public void Dispose() {
			form.Dispose();
			rig.Dispose();
		}

		static void Mouse(Control control, string method, MouseButtons button, int x, int y) {
			// The explicit parameter-type array picks the overload that takes a MouseEventArgs; if
			// no method of that name has it, GetMethod returns null and the call fails.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
				.Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		static void Pump(Func<bool> done, int ms) {
			Stopwatch watch = Stopwatch.StartNew();
			// Returns as soon as done holds or after ms milliseconds, whichever comes first,
			// running queued window messages every 10 ms; a timeout is not an error, so the
			// caller's asserts decide.
			while (!done() && watch.ElapsedMilliseconds < ms) {
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		[Fact]
		public void RulerClickAndDragSeekTheMediaTimeOnTheShownPage() {
			TimeRulerControl ruler = new TimeRulerControl { MediaProperty = rig.Property, Padding = new Padding(8, 3, 8, 0), Size = new Size(216, 24) };
			form.Controls.Add(ruler);
			// With the 8 px left padding the scale is 200 px wide; the asserted times fit 200 px
			// spanning 1 s from the display start of 0.5 s, so x = 108 gives 0.5 + 100/200 = 1.0 s
			// and x = 148 gives 1.2 s.
			ruler.NoniusScale = 2;
			ruler.DisplayStartTime = 0.5;

			Mouse(ruler, "OnMouseDown", MouseButtons.Left, 8 + 100, 5);
			Assert.Equal(1.0m, rig.Property.MediaTime);
			Mouse(ruler, "OnMouseMove", MouseButtons.Left, 8 + 140, 5);
			Assert.Equal(1.2m, rig.Property.MediaTime);
			// Dragging past the right edge stops at 1.96 s, the start of the last of 50 frames at
			// 25 fps, not at the 2 s end.
			Mouse(ruler, "OnMouseMove", MouseButtons.Left, 400, 5);
			Assert.Equal(1.96m, rig.Property.MediaTime);
		}

		[Fact]
		public void RangeButtonHalvesSetCutInAndOutAndRightClickClearsBoth() {
			RangeButtonControl range = new RangeButtonControl { MediaProperty = rig.Property, Size = new Size(42, 29) };
			form.Controls.Add(range);

			rig.Property.MediaTime = 0.4m;
			// x = 5 is in the left half of the 42 px button and sets cut-in at the current time; x
			// = 35 is in the right half and sets cut-out.
			Mouse(range, "OnMouseClick", MouseButtons.Left, 5, 10);
			rig.Property.MediaTime = 1.2m;
			Mouse(range, "OnMouseClick", MouseButtons.Left, 35, 10);
			Assert.Equal(0.4m, rig.Property.MediaCutInTime);
			Assert.Equal(1.2m, rig.Property.MediaCutOutTime);
			// The cut-out is written to the caret clip's time code as well as to the property.
			Assert.Equal(1.2m, rig.Source.CaretClip.CutOutTimeCode.Time);

			Mouse(range, "OnMouseClick", MouseButtons.Right, 5, 10);
			Assert.False(rig.Property.MediaCutInEnabled);
			Assert.False(rig.Property.MediaCutOutEnabled);
			Assert.Equal(TimeCode.Disabled, rig.Source.CaretClip.CutInTimeCode);
		}

		[Fact]
		public void ScrollBarKeepsPositionWithinEndMinusContent() {
			ScrollBarControl bar = new ScrollBarControl { Size = new Size(202, 16) };
			form.Controls.Add(bar);
			List<long> positions = new List<long>();
			// Each change records the position: 1500 is clamped to End − Content = 1000, the press
			// at x = 5 jumps to 0, the press at x = 50 adds no entry, the drag to 300 reaches 1000
			// again, and a Content larger than End forces 0.
			bar.PositionChanged += delegate { positions.Add(bar.Position); };
			bar.End = 2000;
			bar.Content = 1000;

			bar.Position = 1500;
			Mouse(bar, "OnMouseDown", MouseButtons.Left, 5, 8);
			Mouse(bar, "OnMouseDown", MouseButtons.Left, 50, 8);
			Mouse(bar, "OnMouseMove", MouseButtons.Left, 300, 8);
			bar.Content = 2500;
			Assert.Equal(new long[] { 1000, 0, 1000, 0 }, positions);
		}

		[Fact]
		public void TutorialPlayerPlaysTheClipAndStopsOnItsLastFrame() {
			using (FormVideoTutorial player = new FormVideoTutorial()) {
				player.Show(form);
				FrameViewControl view = player.Controls.OfType<FrameViewControl>().Single();
				MediaPropertyComponent property = view.MediaProperty;
				HashSet<decimal> times = new HashSet<decimal>();
				property.MediaTimeChanged += delegate { times.Add(property.MediaTime); };

				// A 10-frame file ends on the frame starting at 9/25 = 0.36 s; playback is already
				// running when PlayMediaFile returns.
				player.PlayMediaFile(rig.Avi("tutorial.avi", 10));
				Assert.True(property.Playing);
				// Waits up to 5 s for playback to stop, then pumps 100 ms more so that late
				// time-change events are counted.
				Pump(() => !property.Playing, 5000);
				Pump(() => false, 100);

				Assert.NotNull(view.Media);
				// The check accepts 3 to 10 distinct times rather than requiring all 10 frames.
				Assert.InRange(times.Count, 3, 10);
				Assert.False(property.Playing);
				Assert.Equal(0.36m, property.MediaTime);
			}
		}

		[Fact]
		public void EncodeSettingsItemWritesTheServicesFrameSize() {
			using (EncodeSettingsToolStripItem item = new EncodeSettingsToolStripItem()) {
				item.TranscodeService = rig.Export;
				item.ConfigTypeA();
				item.Control.PixelDepthVisible = true;
				item.Control.KeepPixelSizeAspect = true;
				item.Control.PixelSizeVisible = true;
				ToolStripControlHost host = (ToolStripControlHost)item.CreateToolStripItem();
				// The item creates its host once and returns the same host afterwards, wrapping
				// the item's own control.
				Assert.Same(host, item.CreateToolStripItem());
				Assert.Same(item.Control, host.Control);

				((CheckBox)item.Control.Controls.Find("sourceSizeCheckBox", true)[0]).Checked = false;
				// Unchecking the source-size box writes an explicit 1280 × 720; a width of 640
				// keeps the aspect and gives 640 × 360, and checking the box again writes
				// Size.Empty.
				Assert.Equal(new Size(1280, 720), rig.Export.FrameSize);
				((NumericUpDown)item.Control.Controls.Find("widthUpDown", true)[0]).Value = 640;
				Assert.Equal(new Size(640, 360), rig.Export.FrameSize);
				((CheckBox)item.Control.Controls.Find("sourceSizeCheckBox", true)[0]).Checked = true;
				Assert.Equal(Size.Empty, rig.Export.FrameSize);
			}
		}
	}
}
