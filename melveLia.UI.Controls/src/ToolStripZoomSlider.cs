using System;
using System.Windows.Forms;

namespace melveLia.UI.Controls.ZoomSlider {
  /// <summary>
  /// A status-bar zoom slider: a <see cref="ValueSliderControl"/> running on log10 from -1 to 1,
  /// so the zoom 1.0 sits at the centre. A drag sets the zoom to 10^position, rounded to two
  /// places.
  /// </summary>
  public class ToolStripZoomSlider : ToolStripControlHost {
    bool mSettingSlider;

    public ToolStripZoomSlider()
      : base(new ValueSliderControl()) {
      Slider.Minimum = -1;
      Slider.Maximum = 1;
      Slider.Value = 0;
      Slider.ValueChanged += new EventHandler(Slider_ValueChanged);
    }

    ValueSliderControl Slider {
      get { return (ValueSliderControl)Control; }
    }

    decimal mMaximum = 10;
    public decimal Maximum {
      get { return mMaximum; }
      set { mMaximum = value; Value = mValue; }
    }

    decimal mMinimum = 0.1m;
    public decimal Minimum {
      get { return mMinimum; }
      set { mMinimum = value; Value = mValue; }
    }

    decimal mValue = 1;
    /// <summary>
    /// The zoom, clamped into [Minimum, Maximum]; every change, from code too, raises
    /// <see cref="ValueChanged"/>.
    /// </summary>
    public decimal Value {
      get { return mValue; }
      set {
        decimal v = Math.Max(mMinimum, Math.Min(mMaximum, value));
        if (mValue != v) {
          mValue = v;
          double position = (v > 0) ? Math.Log10((double)v) : -1;
          mSettingSlider = true;
          Slider.Value = (decimal)Math.Max(-1, Math.Min(1, position));
          mSettingSlider = false;
          if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler ValueChanged;

    void Slider_ValueChanged(object sender, EventArgs e) {
      if (!mSettingSlider) Value = Math.Round((decimal)Math.Pow(10, (double)Slider.Value), 2);
    }
  }
}
