using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The player's button bar, drawn in one row: to cut-in, previous clip, frame back, play/stop, frame
	/// forward, next clip, to cut-out and repeat. The cut, clip and repeat buttons show only when their
	/// Show… property is set. With repeat off, playback stops on the last frame before the cut-out.
	/// </summary>
	public class PlayCtrlControl : Control
	{
		private enum Kind { ToCutIn, PrevClip, FrameBack, Play, FrameForward, NextClip, ToCutOut, Repeat }

		private MediaBinComponent mMediaBinService;
		private MediaPlaybackComponent mMediaPlaybackService;
		private MediaPropertyComponent mMediaProperty;
		private bool mShowGotoCutIOButton, mShowPageNavButton, mShowRepeatingButton, mRepeat;
		private int mHot = -1;
		private decimal mLastTime;

		public PlayCtrlControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			ForeColor = Color.FromArgb(32, 32, 32);
		}

		[Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent MediaBinService
		{
			get { return mMediaBinService; }
			set
			{
				if (mMediaBinService != null)
				{
					mMediaBinService.CaretClipChanged -= new EventHandler(Service_Changed);
					mMediaBinService.BinClipsChanged -= new EventHandler(Service_Changed);
				}
				mMediaBinService = value;
				if (mMediaBinService != null)
				{
					mMediaBinService.CaretClipChanged += new EventHandler(Service_Changed);
					mMediaBinService.BinClipsChanged += new EventHandler(Service_Changed);
				}
				Invalidate();
			}
		}

		[Category("Linking"), DefaultValue(typeof(MediaPlaybackComponent), "null")]
		public MediaPlaybackComponent MediaPlaybackService
		{
			get { return mMediaPlaybackService; }
			set
			{
				if (mMediaPlaybackService != null)
				{
					mMediaPlaybackService.PlayingChanged -= new EventHandler(Service_Changed);
					mMediaPlaybackService.PlayStatusChanged -= new EventHandler(Service_Changed);
				}
				mMediaPlaybackService = value;
				if (mMediaPlaybackService != null)
				{
					mMediaPlaybackService.PlayingChanged += new EventHandler(Service_Changed);
					mMediaPlaybackService.PlayStatusChanged += new EventHandler(Service_Changed);
				}
				Invalidate();
			}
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
					mMediaProperty.OnlineChanged -= new EventHandler(Service_Changed);
				}
				mMediaProperty = value;
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaTimeChanged += new EventHandler(MediaProperty_MediaTimeChanged);
					mMediaProperty.OnlineChanged += new EventHandler(Service_Changed);
				}
				Invalidate();
			}
		}

		[DefaultValue(typeof(bool), "false")]
		public bool ShowGotoCutIOButton
		{
			get { return mShowGotoCutIOButton; }
			set { mShowGotoCutIOButton = value; Invalidate(); }
		}

		[DefaultValue(typeof(bool), "false")]
		public bool ShowPageNavButton
		{
			get { return mShowPageNavButton; }
			set { mShowPageNavButton = value; Invalidate(); }
		}

		[DefaultValue(typeof(bool), "false")]
		public bool ShowRepeatingButton
		{
			get { return mShowRepeatingButton; }
			set { mShowRepeatingButton = value; Invalidate(); }
		}

		private bool Online
		{
			get { return mMediaProperty != null && mMediaProperty.Online; }
		}

		private bool Playing
		{
			get { return mMediaPlaybackService != null && mMediaPlaybackService.Playing; }
		}

		/// <summary>
		/// The start of the last frame before the cut-out.
		/// </summary>
		private decimal LastRangeTime
		{
			get { return mMediaProperty.MediaCutOutTime - mMediaProperty.FrameDuration.Rate; }
		}

		private void Service_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Without repeat, playback stops on the range's last frame, or when it has passed it or wrapped to
		/// the cut-in. The playback tick in progress may still move the time, so the last frame is set
		/// once that tick is over.
		/// </summary>
		private void MediaProperty_MediaTimeChanged(object sender, EventArgs e)
		{
			decimal time = mMediaProperty.MediaTime;
			if (!mRepeat && Playing && (time < mLastTime || time >= LastRangeTime))
			{
				mMediaPlaybackService.Stop();
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(delegate { mMediaProperty.MediaTime = Math.Max(mMediaProperty.MediaCutInTime, LastRangeTime); }));
			}
			mLastTime = time;
			Invalidate();
		}

		private List<Kind> Buttons
		{
			get
			{
				List<Kind> kinds = new List<Kind>();
				foreach (Kind kind in Enum.GetValues(typeof(Kind)))
				{
					if ((kind == Kind.ToCutIn || kind == Kind.ToCutOut) && !mShowGotoCutIOButton)
						continue;
					if ((kind == Kind.PrevClip || kind == Kind.NextClip) && !mShowPageNavButton)
						continue;
					if (kind == Kind.Repeat && !mShowRepeatingButton)
						continue;
					kinds.Add(kind);
				}
				return kinds;
			}
		}

		private Rectangle ButtonBounds(int index, int count)
		{
			int w = Math.Min(ClientSize.Height, ClientSize.Width / Math.Max(1, count));
			int x = (ClientSize.Width - w * count) / 2 + index * w;
			return new Rectangle(x, (ClientSize.Height - w) / 2, w, w);
		}

		private bool CanDo(Kind kind)
		{
			switch (kind)
			{
				case Kind.Play:
					return mMediaPlaybackService != null && mMediaPlaybackService.PlaybackPossible;
				case Kind.PrevClip:
					return Online && mMediaBinService != null && mMediaBinService.GetPredOrLastClip() != null;
				case Kind.NextClip:
					return Online && mMediaBinService != null && mMediaBinService.GetNextOrFirstClip() != null;
				default:
					return Online;
			}
		}

		private void Do(Kind kind)
		{
			MediaPropertyComponent p = mMediaProperty;
			switch (kind)
			{
				case Kind.ToCutIn:
					p.MediaTime = p.MediaCutInTime;
					break;
				case Kind.ToCutOut:
					p.MediaTime = Math.Max(p.MediaCutInTime, LastRangeTime);
					break;
				case Kind.FrameBack:
					p.FrameBackward();
					break;
				case Kind.FrameForward:
					p.FrameForward();
					break;
				case Kind.PrevClip:
					mMediaBinService.CaretClip = mMediaBinService.GetPredOrLastClip();
					break;
				case Kind.NextClip:
					mMediaBinService.CaretClip = mMediaBinService.GetNextOrFirstClip();
					break;
				case Kind.Repeat:
					mRepeat = !mRepeat;
					break;
				case Kind.Play:
					if (Playing)
					{
						mMediaPlaybackService.Stop();
						break;
					}
					if (!mRepeat && p != null && p.MediaTime >= LastRangeTime)
						p.MediaTime = p.MediaCutInTime;
					mLastTime = (p != null) ? p.MediaTime : 0;
					mMediaPlaybackService.Play();
					break;
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			List<Kind> kinds = Buttons;
			for (int i = 0; i < kinds.Count; i++)
			{
				Rectangle r = ButtonBounds(i, kinds.Count);
				r.Inflate(-2, -2);
				bool pressed = (kinds[i] == Kind.Repeat && mRepeat) || (kinds[i] == Kind.Play && Playing);
				using (Brush back = new SolidBrush(pressed ? Color.FromArgb(150, 200, 230) : (i == mHot ? Color.FromArgb(225, 235, 245) : Color.FromArgb(200, 200, 200))))
					g.FillEllipse(back, r);
				g.DrawEllipse(Pens.Gray, r);
				using (Brush brush = new SolidBrush(CanDo(kinds[i]) ? ForeColor : Color.Gray))
				using (Pen pen = new Pen(brush, 2))
					DrawGlyph(g, kinds[i], r, brush, pen);
			}
		}

		private void DrawGlyph(Graphics g, Kind kind, Rectangle r, Brush brush, Pen pen)
		{
			float u = r.Width / 6f, cx = r.X + r.Width / 2f, cy = r.Y + r.Height / 2f;
			switch (kind)
			{
				case Kind.Play:
					if (Playing)
						g.FillRectangle(brush, cx - u, cy - u, 2 * u, 2 * u);
					else
						Triangle(g, brush, cx - u * 0.7f, cy, 2 * u, 1);
					break;
				case Kind.FrameBack:
				case Kind.FrameForward:
					int d = (kind == Kind.FrameForward) ? 1 : -1;
					Triangle(g, brush, cx - d * u, cy, 1.5f * u, d);
					g.DrawLine(pen, cx + d * u * 0.8f, cy - u, cx + d * u * 0.8f, cy + u);
					break;
				case Kind.PrevClip:
				case Kind.NextClip:
					int n = (kind == Kind.NextClip) ? 1 : -1;
					Triangle(g, brush, cx - n * 1.3f * u, cy, 1.3f * u, n);
					Triangle(g, brush, cx, cy, 1.3f * u, n);
					break;
				case Kind.ToCutIn:
				case Kind.ToCutOut:
					int c = (kind == Kind.ToCutOut) ? 1 : -1;
					float bx = cx + c * u;
					Triangle(g, brush, cx - c * 1.2f * u, cy, 1.6f * u, c);
					g.DrawLines(pen, new[] { new PointF(bx - c * u * 0.6f, cy - 1.2f * u), new PointF(bx, cy - 1.2f * u), new PointF(bx, cy + 1.2f * u), new PointF(bx - c * u * 0.6f, cy + 1.2f * u) });
					break;
				case Kind.Repeat:
					g.DrawArc(pen, cx - 1.4f * u, cy - 1.2f * u, 2.8f * u, 2.4f * u, 200, 290);
					Triangle(g, brush, cx - 1.4f * u, cy - 0.4f * u, 1.1f * u, 0);
					break;
			}
		}

		/// <summary>
		/// A filled triangle whose base is centred on (x, y) and which points right (1) or left (-1) by the
		/// given length, or down (0) from y.
		/// </summary>
		private static void Triangle(Graphics g, Brush brush, float x, float y, float length, int direction)
		{
			float h = length * 0.6f;
			PointF[] points = (direction == 0)
				? new[] { new PointF(x - h, y - h / 2), new PointF(x + h, y - h / 2), new PointF(x, y + h) }
				: new[] { new PointF(x, y - h), new PointF(x, y + h), new PointF(x + direction * length, y) };
			g.FillPolygon(brush, points);
		}

		private int HitTest(Point location)
		{
			List<Kind> kinds = Buttons;
			for (int i = 0; i < kinds.Count; i++)
			{
				if (ButtonBounds(i, kinds.Count).Contains(location))
					return i;
			}
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int hot = HitTest(e.Location);
			if (hot != mHot)
			{
				mHot = hot;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mHot = -1;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int index = HitTest(e.Location);
			if (e.Button == MouseButtons.Left && index >= 0)
			{
				Kind kind = Buttons[index];
				if (CanDo(kind))
					Do(kind);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MediaBinService = null;
				MediaPlaybackService = null;
				MediaProperty = null;
			}
			base.Dispose(disposing);
		}
	}
}
