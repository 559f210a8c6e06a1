/*
 * Mirrors the media of a linked MediaServiceComponent into designer-bindable properties: duration,
 * current time, frame rate, a cut-in/cut-out range and display strings. The service's MediaChanged
 * and PropertyTick events drive UpdateProperties, which reads the media's video stream, clamps
 * positions only when new media arrives, and raises change events after comparing against saved
 * old values. While an update runs, DisableNotifyCount keeps the property setters from raising
 * their own events. Several change paths set TextModified, and a 250 ms Windows Forms timer polls
 * that flag and rebuilds the text properties, so text updates are batched and lag behind the
 * values. BeginInit and EndInit suspend all updating, and EndInit re-reads the service's media.
 */
using melveLia;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr;
namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Component für die Eigenschaften von Media, VideoStreamInf und *.Text-Eigenschaften.
	/// </summary>
	[DefaultEvent("MediaChanged")]
	[ToolboxItem(true)]
	[DefaultProperty("MediaService")]
	[Description("Media-Properties")]
	public class MediaPropertyComponent : Component, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Owns the timer, so disposing this container in Dispose also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so the text properties and their
		/// events are updated there.
		/// </summary>
		private System.Windows.Forms.Timer textUpdateTimer;

		public MediaPropertyComponent()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because Init starts the timer created there.
			Init();
		}

		public MediaPropertyComponent(System.ComponentModel.IContainer container)
		{
			// Registering with the container makes the container dispose this component along with
			// itself.
			container.Add(this);
			InitializeComponent();
			Init();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			textUpdateTimer = new System.Windows.Forms.Timer(components);
			textUpdateTimer.Interval = 250;
			textUpdateTimer.Tick += new EventHandler(textUpdateTimer_Tick);
		}

		private void Init()
		{
			// Assigned through the private setter, which raises no event; this is the same
			// fallback rate UpdateProperties uses when there is no media or no video stream, so
			// FrameDuration is usable before any media arrives.
			FrameRate = Rational.RateNtsc2997;
			// Started here for a component created in code; BeginInit stops it again until
			// EndInit.
			textUpdateTimer.Start();
		}

		private void PrvDispose()
		{
			// Raising the count first makes UpdateProperties and UpdateTextProperties return early
			// and silences the guarded setters during teardown.
			DisableNotifyCount++;
			// PlayingChanged can still fire here, because the Playing setter ignores
			// DisableNotifyCount and its handlers are cleared only afterwards.
			Playing = false;
			// Detaches from the service's events; the setter's UpdateProperties call then returns
			// at once because the count is nonzero.
			MediaService = null;
			// Dropping the handler lists releases the references this component holds to its
			// subscribers.
			MediaDurationChanged = null;
			MediaTimeChanged = null;
			OnlineChanged = null;
			FrameRateChanged = null;
			MediaChanged = null;
			PlayingChanged = null;
		  this.VideoFormatTextChanged = null;
		  this.VideoRateTextChanged = null;
		  this.MediaDurationTextChanged = null;
		  this.VideoFieldOrderTextChanged = null;
      this.MediaRangeTextChanged = null;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				PrvDispose();
			}
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Starts true so a component built in code reacts to its service at once; only the window
		/// between BeginInit and EndInit clears it.
		/// </summary>
		private bool Initialized = true;

		public void BeginInit()
		{
			Initialized = false;
			// While the timer is stopped no text rebuild can run against half-set properties.
			textUpdateTimer.Stop();
		}

		public void EndInit()
		{
			Initialized = true;
			// At design time the timer stays stopped; UpdateTextProperties would also return early
			// in DesignMode.
			if(!DesignMode) {
        textUpdateTimer.Start();
			}
			// A service linked during initialization is read now, as on its media change.
			if((mMediaService != null) && (mMediaService.Media != null)) {
				// The handler increments MediaCount, so the update raises MediaChanged even when
				// every value still equals its default.
				mMediaService_MediaChanged(this, EventArgs.Empty);
			}
		}

		[Description("Property 'MediaDuration' modified")]
		public event EventHandler MediaDurationChanged;

		[Description("Property 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber' modified")]
		public event EventHandler MediaTimeChanged;

		[Description("Property 'Media' modified or any other media-property was changed.")]
		public event EventHandler OnlineChanged;

		[Description("Property 'FrameRate' modified")]
		public event EventHandler FrameRateChanged;

		[Description("Property 'MediaDuration', 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber', 'Media', 'FrameRate' modified")]
		public event EventHandler MediaChanged;

		[Description("Property 'MediaCutInTime', 'MediaCutOutTime', 'MediaCutInTimeCode', 'MediaCutOutTimeCode' modified")]
		public event EventHandler MediaRangeChanged;

		[Description("Property 'Playing' modified")]
		public event EventHandler PlayingChanged;

		[Category("Text"), Description("Property 'VideoFormatText' modified")]
		public event EventHandler VideoFormatTextChanged;

		[Category("Text"), Description("Property 'VideoRateText' modified")]
		public event EventHandler VideoRateTextChanged;

		[Category("Text"), Description("Property 'MediaDurationText' modified")]
		public event EventHandler MediaDurationTextChanged;

		[Category("Text"), Description("Property 'VideoFieldOrderText' modified")]
		public event EventHandler VideoFieldOrderTextChanged;

		[Category("Text"), Description("Property 'MediaRangeText' modified")]
		public event EventHandler MediaRangeTextChanged;

		/// <summary>
		/// The five text events are raised only from the private text setters, and only when the
		/// string actually differs.
		/// </summary>
		public void OnMediaRangeTextChanged(EventArgs e)
		{
		  if(MediaRangeTextChanged != null) {
		    MediaRangeTextChanged(this, e);
		  }
		}

		public void OnVideoFieldOrderTextChanged(EventArgs e)
		{
		  if(VideoFieldOrderTextChanged != null) {
		    VideoFieldOrderTextChanged(this, e);
		  }
		}

		public void OnMediaDurationTextChanged(EventArgs e)
		{
		  if(MediaDurationTextChanged != null) {
		    MediaDurationTextChanged(this, e);
		  }
		}

		public void OnVideoRateTextChanged(EventArgs e)
		{
		  if(VideoRateTextChanged != null) {
		    VideoRateTextChanged(this, e);
		  }
		}

		public void OnVideoFormatTextChanged(EventArgs e)
		{
		  if(VideoFormatTextChanged != null) {
		    VideoFormatTextChanged(this, e);
		  }
		}

		public void OnPlayingChanged(EventArgs e)
		{
			if(PlayingChanged != null) {
				PlayingChanged(this,e);
			}
		}

		public void OnMediaRangeChanged(EventArgs e)
		{
      // Flags the range text for the next timer tick, since MediaRangeText is built from the cut
      // points.
      TextModified = true;
			if(MediaRangeChanged != null) {
				MediaRangeChanged(this,e);
			}
		}

		public void OnMediaChanged(EventArgs e)
		{
		  TextModified = true;
			if(MediaChanged != null) {
				MediaChanged(this,e);
			}
		}

		public void OnFrameRateChanged(EventArgs e)
		{
		  TextModified = true;
			if(FrameRateChanged != null) {
				FrameRateChanged(this,e);
			}
		}

		public void OnOnlineChanged(EventArgs e)
		{
		  TextModified = true;
			if(OnlineChanged != null) {
				OnlineChanged(this,e);
			}
		}

		/// <summary>
		/// Unlike the other media events, this one does not set TextModified, because no text
		/// property depends on the current time, so frequent time changes during playback trigger
		/// no text rebuild.
		/// </summary>
		public void OnMediaTimeChanged(EventArgs e)
		{
			if(MediaTimeChanged != null) {
				MediaTimeChanged(this,e);
			}
		}

		public void OnMediaDurationChanged(EventArgs e)
		{
		  TextModified = true;
			if(MediaDurationChanged != null) {
				MediaDurationChanged(this,e);
			}
		}

		#region MediaProperties

		private MediaServiceComponent mMediaService;

		[Category("Linking")]
		public MediaServiceComponent MediaService {
			get {
				return mMediaService;
			}
			set {
			  if(mMediaService != value) {
			    // The old media is captured before switching, so an update runs when either the
			    // old or the new service has media; swapping between two services that both lack
			    // media does nothing.
			    ISuperMedia mediaOld = (mMediaService == null) ? null : mMediaService.Media;
			    if(mMediaService != null) {
			      // Removing a newly created delegate works because delegates compare equal by
			      // target and method.
			      mMediaService.MediaChanged -= new EventHandler(mMediaService_MediaChanged);
			      mMediaService.PropertyTick -= new EventHandler(mMediaService_PropertyTick);
			    }
			    mMediaService = value;
			    if(mMediaService != null) {
			      mMediaService.MediaChanged += new EventHandler(mMediaService_MediaChanged);
			      mMediaService.PropertyTick += new EventHandler(mMediaService_PropertyTick);
			    }
			    if(Initialized) {
			      ISuperMedia mediaNew = (mMediaService == null) ? null : mMediaService.Media;
			      if((mediaNew != null) || (mediaOld != null)) {
			        // Bumping MediaCount makes UpdateProperties raise MediaChanged for the relink.
			        MediaCount++;
			        UpdateProperties(true);
			      }
			    }
			  }
			}
		}

		/// <summary>
		/// The bin whose caret clip this component shows; a stored link only.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent MediaBin {
			get;
			set;
		}

		/// <summary>
		/// A periodic refresh that rereads duration and rate but, passing false, does not clamp cut
		/// points or the time.
		/// </summary>
		void mMediaService_PropertyTick(object sender, EventArgs e)
		{
			if(Initialized) {
				UpdateProperties();
			}
		}

		/// <summary>
		/// New media triggers the clamping path, and the MediaCount increment guarantees a
		/// MediaChanged event.
		/// </summary>
		void mMediaService_MediaChanged(object sender, EventArgs e)
		{
			if(Initialized) {
				MediaCount++;
				UpdateProperties(true);
			}
		}

		/// <summary>
		/// Nesting counter; while it is nonzero the time and cut setters raise nothing, and both
		/// update methods return at once.
		/// </summary>
		int DisableNotifyCount;
		/// <summary>
		/// Incremented for each detected change; UpdateProperties compares it with LastMediaCount
		/// so MediaChanged fires at most once per call however many changes occurred.
		/// </summary>
		int MediaCount;
		int LastMediaCount;
		/// <summary>
		/// Set by change paths and by UpdateProperties; the timer tick clears it and rebuilds the
		/// text.
		/// </summary>
		bool TextModified;

		[Category("Media")]
		public ISuperMedia Media {
			get {
				return (MediaService != null) ? MediaService.Media : null;
			}
		}

		private TimeCode mMediaDurationTimeCode = TimeCode.Ntsc2997Frame0;

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MediaDuration {
			get {
				return mMediaDurationTimeCode.Time;
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaDurationTimeCode {
			get {
				return mMediaDurationTimeCode;
			}
			private set {
				mMediaDurationTimeCode = value;
			}
		}

		/// <summary>
		/// Frame zero on the current frame grid, recomputed on each read so it follows frame-rate
		/// changes.
		/// </summary>
		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaStartTimeCode {
			get {
				return TimeCode.From(0L, FrameDuration);
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaLastTimeCode {
			get {
				TimeCode tc = MediaDurationTimeCode;
				// One step before the end, never below zero: with Value 50 and Step 10 this gives
				// 40, and with Value 0 it stays 0.
				tc.Value = Math.Max(0L, tc.Value - tc.Step);
				return tc;
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaEndTimeCode {
			get {
				return MediaDurationTimeCode;
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MediaTime {
			get {
				return MediaTimeCode.Time;
			}
			set {
			  if(MediaTimeCode.Time != value) {
			    // Rounds the seconds to the nearest frame at FrameDuration; the comparison first
			    // avoids reassigning an equal time.
			    MediaTimeCode = TimeCode.FromRoundSeconds(value, FrameDuration);
			  }
			}
		}

		private TimeCode mMediaTimeCode = TimeCode.Ntsc2997Frame0;

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public TimeCode MediaTimeCode {
			get {
				return mMediaTimeCode;
			}
			set {
				if(!TimeCode.ValueEquals(mMediaTimeCode,value)) {
					mMediaTimeCode = value;
					// Events are withheld during an update, because UpdateProperties raises its
					// own after comparing with the old value.
					if(Initialized && (DisableNotifyCount == 0)) {
						OnMediaTimeChanged(EventArgs.Empty);
					}
				}
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long VideoFrameNumber {
			get {
				return MediaTimeCode.FrameNumber;
			}
			set {
				// Frame number times the rate's denominator becomes the raw value; for example,
				// frame 10 at a rate of 30000/1001 gives 10010.
				MediaTimeCode = TimeCode.From(value * FrameRate.Den,FrameDuration);
			}
		}

		#endregion

		#region CutInOut

		/// <summary>
		/// The Disabled sentinel means no cut point is set; the TimeCode getters then substitute
		/// the media start or end.
		/// </summary>
		private TimeCode mMediaCutInTimeCode = TimeCode.Disabled;
		private TimeCode mMediaCutOutTimeCode = TimeCode.Disabled;

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MediaCutInTime {
			get {
				return (mMediaCutInTimeCode == TimeCode.Disabled) ? MediaStartTimeCode.Time : MediaCutInTimeCode.Time;
			}
			set {
				if(MediaCutInTimeCode.Time != value) {
					// decimal.MinValue is the input that disables the cut-in; the comparison above
					// uses the substituted start when it is already disabled.
					if(value == decimal.MinValue) {
						MediaCutInTimeCode = TimeCode.Disabled;
					} else {
						MediaCutInTimeCode = TimeCode.FromRoundSeconds(value, FrameDuration);
					}
				}
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public TimeCode MediaCutInTimeCode {
			get {
				return (mMediaCutInTimeCode == TimeCode.Disabled) ? (MediaStartTimeCode) : (mMediaCutInTimeCode);
			}
			set {
			  if(!TimeCode.ValueEquals(mMediaCutInTimeCode,value)) {
			    mMediaCutInTimeCode = value;
			    if(Initialized && (DisableNotifyCount == 0)) {
			      OnMediaRangeChanged(EventArgs.Empty);
			    }
			  }
			}
		}

		public bool MediaCutInEnabled {
			get {
				// Tests the stored field, not the getter, which never returns the sentinel for a
				// disabled cut-in.
				return mMediaCutInTimeCode != TimeCode.Disabled;
			}
			set {
				if(MediaCutInEnabled != value) {
					if(value) {
						// Enabling places the cut-in at frame zero; disabling goes through the
						// setter, so either way MediaRangeChanged can fire.
						MediaCutInTimeCode = MediaStartTimeCode;
					} else {
						MediaCutInTimeCode = TimeCode.Disabled;
					}
				}
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MediaCutOutTime {
			get {
				return (MediaCutOutTimeCode == TimeCode.Disabled) ? MediaEndTimeCode.Time : MediaCutOutTimeCode.Time;
			}
			set {
				if(MediaCutOutTimeCode.Time != value) {
					// As for cut-in, decimal.MinValue stores the Disabled sentinel.
					if(value == decimal.MinValue) {
						MediaCutOutTimeCode = TimeCode.Disabled;
					} else {
						MediaCutOutTimeCode = TimeCode.FromRoundSeconds(value,FrameDuration);
					}
				}
			}
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public TimeCode MediaCutOutTimeCode {
			get {
				return (mMediaCutOutTimeCode == TimeCode.Disabled) ? (MediaEndTimeCode) : (mMediaCutOutTimeCode);
			}
			set {
				if(!TimeCode.ValueEquals(mMediaCutOutTimeCode,value)) {
					mMediaCutOutTimeCode = value;
					if(Initialized && (DisableNotifyCount == 0)) {
						OnMediaRangeChanged(EventArgs.Empty);
					}
				}
			}
		}

		public bool MediaCutOutEnabled {
			get {
				return mMediaCutOutTimeCode != TimeCode.Disabled;
			}
			set {
				if(MediaCutOutEnabled != value) {
					if(value) {
						// Enabling places the cut-out at the full duration, not at the last frame.
						MediaCutOutTimeCode = MediaEndTimeCode;
					} else {
						MediaCutOutTimeCode = TimeCode.Disabled;
					}
				}
			}
		}

		#endregion

		#region VideoProperties

		/// <summary>
		/// Written only by UpdateProperties; null without media or without a video stream.
		/// </summary>
		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public VideoStreamInfo VideoStreamInf {
			get;
			private set;
		}

		/// <summary>
		/// True whenever a service has media, even when that media has no video stream.
		/// </summary>
		[Category("Media"), Description("Ermittelt, ob ein Media verfügbar ist.")]
		public bool Online {
			get;
			private set;
		}

		private bool mPlaying;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Playing {
			get {
				return mPlaying;
			}
			// Raises PlayingChanged regardless of Initialized or DisableNotifyCount.
			set {
				if(mPlaying != value) {
					mPlaying = value;
					OnPlayingChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Has no event of its own in the setter; UpdateProperties raises FrameRateChanged by
		/// comparing with the rate it saved.
		/// </summary>
		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public Rational FrameRate {
			get;
			private set;
		}

		[Category("Media"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(ExpandableObjectConverter))]
		public Rational FrameDuration {
			get {
				// For a rate of 25/1 this gives 1/25, the step used in every seconds-to-frame
				// conversion here.
				return FrameRate.Reciprocal;
			}
		}

		private string mVideoFormatText;

		/// <summary>
		/// Each text setter compares strings by value and raises its event only on a real change.
		/// </summary>
		[Category("Text")]
		public string VideoFormatText {
			get {
				return mVideoFormatText;
			}
			private set {
			  if(mVideoFormatText != value) {
			    mVideoFormatText = value;
          OnVideoFormatTextChanged(EventArgs.Empty);
			  }
			}
		}

		private string mVideoRateText;

		[Category("Text")]
		public string VideoRateText {
			get {
				return mVideoRateText;
			}
			private set {
			  if(mVideoRateText != value) {
			    mVideoRateText = value;
          OnVideoRateTextChanged(EventArgs.Empty);
			  }
			}
		}

		private string mMediaDurationText;

		[Category("Text")]
		public string MediaDurationText {
			get {
				return mMediaDurationText;
			}
			private set {
			  if(mMediaDurationText != value) {
			    mMediaDurationText = value;
          OnMediaDurationTextChanged(EventArgs.Empty);
			  }
			}
		}

		private string mVideoFieldOrderText;

		[Category("Text")]
		public string VideoFieldOrderText {
			get {
				return mVideoFieldOrderText;
			}
			private set {
			  if(mVideoFieldOrderText != value) {
			    mVideoFieldOrderText = value;
          OnVideoFieldOrderTextChanged(EventArgs.Empty);
			  }
			}
		}

		private string mMediaRangeText;

		[Category("Text")]
		public string MediaRangeText {
			get {
				return mMediaRangeText;
			}
			private set {
			  if(mMediaRangeText != value) {
			    mMediaRangeText = value;
          OnMediaRangeTextChanged(EventArgs.Empty);
			  }
			}
		}

		public static string TimeText(double timeValue)
		{
			// Casting truncates, so 3725.5 gives h = 1, then 125.5 left gives m = 2 and 5.5 s: "1h
			// 2m 5.50s"; 75.25 gives "1m 15.25s"; 5.5 gives three decimals and the localized
			// seconds unit. Formatting follows the current culture.
			long	h = ((long)timeValue) / 3600;
			timeValue -= (h * 3600);
			long	m = ((long)timeValue) / 60;
			timeValue -= (m * 60);
			if(h > 0) {
				return string.Format("{0}h {1}m {2:0.00}s",h,m,timeValue);
			}
			if(m > 0) {
				return string.Format("{0}m {1:0.00}s",m,timeValue);
			}
			return string.Format("{0:0.000} {1}",timeValue,Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13);
		}

		private void UpdateTextProperties()
		{
			// The same guard as UpdateProperties, so no text is rebuilt during design,
			// initialization or an update.
			if(DesignMode || !Initialized || (DisableNotifyCount != 0)) {
				return;
			}
			VideoStreamInfo viStream = null;
			if(Media != null) {
				viStream = Media.VideoStreamInf;
				if(viStream == null)
				{
					// Media without stream info re-sets the flag, so every timer tick retries
					// until the stream becomes available.
					TextModified = true;
				}
			}
			if(viStream == null) {
				// With no stream, all texts are cleared to empty strings, raising events only for
				// those not already empty.
				VideoFormatText = "";
				VideoRateText = "";
				MediaDurationText = "";
				VideoFieldOrderText = "";
				MediaRangeText = "";
			} else {
				VideoFormatText = string.Format("{0}x{1} : {2:0.000}",viStream.Size.Width,viStream.Size.Height,viStream.PixelAspectRatio.Rate);
				VideoRateText = string.Format("{0}{1:0.000} {2}",(viStream.VariableRate)?("~"):(""),viStream.FrameRate.Rate,Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755);
				MediaDurationText = TimeText((double)viStream.Duration.Time);
				if(!viStream.Interlaced) {
					VideoFieldOrderText = Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
				} else {
					VideoFieldOrderText = (viStream.TopFieldFirst) ? (Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85) : (Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C);
				}
				// The range span uses the substituted codes, so a disabled cut-in counts from
				// frame zero and a disabled cut-out from the full duration.
				MediaRangeText = string.Format("{0}: {1} {2} {3} : {4}",Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E,
						  MedullaMedia.SmpteTimeCodeTextFrom(MediaCutInTimeCode),
						  Localize.Status_RangeTo_4428D15E872441BD98C6464393C761F9,
						  MedullaMedia.SmpteTimeCodeTextFrom(MediaCutOutTimeCode),
						  MediaPropertyComponent.TimeText((double)(MediaCutOutTimeCode.Time - MediaCutInTimeCode.Time)));
			}
		}

		public void UpdateProperties(bool afterNewMedia)
		{
			// Because the count is raised below, any handler that calls back into this method
			// returns here rather than recursing.
			if(DesignMode || !Initialized || (DisableNotifyCount != 0)) {
				return;
			}
			try {
				bool cutInOutChanged = false;
				// Set on every call, including PropertyTick refreshes, so each update schedules a
				// text rebuild.
				TextModified = true;
				// Silences the setters for the rest of the method; the finally block restores the
				// count even if a handler throws.
				DisableNotifyCount++;
				// Snapshots taken before any change, so the comparisons below see the whole update
				// as one step.
				TimeCode mediaDurationOld = MediaDurationTimeCode;
				TimeCode mediaTimeOld = MediaTimeCode;
				Rational frameRateOld = FrameRate;
				bool onlineOld = Online;

				#region InitializeMediaProperties

				Online = (Media != null);
				if(Media == null) {
					MediaDurationTimeCode = TimeCode.Ntsc2997Frame0;
					MediaTimeCode = TimeCode.Ntsc2997Frame0;
					FrameRate = Rational.RateNtsc2997;
					VideoStreamInf = null;
					Online = false;
				} else {
					VideoStreamInfo vStream = Media.VideoStreamInf;
					// Media without a video stream gets the same defaults as no media, but Online
					// stays true.
					if(vStream == null) {
						MediaDurationTimeCode = TimeCode.Ntsc2997Frame0;
						MediaTimeCode = TimeCode.Ntsc2997Frame0;
						FrameRate = Rational.RateNtsc2997;
						VideoStreamInf = null;
					} else {
						VideoStreamInf = vStream;

						#region Properties

						MediaDurationTimeCode = vStream.Duration;
						FrameRate = vStream.FrameRate;

						#endregion
						// Only new media clamps positions; periodic ticks leave the cut points and
						// time as they are.
						if(afterNewMedia) {
							#region CutInOut

							if(!MediaCutInEnabled) {
								// A disabled cut-out still counts as a range change, because its
								// substituted start or end follows the new duration and listeners
								// must re-read it.
								cutInOutChanged = true;
							} else if(MediaCutInTimeCode < MediaStartTimeCode) {
								// For example, a cut-in past a shorter new media's duration lands
								// on the end, not the last frame.
								MediaCutInTimeCode = MediaStartTimeCode;
								cutInOutChanged = true;
							} else if(MediaCutInTimeCode > MediaEndTimeCode) {
								MediaCutInTimeCode = MediaEndTimeCode;
								cutInOutChanged = true;
							}
							if(!MediaCutOutEnabled) {
								cutInOutChanged = true;
							} else if(MediaCutOutTimeCode < MediaStartTimeCode) {
								MediaCutOutTimeCode = MediaStartTimeCode;
								cutInOutChanged = true;
							} else if(MediaCutOutTimeCode > MediaEndTimeCode) {
								MediaCutOutTimeCode = MediaEndTimeCode;
								cutInOutChanged = true;
							}

							// The time is first snapped to the new frame grid, then held between
							// frame zero and the last frame, so a time beyond a shorter media
							// becomes its last frame.
							MediaTimeCode = TimeCode.FromRoundSeconds(MediaTimeCode.Time, FrameDuration);
							if(MediaTimeCode > MediaLastTimeCode) {
								MediaTimeCode = MediaLastTimeCode;
							}
							if(MediaTimeCode < MediaStartTimeCode) {
								MediaTimeCode = MediaStartTimeCode;
							}

							#endregion
						}
					}
				}

				#endregion

				// Events are raised only after all state has settled and while the count is still
				// raised, so setter changes made by handlers raise no further events.
				if(!TimeCode.ValueEquals(mediaTimeOld,MediaTimeCode)) {
					MediaCount++;
					OnMediaTimeChanged(EventArgs.Empty);
				}
				if(!TimeCode.ValueEquals(mediaDurationOld,MediaDurationTimeCode)) {
					MediaCount++;
					OnMediaDurationChanged(EventArgs.Empty);
				}
				if(frameRateOld != FrameRate) {
					MediaCount++;
					OnFrameRateChanged(EventArgs.Empty);
				}
				if(cutInOutChanged) {
					MediaCount++;
					OnMediaRangeChanged(EventArgs.Empty);
				}
				// Also catches increments made before this call by the service handlers or the
				// relink, which count even when no value differed.
				if(MediaCount != LastMediaCount) {
					LastMediaCount = MediaCount;
					OnMediaChanged(EventArgs.Empty);
				}
				if(Online != onlineOld) {
					OnOnlineChanged(EventArgs.Empty);
				}
			} finally {
				DisableNotifyCount--;
			}
		}

		public void UpdateProperties()
		{
			UpdateProperties(false);
		}

		/// <summary>
		/// Each point is clamped independently to the media's start and end, while Disabled passes
		/// through unchanged; writing the fields directly yields one MediaRangeChanged for both
		/// points, raised even outside initialization.
		/// </summary>
		public void SetCutInOut(TimeCode cutIn,TimeCode cutOut)
		{
			bool changed = false;
			if(cutIn != TimeCode.Disabled) {
				if(cutIn < MediaStartTimeCode) {
					cutIn = MediaStartTimeCode;
				}
				// At or past the end the point becomes the full duration.
				if(cutIn >= MediaEndTimeCode) {
					cutIn = MediaEndTimeCode;
				}
			}
			if(cutOut != TimeCode.Disabled)
			{
				if(cutOut < MediaStartTimeCode) {
					cutOut = MediaStartTimeCode;
				}
				if(cutOut >= MediaEndTimeCode) {
					cutOut = MediaEndTimeCode;
				}
			}
			if(mMediaCutInTimeCode != cutIn || mMediaCutOutTimeCode != cutOut) {
				changed = true;
				DisableNotifyCount++;
				mMediaCutInTimeCode = cutIn;
				mMediaCutOutTimeCode = cutOut;
				DisableNotifyCount--;
			}
			if(changed) {
				OnMediaRangeChanged(EventArgs.Empty);
			}
		}

		public void FrameForward()
		{
			TimeCode endTimeCode = MediaDurationTimeCode;
			TimeCode timeCode = MediaTimeCode;
			// Advances by the time's own step, capped at one duration step before the end: with
			// duration Value 50 and Step 10, 30 becomes 40 and 40 stays 40.
			timeCode.Value = Math.Max(0L, Math.Min(endTimeCode.Value - endTimeCode.Step, timeCode.Value + timeCode.Step));
			MediaTimeCode = timeCode;
		}

		public void FrameBackward()
		{
			TimeCode timeCode = MediaTimeCode;
			// Steps back one frame, stopping at zero.
			timeCode.Value = Math.Max(0L, timeCode.Value - timeCode.Step);
			MediaTimeCode = timeCode;
		}

		#endregion

		private void textUpdateTimer_Tick(object sender, EventArgs e)
		{
		  if(TextModified) {
		    // Cleared before the rebuild, so UpdateTextProperties can set it again to request a
		    // retry on the next tick.
		    TextModified = false;
		    UpdateTextProperties();
		  }
		}
	}
}
