/*
 * Drives the stabilisation option controls and motion instruments on a shown form, each bound to
 * one shared service component that the service tests join to the rig. Each test checks that a
 * write from a control reaches the service, and that changes made through the service, a preset, a
 * profile or a caret move reach the controls. Controls are bound through Join, which follows the
 * designer's initialisation, and their inner child controls are reached with Inner. Media is added
 * only after binding, so the controls first see an empty bin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MercalliUI;
using melveLia.pVideoDeshake;
using melveLia.UI.Controls;
using tests.MediaServices;
using tests.Mercalli;
using Xunit;

namespace tests.MercalliUI {
	/// <summary>
	/// The option controls and instruments on a shown form, joined to the stabilisation services as the application's
	/// designer joins them, over the shaken clip of the service tests.
	/// </summary>
	public class OptionTests : IDisposable {
		readonly Rig rig = new Rig();
		readonly Container components = new Container();
		readonly MercalliMediaServiceComponent service;
		readonly Form form = new Form { ClientSize = new Size(600, 400) };

		public OptionTests() {
			service = MercalliServiceTests.Join(rig, components);
			form.Show();
		}

		/// <summary>
		/// Disposes in the reverse order of creation: the form with its bound controls, then the
		/// component container, then the rig the service was joined to.
		/// </summary>
		public void Dispose() {
			form.Dispose();
			components.Dispose();
			rig.Dispose();
		}

		/// <summary>
		/// Joins a control to the service as the designer does: inside BeginInit/EndInit where it supports them.
		/// </summary>
		T Join<T>(T control, Action<T> link) where T : Control {
			// Controls without ISupportInitialize are linked and added with no init bracket; for
			// the others, EndInit comes last, after both linking and adding to the form.
			ISupportInitialize init = control as ISupportInitialize;
			if (init != null) init.BeginInit();
			link(control);
			form.Controls.Add(control);
			if (init != null) init.EndInit();
			return control;
		}

		static T Inner<T>(Control control) {
			// Single throws unless the control has exactly one direct child of type T, so each
			// lookup also checks the control's layout.
			return control.Controls.OfType<T>().Single();
		}

		[Fact]
		public void TwoSlidersOfOneSettingWriteItAndFollowChangesMadeElsewhere() {
			OptionSliderControl ribbon = Join(new OptionSliderControl { MinimumSize = new Size(200, 60), Size = new Size(200, 60) }, c => { c.Option = SettingsOption.PanShotSmoothing; c.Service = service; });
			OptionSliderControl page = Join(new OptionSliderControl { OpenCharVisible = true, Size = new Size(255, 58) }, c => { c.Option = SettingsOption.PanShotSmoothing; c.Service = service; });
			// Both sliders share one setting; with no clip in the bin, the ribbon slider stays
			// disabled until media arrives.
			Assert.False(ribbon.Enabled);
			rig.Source.AddMedia(MercalliServiceTests.Shake(rig.Dir, "a.avi", 4));
			rig.Source.AddMedia(MercalliServiceTests.Shake(rig.Dir, "b.avi", 4));
			Assert.True(ribbon.Enabled);

			ValueSliderControl slider = Inner<ValueSliderControl>(ribbon);
			// OnMouseDown is protected, so it is called through reflection; a left press a fifth
			// of the way across writes the setting to the service, which reads back between 10 and
			// 30.
			slider.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 5, 5, 0) });
			double value = service.GetOption(SettingsOption.PanShotSmoothing);
			Assert.InRange(value, 10, 30);
			// The second slider on the same setting takes the value written through the first
			// without being touched.
			Assert.Equal((decimal)value, Inner<ValueSliderControl>(page).Value);

			// A preset applied on the service moves both sliders to 80.
			service.ApplyPreset(new[] { new System.Collections.Generic.KeyValuePair<SettingsOption, double>(SettingsOption.PanShotSmoothing, 80) });
			Assert.Equal(80, slider.Value);
			Assert.Equal(80, Inner<ValueSliderControl>(page).Value);
			// After the caret moves to the first clip in the bin, the slider shows 50, not 80.
			rig.Source.CaretClip = rig.Source.BinClips[0];
			Assert.Equal(50, slider.Value);
		}

		[Fact]
		public void CheckBoxesAndButtonsWriteTheirSettingsAndFollowAProfileReset() {
			GroupOptionCheckedSliderControl roll = Join(new GroupOptionCheckedSliderControl { LabelStyle = LabelStyle.ItalicControl, Size = new Size(255, 78) },
				c => { c.OptionEnabled = SettingsOption.AlignmentRotationEnabled; c.OptionValue = SettingsOption.AlignmentRotation; c.Service = service; });
			OptionCheckboxControl dynamic = Join(new OptionCheckboxControl { UseExtraSelectColors = true }, c => { c.Option = SettingsOption.DynamicEnabled; c.Service = service; });
			GroupOptionBorderModeControl border = Join(new GroupOptionBorderModeControl(), c => c.Service = service);
			GroupOptionSuppressZoomControl zoom = Join(new GroupOptionSuppressZoomControl(), c => c.Service = service);
			GroupOptionProfileAndRSControl camera = Join(new GroupOptionProfileAndRSControl { AutoSize = true }, c => c.Service = service);
			// Counts OptionChanged from the camera group; unchecking its box below raises it once.
			int layouts = 0;
			camera.OptionChanged += (s, e) => layouts++;
			rig.Source.AddMedia(MercalliServiceTests.Shake(rig.Dir, "a.avi", 4));

			Inner<CheckBox>(roll).Checked = false;
			Inner<CheckBox>(dynamic).Checked = false;
			// Checks the one radio button that is not already checked, which switches the border
			// mode to Extend.
			border.Controls.OfType<RadioButton>().Single(b => !b.Checked).Checked = true;
			Inner<CheckBox>(zoom).Checked = true;
			Inner<CheckBox>(camera).Checked = false;
			// Each control wrote its own setting: rotation and dynamic are off, the rotation
			// slider is disabled along with its box, zoom is suppressed and rolling shutter is
			// off.
			Assert.Equal(0, service.GetOption(SettingsOption.AlignmentRotationEnabled));
			Assert.False(Inner<ValueSliderControl>(roll).Enabled);
			Assert.Equal(0, service.GetOption(SettingsOption.DynamicEnabled));
			Assert.Equal(DeshakeBorderMode.Extend, service.BorderMode);
			Assert.True(service.SuppressZoom);
			Assert.Equal(MercalliParam.RollingShutter_Off, service.RollingShutterMode);
			Assert.Equal(1, layouts);

			// Setting the camera profile resets the options, and every control follows without
			// being touched: boxes checked again, zoom unchecked and the border back on the button
			// whose text starts with Black.
			service.CameraProfile = MercalliParam.Profile_SmartUniversal;
			Assert.True(Inner<CheckBox>(roll).Checked && Inner<CheckBox>(dynamic).Checked && Inner<ValueSliderControl>(roll).Enabled);
			Assert.False(Inner<CheckBox>(zoom).Checked);
			Assert.StartsWith("Black", border.Controls.OfType<RadioButton>().First(b => b.Checked).Text);
		}

		[Fact]
		public void InstrumentsShowTheCurrentFramesMotionAndAreDisabledWithoutAnalysis() {
			AmatureFlightPlaneControl plane = Join(new AmatureFlightPlaneControl(), c => c.Service = service);
			AmatureFlightSuppressControl suppress = Join(new AmatureFlightSuppressControl { Location = new Point(0, 100) }, c => c.Service = service);
			// Twenty frames are added but not analysed, so the plane instrument is disabled and
			// shows no text.
			rig.Source.AddMedia(MercalliServiceTests.Shake(rig.Dir, "a.avi", 20));
			Assert.False(plane.Enabled);
			Assert.Equal("", plane.Text);

			MercalliServiceTests.Analyse(service);
			Assert.True(plane.Enabled);
			// 0.12 s is frame 3 at 25 fps (0.12 × 25 = 3), so the plane shows entry 3 of the
			// analysis motion, with x and y each formatted to one decimal.
			rig.Property.MediaTime = 0.12m;
			DeshakeMotion motion = service.Analysis.Motion[3];
			Assert.InRange(motion.Dx, -6.5f, -5.5f);
			Assert.Equal(String.Format("{0:0.0} / {1:0.0} px", motion.Dx, motion.Dy), plane.Text);
			// The suppress instrument shows a percentage that depends on pan smoothing: 99 % at
			// the current setting, and 0 % once smoothing is set to 0.
			Assert.Equal("99 %", suppress.Text);
			service.SetOption(SettingsOption.PanShotSmoothing, 0);
			Assert.Equal("0 %", suppress.Text);
			// Painting into a bitmap runs the plane's drawing while a motion is shown; nothing is
			// asserted on the picture.
			using (Bitmap shot = new Bitmap(100, 80)) plane.DrawToBitmap(shot, new Rectangle(0, 0, 100, 80));
		}
	}
}
