/*
 * Draws the caret clip's analysis and correction as line series, or a status text when there is
 * nothing to draw. Bind attaches one handler to the service's events and to its media property's
 * time event, and each event recomputes Enabled and repaints. Between BeginInit and EndInit no
 * binding happens, so a Service set during designer setup is bound once, at EndInit. OnPaint asks
 * GetSeries for the values of Chart, scales them to a range that always includes zero, maps time
 * to x through NoniusOffset and the page length, then draws a zero line, the series, a legend and
 * the media-time needle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The chart under the viewer: the series that <see cref="Chart"/> names, of the caret clip's analysis,
	/// over the page of the time axis that starts at <see cref="NoniusOffset"/> and shows the duration divided
	/// by <see cref="NoniusScale"/> (as the time ruler above it), with a needle at the media time. Without an
	/// analysis it is disabled and says why.
	/// </summary>
	public class PathologyChartControl : Control, ISupportInitialize
	{
		/// <summary>
		/// Raw series use the first pair of colours and smoothed ones the second; each legend name
		/// is drawn in its series' colour.
		/// </summary>
		private static readonly Color RawX = Color.DarkOrange, RawY = Color.DeepSkyBlue, SmoothX = Color.Gold, SmoothY = Color.PaleGreen;
		private MercalliMediaServiceComponent mService;
		private MediaPropertyComponent mProperty;
		private PathologyChartType mChart;
		private Padding mChartPadding = new Padding(8, 1, 8, 8);
		private Font mStatusFont;
		private double mNoniusScale = 1, mNoniusOffset;
		/// <summary>
		/// mBound records whether the handlers are attached, so Bind neither attaches twice nor
		/// detaches what was never attached.
		/// </summary>
		private bool mInitialized = true, mBound;

		public PathologyChartControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.FromArgb(64, 64, 64);
			ForeColor = Color.Silver;
			Enabled = false;
		}

		void ISupportInitialize.BeginInit()
		{
			mInitialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			mInitialized = true;
			// Bindings skipped by the Service setter during initialisation are made here.
			Bind(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Bind(false);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Raised when <see cref="Chart"/> changes (the selector follows it).
		/// </summary>
		internal event EventHandler ChartChanged;

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				// The old service is unbound before it is replaced, so its events stop reaching
				// this control; if no service was set, Bind returns at once.
				Bind(false);
				mService = value;
				if (mInitialized)
					Bind(true);
			}
		}

		/// <summary>
		/// The series drawn.
		/// </summary>
		[DefaultValue(typeof(PathologyChartType), "Pathology")]
		public PathologyChartType Chart
		{
			get { return mChart; }
			set
			{
				if (mChart != value)
				{
					mChart = value;
					Invalidate();
					if (ChartChanged != null)
						ChartChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Space between the control's edges and the plot.
		/// </summary>
		public Padding ChartPadding
		{
			get { return mChartPadding; }
			set { mChartPadding = value; Invalidate(); }
		}

		/// <summary>
		/// Font of the text shown instead of a chart; null takes <see cref="Control.Font"/>.
		/// </summary>
		[DefaultValue(typeof(Font), "null")]
		public Font StatusFont
		{
			get { return mStatusFont; }
			set { mStatusFont = value; Invalidate(); }
		}

		/// <summary>
		/// Zoom of the time axis: the page shows the duration divided by it (at least 1).
		/// </summary>
		[DefaultValue(typeof(double), "1")]
		public double NoniusScale
		{
			get { return mNoniusScale; }
			// Clamped so that a page is never longer than the duration; for example 0.5 becomes 1,
			// and 0 cannot reach the division that computes the page length.
			set { mNoniusScale = Math.Max(1, value); Invalidate(); }
		}

		/// <summary>
		/// The time at the left end of the page, in seconds.
		/// </summary>
		[DefaultValue(typeof(double), "0")]
		public double NoniusOffset
		{
			get { return mNoniusOffset; }
			set { mNoniusOffset = value; Invalidate(); }
		}

		private void Bind(bool on)
		{
			if (mService == null || mBound == on)
				return;
			mBound = on;
			// One delegate serves every event; removing an equal delegate (same target and method)
			// undoes each subscription.
			EventHandler changed = Service_Changed;
			if (on)
			{
				// The property is kept so that unbinding removes the handler from the same object
				// it was added to.
				mProperty = mService.MediaProperty;
				if (mProperty != null)
					mProperty.MediaTimeChanged += changed;
				mService.SettingsChanged += changed;
				mService.ProcessingEnabledChanged += changed;
				mService.ProcessingRenderEnabledChanged += changed;
				mService.AnalyzingChanged += changed;
				mService.AnalyzingProgressChanged += changed;
			}
			else
			{
				if (mProperty != null)
					mProperty.MediaTimeChanged -= changed;
				mService.SettingsChanged -= changed;
				mService.ProcessingEnabledChanged -= changed;
				mService.ProcessingRenderEnabledChanged -= changed;
				mService.AnalyzingChanged -= changed;
				mService.AnalyzingProgressChanged -= changed;
				mProperty = null;
			}
			// Runs after both binding and unbinding, so Enabled and the picture follow the new
			// state.
			Service_Changed(this, EventArgs.Empty);
		}

		private void Service_Changed(object sender, EventArgs e)
		{
			// mBound is tested first, so mService is not read when nothing is bound.
			Enabled = mBound && mService.ProcessingRenderEnabled;
			Invalidate();
		}

		private struct Series
		{
			public string Name;
			public Color Color;
			public float[] Values;

			public Series(string name, Color color, float[] values)
			{
				Name = name;
				Color = color;
				Values = values;
			}

			/// <summary>
			/// Builds one value per motion sample by passing each sample through the selector.
			/// </summary>
			public Series(string name, Color color, DeshakeMotion[] motion, Func<DeshakeMotion, float> value)
				: this(name, color, Array.ConvertAll(motion, m => value(m)))
			{
			}
		}

		/// <summary>
		/// The series of <see cref="Chart"/> and their unit.
		/// </summary>
		private List<Series> GetSeries(DeshakeAnalysis a, DeshakeCorrection c, out string unit)
		{
			// Radians to degrees: 0.01 rad becomes about 0.573°.
			const float degrees = (float)(180 / Math.PI);
			List<Series> list = new List<Series>();
			unit = "px";
			switch (mChart)
			{
				case PathologyChartType.Pathology:
					list.Add(new Series("X", RawX, a.Motion, m => m.Dx));
					list.Add(new Series("Y", RawY, a.Motion, m => m.Dy));
					break;
				case PathologyChartType.RotZ:
					unit = "°";
					list.Add(new Series("Roll", RawX, a.Path, m => m.RotZ * degrees));
					list.Add(new Series("Smoothed", SmoothX, c.Smoothed, m => m.RotZ * degrees));
					break;
				case PathologyChartType.Transl:
					list.Add(new Series("X", RawX, a.Path, m => m.Dx));
					list.Add(new Series("Y", RawY, a.Path, m => m.Dy));
					list.Add(new Series("X smoothed", SmoothX, c.Smoothed, m => m.Dx));
					list.Add(new Series("Y smoothed", SmoothY, c.Smoothed, m => m.Dy));
					break;
				case PathologyChartType.TranslZ:
					unit = "%";
					list.Add(new Series("Scale", RawX, a.Path, m => (m.Scale - 1) * 100));
					list.Add(new Series("Smoothed", SmoothX, c.Smoothed, m => (m.Scale - 1) * 100));
					break;
				case PathologyChartType.RotXY:
					list.Add(new Series("Pan", RawX, c.Correction, m => m.Dx));
					list.Add(new Series("Tilt", RawY, c.Correction, m => m.Dy));
					break;
				case PathologyChartType.Cmos:
					list.Add(new Series("Skew", RawX, a.Path, m => m.Skew));
					list.Add(new Series("Smoothed", SmoothX, c.Smoothed, m => m.Skew));
					break;
				default:
					// Zoom factors become percentages above 1: a factor of 1.05 gives 5 %.
					unit = "%";
					list.Add(new Series("Zoom", SmoothY, Array.ConvertAll(c.Zoom, z => (z - 1) * 100)));
					break;
			}
			return list;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle plot = new Rectangle(mChartPadding.Left, mChartPadding.Top, Math.Max(1, Width - mChartPadding.Horizontal), Math.Max(1, Height - mChartPadding.Vertical));
			using (Brush back = new SolidBrush(Color.FromArgb(32, 32, 32)))
				g.FillRectangle(back, plot);
			DeshakeAnalysis analysis = mBound ? mService.Analysis : null;
			// Checked in order: no service or no processing gives "No video", a running analysis
			// shows its progress (0.42 gives "Analyzing... 42 %"), and a missing analysis gives
			// "Not analyzed".
			string status = (!mBound || !mService.ProcessingEnabled) ? "No video" :
							mService.Analyzing ? String.Format("Analyzing... {0:0} %", 100 * mService.AnalyzingProgress) :
							(analysis == null) ? "Not analyzed" : null;
			if (status != null)
			{
				TextRenderer.DrawText(g, status, mStatusFont ?? Font, plot, Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				return;
			}
			string unit;
			List<Series> series = GetSeries(analysis, mService.Correction, out unit);
			// Both bounds start at 0, so the range always contains zero and the zero line stays
			// inside the plot.
			float min = 0, max = 0;
			foreach (Series s in series)
			{
				foreach (float v in s.Values)
				{
					min = Math.Min(min, v);
					max = Math.Max(max, v);
				}
			}
			// A flat chart, for example all values 0, is widened to -1..1, so the division in yOf
			// is never by zero.
			if (max - min < 0.01f)
			{
				min -= 1;
				max += 1;
			}
			double duration = (mProperty != null) ? (double)mProperty.MediaDuration : 0;
			// The page is the media duration divided by the zoom, or the analysed length if the
			// duration is unknown. For example, 300 frames at 25 fps with a zoom of 2 gives a 6 s
			// page.
			double page = ((duration > 0) ? duration : analysis.FrameCount / analysis.FrameRate) / mNoniusScale;
			Func<double, float> xOf = t => plot.Left + (float)((t - mNoniusOffset) / page * plot.Width);
			// The minimum is drawn 2 px above the bottom and the maximum 2 px below the top.
			Func<float, float> yOf = v => plot.Bottom - 2 - (v - min) / (max - min) * (plot.Height - 4);

			g.SetClip(plot);
			g.DrawLine(Pens.DimGray, plot.Left, yOf(0), plot.Right, yOf(0));
			foreach (Series s in series)
			{
				PointF[] points = new PointF[s.Values.Length];
				for (int i = 0; i < points.Length; i++)
					points[i] = new PointF(xOf((analysis.FirstFrame + i) / analysis.FrameRate), yOf(s.Values[i]));
				using (Pen pen = new Pen(s.Color))
				{
					// DrawLines needs at least two points, so a single sample draws nothing.
					if (points.Length > 1)
						g.DrawLines(pen, points);
				}
			}
			// The range label is added as a series with no values. The legend loop then draws it
			// last, in ForeColor, and it is never plotted because plotting is already done.
			series.Add(new Series(String.Format("{0:0.0} .. {1:0.0} {2}", min, max, unit), ForeColor, new float[0]));
			int x = plot.Left + 2;
			foreach (Series s in series)
			{
				Size text = TextRenderer.MeasureText(s.Name, Font);
				using (Brush back = new SolidBrush(Color.FromArgb(32, 32, 32)))
					g.FillRectangle(back, x, plot.Top, text.Width + 6, text.Height);
				TextRenderer.DrawText(g, s.Name, Font, new Point(x, plot.Top), s.Color);
				// Legend entries are laid out left to right, each 6 px wider than its text, on a
				// dark backing so that they stay readable over the lines.
				x += text.Width + 6;
			}
			if (mProperty != null)
			{
				// The needle uses the same time mapping as the series, so a media time outside the
				// page is cut off by the clip.
				float needle = xOf((double)mProperty.MediaTime);
				g.DrawLine(Pens.Red, needle, plot.Top, needle, plot.Bottom);
			}
			g.ResetClip();
		}
	}
}
