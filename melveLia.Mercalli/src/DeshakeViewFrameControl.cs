using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The viewer of the caret clip: the media form controls' <see cref="FrameViewControl"/>, joined to the
	/// media of <see cref="Service"/>, shows each frame as <see cref="MercalliMediaServiceComponent.RenderView"/> makes it
	/// (result, source or a split view, turned, with badges). <see cref="DisplayScale"/> zooms the picture
	/// (1 fits it into the viewer; above 1 it scrolls, with <see cref="ScrollEnlargement"/> room around it); the
	/// mouse wheel zooms as well. Controls added to <see cref="OverlayControls"/> dock to an edge of the viewer.
	/// </summary>
	public class DeshakeViewFrameControl : UserControl, ISupportInitialize, IMessageFilter
	{
		private readonly FrameViewControl mFrameView = new FrameViewControl();
		private readonly Panel mView = new Panel();
		private MercalliMediaServiceComponent mService;
		private bool mInitialized = true, mBound;
		private double mDisplayScale = 1, mLoad = -1;
		private Padding mScrollEnlargement;

		public DeshakeViewFrameControl()
		{
			BackColor = Color.Black;
			mView.Dock = DockStyle.Fill;
			mView.AutoScroll = true;
			mView.Resize += delegate { UpdateLayout(); };
			mFrameView.Dock = DockStyle.Fill;
			mFrameView.BorderSize = 0;
			mFrameView.BackColor = Color.Black;
			mFrameView.FrameToBitmap = FrameToBitmap;
			mFrameView.DrawBitmap = DrawBitmap;
			mFrameView.Click += delegate { OnClick(EventArgs.Empty); };
			mView.Controls.Add(mFrameView);
			Controls.Add(mView);
		}

		void ISupportInitialize.BeginInit()
		{
			mInitialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			mInitialized = true;
			Bind(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Bind(false);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Raised when <see cref="DisplayScale"/> changes, by code or by the mouse wheel.
		/// </summary>
		public event EventHandler DisplayScaleChanged;

		/// <summary>
		/// The stabilisation service: its media and time are shown, its view settings drawn.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				Bind(false);
				mService = value;
				if (mInitialized)
					Bind(true);
			}
		}

		/// <summary>
		/// Takes the media files dropped on the view.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent MediaBinService
		{
			get { return mFrameView.MediaBinService; }
			set { mFrameView.MediaBinService = value; }
		}

		/// <summary>
		/// The playback; each start of it starts a new measure for <see cref="CreatePlayingPerformanceImage"/>.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaPlaybackComponent), "null")]
		public MediaPlaybackComponent MediaPlayback { get; set; }

		/// <summary>
		/// The inner frame view.
		/// </summary>
		[Browsable(false)]
		public FrameViewControl FrameView
		{
			get { return mFrameView; }
		}

		/// <summary>
		/// Bands laid on the viewer; each docks to its edge, the picture takes the rest.
		/// </summary>
		[Browsable(false)]
		public Control.ControlCollection OverlayControls
		{
			get { return Controls; }
		}

		/// <summary>
		/// Zoom of the picture, 0.1 to 10; 1 fits the picture into the viewer.
		/// </summary>
		[DefaultValue(typeof(double), "1")]
		public double DisplayScale
		{
			get { return mDisplayScale; }
			set
			{
				value = Math.Max(0.1, Math.Min(10, value));
				if (mDisplayScale != value)
				{
					mDisplayScale = value;
					UpdateLayout();
					if (DisplayScaleChanged != null)
						DisplayScaleChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Room around a zoomed picture into which it can be scrolled.
		/// </summary>
		public Padding ScrollEnlargement
		{
			get { return mScrollEnlargement; }
			set
			{
				mScrollEnlargement = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// Playback statistics drawn over the picture (<see cref="FrameViewControl.PlayDetailsViewVisible"/>).
		/// </summary>
		[DefaultValue(typeof(bool), "false")]
		public bool PlayDetailsViewVisible
		{
			get { return mFrameView.PlayDetailsViewVisible; }
			set { mFrameView.PlayDetailsViewVisible = value; }
		}

		/// <summary>
		/// A sign of the playback speed: green while reading and drawing a frame takes less than a frame's
		/// duration, red when it takes longer and frames are dropped, grey before a frame was played; the bar
		/// shows the share of the time used.
		/// </summary>
		public Image CreatePlayingPerformanceImage(Size size)
		{
			Bitmap image = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(image))
			using (Brush brush = new SolidBrush(mLoad < 0 ? Color.Gray : mLoad < 1 ? Color.LimeGreen : Color.Red))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				g.FillEllipse(brush, 0, 0, size.Width - 1, size.Height - 1);
				int bar = (int)(Math.Max(0, Math.Min(1, mLoad)) * (size.Width - 4));
				g.FillRectangle(Brushes.White, 2, size.Height / 2 - 1, bar, 2);
			}
			return image;
		}

		private void Bind(bool on)
		{
			if (mService == null || mBound == on)
				return;
			mBound = on;
			EventHandler redraw = Service_Redraw;
			if (on)
			{
				mFrameView.MediaProperty = mService.MediaProperty;
				mFrameView.MediaService = mService.MediaService;
				mService.SettingsChanged += redraw;
				mService.SplitscreenModeChanged += redraw;
				mService.ZAxisRotationOffsetChanged += redraw;
				mService.ProcessingRenderEnabledChanged += redraw;
				mService.AnalyzingChanged += redraw;
				mService.VideoFormatTextChanged += redraw;
				if (MediaPlayback != null)
					MediaPlayback.PlayingChanged += Playback_PlayingChanged;
			}
			else
			{
				mService.SettingsChanged -= redraw;
				mService.SplitscreenModeChanged -= redraw;
				mService.ZAxisRotationOffsetChanged -= redraw;
				mService.ProcessingRenderEnabledChanged -= redraw;
				mService.AnalyzingChanged -= redraw;
				mService.VideoFormatTextChanged -= redraw;
				if (MediaPlayback != null)
					MediaPlayback.PlayingChanged -= Playback_PlayingChanged;
				mFrameView.MediaProperty = null;
				mFrameView.MediaService = null;
			}
			UpdateLayout();
		}

		private void Service_Redraw(object sender, EventArgs e)
		{
			UpdateLayout();
			mFrameView.Invalidate();
		}

		private void Playback_PlayingChanged(object sender, EventArgs e)
		{
			if (MediaPlayback.Playing)
				mLoad = -1;
		}

		/// <summary>
		/// The frame as the service renders it; times reading and rendering against the frame duration.
		/// </summary>
		private Bitmap FrameToBitmap(ISuperVidFrame frame)
		{
			double start = Performence.PerformanceTime();
			using (Bitmap source = frame.CreateBitmap(mFrameView.DisplayFieldType))
			{
				Bitmap view = (mService != null) ? mService.RenderView(source, mService.CurrentFrame) : new Bitmap(source);
				if (mService != null && mService.MediaProperty != null && mService.MediaProperty.Playing)
				{
					double load = (mFrameView.RenderFrameTime + Performence.PerformanceTime() - start) * mService.MediaProperty.FrameRate.RateDouble;
					mLoad = (mLoad < 0) ? load : (mLoad * 3 + load) / 4;
				}
				return view;
			}
		}

		private void DrawBitmap(FrameViewControl.DrawBitmapParam view)
		{
			Size picture = PictureSize;
			Size client = mFrameView.ClientSize;
			view.G.DrawImage(view.Bitmap, (client.Width - picture.Width) / 2, (client.Height - picture.Height) / 2, picture.Width, picture.Height);
		}

		/// <summary>
		/// The frame with square pixels, fitted into the viewer and scaled by <see cref="DisplayScale"/>; empty
		/// without media.
		/// </summary>
		private Size PictureSize
		{
			get
			{
				ISuperMedia media = (mService != null && mService.MediaService != null) ? mService.MediaService.Media : null;
				if (media == null || media.VideoStreamInf == null)
					return Size.Empty;
				VideoStreamInfo info = media.VideoStreamInf;
				double width = info.Size.Width, height = info.Size.Height;
				if (info.PixelAspectRatio.Num > 0 && info.PixelAspectRatio.Den > 0)
					width *= info.PixelAspectRatio.RateDouble;
				double fit = Math.Min(mView.Width / width, mView.Height / height) * mDisplayScale;
				return new Size(Math.Max(1, (int)(width * fit)), Math.Max(1, (int)(height * fit)));
			}
		}

		/// <summary>
		/// Sizes the frame view: the viewer's size, or the zoomed picture with its room when that is larger;
		/// the scroll position keeps the centre of the view.
		/// </summary>
		private void UpdateLayout()
		{
			Size picture = PictureSize;
			Size content = new Size(picture.Width + mScrollEnlargement.Horizontal, picture.Height + mScrollEnlargement.Vertical);
			if (picture.IsEmpty || (content.Width <= mView.Width && content.Height <= mView.Height))
			{
				mFrameView.Dock = DockStyle.Fill;
				return;
			}
			Size client = mView.ClientSize;
			Point scroll = mView.AutoScrollPosition;
			Size old = mFrameView.Size;
			double centreX = (client.Width / 2.0 - scroll.X) / Math.Max(1, old.Width), centreY = (client.Height / 2.0 - scroll.Y) / Math.Max(1, old.Height);
			mFrameView.Dock = DockStyle.None;
			mFrameView.Size = new Size(Math.Max(client.Width, content.Width), Math.Max(client.Height, content.Height));
			mView.AutoScrollPosition = new Point((int)(centreX * mFrameView.Width - client.Width / 2.0), (int)(centreY * mFrameView.Height - client.Height / 2.0));
			mFrameView.Invalidate();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.AddMessageFilter(this);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.RemoveMessageFilter(this);
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// The wheel over the picture zooms it by a quarter per notch, whichever control of the viewer's window
		/// has the focus.
		/// </summary>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			const int WM_MOUSEWHEEL = 0x020A;
			Control target = (m.Msg == WM_MOUSEWHEEL) ? Control.FromChildHandle(m.HWnd) : null;
			if (target == null || target.FindForm() != FindForm() || !Visible || !mView.RectangleToScreen(mView.ClientRectangle).Contains(Cursor.Position))
				return false;
			DisplayScale = mDisplayScale * Math.Pow(1.25, (short)((long)m.WParam >> 16) / 120.0);
			return true;
		}
	}
}
