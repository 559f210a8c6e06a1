/*
 * Plays media by advancing the MediaTime of a linked MediaPropertyComponent from a 50 ms Windows
 * Forms timer. Play sets an anchor, StartPlaySystemTime, on the performance clock so that clock
 * minus anchor equals the media time. Each tick then recomputes the time from the clock, keeps it
 * inside the cut-in/cut-out range, snaps it to whole frames and writes it back. DisableNotifyCount
 * marks those writes, so only media or time changes made elsewhere stop playback. The status flags
 * are recomputed after every start, stop or change and raise PlayingChanged or PlayStatusChanged
 * when they change.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	public class MediaPlaybackComponent : Component
	{

		/// <summary>
		/// Nonzero while UpdateMediaTime writes MediaTime; both service event handlers ignore
		/// events raised in that window.
		/// </summary>
		int DisableNotifyCount;
	
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Timer playbackTimer;
		
		/// <summary>
		/// Unlike the container constructor, this one does not call PrvInit, so the status flags
		/// stay false until a service is linked or Play or Stop is called.
		/// </summary>
		public MediaPlaybackComponent()
		{
			InitializeComponent();
		}
		
		public MediaPlaybackComponent(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			PrvInit();
		}
		
		private void PrvInit()
		{
			UpdatePlayStatus();
		}
		
		/// <summary>
		/// Playing is reset before the handlers are dropped, so PlayingChanged subscribers still
		/// see the stop. Setting MediaPropertyService to null unhooks this component from the
		/// service's events.
		/// </summary>
		private void PrvDispose()
		{
			Playing = false;
			PlayingChanged = null;
			PlayStatusChanged = null;
			MediaPropertyService = null;
		}
	
		/// <summary>
  	    /// Erhält oder setzt die Property <code>MediaPropertyService</code>
  	    /// </summary>
		[Category("Linking")]
  	    public MediaPropertyComponent MediaPropertyService
      	{
			[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mMediaPropertyService;
      	    } 
      	    set 
      	    {
      	    	// Moves the event subscriptions from the old service to the new one. Assigning the
      	    	// current value does nothing, so handlers are never attached twice.
      	    	if (mMediaPropertyService != value)
				{
					if (mMediaPropertyService != null)
					{
						mMediaPropertyService.MediaChanged -= mMediaPropertyService_MediaChanged;
						mMediaPropertyService.MediaTimeChanged -= mMediaPropertyService_MediaTimeChanged;
					}
					mMediaPropertyService = value;
					if (mMediaPropertyService != null)
					{
						mMediaPropertyService.MediaChanged += mMediaPropertyService_MediaChanged;
						mMediaPropertyService.MediaTimeChanged += mMediaPropertyService_MediaTimeChanged;
					}
					if (!DesignMode) UpdatePlayStatus();
				}
      	    }
      	}private MediaPropertyComponent mMediaPropertyService; 
      	
      	/// <summary>
      	/// A time change from outside ends playback. The change written by UpdateMediaTime itself
      	/// is filtered out by DisableNotifyCount.
      	/// </summary>
      	private void mMediaPropertyService_MediaTimeChanged(object sender,System.EventArgs e) 
      	{
      		if (!DesignMode && DisableNotifyCount == 0)
			{
				InternalStop();
				UpdatePlayStatus();
			}
		}
      		
      	private void mMediaPropertyService_MediaChanged(object sender,System.EventArgs e) 
      	{
      		if (!DesignMode && DisableNotifyCount == 0)
			{
				InternalStop();
				UpdatePlayStatus();
			}
	    }

		
		
        /// <summary>
  	    /// Erhält oder setzt die Property <code>Playing</code>
  	    /// </summary>
		[Category("Status")]
  	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(bool), "false")]
  	    public bool Playing
      	{
			[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mPlaying;
      	    } 
      	    
      	    // Private, so playback state changes only through Play, Stop and the service events.
      	    // PlayingChanged is raised only on a real change; PlayStatusChanged comes separately
      	    // from UpdatePlayStatus.
      	    private set 
      	    {
      	    	if (mPlaying != value)
				{
					mPlaying = value;
					OnPlayingChanged(System.EventArgs.Empty);
			  	}
      	   	}
      	}private bool mPlaying; 


        /// <summary>
  	    /// Erhält oder setzt die Property <code>PlaybackPossible</code>
  	    /// </summary>
		[Category("Status")]
  	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  	    public bool PlaybackPossible
      	{
			[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mPlaybackPossible;
      	    } 
      	    
      	    private set 
      	    {
      	    	if (mPlaybackPossible != value)
				{
					mPlaybackPossible = value;
					OnPlayStatusChanged(System.EventArgs.Empty);
			  	}
      	   	}
      	}private bool mPlaybackPossible; 

        /// <summary>
  	    /// Erhält oder setzt die Property <code>PlayEnabled</code>
  	    /// </summary>
		[Category("Status")]
  	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  	    public bool PlayEnabled
      	{
			[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mPlayEnabled;
      	    } 
      	    
      	    private set 
      	    {
      	    	if (mPlayEnabled != value)
				{
					mPlayEnabled = value;
					OnPlayStatusChanged(System.EventArgs.Empty);
			  	}
      	   	}
      	}private bool mPlayEnabled; 

        /// <summary>
  	    /// Erhält oder setzt die Property <code>StopEnabled</code>
  	    /// </summary>
		[Category("Status")]
  	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  	    public bool StopEnabled
      	{
			[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mStopEnabled;
      	    } 
      	    
      	    private set 
      	    {
      	    	if (mStopEnabled != value)
				{
					mStopEnabled = value;
					OnPlayStatusChanged(System.EventArgs.Empty);
			  	}
      	   	}
      	}private bool mStopEnabled; 

		/// <summary>
 		/// Wird ausgelöst, falls sich die Property <code>Playing</code> ändert
 		/// </summary>
		[Description("Property 'Playing' changed")]
	 	public event EventHandler PlayingChanged;
		/// <summary>
 		/// Wird ausgelöst, falls sich die Property <code>PlayEnabled</code>,<code>PlaybackPossible</code> oder <code>StopEnabled</code> ändert
 		/// </summary>
		[Description("Property 'PlaybackPossible', 'PlayEnabled' or 'StopEnabled' changed")]
	 	public event EventHandler PlayStatusChanged;

        /// <summary>
        /// Sendet OnPlayStatusChanged
        /// </summary>
  	    public virtual void OnPlayStatusChanged(System.EventArgs e)
        {
			if (PlayStatusChanged != null)
			{
				PlayStatusChanged(this, e);
			}
	    }

        /// <summary>
        /// Sendet OnPlayingChanged
        /// </summary>
  	    public virtual void OnPlayingChanged(System.EventArgs e)
        {
			if (PlayingChanged != null)
			{
				PlayingChanged(this, e);
			}
	    }

		readonly DateTime InitialSystemTime = DateTime.Now; 
		private decimal StartPlaySystemTime; 

		private decimal SystemTime {
			[DebuggerStepThrough]
			get { return (decimal)Performence.PerformanceTime();  }
		}
		
		/// <summary>
		/// Rate of the linked service, or 25 when none is linked.
		/// </summary>
		private decimal FrameRate {
			[DebuggerStepThrough]
			get 
			{ 
				if (MediaPropertyService == null) {
					return 25;
				}
				return MediaPropertyService.FrameRate.Rate;
			}
		}
		
		/// <summary>
		/// Returns an anchor such that SystemTime minus the anchor equals time. For example, clock
		/// 100 and time 4 give 96; at clock 101.5 the media time is then 5.5.
		/// </summary>
		private decimal GetSystemTimeForTC(decimal time) {
			return SystemTime - time;
		}

        private void UpdatePlayStatus()
        {
	        // PlayEnabled and StopEnabled are never true together, and both are false without
	        // media. Each flag that changes raises its own PlayStatusChanged, so one call can
	        // raise up to three.
	        PlaybackPossible = (MediaPropertyService != null) && (MediaPropertyService.Media != null);
	        PlayEnabled = PlaybackPossible && !Playing;
	        StopEnabled = PlaybackPossible && Playing;
		}
		
		
		private void InternalStop()
		{
			// The timer is stopped first so that no further tick moves the time once Playing is
			// cleared.
			playbackTimer.Stop();
			Playing = false;
			if (MediaPropertyService != null)
			{
				MediaPropertyService.Playing = false;
			}
		}
		
		private void InternalStart()
		{
			// Ignored when already playing or when nothing is loaded, so repeated Play calls keep
			// the original anchor.
			if (PlaybackPossible && !Playing) {
				playbackTimer.Interval = 50;
		   		playbackTimer.Start();
		   		Playing = true;
				if (MediaPropertyService != null)
				{
					MediaPropertyService.Playing = true;
				}
		   		// Anchors at the current MediaTime, so playback continues from where the media
		   		// stands rather than from cut-in.
		   		StartPlaySystemTime = GetSystemTimeForTC(MediaPropertyService.MediaTime);
			}
		}
		
		
		/// <summary>
		/// Moves MediaTime to the clock's position. Returns true only if the value written differs
		/// from the current one; with no service linked it returns false.
		/// </summary>
		private bool UpdateMediaTime()
		{
			bool ret = false;

			if (MediaPropertyService == null) return false;
			
			bool reset = false;
			decimal fps = MediaPropertyService.FrameRate.Rate;

			decimal cutOut = MediaPropertyService.MediaCutOutTime - MediaPropertyService.MediaCutInTime;

			// Media time implied by the clock, made relative to cut-in. Note that cutOut holds the
			// clip length, not the cut-out time.
			decimal newTime = SystemTime - StartPlaySystemTime;
			newTime -= MediaPropertyService.MediaCutInTime;
			
			// Bereichsprüfung                
			if (newTime < 0 || newTime > cutOut) {
				// Time gehört nicht in diesen Bereich
				// Auf Clip-Anfang setzen.
				reset = true;
				// The time fell outside the clip, for example past its end. Playback starts over
				// at cut-in, and the anchor is reset so the clock counts from there.
				newTime = 0;
				StartPlaySystemTime = GetSystemTimeForTC(MediaPropertyService.MediaCutInTime);
			}

			// Framerate beachten
			if (fps > 1) {
				// Rounds to the nearest whole frame; newTime is not negative here, so the long
				// cast after adding a half rounds. For example, 25 fps and 1.23 give 31.25, then
				// frame 31, then 1.24. At 1 fps or less the time is not snapped.
				decimal timeInFrames = ((newTime * fps) + new decimal(0.5));
				newTime =  ((long) timeInFrames) / fps;
			}

			// Converts back to absolute media time; for example, cut-in 10 turns 1.24 into 11.24.
			newTime += MediaPropertyService.MediaCutInTime;
			try
			{
				// The count is raised while the write happens, so this component's own
				// MediaTimeChanged handler skips the change. The finally block restores the count
				// even if the setter throws.
				DisableNotifyCount++;
			 	if (MediaPropertyService.MediaTime != newTime) 
			 	{
			 		ret = true;
			    	MediaPropertyService.MediaTime = newTime;
		      	}
		      	
		      	if (reset) { 
		      		// After a wrap, holds the cut-in frame for 200 ms. A Windows Forms timer ticks
		      		// on the UI thread, so the UI thread is blocked for that time. The anchor is
		      		// reset afterwards so the pause is not counted as playback time.
		      		System.Threading.Thread.Sleep(200);
		      		StartPlaySystemTime = GetSystemTimeForTC(MediaPropertyService.MediaCutInTime);
		      	}
			}
			finally
			{
				DisableNotifyCount--;
			}
			return ret;

		}
		
		

        /// <summary>
  	    /// Stop playing
  	    /// </summary>
		public void Stop() 
		{
			InternalStop();
	        UpdatePlayStatus();
		} 
		
  	    /// <summary>
  	    /// Start playing
  	    /// </summary>
  	    public void Play() 
  	    {
			InternalStart();
	        UpdatePlayStatus();
  	    }

  	    private void playbackTimer_Tick(object sender, System.EventArgs e)
  	    {
			if (!DesignMode && PlaybackPossible)
			{
		  		// Runs up to four updates per tick and stops at the first one that leaves
		  		// MediaTime unchanged.
		  		for (int ct = 4; --ct >= 0; )
		  		{
		  			if (!UpdateMediaTime()) return;
		  		}
		  	}
		}

		/// <summary>
		/// PrvDispose runs before the container disposes the timer, so playback is stopped while
		/// the timer still exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PrvDispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.playbackTimer = new System.Windows.Forms.Timer(this.components);
			this.playbackTimer.Tick += new System.EventHandler(this.playbackTimer_Tick);
		}
	}
}
