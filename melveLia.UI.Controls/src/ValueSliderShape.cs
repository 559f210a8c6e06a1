/*
 * Holds the look and placement settings of one shape drawn by a ValueSliderControl: paint level,
 * location, colors, text, margin, anchor and visibility. Each property setter stores a new value
 * only when it differs from the current one, then calls Invalidate so the owning control repaints.
 * The Control reference is the only link to a control; while it is null, settings still change but
 * nothing repaints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.UI.Controls {

  /// <summary>
  /// Values for PaintLevel; a new shape starts at Background.
  /// </summary>
  public enum ValueSliderPaintLevel {
    None,
    Background
  };

  #region  Shape
  public class ValueSliderShape : IDisposable {
    ValueSliderPaintLevel mPaintLevel = ValueSliderPaintLevel.Background;
    /// <summary>
    /// DefaultValue tells the Windows Forms designer which value counts as unchanged, so it must
    /// match the field initializer above, here Background.
    /// </summary>
    [DefaultValue(typeof(ValueSliderPaintLevel), "Background")]
    [Category("Behavior")]
    [Browsable(true)]
    public ValueSliderPaintLevel PaintLevel {
      get { return mPaintLevel; }
      set {
        // The equality check means that assigning the value already held causes no repaint.
        if (mPaintLevel != value) {
          mPaintLevel = value; Invalidate(); 
        }
      }
    }

    Point mLocation = new Point(0, 0);
    [DefaultValue(typeof(Point), "0;0")]
    [Browsable(true)]
    [Category("Behavior")]
    public Point Location {
      get { return mLocation; }
      set {
        if (mLocation != value) {
          mLocation = value; Invalidate(); 
        }
      }
    }
    Color mBackgroundColor = Color.Black;
    [DefaultValue(typeof(Color), "Black")]
    [Browsable(true)]
    [Category("Behavior")]
    public Color BackgroundColor {
      get { return mBackgroundColor; }
      set {
        if (mBackgroundColor != value) {
          mBackgroundColor = value; Invalidate(); 
        }
      }
    }
    Color mForeColor = Color.White;
    [DefaultValue(typeof(Color), "White")]
    [Browsable(true)]
    [Category("Behavior")]
    public Color ForeColor {
      get { return mForeColor; }
      set {
        if (mForeColor != value) {
          mForeColor = value; Invalidate(); 
        }
      }
    }
    /// <summary>
    /// Invalidate does nothing while this is null.
    /// </summary>
    public ValueSliderControl Control { get; set; }
    string mText1;
    [Category("Behavior")]
    [DefaultValue(typeof(string), "")]
    [Browsable(true)]
    public string Text1 {
      get { return mText1; }
      set {
        if (mText1 != value) {
          mText1 = value; Invalidate(); 
        }
      }
    }
    Padding mMargin = new Padding(2);
    [DefaultValue(typeof(Padding), "2, 2, 2, 2")]
    [Category("Behavior")]
    [Browsable(true)]
    public Padding Margin {
      get { return mMargin; }
      set {
        if (mMargin != value) {
          mMargin = value; Invalidate(); 
        }
      }
    }
    AnchorStyles mAnchor = AnchorStyles.Top | AnchorStyles.Left;
    [Category("Behavior")]
    public AnchorStyles Anchor {
      get { return mAnchor; }
      set {
        if (mAnchor != value) {
          mAnchor = value; Invalidate();
        }
      }
    }
    bool mVisible = true;
    [DefaultValue(typeof(bool), "true")]
    [Browsable(true)]
    [Category("Behavior")]
    public bool Visible {
      get { return mVisible; }
      set {
        if (mVisible != value) {
          mVisible = value; Invalidate();
        }
      }
    }

    /// <summary>
    /// Only drops the control reference; later property changes are still stored but no longer
    /// trigger a repaint.
    /// </summary>
    public void Dispose() {
      Control = null;
    }
    /// <summary>
    /// Repaints the whole owning control, not just the area this shape covers.
    /// </summary>
    public void Invalidate() {
      if (Control != null) Control.Invalidate();
    }
  }
  #endregion

}
