using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The time ruler above the chart: ticks over the visible page and a needle at the media time. The page
	/// starts at <see cref="DisplayStartTime"/> and shows the duration divided by <see cref="NoniusScale"/>
	/// between the left and right <see cref="Control.Padding"/>. A click or drag sets the media time; each
	/// change of it redraws the ruler and <see cref="FriendControl"/>.
	/// </summary>
	public class TimeRulerControl : Control, ISupportInitialize
	{
		private static readonly double[] Steps = { 0.1, 0.2, 0.5, 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600 };
		private MediaPropertyComponent mMediaProperty;
		private double mNoniusScale = 1, mDisplayStartTime;

		public TimeRulerControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.FromArgb(64, 64, 64);
			ForeColor = Color.Silver;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			Invalidate();
		}

		[Category("Linking"), DefaultValue(typeof(MediaPropertyComponent), "null")]
		public MediaPropertyComponent MediaProperty
		{
			get { return mMediaProperty; }
			set
			{
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaTimeChanged -= new EventHandler(MediaProperty_MediaTimeChanged);
					mMediaProperty.MediaChanged -= new EventHandler(MediaProperty_MediaChanged);
				}
				mMediaProperty = value;
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaTimeChanged += new EventHandler(MediaProperty_MediaTimeChanged);
					mMediaProperty.MediaChanged += new EventHandler(MediaProperty_MediaChanged);
				}
				Invalidate();
			}
		}

		/// <summary>
		/// The control drawn against the same time axis, redrawn with the needle.
		/// </summary>
		[DefaultValue(typeof(Control), "null")]
		public Control FriendControl { get; set; }

		/// <summary>
		/// The frame drawn while the ruler has the focus.
		/// </summary>
		public Color BorderColorFocused { get; set; } = Color.Black;

		/// <summary>
		/// Shift of the needle's knob from the top of the needle.
		/// </summary>
		public Point NeedleKnobOffset { get; set; }

		/// <summary>
		/// Zoom of the time axis: the page shows the duration divided by it (at least 1).
		/// </summary>
		[DefaultValue(typeof(double), "1")]
		public double NoniusScale
		{
			get { return mNoniusScale; }
			set { mNoniusScale = Math.Max(1, value); Invalidate(); }
		}

		/// <summary>
		/// The time at the left end of the page, in seconds.
		/// </summary>
		[DefaultValue(typeof(double), "0")]
		public double DisplayStartTime
		{
			get { return mDisplayStartTime; }
			set { mDisplayStartTime = value; Invalidate(); }
		}

		private bool Online
		{
			get { return mMediaProperty != null && mMediaProperty.Online && mMediaProperty.MediaDuration > 0; }
		}

		private double PageTime
		{
			get { return (double)mMediaProperty.MediaDuration / mNoniusScale; }
		}

		private int AxisWidth
		{
			get { return Math.Max(1, ClientSize.Width - Padding.Horizontal); }
		}

		private float XOf(double time)
		{
			return Padding.Left + (float)((time - mDisplayStartTime) / PageTime * AxisWidth);
		}

		private void MediaProperty_MediaTimeChanged(object sender, EventArgs e)
		{
			Invalidate();
			if (FriendControl != null)
				FriendControl.Invalidate();
		}

		private void MediaProperty_MediaChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private static string TickText(double time, double step)
		{
			TimeSpan t = TimeSpan.FromSeconds(Math.Round(time, 1));
			string s = (step < 1) ? (t.Seconds + t.Milliseconds / 1000.0).ToString("00.0") : t.Seconds.ToString("00");
			return (t.Hours > 0 ? t.Hours + ":" + t.Minutes.ToString("00") : t.Minutes.ToString()) + ":" + s;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color color = Online ? ForeColor : SystemColors.GrayText;
			if (Focused)
				using (Pen pen = new Pen(BorderColorFocused))
					g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			if (!Online)
				return;
			double page = PageTime, step = Steps[Steps.Length - 1];
			foreach (double s in Steps)
			{
				if (s / page * AxisWidth >= 70)
				{
					step = s;
					break;
				}
			}
			int bottom = ClientSize.Height - 1;
			using (Pen pen = new Pen(color))
			using (Brush brush = new SolidBrush(color))
			{
				g.DrawLine(pen, Padding.Left, bottom, ClientSize.Width - Padding.Right, bottom);
				for (double t = Math.Floor(mDisplayStartTime / step) * step; t <= mDisplayStartTime + page; t += step / 2)
				{
					float x = XOf(t);
					if (x < Padding.Left)
						continue;
					bool major = Math.Abs(Math.IEEERemainder(t, step)) < step / 4;
					g.DrawLine(pen, x, bottom, x, major ? Padding.Top + 10 : bottom - 4);
					if (major)
						g.DrawString(TickText(t, step), Font, brush, x + 2, Padding.Top - 2);
				}
			}
			float needle = XOf((double)mMediaProperty.MediaTime);
			float knobX = needle + NeedleKnobOffset.X, knobY = Padding.Top + NeedleKnobOffset.Y;
			g.DrawLine(Pens.Red, needle, knobY, needle, bottom);
			g.FillPolygon(Brushes.Red, new[] { new PointF(knobX - 5, knobY), new PointF(knobX + 5, knobY), new PointF(knobX, knobY + 6) });
		}

		private void Seek(int x)
		{
			if (!Online)
				return;
			double time = mDisplayStartTime + (double)(x - Padding.Left) / AxisWidth * PageTime;
			mMediaProperty.MediaTime = Math.Max(0, Math.Min(mMediaProperty.MediaLastTimeCode.Time, (decimal)time));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button == MouseButtons.Left)
				Seek(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				Seek(e.X);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				MediaProperty = null;
			base.Dispose(disposing);
		}
	}
}
