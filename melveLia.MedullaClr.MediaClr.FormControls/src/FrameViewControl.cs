/*
 * Shows one video frame of the linked media at the current media time and plays the media back on
 * two worker threads. When not playing, either the 50 ms refreshTimer (asynchronous mode) or the
 * paint handler (synchronous mode) reads the frame at CurrentTimeCode, turns it into a bitmap and
 * draws it fitted, aspect-corrected and bordered into the client area; overlay text, error text or
 * a "no media" message replaces the frame when set. During playback a render thread decodes frames
 * ahead into the shared PlayFrames list, and a trigger thread picks the frame nearest to a
 * clock-derived time code, waits until it is due and blits it straight to the window's device
 * context. Both threads share PlayFrames and DelPlayFrames under lock(this), and frames no longer
 * wanted are handed to the render thread for disposal. Editors in the Editors collection are
 * painted over the frame and receive input, the last-added editor first.
 */
namespace melveLia.MedullaClr.MediaClr.FormControls
{
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;
	
	public class FrameViewControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// The three styles make WinForms do all painting in OnPaint, repaint on resize and
		/// double-buffer that painting; the trigger thread's drawing uses its own Graphics from
		/// CreateGraphics and so does not go through this buffer.
		/// </summary>
		public FrameViewControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			
			InitializeComponent();
			
			// Starts with a frame step of 1 and zeroed render and display averages before any
			// media is set.
			ResetPlaybackParms();
			
			// Any change to the editors repaints the control, and removing the focused editor
			// clears the focus.
			mEditors.Modifiled += new EventHandler(Editors_Modifiled);
			mEditors.ItemRemoved += new ContainerCollectionItemHandler<EditorBase>(Editors_ItemRemoved);
		}
		
		/// <summary>
		/// PrvDispose runs before components is disposed, so refreshTimer still exists when
		/// StopPlayThread restarts it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				this.PrvDispose();

			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Disposing is set first, so the property setters below skip their invalidate and refresh
		/// calls. Clearing Playing makes both playback loops leave, and StopPlayThread then waits
		/// up to one second per thread.
		/// </summary>
		private void PrvDispose()
		{
			Disposing = true;
			Playing = false;
			StopPlayThread();
			ClearPlayFrames();
			
			mEditors.Modifiled -= new EventHandler(Editors_Modifiled);
			mEditors.ItemRemoved -= new ContainerCollectionItemHandler<EditorBase>(Editors_ItemRemoved);
			mEditors.Clear();
			
			if(Media != null) {
				// The media is closed here only when it was made by CreateMedia or when AutoMedia
				// is off; otherwise the Media = null further down drops the reference through the
				// setter, which closes it only when AutoCloseMedia is on.
				if(CreateMedia != null || !AutoMedia) {
					Media.Close();
					Media = null;
				}
			}
			
			// Nulling MediaService and MediaProperty through their setters unhooks this control's
			// event handlers; because Disposing is already set, the MediaService setter does not
			// reload media.
			MediaService = null;
			MediaProperty = null;
			MediaBinService = null;
			// The FrameBitmap setter disposes the held bitmap and the DisplayFrame setter closes
			// the held frame.
			FrameBitmap = null;
			DisplayFrame = null;
			Media = null;
			// Clearing the delegates and the event drops the references to callers' code.
			FrameToBitmap = null;
			GetFrame = null;
			DrawBitmap = null;
			CreateMedia = null;
			RenderFrameTimeChanged = null;
		}
		
		/// <summary>
		/// Owns refreshTimer, so disposing components also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer refreshTimer;
		
		/// <summary>
		/// The timer starts enabled at 50 ms, so asynchronous refresh is on by default; AllowDrop
		/// with the two drag handlers lets files or values be dropped onto the view.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			
			// refreshTimer
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 50;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
						
			// this
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = Color.FromArgb(64, 64, 64);
			this.ForeColor = Color.White;
			this.Name = "FrameViewControl";
			this.DragOver += new DragEventHandler(View_DragOver);
			this.DragDrop += new DragEventHandler(View_DragDrop);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// While Initialized is false, the setters skip invalidation and the RenderFrameTimeChanged
		/// event, and the PlayingChanged and MediaTimeChanged handlers do nothing.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			Initialized = false;
		}
		
		void ISupportInitialize.EndInit()
		{
			Initialized = true;
		}
		
		/// <summary>
		/// True by default, so a control created in code without BeginInit and EndInit works at
		/// once.
		/// </summary>
		private bool Initialized = true;
		private EditorCollection mEditors = new EditorCollection();
		
		/// <summary>
		/// Upper bound on decoded frames buffered ahead; StartPlayThreadIfGood sets it between 3
		/// and 15 from the frame size before playback starts.
		/// </summary>
		private int MaxPlayFrameCount = 6;
		/// <summary>
		/// Seconds a buffered frame may lie ahead of the shown time before it is dropped; the
		/// trigger thread recomputes it on every loop.
		/// </summary>
		private decimal MaxForcastTime = 2;
		/// <summary>
		/// Filled by the render thread and emptied by the trigger thread; every access from the
		/// worker threads' shared paths goes through lock(this).
		/// </summary>
		private List<PlayFrame> PlayFrames = new List<PlayFrame>();
		/// <summary>
		/// Frames no longer wanted, collected here so the render thread disposes them outside the
		/// lock.
		/// </summary>
		private List<PlayFrame> DelPlayFrames = new List<PlayFrame>();
		private bool Disposing;
		/// <summary>
		/// Request for a repaint in asynchronous mode; refreshTimer_Tick consumes it with a single
		/// Invalidate, and PaintFrameAsync draws nothing while it is set and no frame is held.
		/// </summary>
		private bool RedawRequired;
		/// <summary>
		/// Set when the timer could not read a frame; PaintFrameAsync then shows this text in place
		/// of the frame.
		/// </summary>
		private string InternalErrorText;
		/// <summary>
		/// Start of the last frame read, on the same clock as SystemTime.
		/// </summary>
		private double RenderFrameStartTime;	
		/// <summary>
		/// Layout computed at the last frame paint; editors, mouse moves and the coordinate matrix
		/// methods need it and fall back or do nothing while it is null.
		/// </summary>
		private DisplayOption LastDisplayOption;
		
		private MediaServiceComponent mMediaService;
		private MediaPropertyComponent mMediaProperty;
		private MediaBinComponent mMediaBinService;
		private EditorBase mFocusedEditor;
		private InvalidateModeType mInvalidateMode;
		
		private Color mEmptyBackgroundForeColor = Color.Gray;
		private Color mEmptyBackgroundColor = Color.Black;
		private int mBorderSize = 1;
		private Color mBorderColor = Color.Black;
		private Color mExtraTextFgColor = Color.Silver;
		private bool mShowDefaultNoMediaText = true;
		private Point mBackgroundImageOffset = Point.Empty;
		private float mBackgroundImageOpacity = 1f;
		private float mBackgroundImageScale = 1f;
		private float mBackgroundImageColors = 1f;
		private MedullaMedia.DeinterlaceModeType mDisplayFieldType = MedullaMedia.DeinterlaceModeType.OnlyTopField;
		
		public event EventHandler RenderFrameTimeChanged;
		
		/// <summary>
		/// Raises RenderFrameTimeChanged to any handlers.
		/// </summary>
		public void OnRenderFrameTimeChanged(EventArgs e)
		{
			if(RenderFrameTimeChanged != null)
				RenderFrameTimeChanged(this, e);
		}
		
		/// <summary>
		/// The setter moves both event subscriptions from the old service to the new one, so only
		/// the current service can reach this control. Outside design mode and disposal it then
		/// stops playback, reloads Media and marks the frame stale.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaServiceComponent MediaService {
			get {
				return mMediaService;
			}
			set {
				if(mMediaService != value) {
					if(mMediaService != null) {
						mMediaService.MediaChanged -= new EventHandler(mMediaService_MediaChanged);
						mMediaService.ErrorTextChanged -= new EventHandler(this.mMediaService_ErrorTextChanged);
					}

					mMediaService = value;
					if(mMediaService != null) {
						mMediaService.MediaChanged += new EventHandler(this.mMediaService_MediaChanged);
						mMediaService.ErrorTextChanged += new EventHandler(this.mMediaService_ErrorTextChanged);
					}
					
					if(!Disposing && !DesignMode) {
						this.StopPlayThread();
						UpdateMedia();
						RefreshFrame();
					}
				}
			}
		}
		
		/// <summary>
		/// The singleton is checked up front, so even clearing the error text throws when no
		/// singleton exists. Empty text removes any overlay; otherwise an error overlay is shown,
		/// and for the NoCodec case clicking it asks the singleton to install codecs.
		/// </summary>
		private void mMediaService_ErrorTextChanged(object sender, EventArgs e)
		{
			if(MediaSingletonComponent.Singleton == null)
				throw new NullReferenceException("MediaSingletonComponent.Singleton");
				
			if(String.IsNullOrEmpty(mMediaService.ErrorText)) {
				this.ClearDisplayText();
			}
			else {
				Overlay ol = new Overlay(mMediaService.ErrorText, StyleType.Error);
				
				if(mMediaService.ErrorExtension == MediaServiceComponent.ErrorExtensionType.NoCodec) {
					ol.Click+= new EventHandler(OverlayClick_InstallRecommendedCodecs);
				}
				this.CurrentOverlay = ol;
			}
		}
		
		private void OverlayClick_InstallRecommendedCodecs(object sender, EventArgs e)
		{
			MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
		}
		
		/// <summary>
		/// Playback is stopped before Media is replaced, so the worker threads and their decoder
		/// are gone before the old media may be closed by the Media setter.
		/// </summary>
		private void mMediaService_MediaChanged(object sender, EventArgs e)
		{
			this.StopPlayThread();
			this.UpdateMedia();
			// With AutoMedia off, UpdateMedia leaves Media as it was, so no repaint is requested.
			if(AutoMedia)
				this.RefreshFrame();
		}
		
		/// <summary>
		/// The setter moves the time and playing subscriptions to the new property. A new property
		/// that has a service makes that service this control's MediaService; a null property
		/// clears MediaService too; a property without a service leaves MediaService unchanged.
		/// </summary>
		[DefaultValue(typeof(MediaBinComponent), "null"), Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			get {
				return mMediaProperty;
			}
			set {
				if(mMediaProperty != value) {
					if(mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeCodeChanged);
						mMediaProperty.PlayingChanged -= new EventHandler(this.mMediaProperty_PlayingChanged);
					}

					mMediaProperty = value;
					if(mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeCodeChanged);
						mMediaProperty.PlayingChanged += new EventHandler(this.mMediaProperty_PlayingChanged);
					}
					
					if(mMediaProperty != null) {
						if(mMediaProperty.MediaService != null) {
							this.MediaService = mMediaProperty.MediaService;
							return;
						}
					}
					else
						this.MediaService = null;
				}
			}
		}
		
		/// <summary>
		/// The non-short-circuit &amp; reads MediaProperty.Playing even when threads are disabled.
		/// StartPlayThreadIfGood may decline to start, in which case PlaybackThread stays null and
		/// the normal paint path follows the time changes.
		/// </summary>
		private void mMediaProperty_PlayingChanged(object sender, EventArgs e)
		{
			if(Initialized) {
				if(!Disposing) {
					if(this.PlayThreadEnabled & this.MediaProperty.Playing) {
						StartPlayThreadIfGood();
					}
					else {
						StopPlayThread();
						RefreshFrame();
					}
				}
			}
		}
		
		/// <summary>
		/// Only repaints while no playback thread runs; during threaded playback the trigger thread
		/// follows the clock on its own.
		/// </summary>
		private void mMediaProperty_MediaTimeCodeChanged(object sender, EventArgs e)
		{
			if(Initialized) {
				if(!Disposing) {
					if(this.PlaybackThread == null){
						this.RefreshFrame();
					}
				}
			}
		}
		
		/// <summary>
		/// Only the drag and drop handlers use this; dropped loadable files are added to it.
		/// </summary>
		[DefaultValue(typeof(MediaBinComponent), "null"), Category("Linking")]
		public MediaBinComponent MediaBinService {
			get {
				return mMediaBinService;
			}
			set {
				if(mMediaBinService != value) {
					mMediaBinService = value;
				}
			}
		}
		
		/// <summary>
		/// When set, UpdateMedia passes the service's media to it and shows the returned media, and
		/// PrvDispose closes that media.
		/// </summary>
		public delegate ISuperMedia CreateMediaCall(ISuperMedia masterMedia);
		public CreateMediaCall CreateMedia;
		
		/// <summary>
		/// When set, replaces Media.GetDisplayVideoFrame for reading the frame at a time.
		/// </summary>
		public delegate SuperVidFrame GetFrameCall(ISuperMedia media, decimal tc);
		public GetFrameCall GetFrame;
		
		/// <summary>
		/// When set, replaces g.DrawImage in PaintBitmap; it gets the graphics, bitmap, target
		/// rectangle and client rectangle.
		/// </summary>
		public delegate void DrawBitmapCall(DrawBitmapParam view);
		public DrawBitmapCall DrawBitmap;
		
		/// <summary>
		/// When set, replaces ISuperVidFrame.CreateBitmap. Setting any of GetFrame, DrawBitmap or
		/// FrameToBitmap stops StartPlayThreadIfGood from starting the worker threads.
		/// </summary>
		public delegate Bitmap FrameToBitmapCall(ISuperVidFrame frame);
		public FrameToBitmapCall FrameToBitmap;
		
		/// <summary>
		/// NewRenderFrame makes this control's Invalidate mark the held frame stale so it is read
		/// again; CacheRenderFrame repaints the held frame as it is.
		/// </summary>
		public enum InvalidateModeType {
			NewRenderFrame,
			CacheRenderFrame,
		}
		
		public struct DrawBitmapParam {
			public DrawBitmapParam(Graphics g, Bitmap bm, Rectangle bitmapBounds, Rectangle clientRect)
			{
				G = g;
				Bitmap = bm;
				BitmapBounds = bitmapBounds;
				ClientRectangle = clientRect;
			}
			
			public Bitmap Bitmap;
			public Graphics G;
			public Rectangle BitmapBounds;
			public Rectangle ClientRectangle;
			
			public void DrawBitmap()
			{
				G.DrawImage(Bitmap, BitmapBounds);
			}
			
			/// <summary>
			/// Maps bitmap pixels to control coordinates; for a 720-wide bitmap drawn 360 wide at x
			/// 10, scale is 0.5, so bitmap x 100 lands at 60.
			/// </summary>
			public Matrix GetBitmapWorldMatrix()
			{
				Matrix ret = new Matrix();
				ret.Translate(BitmapBounds.X, BitmapBounds.Y);
				ret.Scale((float)BitmapBounds.Width / Bitmap.Width, (float)BitmapBounds.Height / Bitmap.Height);
				return ret;
			}
			
			/// <summary>
			/// Horizontal scale only; it matches the vertical one only when the bounds keep the
			/// bitmap's shape.
			/// </summary>
			public float BitmapScale {
				get {
					return (float)BitmapBounds.Width / Bitmap.Width;
				}
			}
		}
		
		/// <summary>
		/// The setter disposes the previous bitmap, so the control owns every bitmap assigned here
		/// and callers must not keep using it. It invalidates only while no playback thread runs,
		/// and calls base.Invalidate so the held frame is not marked stale.
		/// </summary>
		private Bitmap mFrameBitmap;
		
		private Bitmap FrameBitmap {
			get {
				return mFrameBitmap;
			}
			set {
				if(mFrameBitmap != value) {
					if(mFrameBitmap != null)
						mFrameBitmap.Dispose();

					mFrameBitmap = value;
					
					if(Initialized) {
						if(!Disposing) {
							if(!DesignMode) {
								if(PlaybackThread == null)
									base.Invalidate();
							}
						}
					}
				}
			}
		}
		
		private decimal mDisplayFrameTimeCode;
		
		/// <summary>
		/// Media time the held frame was read at; RefreshFrame and Invalidate set it to
		/// decimal.MaxValue so the comparison with CurrentTimeCode forces a new read.
		/// </summary>
		private decimal DisplayFrameTimeCode {
			get {
				return mDisplayFrameTimeCode;
			}
			set {
				mDisplayFrameTimeCode = value;
			}
		}
			
		private double SystemTime {
			get {
				return Performence.PerformanceTime();
			}
		}
		
		private ISuperMedia mMedia;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ISuperMedia Media{
			get {
				return mMedia;
			}
			set {
				if(mMedia != value) {
					if(AutoCloseMedia && mMedia != null) {
						mMedia.Close();
					}
					mMedia = value;
				}
			}
		}
		
		private ISuperVidFrame mDisplayFrame;
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISuperVidFrame DisplayFrame{
			get {
				return mDisplayFrame;
			}
			set {
				if(mDisplayFrame != value) {
					if(mDisplayFrame != null) {
						mDisplayFrame.Close();
					}
					mDisplayFrame = value;
					FrameBitmap = null;
					
					if(Initialized) {
						if(!Disposing) {
							if(!DesignMode) {
								if(PlaybackThread == null) {
									if(!AsynRefresh) {
										this.RefreshFrame();
									}
								}
							}
						}
					}
				}
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal CurrentTimeCode {
			get {
				if(this.MediaProperty != null)
					return MediaProperty.MediaTime;
					
				return decimal.Zero;
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsPlayback {
			get {
				return this.MediaProperty != null && this.MediaProperty.Playing;
			}
		}
		
		[Browsable(false)]
		public EditorCollection Editors {
			get {
				return mEditors;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public EditorBase FocusedEditor {
			get {
				return mFocusedEditor;
			}
			set {
				if(mFocusedEditor != value) {
					mFocusedEditor = value;
				}
			}
		}
		
		/// <summary>
		/// When false, UpdateMedia leaves Media untouched and Media must be set from outside.
		/// </summary>
		private bool mAutoMedia = true;
		
		/// <summary>
		/// True -> Media wird autom. durch MediaService gesetzt
		/// </summary>
		[Description("True -> Media wird autom. durch MediaService gesetzt")]
		[Category("Status"), Browsable(true), DefaultValue(typeof(Boolean), "true")]
		public bool AutoMedia {
			get {
				return this.mAutoMedia;
			}
			set {
				this.mAutoMedia = value;
			}
		}
		
		private bool mAutoCloseMedia = false;
		/// <summary>
		/// True -> Media wird beim Überschreiben via Close() geschlossen
		/// </summary>
		[Description("True -> Media wird beim Überschreiben via Close() geschlossen")]
		[Browsable(true), DefaultValue(typeof(Boolean), "false"), Category("Status")]
		public bool AutoCloseMedia {
			get {
				return this.mAutoCloseMedia;
			}
			set {
				this.mAutoCloseMedia = value;
			}
		}
		
		private bool mPlayDetailsViewVisible;
		
		[DefaultValue(typeof(Boolean), "false"), Category("Status")]
		public bool PlayDetailsViewVisible {
			get {
				return mPlayDetailsViewVisible;
			}
			set {
				mPlayDetailsViewVisible = value;
			}
		}
		
		[Category("Status"), DefaultValue(typeof(InvalidateModeType), "NewRenderFrame")]
		public InvalidateModeType InvalidateMode{
			get {
				return mInvalidateMode;
			}
			set {
				mInvalidateMode = value;
			}
		}

		/// <summary>
		/// Reads and writes the refresh timer's interval in milliseconds.
		/// </summary>
		[Category("Status"), Browsable(true), Description("Asynchronous Paint-Frame Interval as ms."), DefaultValue(typeof(Int32), "50")]
		public int AsynRefreshInterval {
			get {
				return refreshTimer.Interval;
			}
			set {
				refreshTimer.Interval = value;
			}
		}
		
		/// <summary>
		/// Reports false while MediaProperty is playing even if the timer is enabled, so during
		/// playback every path takes the synchronous branch.
		/// </summary>
		[Category("Status"), Browsable(true), Description("Enables asynchronous Paint-Frame"), DefaultValue(typeof(Boolean), "true")]
		public bool AsynRefresh {
			get {
				if(MediaProperty != null && MediaProperty.Playing) {
					return false;
				}
				return refreshTimer.Enabled;
			}
			set {
				refreshTimer.Enabled = value;
			}
		}
		
		[DefaultValue(typeof(MedullaMedia.DeinterlaceModeType), "OnlyTopField"), Category("Status")]
		[Description("Display only one field or both (by interlaced)")]
		public MedullaMedia.DeinterlaceModeType DisplayFieldType {
			get {
				return mDisplayFieldType;
			}
			set {
				if(mDisplayFieldType != value) {
					mDisplayFieldType = value;
				}
			}
		}
		
		private double mRenderFrameTime;
		/// <summary>
		/// In sec. of the last displayed bitmap
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double RenderFrameTime {
			get {
				return mRenderFrameTime;
			}
			set {
				if(mRenderFrameTime != value) {
					mRenderFrameTime = value;
					if(Initialized) {
						if(!Disposing) {
							OnRenderFrameTimeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Start and end of a frame read; the difference goes to RenderFrameTime, which raises
		/// RenderFrameTimeChanged when it changes.
		/// </summary>
		private void StartNormalRenderFrame()
		{
			RenderFrameStartTime = SystemTime;
		}
		
		private void EndNormalRenderFrame()
		{
			RenderFrameTime = (SystemTime - RenderFrameStartTime);
		}

		/// <summary>
		/// Resolves Media from the service when AutoMedia is on, through CreateMedia if set.
		/// ResetPlaybackParms runs in every case, so the next playback starts with frame step 1.
		/// </summary>
		private void UpdateMedia()
		{
			if(this.AutoMedia) {
				if(this.MediaService == null)
					this.Media = null;
				else {
					if(MediaService.Media == null)
						this.Media = null;
					else {
						if(this.CreateMedia != null)
							this.Media = this.CreateMedia(MediaService.Media);
						else
							this.Media = MediaService.Media;
					}
				}
			}
			this.ResetPlaybackParms();
		}

		/// <summary>
		/// Marks the held frame stale. In asynchronous mode it only flags the timer; otherwise it
		/// invalidates, and while playing forces an immediate synchronous paint with Refresh.
		/// </summary>
		private void RefreshFrame()
		{
			DisplayFrameTimeCode = decimal.MaxValue;
			if(AsynRefresh) {
				RedawRequired = true;
			}
			else {
				base.Invalidate();
				if(MediaProperty != null && MediaProperty.Playing)
					base.Refresh();
			}
		}
		
		/// <summary>
		/// For layouts other than Stretch and Zoom the scaled image is centered plus the offset: a
		/// 200x100 image at scale 1.5 becomes 300x150, and in a 640x480 client with offset (10,0)
		/// lands at (180,165). Stretch and Zoom keep it at the origin with the scaled size.
		/// </summary>
		private void DrawBackgoundImage(Graphics g)
		{
			if(this.BackgroundImage != null && this.BackgroundImageLayout != ImageLayout.None) {
				Rectangle bounds = new Rectangle(Point.Empty, this.BackgroundImage.Size);
				bounds.Width = (int)(bounds.Width * BackgroundImageScale + 0.5f);
				bounds.Height = (int)(bounds.Height * BackgroundImageScale + 0.5f);
				ImageAttributes attributes = null;
				ColorMatrix colorMatrix = null;
				
				switch(this.BackgroundImageLayout) {
					case ImageLayout.Stretch:
					case ImageLayout.Zoom:
						break;
					default:
						bounds.X = (this.ClientSize.Width - bounds.Width) / 2 + BackgroundImageOffset.X;
						bounds.Y = (this.ClientSize.Height - bounds.Height) / 2 + BackgroundImageOffset.Y;
						break;
				}
				
				// The color matrix is only built when opacity or colors differ from 1; opacity
				// scales alpha. Colors 1 gives the identity, colors 0 sets every RGB entry to
				// 0.333 for a gray mix, and colors 0.5 gives 0.6665 on the diagonal and 0.1665
				// elsewhere, each row still summing to about 1.
				if(BackgroundImageOpacity != 1f || BackgroundImageColors != 1f) {
					float colors = BackgroundImageColors;
					colorMatrix = new ColorMatrix();
					colorMatrix.Matrix33 = BackgroundImageOpacity;
					colorMatrix.Matrix00 = 0.333f + colors * 0.667f;
					colorMatrix.Matrix11 = 0.333f + colors * 0.667f;
					colorMatrix.Matrix22 = 0.333f + colors * 0.667f;
					colorMatrix.Matrix01 = 0.333f * (1f - colors);
					colorMatrix.Matrix02 = 0.333f * (1f - colors);
					colorMatrix.Matrix10 = 0.333f * (1f - colors);
					colorMatrix.Matrix12 = 0.333f * (1f - colors);
					colorMatrix.Matrix20 = 0.333f * (1f - colors);
					colorMatrix.Matrix21 = 0.333f * (1f - colors);
				}
				if(colorMatrix != null) {
					attributes = new ImageAttributes();
					attributes.SetColorMatrix(colorMatrix);
				}
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.DrawImage(this.BackgroundImage, bounds, 0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height, GraphicsUnit.Pixel, attributes);
				if(attributes != null)
					attributes.Dispose();
			}
		}
		
		/// <summary>
		/// Fills the whole client area: Error with dark red and white text, ExtraText with
		/// EmptyBackgroundColor and ExtraTextFgColor, anything else with EmptyBackgroundColor, the
		/// background image and EmptyBackgroundForeColor. Null or empty text draws only the
		/// background.
		/// </summary>
		private void DrawStyleTextFrame(Graphics g, StyleType style, string text)
		{
			Color fgColor;
			
			switch(style) {
				case StyleType.Error:
					fgColor = Color.White;
					using(Brush errorBrush = new SolidBrush(Color.DarkRed)) {
						g.FillRectangle(errorBrush, this.ClientRectangle);
					}
					break;
				case StyleType.ExtraText:
					fgColor = ExtraTextFgColor;
					using(Brush extraBrush = new SolidBrush(EmptyBackgroundColor)) {
						g.FillRectangle(extraBrush, this.ClientRectangle);
					}
					break;
				default:
					fgColor = EmptyBackgroundForeColor;
					using(Brush emptyBrush = new SolidBrush(EmptyBackgroundColor)) {
						g.FillRectangle(emptyBrush, this.ClientRectangle);
					}
					DrawBackgoundImage(g);
					break;
			}
			
			if(!String.IsNullOrEmpty(text)) {
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				using(Brush textBrush = new SolidBrush(fgColor)) {
					g.DrawString(text, this.Font, textBrush, this.ClientRectangle, sf);
				}
				sf.Dispose();
			}
		}
		
		/// <summary>
		/// Centers on the control's full size, not the client rectangle: measured 101.4x15.2
		/// becomes 102x16, which in 640x480 starts at (269,232). Transparent colors and a null font
		/// mean the control's own colors and font, and padding only widens the background box.
		/// </summary>
		private void DrawOverlayTextFrame(Graphics g, Overlay ol)
		{
			Font font = ol.Font == null ? this.Font : ol.Font;
			SizeF textSize = g.MeasureString(ol.Text, font);
			Size size = new Size((int)textSize.Width + 1, (int)textSize.Height + 1);
			Rectangle textBounds = new Rectangle((this.Width - size.Width) / 2, (this.Height - size.Height) / 2,
			                                     size.Width, size.Height);
			
			if(ol.BgColor != Color.Transparent) {
				Rectangle bgBounds = textBounds;
				bgBounds.Width += ol.Padding.Horizontal;
				bgBounds.Height += ol.Padding.Vertical;
				bgBounds.X -= ol.Padding.Left;
				bgBounds.Y -= ol.Padding.Top;
				using(Brush bgBrush = new SolidBrush(ol.BgColor)) {
					g.FillRectangle(bgBrush, bgBounds);
				}
			}
			if(!String.IsNullOrEmpty(ol.Text)) {
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				using(Brush textBrush = new SolidBrush(ol.FgColor == Color.Transparent ? this.ForeColor : ol.FgColor)) {
					g.DrawString(ol.Text, font, textBrush, textBounds, sf);
				}
				sf.Dispose();
			}
		}
		
		/// <summary>
		/// Empty text removes any overlay, including a non-error one.
		/// </summary>
		public void DisplayError(string text)
		{
			if(String.IsNullOrEmpty(text)) {
				this.CurrentOverlay = null;
				return;
			}
			this.CurrentOverlay = new Overlay(text, StyleType.Error);
		}
				
		/// <summary>
		/// Empty text removes the overlay only when it is an ExtraText one, so an error overlay
		/// stays.
		/// </summary>
		public void DisplayExtraText(string text)
		{
			if(String.IsNullOrEmpty(text)) {
				if(this.CurrentOverlayStyle == StyleType.ExtraText) {
					this.CurrentOverlay = null;
				}
			}
			else {
				this.CurrentOverlay = new Overlay(text, StyleType.ExtraText);
			}
		}

		public void ClearDisplayText()
		{
			this.CurrentOverlay = null;
		}
		
		private string CurrentOverlayText {
			get {
				if(this.CurrentOverlay != null) {
					return CurrentOverlay.Text;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Normal when no overlay is set.
		/// </summary>
		private StyleType CurrentOverlayStyle {
			get {
				if(this.CurrentOverlay != null) {
					return CurrentOverlay.Style;
				}
				return StyleType.Normal;
			}
		}
		
		public enum StyleType {
			Normal,
			Error,
			ExtraText,
		}
		
		/// <summary>
		/// Text shown over the view; Transparent FgColor and BgColor and a null Font mean the
		/// control's defaults. Tag is not read by this control.
		/// </summary>
		public class Overlay
		{
			public string Text;
			public Color FgColor;
			public Color BgColor;
			public Font Font;
			public StyleType Style;
			public Padding Padding;
			public Object Tag;
			
			public event EventHandler Click;
			
			public Overlay(string text, StyleType style)
			{
				this.Text = text;
				this.Style = style;
				this.FgColor = Color.Transparent;
				this.BgColor = Color.Transparent;
				this.Font = null;
				this.Padding = Padding.Empty;
			}
			
			public Overlay(string text)
				: this(text, StyleType.Normal){
			}
			
			/// <summary>
			/// Returns whether any click handler is attached, so the control's OnClick passes the
			/// click on only when the overlay has none.
			/// </summary>
			internal bool OnClick(EventArgs e)
			{
				if(Click != null)
					Click(this, e);
				return this.Click != null;
			}
		}
		
		private Overlay mCurrentOverlay;
		
		/// <summary>
		/// The setter calls this class's Invalidate, which does nothing during playback and with
		/// NewRenderFrame also marks the frame stale.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Overlay CurrentOverlay {
			get { 
				return mCurrentOverlay;
			}
			set {
				if(mCurrentOverlay != value) {
					mCurrentOverlay = value;
					Invalidate();
				}
			}
		}
		
		private Overlay mExtraOverlay;
			
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Overlay ExtraOverlay {
			get {
				return this.mExtraOverlay;
			}
			set {
				if(this.mExtraOverlay != value) {
					this.mExtraOverlay = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Uses base.Invalidate, unlike the other style setters, so changing it neither marks the
		/// frame stale nor is skipped during playback.
		/// </summary>
		[Category("Style"), DefaultValue(typeof(Color), "Gray")]
		public Color EmptyBackgroundForeColor {
			get {
				return mEmptyBackgroundForeColor;
			}
			set {
				if(mEmptyBackgroundForeColor != value) {
					mEmptyBackgroundForeColor = value;
					base.Invalidate();
				}
			}
		}
				
		[Category("Style"), DefaultValue(typeof(Color), "Black")]
		public Color EmptyBackgroundColor {
			get {
				return mEmptyBackgroundColor;
			}
			set {
				if(mEmptyBackgroundColor != value) {
					mEmptyBackgroundColor = value;
					Invalidate();
				}
			}
		}
		
		[Category("Style"), DefaultValue(typeof(Int32), "1")]
		public int BorderSize {
			get {
				return mBorderSize;
			}
			set {
				if(mBorderSize != value) {
					mBorderSize = value;
					Invalidate();
				}
			}
		}
		
		[Category("Style"), DefaultValue(typeof(Color), "Black"), Browsable(true)]
		public Color BorderColor {
			get {
				return this.mBorderColor;
			}
			set {
				if(mBorderColor != value) {
					mBorderColor = value;
					Invalidate();
				}
			}
		}
		
		[Category("Style"), DefaultValue(typeof(Color), "Silver"), Browsable(true)]
		public Color ExtraTextFgColor {
			get {
				return mExtraTextFgColor;
			}
			set {
				if(this.mExtraTextFgColor != value) {
					mExtraTextFgColor = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Text "Media?" anzeigen, wenn kein Media geöffnet ist
		/// </summary>
		[Category("Style"), DefaultValue(typeof(Boolean), "true"), Description("Text 'Media?' anzeigen, wenn kein Media geöffnet ist")]
		public bool ShowDefaultNoMediaText {
			get {
				return this.mShowDefaultNoMediaText;
			}
			set {
				if(this.mShowDefaultNoMediaText != value) {
					mShowDefaultNoMediaText = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Relative Pixel Verschiebung zur Mitte
		/// </summary>
		[Category("Style"), DefaultValue(typeof(Point), "0,0")]
		public Point BackgroundImageOffset {
			get {
				return mBackgroundImageOffset;
			}
			set {
				if(mBackgroundImageOffset != value) {
					mBackgroundImageOffset = value;
					Invalidate();
				}
			}
		}
		
		[Category("Style"), DefaultValue(typeof(Single), "1")]
		public float BackgroundImageOpacity {
			get {
				return mBackgroundImageOpacity;
			}
			set {
				if(this.mBackgroundImageOpacity != value) {
					mBackgroundImageOpacity = value;
					Invalidate();
				}
			}
		}
		
		[Category("Style"), DefaultValue(typeof(Single), "1")]
		public float BackgroundImageScale {
			get {
				return mBackgroundImageScale;
			}
			set {
				if(this.mBackgroundImageScale != value) {
					this.mBackgroundImageScale = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// 1 keeps full color, 0 draws the background image in gray; values between mix the two.
		/// </summary>
		[Category("Style"), DefaultValue(typeof(Single), "1")]
		public float BackgroundImageColors {
			get {
				return this.mBackgroundImageColors;
			}
			set {
				if(this.mBackgroundImageColors != value) {
					mBackgroundImageColors = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// When false, PlayingChanged never starts the worker threads and frames follow the time
		/// through the normal paint path.
		/// </summary>
		private bool mPlayThreadEnabled = true;
		
		/// <summary>
		/// Abspielen mit zusatz Thread
		/// </summary>
		[Description("Playback with an extra thread")]
		[DefaultValue(typeof(Boolean), "true"), Category("Status")]
		public bool PlayThreadEnabled {
			get {
				return this.mPlayThreadEnabled;
			}
			set {
				this.mPlayThreadEnabled = value;
			}
		}
		
		/// <summary>
		/// Seconds added to the average display and render times when choosing the frame step, and
		/// a frame rate cap giving a lower bound of 1/61 s per shown frame.
		/// </summary>
		private double
			PlaybackRenderTimeMin = 0.003,
			PlaybackDisplayTimeMin = 0.003,
			PlaybackMaxFrameRate = 61;
			
		/// <summary>
		/// Source frames advanced per shown frame: 1 shows every frame, higher values skip. The
		/// render thread recomputes it and the trigger thread raises it when the buffer stalls.
		/// </summary>
		private int PlaybackFrameStep;
		/// <summary>
		/// Loops without a painted frame and the last count of frames handed over for disposal;
		/// both only feed DrawPlayStatistics.
		/// </summary>
		private int PlaybackWaitNextFrameCount;
		private int PlaybackDeleteUnusedFrameCount;
		
		/// <summary>
		/// Time and frame number of the previous and the current painted frame, for the statistics
		/// display.
		/// </summary>
		private double PlaybackPredDisplayFrameTime;
		private double PlaybackCurrDisplayFrameTime;
			
		private long PlaybackPredDisplayFrameNumber;
		private long PlaybackCurrDisplayFrameNumber;
		
		/// <summary>
		/// Running averages weighted 7 old to 1 new, in seconds.
		/// </summary>
		private double PlaybackAvgRenderFrameTime;
		private double PlaybackAvgDisplayFrameTime;
		private int PlaybackLastDisplayerFrameIndex;
		
		private bool Playing;
		
		/// <summary>
		/// Clock anchor set by UpdatePlaybackTime: the media time code, rate and system time at
		/// that moment; GetCurrentPlaybackTimeCode extrapolates from it.
		/// </summary>
		private TimeCode PlaybackTimeCode;
		private Rational PlaybackRate;
		private double PlaybackSysTime;
		
		/// <summary>
		/// PlaybackThread decodes and PlaybackTriggerThread displays; a non-null PlaybackThread is
		/// also what the UI paths check to know threaded playback runs.
		/// </summary>
		private Thread PlaybackThread;
		private Thread PlaybackTriggerThread;
		
		/// <summary>
		/// Separate reference to the media's IMedia for the render thread's decoder, created in
		/// StartPlayThread and disposed in StopPlayThread.
		/// </summary>
		private ComObject ThreadMedia;
		
		/// <summary>
		/// A decoded frame with its time code, owned by whichever list holds it; Dispose releases
		/// the frame object.
		/// </summary>
		[System.Diagnostics.DebuggerDisplay("Time:{Time}")]
		private class PlayFrame : IDisposable
		{
			public TimeCode TimeCode;
			public ComObject Frame;
			
			public PlayFrame(TimeCode tc, ComObject frame)
			{
				TimeCode = tc;
				Frame = frame;
			}
			
			public decimal Time {
				get {
					return TimeCode.Time;
				}
			}
			
			public void Dispose()
			{
				if(Frame != null) {
					Frame.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Frame on screen now. It left PlayFrames when chosen, moves to the disposal list when the
		/// next frame is painted, and StopPlayThread disposes it.
		/// </summary>
		private PlayFrame PlaybackDisplayPFrame;
		/// <summary>
		/// Time of the last painted frame, -1 at start; GetPaintFrameSyncThread drops buffered
		/// frames a little older than it.
		/// </summary>
		private decimal PlaybackLastDisplayedFrameTime;
		
		/// <summary>
		/// Each loop derives the due time code from the clock, re-anchors the clock on jumps, picks
		/// the nearest buffered frame, waits until it is due and blits it, then adjusts the frame
		/// step when painting stalls. It runs until Playing is cleared.
		/// </summary>
		private void PlaybackTriggerThreadFunc()
		{
			double predSysTime = SystemTime;
			List<PlayFrame> UglyFrames = new List<PlayFrame>();
			
			TimeCode lastTrigTC, lastPlayTC;
			
			lastTrigTC = MediaProperty.MediaCutInTimeCode;
			lastPlayTC = TimeCode.Disabled;
			
			// This Graphics draws directly on the window from the worker thread; OnPaint draws no
			// frame while PlaybackThread is set, so the two do not overwrite each other.
			Graphics g = this.CreateGraphics();

			int SkipFrameCount = 0;
			
			while(Playing) {
				TimeCode currPlubackTimeCode = GetCurrentPlaybackTimeCode();
				bool bRepaintFrame = false;
				bool bForceCorrectTC = false;
				TimeCode mediaTC = MediaProperty.MediaTimeCode;
				
				// When the clock ran one frame past the expected next frame, the step is applied
				// to the last painted one instead: step 2, last frame 100, clock 103 gives 102, so
				// a late loop does not skip a frame.
				if(lastPlayTC != TimeCode.Disabled) {
					if(currPlubackTimeCode.FrameNumber - lastPlayTC.FrameNumber == PlaybackFrameStep + 1) {
						bForceCorrectTC = true;
						currPlubackTimeCode = lastPlayTC;
						currPlubackTimeCode.Value += currPlubackTimeCode.Step * PlaybackFrameStep;
					}
				}
				
				// A change of the media time that lands on cut-in or differs from the clock by
				// over one second re-anchors the clock, waits at most 10 times 50 ms for it to
				// pass cut-in, and anchors again.
				if(lastTrigTC != mediaTC) {
					if(mediaTC == MediaProperty.MediaCutInTimeCode || 
					  Math.Abs(mediaTC.Time - currPlubackTimeCode.Time) > 1) {
						if(Medulla.Verbose) {
							Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc: Reset Playtimer: " + 
							                   MedullaMedia.SmpteTimeCodeTextFrom(currPlubackTimeCode) +
							                   " Real:" + MedullaMedia.SmpteTimeCodeTextFrom(mediaTC) +
							                   " LastRestTC:"+MedullaMedia.SmpteTimeCodeTextFrom(lastTrigTC));
						}
						UpdatePlaybackTime();
						lastPlayTC = TimeCode.Disabled;
						// Remembers the handled media time so it does not trigger again; painting
						// a frame resets it to Disabled so later changes are checked.
						lastTrigTC = mediaTC;
						int waitLimit = 10;
						while(--waitLimit >= 0) {
							Thread.Sleep(50);
							currPlubackTimeCode = GetCurrentPlaybackTimeCode();
							if(currPlubackTimeCode > MediaProperty.MediaCutInTimeCode)
								break;
						}
						UpdatePlaybackTime();
						currPlubackTimeCode = mediaTC;
					}
				}
				
				// Look-ahead is 60 percent of the cut range, held between 0.8 and 5 seconds: a 4 s
				// range gives 2.4 s, a 1 s range 0.8 s, a 20 s range 5 s.
				decimal displayRange = MediaProperty.MediaCutOutTime - MediaProperty.MediaCutInTime;
				MaxForcastTime = Math.Min(5m, //sek.
				                          Math.Max(0.8m, displayRange * 6 / 10));
				
				double delayTime;
				TimeCode paintedTimeCode;
				// The due frame was already painted, so there is nothing new; it only sleeps out
				// the rest of the frame.
				if(lastPlayTC == currPlubackTimeCode) {
					paintedTimeCode = TimeCode.Disabled;
					
					delayTime = PlaybackFrameDelayToNextFrame(currPlubackTimeCode, PlaybackFrameStep);
					if(delayTime > 0)
						Thread.Sleep((int)(delayTime * 1000));
				}
				else {
					// The device context is taken before waiting so the blit follows the wait
					// directly. The coarse sleep stops 1 ms early and the empty loop spins until
					// less than 0.5 ms is left, for precise timing.
					PlayFrame displayFrame = GetPaintFrameSyncThread(displayRange, currPlubackTimeCode, UglyFrames);
					IntPtr hdc = g.GetHdc();
					
					delayTime = PlaybackFrameDelayToNextFrame(currPlubackTimeCode, PlaybackFrameStep);
					if(delayTime >= 0.002) {
						Thread.Sleep((int)(delayTime * 1000) - 1);
					}

					do {} while(PlaybackFrameDelayToNextFrame(currPlubackTimeCode, PlaybackFrameStep) > 0.0005);
				
					bRepaintFrame = PaintFrameSyncThread(hdc, displayFrame, UglyFrames, out paintedTimeCode);
					if(hdc != IntPtr.Zero) {
						g.ReleaseHdc(hdc);
					}
				}
				
				if(this.PlayDetailsViewVisible) {
					DrawPlayStatistics(g, this.ClientRectangle);
				}
				
				double curSysTime = SystemTime;
				// After a paint the stall timer restarts. Without a paint for over a second while
				// more than MaxPlayFrameCount frames are buffered, the step grows by one and every
				// buffered frame goes to the disposal list.
				if(bRepaintFrame) {
					PlaybackWaitNextFrameCount = 0;
					predSysTime = curSysTime;
					lastTrigTC = TimeCode.Disabled;
				}
				else {
					++PlaybackWaitNextFrameCount;
					if(curSysTime - predSysTime > 1) {
						lock(this) {
							if(PlayFrames.Count > MaxPlayFrameCount) {
								if(Medulla.Verbose) {
									Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc Reset PlayFrames");
								}
								++PlaybackFrameStep;
								DelPlayFrames.AddRange(PlayFrames);
								PlayFrames.Clear();
							}
						}
					}
				}
				
				// The painted frame's time code, not the clock's, becomes the reference for the
				// next loop.
				if(bRepaintFrame)
					currPlubackTimeCode = paintedTimeCode;
				
				if(Medulla.Verbose) {
					Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc "+MedullaMedia.SmpteTimeCodeTextFrom(currPlubackTimeCode) +
					                   " Waited: " + Math.Round(delayTime, 4) +
					                   " Step:" + PlaybackFrameStep + 
					                   " LostFrame:" + SkipFrameCount +
					                   (bRepaintFrame ? " Painted" : "")+
					                   (bForceCorrectTC ? " corrected-TC" : ""));
				}
				
				// Counts loops without a paint whose time code differs from the last painted one;
				// only the verbose log reads it.
				if(bRepaintFrame) {
					SkipFrameCount = 0;
				}
				else if(!TimeCode.ValueEquals(lastPlayTC, paintedTimeCode)) {
					SkipFrameCount++;
				}
				
				if(bRepaintFrame) {
					lastPlayTC = paintedTimeCode;
				}
			}
			g.Dispose();
		}
		
		/// <summary>
		/// Keeps its own decode position, re-synced to the clock when behind by more than 0.3 s or
		/// ahead by the look-ahead, and clamped to cut-out. It decodes one frame per loop unless
		/// the buffer is full or a frame near that time already exists, advances by the step,
		/// disposes handed-over frames and recomputes the step every 1.5 s.
		/// </summary>
		private void PlaybackRenderThreadFunc()
		{
			ComObject DecoderList = MedullaMedia.GetVidCpuFrameDecoderFromMedia(ThreadMedia);
			List<PlayFrame> DelFrames = new List<PlayFrame>();
			int PlaybackRenderedFrameCounter = 0;
			int PlaybackFullBufferCounter = 0;
			double lastStepCalcTime = SystemTime;
			TimeCode lastTC = TimeCode.Disabled;
			
			TimeCode currPlaybackTimeCode = GetCurrentPlaybackTimeCode();
			// One frame's duration in seconds, taken once at thread start; it is both the sleep
			// length and twice the match tolerance.
			decimal addTimeToNextFrame = PlaybackRate.IRate; 
				
			while(Playing) {
				
				TimeCode startTimeCode = MediaProperty.MediaCutInTimeCode;
				TimeCode stopTimeCode = MediaProperty.MediaCutOutTimeCode;
				int frameCount =0;

				TimeCode playTC = GetCurrentPlaybackTimeCode();
				// Both time codes are snapped down to multiples of the step, so decoded times line
				// up with the times the trigger thread asks for.
				RoundPlaybackTC(ref playTC);
				RoundPlaybackTC(ref currPlaybackTimeCode);
				
				// Clock 10.5 s and position 10.1 s differ by 0.4, so decoding jumps to 10.5;
				// position 13 with a 2 s look-ahead gives -2.5, which also jumps back.
				decimal diffTC = playTC.Time - currPlaybackTimeCode.Time;
				if(diffTC > 0.3M || diffTC <= -MaxForcastTime){
					if(Medulla.Verbose) {
						Medulla.VerboseWriteLine(
							"PlaybackRenderThreadFunc: Sync with Playtimer PlayTC:" + 
							MedullaMedia.SmpteTimeCodeTextFrom(currPlaybackTimeCode) +
							" RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(playTC));
					}
					currPlaybackTimeCode = playTC;
					RoundPlaybackTC(ref currPlaybackTimeCode);
				}
				if(currPlaybackTimeCode > stopTimeCode) {
					currPlaybackTimeCode = stopTimeCode;
				}

				frameCount = PlayFrames.Count;
				
				// An empty buffer re-syncs with the clock and forgets the last decoded time, so
				// the current position is decoded even if it equals the last one.
				if(frameCount == 0) {
					lastTC = TimeCode.Disabled;
					currPlaybackTimeCode = GetCurrentPlaybackTimeCode();
					if(Medulla.Verbose) {
						Medulla.VerboseWriteLine("PlaybackRenderThreadFunc Empty-List sync at:" + MedullaMedia.SmpteTimeCodeTextFrom(currPlaybackTimeCode));
					}
					if(currPlaybackTimeCode > stopTimeCode) {
						currPlaybackTimeCode = stopTimeCode;
					}
					RoundPlaybackTC(ref currPlaybackTimeCode);
				}
				// Counts consecutive loops with two or more buffered frames; only the verbose log
				// reads it.
				if(frameCount < 2){
					PlaybackFullBufferCounter = 0;
				}
				else {
					PlaybackFullBufferCounter++;
				}
				
				// Over capacity it sleeps one frame duration, at least 10 ms (40 ms at 25 fps),
				// and the position does not advance.
				if(frameCount > MaxPlayFrameCount) {
					int t = (int)(addTimeToNextFrame * 1000);
					Thread.Sleep(Math.Max(10, t));
				}
				else {				
					// Skips decoding when the position did not move, for example while clamped at
					// cut-out.
					if(lastTC != currPlaybackTimeCode) {
						decimal s = currPlaybackTimeCode.Time;
						bool alreadyRendered = false;
						
						lock(this) {
							for(int i = PlayFrames.Count; --i >= 0; ) {
								// A buffered frame within half a frame duration counts as the same
								// frame; at 25 fps that is 0.02 s.
								if(Math.Abs(PlayFrames[i].Time - s) < addTimeToNextFrame / 2) {
									alreadyRendered = true;
									break;
								}
							}
						}
						if(!alreadyRendered) {
							double tm = this.SystemTime;
							// Decoding runs outside the lock so the trigger thread can take frames
							// meanwhile; a null result adds nothing but the position still
							// advances.
							ComObject fr = MedullaMedia.GetVideoFrameFormDecoder(DecoderList, s, MediaParam.MediaFormat_BGR_UNIT8);
							if(fr != null) {
								tm = this.SystemTime - tm;
								if(PlaybackRenderedFrameCounter == 0) {
									PlaybackAvgRenderFrameTime = tm;
								}
								else {
									// The first frame's time is taken as is, later ones weigh 1/8:
									// average 0.02 s and new 0.04 s give 0.0225 s.
									PlaybackAvgRenderFrameTime = (PlaybackAvgRenderFrameTime * 7 + tm)/ 8;
								}
								PlaybackRenderedFrameCounter++;
								if(Medulla.Verbose) {
									Medulla.VerboseWriteLine("PlaybackRenderThreadFunc New Rendered Frame:"+
									                         MedullaMedia.SmpteTimeCodeTextFrom(currPlaybackTimeCode) +
									                         " ElapsTime:" + Math.Round(tm, 5) +
									                         " RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(playTC)
									                        );
								}
								lock(this) {
									PlayFrames.Add(new PlayFrame(currPlaybackTimeCode, fr));
								}
							}
						}
						lastTC = currPlaybackTimeCode;
					}
					currPlaybackTimeCode.Value += currPlaybackTimeCode.Step * PlaybackFrameStep;
				}
				// Takes the frames handed over for disposal under the lock and disposes them
				// outside it, so the trigger thread is not held up while they are released.
				lock(this) {
					PlaybackDeleteUnusedFrameCount = DelPlayFrames.Count;
					DelFrames.AddRange(DelPlayFrames);
					DelPlayFrames.Clear();
				}
				
				foreach(PlayFrame f in DelFrames) {
					f.Dispose();
				}
				DelFrames.Clear();
				
				{
					// Frame time is the larger of display plus margin and render plus margin, held
					// between 1/61 s and 1.4 s; render 0.030 and display 0.005 give 0.033 s. At 25
					// fps that is 0.825 frames, plus 0.8 truncates to step 1; at 50 fps 1.65 plus
					// 0.8 gives 2. The step stays between 1 and 60.
					if(SystemTime - lastStepCalcTime > 1.5) {
						if(PlaybackRenderedFrameCounter > 0) {
							/* Mindest-Framedauer*/
							double RenderTimePerFrame = Math.Max(PlaybackAvgDisplayFrameTime + PlaybackDisplayTimeMin, 
							                                     PlaybackAvgRenderFrameTime + PlaybackRenderTimeMin);
							
							// Verkuerzte Zeit für Frame (nur im Bereich der werten von Avg[Display|Render]FrameTime max. 60 Frames/Sec
							double reqFrameTime = Math.Max(1.0 / PlaybackMaxFrameRate, 
							                               Math.Min(1.4, RenderTimePerFrame));
							// Skip-Frames
							double stepCalcVal = reqFrameTime / currPlaybackTimeCode.DurationDouble;
							
							PlaybackFrameStep = (int)(stepCalcVal + 0.8);
							PlaybackFrameStep = Math.Max(1, PlaybackFrameStep);
							PlaybackFrameStep = Math.Min(60, PlaybackFrameStep);
							
							if(Medulla.Verbose) {
								Medulla.VerboseWriteLine("PlaybackRenderThreadFunc Recalc PlaybackFrameStep: " +
								                         stepCalcVal +
								                         "  AvgDisplay:" + PlaybackAvgDisplayFrameTime + 
								                         " AvgRender:" + PlaybackAvgRenderFrameTime +
								                         " FullBufferCount:" + PlaybackFullBufferCounter);
							}
							lastStepCalcTime = SystemTime;
						}
					}
				}
			}
			// The decoder is released once Playing is cleared and the loop ends.
			if(DecoderList != null)
				DecoderList.Dispose();
		}
		
		private void ResetPlaybackParms()
		{
			this.PlaybackFrameStep = 1;
			this.PlaybackAvgRenderFrameTime = 0;
			this.PlaybackAvgDisplayFrameTime = 0;
		}
		
		/// <summary>
		/// Clearing Playing ends both loops; each thread gets up to one second to finish, then the
		/// thread media, the frame on screen and all buffered frames are released and the timer
		/// runs again.
		/// </summary>
		private void StopPlayThread()
		{
			this.Playing = false;
			if(PlaybackTriggerThread != null) {
				if(PlaybackTriggerThread.IsAlive) {
					PlaybackTriggerThread.Join(1000);
				}
				PlaybackTriggerThread = null;
			}
			if(PlaybackThread != null) {
				if(PlaybackThread.IsAlive) {
					PlaybackThread.Join(1000);
				}
				PlaybackThread = null;
			}
			if(ThreadMedia != null) {
				ThreadMedia.Dispose();
				ThreadMedia = null;
			}
			if(PlaybackDisplayPFrame != null) {
				PlaybackDisplayPFrame.Dispose();
				PlaybackDisplayPFrame= null;
			}
			ClearPlayFrames();
			refreshTimer.Start();
		}
		
		/// <summary>
		/// The timer is stopped first so it does not read frames alongside the threads. Threads
		/// that ended are replaced with new ones; the render thread starts first and gets up to 20
		/// times 50 ms to buffer a frame, then the clock is re-anchored so that waiting does not
		/// count as played time.
		/// </summary>
		private void StartPlayThread()
		{
			refreshTimer.Stop();
			Playing = true;
			PlaybackPredDisplayFrameTime = SystemTime;
			PlaybackCurrDisplayFrameTime = SystemTime;
			
			PlaybackLastDisplayedFrameTime = decimal.MinusOne;
			
			if(PlaybackTriggerThread != null && !PlaybackTriggerThread.IsAlive) {
				PlaybackTriggerThread = null;
			}
			if(PlaybackThread != null && !PlaybackThread.IsAlive) {
				PlaybackThread = null;
			}
			if(PlaybackTriggerThread == null) {
				PlaybackTriggerThread = new Thread(new ThreadStart(PlaybackTriggerThreadFunc));
				PlaybackTriggerThread.IsBackground = true;
				PlaybackTriggerThread.Priority = ThreadPriority.Highest;
			}
			if(PlaybackThread == null) {
				PlaybackThread = new Thread(new ThreadStart(PlaybackRenderThreadFunc));
				PlaybackThread.IsBackground = true;
				PlaybackThread.Priority = ThreadPriority.AboveNormal;
				// The thread media is made only together with a new render thread, so each render
				// thread gets its own reference.
				ThreadMedia = ComObject.FromIUnknown(Media.Media, typeof(IMedia).GUID);
			}
			if(PlaybackThread != null) {
				// Drops the held frame and bitmap; with PlaybackThread set these setters no longer
				// invalidate or refresh.
				this.FrameBitmap = null;
				this.DisplayFrame = null;
				
				// Threads are started only when neither is running yet.
				if(!PlaybackThread.IsAlive && !PlaybackTriggerThread.IsAlive) {
					UpdatePlaybackTime();
					PlaybackThread.Start();
					int sleepTimeout = 20;
					while(--sleepTimeout >= 0) {
						lock(this) {
							if(PlayFrames.Count > 0)
								break;
						}
						Thread.Sleep(50);
					}

					UpdatePlaybackTime();
					PlaybackTriggerThread.Start();
				}
			}
		}
		
		/// <summary>
		/// Threads are used only with open media, none of the custom frame delegates, more than one
		/// processor and room for more than two frames in 256 MB. A 1920x1080 frame takes 8,294,400
		/// bytes, giving 32 frames, held to 15; at 4096x4096 it gives 4, and 8192x8192 gives 1, so
		/// no threads start.
		/// </summary>
		private void StartPlayThreadIfGood()
		{
			if(Media != null && Media.Media != null) {
			    if(FrameToBitmap == null && DrawBitmap == null && GetFrame == null) {
					if(Environment.ProcessorCount > 1) {
						VideoStreamInfo vsI = Media.VideoStreamInf;
						long limitSize = (1024 * 1024 * 256); // 256 MB
						long vidFrameSize = vsI.Size.Width * vsI.Size.Height * 4;
						int maxFrameCount = (int)(limitSize / vidFrameSize);
						if(maxFrameCount > 2) {
							MaxPlayFrameCount = Math.Max(3, maxFrameCount);
							MaxPlayFrameCount = Math.Min(15, MaxPlayFrameCount);
							this.StartPlayThread();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Disposes every buffered frame and every frame awaiting disposal under the lock.
		/// </summary>
		private void ClearPlayFrames()
		{
			lock(this) {
				foreach(PlayFrame f in PlayFrames) {
					f.Dispose();
				}
				PlayFrames.Clear();
				foreach(PlayFrame f in DelPlayFrames) {
					f.Dispose();
				}
				DelPlayFrames.Clear();
			}
		}
		
		/// <summary>
		/// Re-anchors the playback clock to the current media time, rate and system time.
		/// </summary>
		private void UpdatePlaybackTime()
		{
			PlaybackTimeCode = MediaProperty.MediaTimeCode;
			PlaybackRate = MediaProperty.FrameRate;
			PlaybackSysTime = SystemTime;
		}
		
		/// <summary>
		/// Whole frames elapsed since the anchor, truncated, added in Step units: at 25 fps, 2.37 s
		/// elapsed adds 59 frames.
		/// </summary>
		private TimeCode GetCurrentPlaybackTimeCode()
		{
			double sysDelta = SystemTime - PlaybackSysTime;
			long calcTcValue = (long)(sysDelta * PlaybackRate.RateDouble);
			return new TimeCode(calcTcValue * PlaybackTimeCode.Step + PlaybackTimeCode.Value, 
			                    PlaybackTimeCode.Step, PlaybackTimeCode.Scale);
		}
		
		/// <summary>
		/// frameStep is overwritten with 1, so the result never exceeds one frame duration and
		/// never exceeds 0.4 s. With 0.04 s frames, anchor 10.00 s and frameTC 10.08 s, an elapsed
		/// 0.05 s gives 0.04 s left and 0.09 s gives 0.03 s.
		/// </summary>
		private double PlaybackFrameDelayToNextFrame(TimeCode frameTC, int frameStep)
		{
			frameStep = 1;
			double currPlaybackSysElapTime = SystemTime - PlaybackSysTime;
			double frameDuration = frameStep * PlaybackRate.IRateDouble;
			
			double frameDurationLeft = frameDuration - 
			                           Math.Max(0, 
			                                    +currPlaybackSysElapTime
			                                    -(frameTC.TimeDouble - PlaybackTimeCode.TimeDouble)
			                                   );
			frameDurationLeft = Math.Max(0, frameDurationLeft); /* neg. Dauer vermeiden */
			frameDurationLeft = Math.Min(frameDuration, frameDurationLeft); /* zu hohe Dauer vermeiden */
			frameDurationLeft = Math.Min(0.4, frameDurationLeft);
			
			return frameDurationLeft;
		}
		
		/// <summary>
		/// Drawn by the trigger thread under the lock; time bars are 1 pixel per millisecond and
		/// the frame delta bar is 4 pixels per frame.
		/// </summary>
		private void DrawPlayStatistics(Graphics g, Rectangle bounds)
		{
			Brush tb = Brushes.White;
			Brush tbg = Brushes.DimGray;
			
			int sh = this.Font.Height + 1;
			int y = bounds.Y +30; 
			int barHeight = 6;
			int barPd = 4;
			
			g.FillRectangle(tbg, bounds.X, bounds.Y, this.Font.Height * 15, y - bounds.Y + (sh + barHeight + barPd ) * 4);
			
			lock(this) {
				g.DrawString(String.Format(
				    "PFS:{0} PF:{1} Wt:{2} DelF:{3} Idx:{4}",
				    PlaybackFrameStep,
				    PlayFrames.Count,
				    PlaybackWaitNextFrameCount,
				    PlaybackDeleteUnusedFrameCount,
				    PlaybackLastDisplayerFrameIndex),
				    this.Font, tb, bounds.Location);

				g.DrawString(String.Format("{0:0.0} ms (Frame to Frame)", 
				                           ((PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime) * 1000)),
				    this.Font, tb, bounds.X, y);
				y+=sh;
				g.FillRectangle(Brushes.Red, bounds.X, y, (int)(((PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime) * 1000)), barHeight);
				y+=barHeight;
				y+=barPd;

				g.DrawString(String.Format("{0:0.0} ms (Render Frame)", 
				                           ((PlaybackAvgRenderFrameTime * 1000))),
				                          this.Font, tb, bounds.X, y);
				y+=sh;
				g.FillRectangle(Brushes.Red, bounds.X, y, (int)((PlaybackAvgRenderFrameTime * 1000)), barHeight);
				y+=barHeight;
				y+=barPd;
				
				g.DrawString(String.Format("{0:0.0} ms (Blt Frame)", 
				                           ((PlaybackAvgDisplayFrameTime * 1000))),
				                          this.Font, tb, bounds.X, y);
				y+=sh;
				g.FillRectangle(Brushes.Red, bounds.X, y, (int)((PlaybackAvgDisplayFrameTime * 1000)), barHeight);
				y+=barHeight;
				y+=barPd;
				
				g.DrawString(String.Format("{0} Frame Deta", 
				                           (PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber)),
				                          this.Font, tb, bounds.X, y);
				y+=sh;
				g.FillRectangle(Brushes.Red, bounds.X, y, 
				                4 * (PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber), barHeight);
				y+=barHeight;
				y+=barPd;
			}
		}
		
		/// <summary>
		/// Snaps down to a multiple of the frame step in frame units: step 3, Step 1000 and Value
		/// 17000 give frame 17, then 15, so 15000; step 1 leaves it unchanged.
		/// </summary>
		private void RoundPlaybackTC(ref TimeCode tc)
		{
			long v = tc.Value / tc.Step;
			v = v - (v % PlaybackFrameStep);
			tc.Value = v * tc.Step;
		}
		
		/// <summary>
		/// The target area is the control minus padding and border on each side. The source size is
		/// widened or heightened by the pixel aspect ratio, shrunk to fit width and then height
		/// keeping its shape, never enlarged, and centered. A 720x576 frame at 16:15 becomes
		/// 768x576 and fits a 400x300 area exactly.
		/// </summary>
		private DisplayOption GetDisplayOption(VideoFrameInfo vidInf)
		{
			DisplayOption ret = new DisplayOption();
			Rectangle client, srcRect;
			client = new Rectangle(this.Padding.Left + BorderSize, this.Padding.Top + BorderSize,
			                       this.Width  - this.Padding.Horizontal - BorderSize * 2, 
			                       this.Height - this.Padding.Vertical - BorderSize * 2);
			                       
			srcRect = new Rectangle(0, 0, vidInf.Size.Width, vidInf.Size.Height);
			if(vidInf.PixelAspectRatio.Num > 0 && vidInf.PixelAspectRatio.Den > 0) {
			
				if(vidInf.PixelAspectRatio.Num > vidInf.PixelAspectRatio.Den)
					srcRect.Width = srcRect.Width * (int)vidInf.PixelAspectRatio.Num / (int)vidInf.PixelAspectRatio.Den;

				if(vidInf.PixelAspectRatio.Num < vidInf.PixelAspectRatio.Den)
					srcRect.Height = srcRect.Height * (int)vidInf.PixelAspectRatio.Den / (int)vidInf.PixelAspectRatio.Num;
			}
			
			ret.VideoFrameBounds = srcRect;
			ret.DrawBounds = srcRect;
			if(ret.DrawBounds.Width > client.Width) {
				ret.DrawBounds.Height = ret.DrawBounds.Height * client.Width / ret.DrawBounds.Width;
				ret.DrawBounds.Width = client.Width;
			}
			if(ret.DrawBounds.Height > client.Height) {
				ret.DrawBounds.Width = ret.DrawBounds.Width * client.Height / ret.DrawBounds.Height;
				ret.DrawBounds.Height = client.Height;
			}
			ret.DrawBounds.X = client.X + (client.Width - ret.DrawBounds.Width) / 2;
			ret.DrawBounds.Y = client.Y + (client.Height - ret.DrawBounds.Height) / 2;
			
			return ret;
		}
		
		/// <summary>
		/// DrawBounds is the on-screen rectangle; VideoFrameBounds is the aspect-corrected source
		/// size.
		/// </summary>
		private class DisplayOption {
			public Rectangle DrawBounds;
			public Rectangle VideoFrameBounds;
		}

		/// <summary>
		/// Blits the chosen frame and updates the timing statistics; the previously shown frame
		/// joins the unwanted frames, which all move to the disposal list and out of PlayFrames.
		/// With a zero device context nothing is drawn, but the bookkeeping still runs; the result
		/// tells whether a frame was given.
		/// </summary>
		private bool PaintFrameSyncThread(IntPtr HDC, PlayFrame displayFrame, List<PlayFrame> UglyFrames,
		                                  out TimeCode paintedTimeCode)
		{
			double curTime = SystemTime;
			
			paintedTimeCode = TimeCode.Disabled;
			if(displayFrame != null) {
				PlaybackPredDisplayFrameTime = PlaybackCurrDisplayFrameTime;
				PlaybackCurrDisplayFrameTime = curTime;
				paintedTimeCode = displayFrame.TimeCode;

				if(HDC != IntPtr.Zero) {
					DisplayOption op = GetDisplayOption(MedullaMedia.GetVideoFrameInfo(displayFrame.Frame));
					MedullaMedia.DrawBitmap(displayFrame.Frame, this.mDisplayFieldType, HDC, op.DrawBounds);
				}

				curTime = SystemTime - curTime;
				// No first-sample case here, so the display average starts from the zero set by
				// ResetPlaybackParms.
				PlaybackAvgDisplayFrameTime = (PlaybackAvgDisplayFrameTime * 7 + curTime)/ 8;
				PlaybackPredDisplayFrameNumber = PlaybackCurrDisplayFrameNumber;
				PlaybackCurrDisplayFrameNumber = displayFrame.TimeCode.FrameNumber;

				if(PlaybackDisplayPFrame != null) {
					UglyFrames.Add(PlaybackDisplayPFrame);
				}
				PlaybackDisplayPFrame = displayFrame;
				PlaybackLastDisplayedFrameTime = displayFrame.Time;
				if(Medulla.Verbose) {
					Medulla.VerboseWriteLine("+++ PaintFrameSyncThread Paint: "+ 
					    PlaybackSmpteTimeCodeTextFromTime(paintedTimeCode) +
					    "  FrameElaps:" + Math.Round(PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime, 4));
				}
			}
			if(UglyFrames.Count > 0) {
				lock(this) {
					foreach(PlayFrame uglyFrame in UglyFrames) {
						if(Medulla.Verbose) {
							Medulla.VerboseWriteLine("PaintFrameSyncThread Delete UglyFrame: " + PlaybackSmpteTimeCodeTextFromTime(uglyFrame.TimeCode));
						}
						DelPlayFrames.Add(uglyFrame);
						PlayFrames.Remove(uglyFrame);
					}
				}
				UglyFrames.Clear();
			}
			
			return displayFrame != null;
		}
		
		/// <summary>
		/// Scans from the end; frames over three steps behind the target, further ahead than both
		/// three steps and the look-ahead, or older than the last shown frame by less than half the
		/// range become unwanted. The nearest remaining frame is taken out and returned unless it
		/// lies a full step or more ahead.
		/// </summary>
		private PlayFrame GetPaintFrameSyncThread(decimal playRange, TimeCode displayFrameTC, List<PlayFrame> UglyFrames)
		{
			decimal displayFrameTime = displayFrameTC.Time;
			decimal frameStepTime = (PlaybackFrameStep * PlaybackRate.IRate);
			
			// Frame wird schon angezeigt
			if(PlaybackDisplayPFrame != null && PlaybackDisplayPFrame.TimeCode == displayFrameTC) {
				return null;
			}

			int hitIndex = -1;
			
			PlayFrame retFrame;
			lock(this) {
				if(PlayFrames.Count == 0) {
					retFrame = null;
				}
				else {
					hitIndex = -1;
					decimal tSpan;
					decimal tDif = frameStepTime * 3;
					decimal yMin = decimal.MaxValue;
					int fYMin = -1;
					int i;
					// At 25 fps and step 1 the limit is 0.12 s: for target 10.00 s, last shown
					// 9.92 s and frames 9.84, 9.96 and 10.08, 9.84 is dropped and 9.96 is nearest
					// and returned.
					for(i = PlayFrames.Count; --i >= 0;) {
						decimal iTDif = displayFrameTime - PlayFrames[i].Time;
						decimal iTimeAbs = Math.Abs(iTDif);
						if(iTimeAbs > tDif && iTDif > 0) {
							// Haengt hinter Bild und kann geloescht werden
							// Bild kann weg
							UglyFrames.Add(PlayFrames[i]);
						}
						else if(iTimeAbs > tDif && iTDif < 0 && iTDif < -MaxForcastTime){
							// Haengt vor dem Bild und kann geloescht werden
							UglyFrames.Add(PlayFrames[i]);
						}
						else if(PlayFrames[i].Time < PlaybackLastDisplayedFrameTime &&
						        PlaybackLastDisplayedFrameTime - PlayFrames[i].Time < playRange / 2
						       ) {
							UglyFrames.Add(PlayFrames[i]);
						}
						else if(iTimeAbs < yMin) {
							yMin = iTimeAbs;
							fYMin = i;
						}
					}
					
					hitIndex = fYMin;

					if(hitIndex < 0) {
						retFrame = null;
					}
					else {
						tSpan = PlayFrames[hitIndex].Time - displayFrameTime;
					
						if(PlaybackDisplayPFrame == PlayFrames[hitIndex]) {
							/*Ist schon angezeigt*/
							retFrame = null;
						}
						else if(tSpan >= frameStepTime) {
							/*Wird in den naechsten Frames angezeigt*/
							retFrame = null;
						}
						else {
							PlaybackLastDisplayerFrameIndex = hitIndex;
							PlayFrame f = PlayFrames[hitIndex];

							PlayFrames.Remove(f);
							retFrame =  f;
						}
					}
				}
			}

			return retFrame;
		}

		private string PlaybackSmpteTimeCodeTextFromTime(decimal tm)
		{
			// Converts seconds into a time code at the playback rate for log text.
			TimeCode pbTC = new TimeCode((long)(tm * PlaybackRate.Num), PlaybackRate.Den, PlaybackRate.Num);
			return MedullaMedia.SmpteTimeCodeTextFrom(pbTC);
		}
		
		private string PlaybackSmpteTimeCodeTextFromTime(TimeCode tm)
		{
			return MedullaMedia.SmpteTimeCodeTextFrom(tm);
		}
		
		/// <summary>
		/// Runs on the UI thread every interval in asynchronous mode. Without a service it only
		/// builds a bitmap for a frame set from outside; without media it drops the frame;
		/// otherwise, while visible, it reads a new frame when none is held or the time moved more
		/// than 0.000001 s. It ends with one Invalidate if anything asked for a repaint.
		/// </summary>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			if(this.DesignMode || !this.AsynRefresh) {
				return;
			}

			if(this.MediaService == null) {
				// A frame set explicitly is kept; its bitmap is made here, as for a frame read
				// below.
				if(this.DisplayFrame != null && this.FrameBitmap == null) {
					this.RedawRequired = true;
					this.FrameBitmap = (FrameToBitmap != null) ? FrameToBitmap(this.DisplayFrame) : DisplayFrame.CreateBitmap(this.mDisplayFieldType);
				}
			}
			else if(this.Media == null) {
				this.DisplayFrame = null;
			}
			else {
				if(this.Visible) {
					if(this.DisplayFrame == null || 
					   Math.Abs(this.DisplayFrameTimeCode - CurrentTimeCode) > new decimal(1, 0, 0, false, 6)
					   ) {
						this.RedawRequired = true;
						this.DisplayFrameTimeCode = CurrentTimeCode;
						this.InternalErrorText = null;
						StartNormalRenderFrame();
						if(GetFrame != null)
							this.DisplayFrame = GetFrame(this.Media, this.DisplayFrameTimeCode);
						else
							this.DisplayFrame = Media.GetDisplayVideoFrame(this.DisplayFrameTimeCode);
						EndNormalRenderFrame();
						
						// A failed read shows the localized error text, and the next tick tries
						// again since no frame is held.
						if(this.DisplayFrame == null) {
							this.FrameBitmap = null;
							this.InternalErrorText = Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776;
						}
						else {
							if(FrameToBitmap != null)
								this.FrameBitmap = FrameToBitmap(this.DisplayFrame);
							else
								this.FrameBitmap = DisplayFrame.CreateBitmap(this.mDisplayFieldType);
						}
					}
				}
			}
			
			if(this.RedawRequired) {
				RedawRequired = false;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Only draws what the timer prepared; while a repaint is pending and no frame is held it
		/// draws nothing over the background.
		/// </summary>
		private void PaintFrameAsync(PaintEventArgs e)
		{
			if(!String.IsNullOrEmpty(InternalErrorText)) {
				DrawStyleTextFrame(e.Graphics, StyleType.Error, this.InternalErrorText);
			}
			else {
				if(this.DisplayFrame != null) {
					this.PaintBitmap(e.Graphics, this.DisplayFrame.VideoFrameInf, this.FrameBitmap);
				}
				else if(this.RedawRequired) {
					// nix
				}
				else {
					DrawStyleTextFrame(e.Graphics, StyleType.ExtraText, "Video reading...");
				}
			}
		}
		
		/// <summary>
		/// Reads the frame inside the paint when none is held or it is stale and media exists. The
		/// old frame and bitmap are released through their fields so the setters do not start
		/// another refresh from inside this paint. The frame read here stays local and is closed at
		/// the end, so each following paint reads again.
		/// </summary>
		private void PaintFrameSync(PaintEventArgs e)
		{
			ISuperVidFrame displayFrame = this.DisplayFrame;
			
			if(displayFrame == null || 
			   Math.Abs(this.DisplayFrameTimeCode - CurrentTimeCode) > new decimal(1, 0, 0, false, 6)
			   ) {
				if(this.Media != null) {
					this.DisplayFrameTimeCode = CurrentTimeCode;
					this.InternalErrorText = null;
					
					if(this.mDisplayFrame != null) {
						this.mDisplayFrame.Close();
						mDisplayFrame = null;
					}
					if(this.mFrameBitmap != null) {
						this.mFrameBitmap.Dispose();
						this.mFrameBitmap = null;
					}
					StartNormalRenderFrame();
					if(GetFrame != null)
						displayFrame = GetFrame(this.Media, this.CurrentTimeCode);
					else
						displayFrame = Media.GetDisplayVideoFrame(this.CurrentTimeCode);
					EndNormalRenderFrame();
				}
			}

			// Also reached when no media exists and no frame was set.
			if(displayFrame == null) {
				this.DrawStyleTextFrame(e.Graphics, StyleType.Error, Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776);
				return;
			}
			
			Bitmap bmp = null;
			
			// Without custom delegates the frame is blitted straight to the device context, with
			// no border; otherwise a bitmap is made for this paint and disposed afterwards.
			if(FrameToBitmap == null && DrawBitmap == null) {
				IntPtr HDC = e.Graphics.GetHdc();
				if(HDC != IntPtr.Zero) {
					try {
						this.LastDisplayOption = GetDisplayOption(displayFrame.VideoFrameInf);
						MedullaMedia.DrawBitmap(displayFrame.Frame, this.DisplayFieldType, 
						                        HDC, LastDisplayOption.DrawBounds);
					}
					finally {
						e.Graphics.ReleaseHdc(HDC);
					}
				}
			}
			else {
				if(this.FrameToBitmap != null)
					bmp = FrameToBitmap(displayFrame);
				else
					bmp = displayFrame.CreateBitmap(this.DisplayFieldType);

				PaintBitmap(e.Graphics, displayFrame.VideoFrameInf, bmp);
	
				if(bmp != null) {
					bmp.Dispose();
				}
			}
			if(!Object.ReferenceEquals(displayFrame, DisplayFrame)) {
				displayFrame.Close();
			}
		}

		/// <summary>
		/// A null bitmap shows an error text. The border rectangle grows by the border width around
		/// the frame: size 3 at x 10 starts at 8 and is 3 wider, since the pen is centered on the
		/// line.
		/// </summary>
		private void PaintBitmap(Graphics g, VideoFrameInfo vidInf, Bitmap bitmap)
		{
			if(bitmap == null) {
				DrawStyleTextFrame(g, StyleType.Error, "Could not create bitmap");
			}
			else {
				LastDisplayOption = GetDisplayOption(vidInf);
				Rectangle maxBounds = LastDisplayOption.DrawBounds;
			
				if(BorderColor != Color.Transparent && BorderSize > 0) {
					Rectangle bounds = new Rectangle(maxBounds.X - (BorderSize+1) / 2, maxBounds.Y - (BorderSize+1) / 2,
				                                 maxBounds.Width  + BorderSize, maxBounds.Height + BorderSize);
					using(Pen bPen = new Pen(this.mBorderColor, this.mBorderSize)) {
						g.DrawRectangle(bPen, bounds);
					}
				}

				if(DrawBitmap == null)
					g.DrawImage(bitmap, maxBounds);
				else
					DrawBitmap(new DrawBitmapParam(g, bitmap, maxBounds, this.ClientRectangle));
			}
		}
		
		/// <summary>
		/// Editors paint only after a frame layout exists, in collection order, so later editors
		/// draw on top.
		/// </summary>
		private void EditorPaint(Graphics g)
		{
			if(Editors.Count > 0) {
				if(LastDisplayOption == null)
					return;
				
				for(int i = 0; i < Editors.Count; i++) {
					if(Editors[i].Visisble) {
						GraphicsState state = g.Save();
						Editors[i].OnPaint(this, g);
						// The graphics state is saved before and restored after each editor, so
						// transforms or clips set by one editor do not leak into the next.
						g.Restore(state);
					}
				}
			}
		}
		
		/// <summary>
		/// Focus is cleared first, then editors are asked from last to first until one handles the
		/// press; it gets the focus only if it is still in the collection after handling.
		/// </summary>
		private bool EditorMouseDown(MouseEventArgs e)
		{
			EditorMouseEventArgs args = new EditorMouseEventArgs(e);
			FocusedEditor = null;
			int i = Editors.Count;
			while(--i >= 0) {
				EditorBase editor = Editors[i];
				if(editor.Enabled)
					editor.OnMouseDown(this, args);
				if(args.Handled) {
					if(Editors.Contains(editor)) {
						FocusedEditor = editor;
					}
					else if(FocusedEditor == editor) {
						FocusedEditor = null;
					}
					break;
				}
			}
			return args.Handled;
		}
		
		/// <summary>
		/// Same last-to-first order as the press, without any focus change.
		/// </summary>
		private bool EditorMouseUp(MouseEventArgs e)
		{
			EditorMouseEventArgs args = new EditorMouseEventArgs(e);
			int i = Editors.Count;
			while(--i >= 0) {
				if(Editors[i].Enabled)
					Editors[i].OnMouseUp(this, args);
				if(args.Handled)
					break;
			}
			return args.Handled;
		}
		
		/// <summary>
		/// Ignored until a frame layout exists.
		/// </summary>
		private bool EditorMouseMove(MouseEventArgs e)
		{
			if(LastDisplayOption == null)
				return false;
			
			EditorMouseEventArgs args = new EditorMouseEventArgs(e);
			int i = Editors.Count;
			while(--i >= 0) {
				if(Editors[i].Enabled)
					Editors[i].OnMouseMove(this, args);
				if(args.Handled)
					break;
			}
			return args.Handled;
		}
		
		private bool EditorMouseDoubleClick(MouseEventArgs e)
		{
			EditorMouseEventArgs args = new EditorMouseEventArgs(e);
			FocusedEditor = null;
			int i = Editors.Count;
			while(--i >= 0) {
				EditorBase editor = Editors[i];
				if(editor.Enabled)
					editor.OnMouseDoubleClick(this, args);
				if(args.Handled) {
					if(Editors.Contains(editor)) {
						FocusedEditor = editor;
					}
					else if(FocusedEditor == editor) {
						FocusedEditor = null;
					}
					break;
				}
			}
			return args.Handled;
		}
		
		/// <summary>
		/// The same KeyEventArgs goes to each enabled editor from last to first until one sets
		/// Handled.
		/// </summary>
		private bool EditorKeyDown(KeyEventArgs e)
		{
			int i = Editors.Count;
			while(--i >= 0) {
				if(Editors[i].Enabled)
					Editors[i].OnKeyDown(this, e);
				if(e.Handled)
					break;
			}
			return e.Handled;
		}
		
		private bool EditorKeyUp(KeyEventArgs e)
		{
			int i = Editors.Count;
			while(--i >= 0) {
				if(Editors[i].Enabled)
					Editors[i].OnKeyUp(this, e);
				if(e.Handled)
					break;
			}
			return e.Handled;
		}
		
		private bool EditorKeyPress(KeyPressEventArgs e)
		{
			int i = Editors.Count;
			while(--i >= 0) {
				if(Editors[i].Enabled)
					Editors[i].OnKeyPress(this, e);
				if(e.Handled)
					break;
			}
			return e.Handled;
		}
		
		/// <summary>
		/// Unlike the other input, editors are asked first to last and it stops at the first that
		/// marks the key as an input key.
		/// </summary>
		private bool EditorPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			foreach(EditorBase editor in Editors) {
				if(editor.Enabled)
					editor.OnPreviewKeyDown(this, e);
				if(e.IsInputKey)
					break;
			}
			return e.IsInputKey;
		}
		
		/// <summary>
		/// Sent to every editor, enabled or not.
		/// </summary>
		private void EditorEnter(EventArgs e)
		{
			foreach(EditorBase editor in Editors) {
				editor.OnEnter(this, e);
			}
		}
		
		private void EditorLeave(EventArgs e)
		{
			foreach(EditorBase editor in Editors) {
				editor.OnLeave(this, e);
			}
		}
		
		private void EditorMouseEnter(EventArgs e)
		{
			foreach(EditorBase editor in Editors) {
				editor.OnMouseEnter(this, e);
			}
		}
		
		private void EditorMouseLeave(EventArgs e)
		{
			foreach(EditorBase editor in Editors) {
				editor.OnMouseLeave(this, e);
			}
		}
		
		/// <summary>
		/// The base handler, and so the control's public event, runs only when no editor handled
		/// the input.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(!EditorMouseDown(e))
				base.OnMouseDown(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if(!EditorMouseUp(e))
				base.OnMouseUp(e);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(!EditorMouseMove(e))
				base.OnMouseMove(e);
		}
		
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(!EditorKeyDown(e))
				base.OnKeyDown(e);
		}
		
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(!EditorKeyUp(e))
				base.OnKeyUp(e);
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(!EditorKeyPress(e))
				base.OnKeyPress(e);
		}
		
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			if(!EditorPreviewKeyDown(e))
				base.OnPreviewKeyDown(e);
		}
		
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if(!EditorMouseDoubleClick(e))
				base.OnMouseDoubleClick(e);
		}
		
		protected override void OnLeave(EventArgs e)
		{
			EditorLeave(e);
			base.OnLeave(e);
		}
		
		protected override void OnEnter(EventArgs e)
		{
			EditorEnter(e);
			base.OnEnter(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			EditorMouseEnter(e);
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			EditorMouseLeave(e);
			base.OnMouseLeave(e);
		}
		
		/// <summary>
		/// World units run from -1 to 1 across the drawn frame with the origin at its center:
		/// DrawBounds (40,30,400,300) maps (-1,-1) to (40,30), (0,0) to (240,180) and (1,1) to
		/// (440,330). Without a layout or below 8 pixels it returns a near-zero scale.
		/// </summary>
		public Matrix GetWorldToDisplayUnitMatrix()
		{
			if(LastDisplayOption == null || LastDisplayOption.DrawBounds.Width < 8 || LastDisplayOption.DrawBounds.Height < 8){
				return new Matrix(0.000001F, 0, 0, 0.000001F, 0, 0);
			}
			return new Matrix(
			   (float)LastDisplayOption.DrawBounds.Width / 2, 0, 
			   0, (float)LastDisplayOption.DrawBounds.Height / 2,
			   (float)LastDisplayOption.DrawBounds.Width / 2 + LastDisplayOption.DrawBounds.X,
			   (float)LastDisplayOption.DrawBounds.Height / 2 + LastDisplayOption.DrawBounds.Y
			);
		}
		
		/// <summary>
		/// Inverse of the world-to-display matrix; the near-zero fallback inverts to a very large
		/// scale.
		/// </summary>
		public Matrix GetDisplayToWorldUnitMatrix()
		{
			Matrix m = GetWorldToDisplayUnitMatrix();
			m.Invert();
			return m;
		}
		
		/// <summary>
		/// World units per screen pixel: a 400-pixel-wide frame gives 0.005.
		/// </summary>
		public PointF GetWorldUnitPixel()
		{
			if(LastDisplayOption == null || LastDisplayOption.DrawBounds.Width < 8 || LastDisplayOption.DrawBounds.Height < 8){
				return new PointF(1, 1);
			}
			
			return new PointF(2.0f / LastDisplayOption.DrawBounds.Width, 2.0f / LastDisplayOption.DrawBounds.Height);
		}
		
		/// <summary>
		/// World units per source pixel, from the aspect-corrected source size rather than the
		/// screen size.
		/// </summary>
		public PointF GetVideoFrameUnitPixel()
		{
			if(LastDisplayOption == null || LastDisplayOption.VideoFrameBounds.Width < 8 || LastDisplayOption.VideoFrameBounds.Height < 8){
				return new PointF(1, 1);
			}
			
			return new PointF(2.0f / LastDisplayOption.VideoFrameBounds.Width, 2.0f / LastDisplayOption.VideoFrameBounds.Height);
		}
		
		/// <summary>
		/// Height over width of the drawn frame, 1 without a layout.
		/// </summary>
		public float GetDisplayAspectRatio()
		{
			if(LastDisplayOption == null || LastDisplayOption.DrawBounds.Width < 8 || LastDisplayOption.DrawBounds.Height < 8){
				return 1.0f;
			}
			
			return (float)LastDisplayOption.DrawBounds.Height / LastDisplayOption.DrawBounds.Width;
		}
		
		/// <summary>
		/// One cursor shared by all instances, loaded from an embedded resource.
		/// </summary>
		private static readonly Cursor HiddenCursor = new Cursor((new System.IO.MemoryStream(melveLia.MedullaClr.MediaClr.FormControls.Properties.Resources.BlankCursor)));
		
		public void HideCursor()
		{
			this.Cursor = HiddenCursor;
		}

		public void ShowCursor()
		{
			this.Cursor = Cursors.Default;
		}
		
		public void ShowCursor(Cursor cr)
		{
			this.Cursor = cr;
		}
		
		public void ResetCursor()
		{
			base.ResetCursor();
		}
		
		/// <summary>
		/// Marks the frame stale before the base class repaints synchronously.
		/// </summary>
		public override  void Refresh()
		{
			RefreshFrame();
			base.Refresh();
		}
		
		/// <summary>
		/// Hides Control.Invalidate(), so calls through a Control reference reach the base version.
		/// It does nothing during playback and with NewRenderFrame marks the frame stale.
		/// </summary>
		public void Invalidate()
		{
			if(!IsPlayback) {
				if(InvalidateMode == InvalidateModeType.NewRenderFrame) {
					this.DisplayFrameTimeCode = decimal.MaxValue;
				}
				base.Invalidate();
			}
		}
		
		/// <summary>
		/// In asynchronous mode it repaints at once with the new size; PaintBitmap recomputes the
		/// layout from it.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if(this.AsynRefresh) {
				RedawRequired = true;
				base.Refresh();
			}
			
			base.OnSizeChanged(e);
		}
		
		/// <summary>
		/// During threaded playback nothing is drawn here beyond the background, since the trigger
		/// thread draws frames. Overlay text takes precedence over the frame, and editors and the
		/// extra overlay are drawn only on the normal frame path.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(Disposing) {
				return;
			}
			
			if(MediaService == null || this.DesignMode) {
				if(DisplayFrame == null) {
					this.DrawStyleTextFrame(e.Graphics, StyleType.Normal, null);
				}
				else {
					if(this.AsynRefresh) {
						this.PaintFrameAsync(e);
					}
					else {
						this.PaintFrameSync(e);
					}
				}
			}
			else if(!String.IsNullOrEmpty(CurrentOverlayText)) {
				DrawStyleTextFrame(e.Graphics, CurrentOverlayStyle, CurrentOverlayText);
			}
			else if(this.Media == null) {
				DrawStyleTextFrame(e.Graphics, StyleType.Normal, 
				                  ShowDefaultNoMediaText ? 
				                  Localize.Txt_Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC + "?" : ""
				                  );
			}
			else if(this.PlaybackThread == null){
				if(AsynRefresh) {
					this.PaintFrameAsync(e);
				}
				else {
					this.PaintFrameSync(e);
				}

				EditorPaint(e.Graphics);
				
				if(ExtraOverlay != null)
					DrawOverlayTextFrame(e.Graphics, ExtraOverlay);
			}
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		/// <summary>
		/// The click reaches the base class only when no overlay handler took it.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			bool handled = false;
			
			if(CurrentOverlay != null && Enabled) {
				handled = CurrentOverlay.OnClick(e);
			}
			if(!handled)
				base.OnClick(e);
		}

		/// <summary>
		/// The next timer tick repaints once the control becomes visible.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(Visible) {
				this.RedawRequired = true;
			}
		}
		
		/// <summary>
		/// Releases the bitmap and closes the frame through their setters when the window handle
		/// goes away.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			
			this.FrameBitmap = null;
			this.DisplayFrame = null;
		}
		
		/// <summary>
		/// With a file list and a media bin, Copy is allowed if any file passes the quick check; a
		/// dragged value gets its effect from ExtraDragOver handlers; anything else leaves the
		/// effect unchanged.
		/// </summary>
		private void View_DragOver(object sender, DragEventArgs e)
		{
			DataObject data = e.Data as DataObject;
			if(data != null && MediaBinService != null && data.ContainsFileDropList()) {
				StringCollection files = data.GetFileDropList();
				e.Effect = DragDropEffects.None;
				foreach(string file in files) {
					if(MediaServiceComponent.QuickCanLoadCheck(file)) {
						e.Effect = DragDropEffects.Copy;
						break;
					}
				}
			}
			else if(e.Data.GetDataPresent(typeof(DragValueSetData))) {
				e.Effect = OnExtraDrag(ExtraDragOver, e);
			}
		}
		
		/// <summary>
		/// Only files passing the quick check are added, which may be none.
		/// </summary>
		private void View_DragDrop(object sender, DragEventArgs e)
		{
			DataObject data = e.Data as DataObject;
			if(data != null && MediaBinService != null && data.ContainsFileDropList()) {
				List<string> loadable = new List<string>();
				StringCollection files = data.GetFileDropList();
				foreach(string file in files) {
					if(MediaServiceComponent.QuickCanLoadCheck(file)) {
						loadable.Add(file);
					}
				}
				MediaBinService.AddMediaRange(loadable);
			}
			else if(e.Data.GetDataPresent(typeof(DragValueSetData))) {
				e.Effect = OnExtraDrag(ExtraDragDrop, e);
			}
		}
		
		/// <summary>
		/// Raised while a value, not a file list, is dragged over the view; the handler sets the effect.
		/// </summary>
		public event EventHandler<DragValueEventArgs> ExtraDragOver;
		
		/// <summary>
		/// Raised when a value, not a file list, is dropped on the view.
		/// </summary>
		public event EventHandler<DragValueEventArgs> ExtraDragDrop;
		
		/// <summary>
		/// The effect stays None unless a handler sets it.
		/// </summary>
		private DragDropEffects OnExtraDrag(EventHandler<DragValueEventArgs> handler, DragEventArgs e)
		{
			DragValueEventArgs args = new DragValueEventArgs((DragValueSetData)e.Data.GetData(typeof(DragValueSetData)));
			if(handler != null)
				handler(this, args);
			return args.Effect;
		}
		
		public class DragValueEventArgs : EventArgs {
			public DragValueEventArgs(DragValueSetData data)
			{
				Data = data;
				Effect = DragDropEffects.None;
			}
			
			public DragValueSetData Data { get; private set; }
			
			public DragDropEffects Effect { get; set; }
		}
		
		/// <summary>
		/// Uses base.Invalidate so the held frame is repainted without being read again.
		/// </summary>
		private void Editors_Modifiled(object sender, EventArgs e)
		{
			base.Invalidate();
		}
		
		private void Editors_ItemRemoved(object sender, ContainerCollectionItemEventArgs<EditorBase> e)
		{
			if(e.Item == FocusedEditor) {
				FocusedEditor = null;
			}
		}

		/// <summary>
		/// Every hook does nothing by default. Visisble controls painting and Enabled controls
		/// mouse and key input, while enter and leave reach every editor.
		/// </summary>
		public abstract class EditorBase {
			protected EditorBase()
			{
			}
			public bool Enabled = true;
			public bool Visisble = true;
			
			public virtual void OnPaint(FrameViewControl view, Graphics g)
			{
			}
			
			public virtual void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e)
			{
			}
			
			public virtual void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e)
			{
			}
			
			public virtual void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e)
			{
			}
			public virtual void OnMouseDoubleClick(FrameViewControl view, EditorMouseEventArgs e)
			{
			}
			
			public virtual void OnKeyDown(FrameViewControl view, KeyEventArgs e)
			{
			}
			
			public virtual void OnKeyUp(FrameViewControl view, KeyEventArgs e)
			{
			}
			
			public virtual void OnKeyPress(FrameViewControl view, KeyPressEventArgs e)
			{
			}
			public virtual void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
			{
			}
			
			public virtual void OnEnter(FrameViewControl view, EventArgs e)
			{
			}
			
			public virtual void OnLeave(FrameViewControl view, EventArgs e)
			{
			}
			
			public virtual void OnMouseEnter(FrameViewControl view, EventArgs e)
			{
			}
			
			public virtual void OnMouseLeave(FrameViewControl view, EventArgs e)
			{
			}
		}
		
		/// <summary>
		/// One instance per mouse event is passed to each editor in turn; setting Handled stops the
		/// chain and keeps the base handler from running.
		/// </summary>
		public class EditorMouseEventArgs : MouseEventArgs
		{
			public bool Handled;
			public EditorMouseEventArgs(MouseButtons mouseButtons, int clicks, int x, int y, int delta)
				: base(mouseButtons, clicks, x, y, delta)
			{
			}
			
			public EditorMouseEventArgs(MouseEventArgs e)
				: this(e.Button, e.Clicks, e.X, e.Y, e.Delta)
			{
			}
		}
		
		public class EditorCollection : ContainerCollection<EditorBase>
		{
		}
	}
}
