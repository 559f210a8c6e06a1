/*
 * Checks two slider controls directly, with no form: a slider shape invalidates its control only
 * when its text actually changes, and a tool-strip zoom slider clamps its value, raises
 * ValueChanged only on a change and maps a press position on a log10 scale.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using melveLia.UI.Controls;
using melveLia.UI.Controls.ZoomSlider;
using Xunit;

namespace tests.UIControls {
	public class SliderTests {
		[Fact]
		public void ShapeRepaintsItsControlOnlyWhenTextChanges() {
			using (ValueSliderControl control = new ValueSliderControl()) {
				// CreateControl gives the control a handle; setting x first means only the later
				// change to y is counted.
				control.CreateControl();
				ValueSliderShape shape = control.Shapes[0];
				shape.Text1 = "x";
				int count = 0;
				control.Invalidated += (s, e) => count++;
				shape.Text1 = "y";
				Assert.Equal(1, count);
				shape.Text1 = "y";
				Assert.Equal(1, count);
			}
		}

		[Fact]
		public void ZoomSliderClampsRaisesOnChangeAndMapsADragOnLog10() {
			using (ToolStripZoomSlider slider = new ToolStripZoomSlider()) {
				// The designer's sequence.
				slider.BackColor = Color.Transparent;
				slider.Maximum = 10.0m;
				slider.Minimum = 0.1m;
				slider.Size = new Size(180, 20);
				slider.Value = 1;
				int count = 0;
				slider.ValueChanged += (s, e) => count++;
				Assert.Equal(1m, slider.Value);

				// 20 is clamped to the maximum of 10 and raises one event; setting 10 again raises
				// none.
				slider.Value = 20;
				Assert.Equal(10m, slider.Value);
				slider.Value = 10;
				Assert.Equal(1, count);

				MethodInfo press = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
				// A press at half the width, between 0.1 and 10 on log10, lands at 10^((−1 + 1) /
				// 2) = 1, a change that raises the second event.
				press.Invoke(slider.Control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, slider.Control.Width / 2, 10, 0) });
				Assert.Equal(1m, slider.Value);
				Assert.Equal(2, count);
			}
		}
	}
}
