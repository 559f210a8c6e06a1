using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.UI.Controls {
  /// <summary>
  /// A horizontal slider drawn from its shapes: a track line across the middle, then each visible
  /// shape in list order. The first shape is the thumb, which follows <see cref="Value"/>. A
  /// left-button press or drag on the track sets the value, mapped linearly from x.
  /// </summary>
  public class ValueSliderControl : Control {
    readonly ValueSliderShapeCollection mShapes = new ValueSliderShapeCollection();
    readonly ValueSliderShape mThumb;

    public ValueSliderControl() {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
               ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
      mThumb = new ValueSliderShape();
      mThumb.Text1 = "";
      mThumb.Margin = new Padding(4, 7, 4, 7);
      mThumb.BackgroundColor = SystemColors.ControlDarkDark;
      mThumb.Control = this;
      mShapes.Add(mThumb);
      PlaceThumb();
    }

    /// <summary>
    /// The shapes painted on the track, the thumb first.
    /// </summary>
    public ValueSliderShapeCollection Shapes {
      get { return mShapes; }
    }

    decimal mMinimum = 0;
    public decimal Minimum {
      get { return mMinimum; }
      set { mMinimum = value; Value = mValue; PlaceThumb(); }
    }

    decimal mMaximum = 100;
    public decimal Maximum {
      get { return mMaximum; }
      set { mMaximum = value; Value = mValue; PlaceThumb(); }
    }

    decimal mValue = 0;
    /// <summary>
    /// Clamped into [Minimum, Maximum]; every change raises <see cref="ValueChanged"/>.
    /// </summary>
    public decimal Value {
      get { return mValue; }
      set {
        decimal v = Math.Max(mMinimum, Math.Min(mMaximum, value));
        if (mValue != v) {
          mValue = v;
          PlaceThumb();
          if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler ValueChanged;

    /// <summary>
    /// The bounds of a shape: its text size plus margin, at its location measured from the edges
    /// its anchor names.
    /// </summary>
    Rectangle ShapeBounds(ValueSliderShape shape) {
      Size text = String.IsNullOrEmpty(shape.Text1) ? Size.Empty : TextRenderer.MeasureText(shape.Text1, Font);
      Size size = new Size(text.Width + shape.Margin.Horizontal, text.Height + shape.Margin.Vertical);
      int x = shape.Location.X, y = shape.Location.Y;
      if ((shape.Anchor & AnchorStyles.Right) != 0 && (shape.Anchor & AnchorStyles.Left) == 0) x = Width - x - size.Width;
      if ((shape.Anchor & AnchorStyles.Bottom) != 0 && (shape.Anchor & AnchorStyles.Top) == 0) y = Height - y - size.Height;
      return new Rectangle(new Point(x, y), size);
    }

    /// <summary>
    /// The track runs between the centres of the thumb at either end.
    /// </summary>
    int TrackLeft {
      get { return ShapeBounds(mThumb).Width / 2; }
    }

    int TrackRight {
      get { return Math.Max(TrackLeft + 1, Width - ShapeBounds(mThumb).Width / 2); }
    }

    void PlaceThumb() {
      Rectangle thumb = ShapeBounds(mThumb);
      decimal range = mMaximum - mMinimum;
      decimal share = (range > 0) ? (mValue - mMinimum) / range : 0;
      int x = TrackLeft + (int)Math.Round(share * (TrackRight - TrackLeft)) - thumb.Width / 2;
      mThumb.Location = new Point(x, (Height - thumb.Height) / 2);
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      PlaceThumb();
    }

    /// <summary>
    /// A transparent slider takes its parent's colour: Mono paints a transparent control by painting
    /// the parent into it at a wrong offset, so a status bar's labels would show again on the track.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
      if (BackColor.A == 255 || Parent == null) {
        base.OnPaintBackground(e);
        return;
      }
      using (Brush brush = new SolidBrush(Parent.BackColor)) e.Graphics.FillRectangle(brush, ClientRectangle);
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      int y = Height / 2;
      e.Graphics.DrawLine(SystemPens.ControlDark, TrackLeft, y, TrackRight, y);
      foreach (ValueSliderShape shape in mShapes) {
        if (!shape.Visible) continue;
        Rectangle bounds = ShapeBounds(shape);
        if (shape.PaintLevel == ValueSliderPaintLevel.Background) {
          using (Brush brush = new SolidBrush(shape.BackgroundColor)) e.Graphics.FillRectangle(brush, bounds);
        }
        if (!String.IsNullOrEmpty(shape.Text1)) {
          TextRenderer.DrawText(e.Graphics, shape.Text1, Font,
                                new Point(bounds.X + shape.Margin.Left, bounds.Y + shape.Margin.Top), shape.ForeColor);
        }
      }
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
      if (e.Button == MouseButtons.Left) SetValueFromX(e.X);
    }

    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      if (e.Button == MouseButtons.Left) SetValueFromX(e.X);
    }

    void SetValueFromX(int x) {
      decimal share = (decimal)(x - TrackLeft) / (TrackRight - TrackLeft);
      Value = mMinimum + share * (mMaximum - mMinimum);
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        foreach (ValueSliderShape shape in mShapes) shape.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
