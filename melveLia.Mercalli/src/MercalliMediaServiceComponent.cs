using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The stabilisation state of the caret clip of the source bin (<c>ProjectService.MediaBinService.CaretClip</c>,
	/// opened in <see cref="MediaService"/>): its texts, its flags, the analysis and the settings of its unit.
	/// <para>States: none (no online caret clip: every flag false); loaded (<see cref="ProcessingEnabled"/>,
	/// <see cref="AnalysisRequired"/>); analysing (<see cref="Analyzing"/>, <see cref="AnalyzingProgress"/> 0..1);
	/// analysed (<see cref="ProcessingRenderEnabled"/>); stale (<see cref="ProcessingRenderEnabled"/> and
	/// <see cref="AnalysisRequired"/>: the rolling-shutter mode changed or the cut range left the analysed frames).</para>
	/// <para>The option controls use one API: <see cref="GetOption"/>, <see cref="SetOption"/> and
	/// <see cref="GetOptionRange"/> for the values of <see cref="SettingsOption"/>, and <see cref="BorderMode"/>,
	/// <see cref="SuppressZoom"/>, <see cref="CameraProfile"/>, <see cref="RollingShutterMode"/>; each change goes to
	/// the caret clip's unit and to the defaults of new units, which are stored, and raises <see cref="SettingsChanged"/>.
	/// Viewer, charts and instruments read <see cref="Analysis"/>, <see cref="Correction"/>, <see cref="CurrentFrame"/>
	/// and <see cref="AnalyzeTime"/>, and draw with <see cref="RenderView"/>. Every event is raised on the UI thread.</para>
	/// </summary>
	[ ToolboxItem( true ) ]
	[ DefaultEvent( "SettingsChanged" ) ]
	public class MercalliMediaServiceComponent : Component, ISupportInitialize
	{
		#region Init, Dispose

		const string RegistryKeyName = "mercalli";

		bool Initialized = true;
		MercalliUnit mUnit;
		BackgroundWorker mWorker;
		DeshakeSettings mDefaultSettings = new DeshakeSettings();
		Guid mDefaultProfile = MercalliParam.Profile_SmartUniversal;
		Guid mDefaultRollingShutterMode = MercalliParam.RollingShutter_RS;
		Guid mSplitscreenMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
		float mZAxisRotationOffset;
		bool mSettingsLoaded;

		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public MercalliMediaServiceComponent()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public MercalliMediaServiceComponent( IContainer container )
		{
			container.Add( this );
		}

		/// <inheritdoc/>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				CancelAnalyze();
				MediaService = null;
			}
			base.Dispose( disposing );
		}

		/// <inheritdoc/>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <inheritdoc/>
		public void EndInit()
		{
			Initialized = true;
			UpdateState();
		}

		#endregion


		#region Events

		public event EventHandler VideoFormatTextChanged;
		public event EventHandler VideoRateTextChanged;
		public event EventHandler FieldOrderTextChanged;
		/// <summary>
		/// <see cref="CutInTimeText"/> or <see cref="CutOutTimeText"/> changed.
		/// </summary>
		public event EventHandler CutInOutTextChanged;
		public event EventHandler CutInOutDurationTextChanged;
		public event EventHandler MediaDurationTextChanged;
		public event EventHandler RequiredViewScaleTextChanged;
		public event EventHandler ProcessingEnabledChanged;
		public event EventHandler ProcessingRenderEnabledChanged;
		public event EventHandler AnalysisRequiredChanged;
		public event EventHandler AnalyzingChanged;
		public event EventHandler AnalyzingProgressChanged;
		public event EventHandler WaitingChanged;
		/// <summary>
		/// A setting of the caret clip's unit changed, its export identity published again before; or the caret
		/// moved from one clip's unit to another's.
		/// </summary>
		public event EventHandler SettingsChanged;
		public event EventHandler SplitscreenModeChanged;
		public event EventHandler ZAxisRotationOffsetChanged;

		void Raise( EventHandler handler )
		{
			if ( handler != null && Initialized && ! DesignMode )
				handler( this, EventArgs.Empty );
		}

		#endregion


		#region Linking

		MediaServiceComponent mMediaService;
		/// <summary>
		/// The service that holds the caret clip's media; a new media is a new state.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaServiceComponent ), "null" ) ]
		public MediaServiceComponent MediaService
		{
			get
			{
				return mMediaService;
			}

			set
			{
				if ( mMediaService != value )
				{
					if ( mMediaService != null )
						mMediaService.MediaChanged -= new EventHandler( MediaService_MediaChanged );
					mMediaService = value;
					if ( mMediaService != null )
						mMediaService.MediaChanged += new EventHandler( MediaService_MediaChanged );
				}
			}
		}

		/// <summary>
		/// Time and frame rate of the caret clip (<see cref="CurrentFrame"/>).
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaPropertyComponent ), "null" ) ]
		public MediaPropertyComponent MediaProperty { get; set; }

		/// <summary>
		/// Stopped before an analysis starts.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaPlaybackComponent ), "null" ) ]
		public MediaPlaybackComponent MediaPlayback { get; set; }

		/// <summary>
		/// The units, and through its bin the caret clip.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MercalliProjectServiceComponent ), "null" ) ]
		public MercalliProjectServiceComponent ProjectService { get; set; }

		/// <summary>
		/// Takes the export identities (<see cref="UpdateExportClipIdentity"/>).
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaExportBinServiceComponent ), "null" ) ]
		public MediaExportBinServiceComponent ExportBinService { get; set; }

		/// <summary>
		/// The source bin's list, redrawn when an export identity changes (its rows show the export state).
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaBinListViewControl ), "null" ) ]
		public MediaBinListViewControl SourceBinListView { get; set; }

		void MediaService_MediaChanged( object sender, EventArgs e )
		{
			UpdateState();
		}

		/// <summary>
		/// The caret clip, its media or its cut range changed.
		/// </summary>
		internal void CaretChanged()
		{
			UpdateState();
		}

		/// <summary>
		/// A unit's analysis state changed; an analysis that ended changes the caret clip's export identity
		/// and raises <see cref="SettingsChanged"/>.
		/// </summary>
		internal void UnitChanged( MercalliUnit unit )
		{
			if ( unit == mUnit )
			{
				UpdateState();
				if ( ! unit.Analyzing )
				{
					PublishIdentity();
					Raise( SettingsChanged );
				}
			}
		}

		#endregion


		#region Properties

		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( MercalliAnalyzeRangeMode ), "OnlyLeadingRange" ) ]
		public MercalliAnalyzeRangeMode AnalyzeRangeMode { get; set; }

		/// <summary>
		/// InheritTrue: new units take the default rolling-shutter mode; InheritFalse: they start with it off.
		/// </summary>
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( InheritBool ), "InheritTrue" ) ]
		public InheritBool DefaultRollingShutterCompenstationEnabled { get; set; }

		/// <summary>
		/// Badge in the top-left corner of the source half of split views.
		/// </summary>
		[ Category( "Customize" ) ]
		public Image SourceDecoImage { get; set; }

		/// <summary>
		/// Badge in the top-left corner of the result half of split views.
		/// </summary>
		[ Category( "Customize" ) ]
		public Image TargetDecoImage { get; set; }

		[ Category( "Text" ) ]
		public string ProgressiveText { get; set; } = "Progressive";

		[ Category( "Text" ) ]
		public string TopFieldFirstText { get; set; } = "Top Field First";

		[ Category( "Text" ) ]
		public string BottomFieldFirstText { get; set; } = "Bottom Field First";

		[ Category( "Text" ) ]
		public string FpsUnitText { get; set; } = "f/s";

		[ Category( "Text" ) ]
		public string SecondUnitText { get; set; } = "Sec.";

		string mVideoFormatText = "", mVideoRateText = "", mFieldOrderText = "", mCutInTimeText = "", mCutOutTimeText = "";
		string mCutInOutDurationText = "", mMediaDurationText = "", mRequiredViewScaleText = "";
		bool mProcessingEnabled, mProcessingRenderEnabled, mAnalysisRequired, mAnalyzing, mWaiting;
		double mAnalyzingProgress;

		/// <summary>
		/// "160x120 : 1.000" (size and pixel aspect); empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string VideoFormatText { get { return mVideoFormatText; } }

		/// <summary>
		/// "25.000 f/s"; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string VideoRateText { get { return mVideoRateText; } }

		/// <summary>
		/// One of the three field-order texts; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string FieldOrderText { get { return mFieldOrderText; } }

		/// <summary>
		/// SMPTE code of the first frame of the cut range; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string CutInTimeText { get { return mCutInTimeText; } }

		/// <summary>
		/// SMPTE code of the end of the cut range; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string CutOutTimeText { get { return mCutOutTimeText; } }

		/// <summary>
		/// "0.800 Sec.", the length of the cut range; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string CutInOutDurationText { get { return mCutInOutDurationText; } }

		/// <summary>
		/// "2.000 Sec."; empty without media.
		/// </summary>
		[ Browsable( false ) ]
		public string MediaDurationText { get { return mMediaDurationText; } }

		/// <summary>
		/// "104 %", the zoom that hides the uncovered border in every frame; empty until analysed.
		/// </summary>
		[ Browsable( false ) ]
		public string RequiredViewScaleText { get { return mRequiredViewScaleText; } }

		/// <summary>
		/// An online caret clip is loaded.
		/// </summary>
		[ Browsable( false ) ]
		public bool ProcessingEnabled { get { return mProcessingEnabled; } }

		/// <summary>
		/// The caret clip's unit has an analysis, so a result can be rendered.
		/// </summary>
		[ Browsable( false ) ]
		public bool ProcessingRenderEnabled { get { return mProcessingRenderEnabled; } }

		/// <summary>
		/// The caret clip needs an analysis (<see cref="MercalliProjectServiceComponent.AnalysisRequired"/>); false without clip.
		/// </summary>
		[ Browsable( false ) ]
		public bool AnalysisRequired { get { return mAnalysisRequired; } }

		/// <summary>
		/// An analysis of the caret clip runs.
		/// </summary>
		[ Browsable( false ) ]
		public bool Analyzing { get { return mAnalyzing; } }

		/// <summary>
		/// Part of the running analysis done, 0..1.
		/// </summary>
		[ Browsable( false ) ]
		public double AnalyzingProgress { get { return mAnalyzingProgress; } }

		/// <summary>
		/// Blocking work (solving a unit's correction) runs.
		/// </summary>
		[ Browsable( false ) ]
		public bool Waiting { get { return mWaiting; } }

		/// <summary>
		/// One of the <c>MediaParam.MediaSplitscreenValue_*</c> ids; <c>OnlyTarget</c> at first.
		/// </summary>
		[ Browsable( false ) ]
		public Guid SplitscreenMode { get { return mSplitscreenMode; } }

		/// <summary>
		/// Rotation of the result about the picture centre in radians, clockwise; for view and export.
		/// </summary>
		[ Browsable( false ) ]
		public float ZAxisRotationOffset { get { return mZAxisRotationOffset; } }

		/// <summary>
		/// The caret clip's analysis; null without clip or analysis.
		/// </summary>
		[ Browsable( false ) ]
		public DeshakeAnalysis Analysis { get { return ( mUnit != null ) ? mUnit.Analysis : null; } }

		/// <summary>
		/// The caret clip's correction (smoothed path, per-frame correction, zoom); null without analysis.
		/// </summary>
		[ Browsable( false ) ]
		public DeshakeCorrection Correction { get { return ( mUnit != null ) ? mUnit.Correction : null; } }

		/// <summary>
		/// The frame at the media time: round((MediaTime - start) * fps).
		/// </summary>
		[ Browsable( false ) ]
		public int CurrentFrame
		{
			get
			{
				return ( MediaProperty == null ) ? 0 : MercalliUnit.FrameOf( MediaProperty.MediaTime - MediaProperty.MediaStartTimeCode.Time, MediaProperty.FrameRate );
			}
		}

		/// <summary>
		/// How long the caret clip's last analysis took.
		/// </summary>
		[ Browsable( false ) ]
		public TimeSpan AnalyzeTime { get { return ( mUnit != null ) ? mUnit.AnalyzeTime : TimeSpan.Zero; } }

		#endregion


		#region State

		static void Set<T>( ref T field, T value, EventHandler handler, List<EventHandler> raise )
		{
			if ( ! EqualityComparer<T>.Default.Equals( field, value ) )
			{
				field = value;
				raise.Add( handler );
			}
		}

		void SetWaiting( bool value )
		{
			if ( mWaiting != value )
			{
				mWaiting = value;
				Raise( WaitingChanged );
			}
		}

		/// <summary>
		/// Reads the caret clip, its media and its unit again, stores every flag and text, then raises the
		/// events of those that changed.
		/// </summary>
		void UpdateState()
		{
			if ( ! Initialized || DesignMode )
				return;
			MediaClip caret = ( ProjectService != null && ProjectService.MediaBinService != null ) ? ProjectService.MediaBinService.CaretClip : null;
			ISuperMedia media = ( MediaService != null ) ? MediaService.Media : null;
			VideoStreamInfo info = ( caret != null && media != null && media.Path == caret.FileName ) ? media.VideoStreamInf : null;
			MercalliUnit previous = mUnit;
			mUnit = ( info != null ) ? ProjectService.UnitFor( caret ) : null;

			string format = "", rate = "", order = "", cutIn = "", cutOut = "", cutDuration = "", duration = "", scale = "";
			if ( mUnit != null )
			{
				format = String.Format( "{0}x{1} : {2:0.000}", info.Size.Width, info.Size.Height, info.PixelAspectRatio.Rate );
				rate = String.Format( "{0}{1:0.000} {2}", info.VariableRate ? "~" : "", info.FrameRate.Rate, FpsUnitText );
				order = ! info.Interlaced ? ProgressiveText : info.TopFieldFirst ? TopFieldFirstText : BottomFieldFirstText;
				int first, end;
				MercalliUnit.FrameRange( caret, info, out first, out end );
				Rational frameDuration = info.FrameRate.Reciprocal;
				cutIn = MedullaMedia.SmpteTimeCodeTextFrom( TimeCode.From( first * frameDuration.Num, frameDuration ) );
				cutOut = MedullaMedia.SmpteTimeCodeTextFrom( TimeCode.From( end * frameDuration.Num, frameDuration ) );
				cutDuration = String.Format( "{0:0.000} {1}", MercalliUnit.TimeOf( end - first, info.FrameRate ), SecondUnitText );
				duration = String.Format( "{0:0.000} {1}", info.Duration.Time, SecondUnitText );
				if ( mUnit.Analysis != null )
				{
					bool solve = ! mUnit.CorrectionSolved;
					if ( solve )
						SetWaiting( true );
					scale = String.Format( "{0:0} %", 100 * mUnit.Correction.RequiredZoom );
					if ( solve )
						SetWaiting( false );
				}
			}

			List<EventHandler> raise = new List<EventHandler>();
			Set( ref mProcessingEnabled, mUnit != null, ProcessingEnabledChanged, raise );
			Set( ref mProcessingRenderEnabled, mUnit != null && mUnit.Analysis != null, ProcessingRenderEnabledChanged, raise );
			Set( ref mAnalysisRequired, mUnit != null && ProjectService.AnalysisRequired( caret, AnalyzeRangeMode ), AnalysisRequiredChanged, raise );
			Set( ref mAnalyzing, mUnit != null && mUnit.Analyzing, AnalyzingChanged, raise );
			Set( ref mAnalyzingProgress, ( mUnit != null && mUnit.Analyzing ) ? mUnit.AnalyzingProgress : mAnalyzingProgress, AnalyzingProgressChanged, raise );
			Set( ref mVideoFormatText, format, VideoFormatTextChanged, raise );
			Set( ref mVideoRateText, rate, VideoRateTextChanged, raise );
			Set( ref mFieldOrderText, order, FieldOrderTextChanged, raise );
			if ( mCutInTimeText != cutIn || mCutOutTimeText != cutOut )
			{
				mCutInTimeText = cutIn;
				mCutOutTimeText = cutOut;
				raise.Add( CutInOutTextChanged );
			}
			Set( ref mCutInOutDurationText, cutDuration, CutInOutDurationTextChanged, raise );
			Set( ref mMediaDurationText, duration, MediaDurationTextChanged, raise );
			Set( ref mRequiredViewScaleText, scale, RequiredViewScaleTextChanged, raise );
			if ( previous != null && mUnit != null && previous != mUnit )
				raise.Add( SettingsChanged );
			foreach ( EventHandler handler in raise )
				Raise( handler );
		}

		/// <summary>
		/// Reads the caret clip's unit again (an export may have analysed it), raises the events of what
		/// changed and publishes its export identity.
		/// </summary>
		public void Refresh()
		{
			UpdateState();
			PublishIdentity();
		}

		#endregion


		#region Analysis

		/// <summary>
		/// Analyses the caret clip's range on a worker thread with a media instance of its own; playback
		/// stops first. The result goes into the clip's unit; progress and end are raised on the UI thread
		/// (the thread must have a Windows Forms synchronization context, as it has once a form exists).
		/// Nothing happens without a caret clip or while an analysis runs.
		/// </summary>
		public void StartAnalyze()
		{
			if ( mUnit == null || mWorker != null )
				return;
			if ( MediaPlayback != null )
				MediaPlayback.Stop();
			MercalliUnit unit = mUnit;
			MercalliClipTranscoderAnalyzeAction action = new MercalliClipTranscoderAnalyzeAction( unit.Clip, unit.Clip, unit, AnalyzeRangeMode );
			action.NotifyProgress = false;
			mWorker = new BackgroundWorker();
			mWorker.WorkerReportsProgress = true;
			mWorker.WorkerSupportsCancellation = true;
			mWorker.DoWork += delegate( object sender, DoWorkEventArgs e )
			{
				BackgroundWorker worker = (BackgroundWorker)sender;
				while ( ! worker.CancellationPending && action.MoveNext() )
					worker.ReportProgress( 0 );
				e.Cancel = worker.CancellationPending;
			};
			mWorker.ProgressChanged += delegate( object sender, ProgressChangedEventArgs e )
			{
				unit.Notify();
			};
			mWorker.RunWorkerCompleted += delegate( object sender, RunWorkerCompletedEventArgs e )
			{
				mWorker.Dispose();
				mWorker = null;
				if ( e.Error != null )
					melveLia.MedullaClr.Medulla.VerboseException( e.Error );
				if ( e.Cancelled || e.Error != null )
					action.Abort();
				else
					action.Finish();
			};
			action.Begin();
			mWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Stops the running analysis; the unit keeps what it had before.
		/// </summary>
		public void CancelAnalyze()
		{
			if ( mWorker != null )
				mWorker.CancelAsync();
		}

		#endregion


		#region Settings

		/// <summary>
		/// A unit for a clip that enters the bin, with the default settings, profile and rolling-shutter mode.
		/// </summary>
		internal MercalliUnit CreateUnit( MediaClip clip )
		{
			Guid rollingShutter = ( DefaultRollingShutterCompenstationEnabled == InheritBool.InheritTrue ) ? mDefaultRollingShutterMode : MercalliParam.RollingShutter_Off;
			return new MercalliUnit( clip, mDefaultSettings.Clone(), mDefaultProfile, rollingShutter );
		}

		/// <summary>
		/// The camera profile of new units (<see cref="LoadSettings"/> may replace it).
		/// </summary>
		public void SetDefaultProfile( Guid profile )
		{
			mDefaultProfile = profile;
		}

		/// <summary>
		/// The rolling-shutter mode of new units (<see cref="LoadSettings"/> may replace it).
		/// </summary>
		public void SetDefaultRollingShutterMode( Guid mode )
		{
			mDefaultRollingShutterMode = mode;
			mDefaultSettings.CorrectRollingShutter = mode == MercalliParam.RollingShutter_RS;
		}

		/// <summary>
		/// Reads the stored defaults (settings, profile, rolling-shutter mode, split view) from the key
		/// <c>mercalli</c> under <c>Application.UserAppDataRegistry</c>; from then on every change is stored there.
		/// </summary>
		public void LoadSettings()
		{
			mSettingsLoaded = true;
			using ( RegistryKey key = Application.UserAppDataRegistry.OpenSubKey( RegistryKeyName ) )
			{
				if ( key == null )
					return;
				foreach ( SettingsOption option in Enum.GetValues( typeof( SettingsOption ) ) )
					SetOptionOf( mDefaultSettings, option, Convert.ToDouble( key.GetValue( option.ToString(), OptionOf( mDefaultSettings, option ) ), CultureInfo.InvariantCulture ) );
				mDefaultSettings.BorderMode = (DeshakeBorderMode)Convert.ToInt32( key.GetValue( "BorderMode", (int)mDefaultSettings.BorderMode ) );
				mDefaultSettings.SuppressZoom = Convert.ToInt32( key.GetValue( "SuppressZoom", mDefaultSettings.SuppressZoom ? 1 : 0 ) ) != 0;
				mDefaultProfile = new Guid( (string)key.GetValue( "Profile", mDefaultProfile.ToString() ) );
				SetDefaultRollingShutterMode( new Guid( (string)key.GetValue( "RollingShutterMode", mDefaultRollingShutterMode.ToString() ) ) );
				SetSplitscreenMode( new Guid( (string)key.GetValue( "SplitscreenMode", mSplitscreenMode.ToString() ) ) );
			}
			if ( mUnit == null )
				Raise( SettingsChanged );
		}

		void SaveSettings()
		{
			if ( ! mSettingsLoaded )
				return;
			using ( RegistryKey key = Application.UserAppDataRegistry.CreateSubKey( RegistryKeyName ) )
			{
				foreach ( SettingsOption option in Enum.GetValues( typeof( SettingsOption ) ) )
					key.SetValue( option.ToString(), OptionOf( mDefaultSettings, option ).ToString( "R", CultureInfo.InvariantCulture ) );
				key.SetValue( "BorderMode", (int)mDefaultSettings.BorderMode );
				key.SetValue( "SuppressZoom", mDefaultSettings.SuppressZoom ? 1 : 0 );
				key.SetValue( "Profile", mDefaultProfile.ToString() );
				key.SetValue( "RollingShutterMode", mDefaultRollingShutterMode.ToString() );
				key.SetValue( "SplitscreenMode", mSplitscreenMode.ToString() );
			}
		}

		/// <summary>
		/// The settings the option API reads: the caret clip's, else the defaults.
		/// </summary>
		DeshakeSettings CurrentSettings
		{
			get
			{
				return ( mUnit != null ) ? mUnit.Settings : mDefaultSettings;
			}
		}

		static double OptionOf( DeshakeSettings s, SettingsOption option )
		{
			switch ( option )
			{
				case SettingsOption.PanShotSmoothing:			return s.PanShotSmoothing;
				case SettingsOption.AlignmentRotationEnabled:	return s.AlignmentRotationEnabled ? 1 : 0;
				case SettingsOption.AlignmentRotation:			return s.AlignmentRotation;
				case SettingsOption.DynamicEnabled:				return s.DynamicEnabled ? 1 : 0;
				case SettingsOption.DynamicScale:				return s.DynamicScale;
				case SettingsOption.ClipAdjustments:			return s.ClipAdjustments;
				case SettingsOption.ZAxisTranslateEnabled:		return s.ZAxisTranslateEnabled ? 1 : 0;
				case SettingsOption.ZAxisTranslate:				return s.ZAxisTranslate;
				case SettingsOption.XAxisRotationEnabled:		return s.XAxisRotationEnabled ? 1 : 0;
				case SettingsOption.XAxisRotation:				return s.XAxisRotation;
				case SettingsOption.YAxisRotationEnabled:		return s.YAxisRotationEnabled ? 1 : 0;
				default:										return s.YAxisRotation;
			}
		}

		static void SetOptionOf( DeshakeSettings s, SettingsOption option, double value )
		{
			bool on = value >= 0.5;
			switch ( option )
			{
				case SettingsOption.PanShotSmoothing:			s.PanShotSmoothing = value; break;
				case SettingsOption.AlignmentRotationEnabled:	s.AlignmentRotationEnabled = on; break;
				case SettingsOption.AlignmentRotation:			s.AlignmentRotation = value; break;
				case SettingsOption.DynamicEnabled:				s.DynamicEnabled = on; break;
				case SettingsOption.DynamicScale:				s.DynamicScale = value; break;
				case SettingsOption.ClipAdjustments:			s.ClipAdjustments = value; break;
				case SettingsOption.ZAxisTranslateEnabled:		s.ZAxisTranslateEnabled = on; break;
				case SettingsOption.ZAxisTranslate:				s.ZAxisTranslate = value; break;
				case SettingsOption.XAxisRotationEnabled:		s.XAxisRotationEnabled = on; break;
				case SettingsOption.XAxisRotation:				s.XAxisRotation = value; break;
				case SettingsOption.YAxisRotationEnabled:		s.YAxisRotationEnabled = on; break;
				default:										s.YAxisRotation = value; break;
			}
		}

		/// <summary>
		/// The value of an option of the caret clip (of the defaults without clip); *Enabled options are 0 or 1.
		/// </summary>
		public double GetOption( SettingsOption option )
		{
			return OptionOf( CurrentSettings, option );
		}

		/// <summary>
		/// The range of an option: *Enabled 0..1, <see cref="SettingsOption.ClipAdjustments"/> -100..100, the others 0..100.
		/// </summary>
		public void GetOptionRange( SettingsOption option, out double min, out double max )
		{
			min = ( option == SettingsOption.ClipAdjustments ) ? -100 : 0;
			max = option.ToString().EndsWith( "Enabled" ) ? 1 : 100;
		}

		/// <summary>
		/// Sets an option, kept in its range (*Enabled: 0 or 1), of the caret clip and of the defaults, and
		/// raises <see cref="SettingsChanged"/> when it changed.
		/// </summary>
		public void SetOption( SettingsOption option, double value )
		{
			if ( StoreOption( option, value ) )
				SettingsApplied();
		}

		bool StoreOption( SettingsOption option, double value )
		{
			double min, max;
			GetOptionRange( option, out min, out max );
			value = Math.Max( min, Math.Min( max, value ) );
			if ( max == 1 )
				value = Math.Round( value );
			if ( GetOption( option ) == value )
				return false;
			ChangeSettings( s => SetOptionOf( s, option, value ) );
			return true;
		}

		void ChangeSettings( Action<DeshakeSettings> change )
		{
			change( mDefaultSettings );
			if ( mUnit != null )
			{
				change( mUnit.Settings );
				mUnit.SettingsModified();
			}
		}

		/// <summary>
		/// After a settings change: store the defaults, update the state, publish the export identity and
		/// raise <see cref="SettingsChanged"/>.
		/// </summary>
		void SettingsApplied()
		{
			SaveSettings();
			UpdateState();
			PublishIdentity();
			Raise( SettingsChanged );
		}

		/// <summary>
		/// Fill of the border that correction uncovers and zoom does not hide.
		/// </summary>
		[ Browsable( false ) ]
		public DeshakeBorderMode BorderMode
		{
			get
			{
				return CurrentSettings.BorderMode;
			}

			set
			{
				if ( BorderMode != value )
				{
					ChangeSettings( s => s.BorderMode = value );
					SettingsApplied();
				}
			}
		}

		/// <summary>
		/// Zoom held at 100 %; the border shows (<see cref="RequiredViewScaleText"/> still tells the need).
		/// </summary>
		[ Browsable( false ) ]
		public bool SuppressZoom
		{
			get
			{
				return CurrentSettings.SuppressZoom;
			}

			set
			{
				if ( SuppressZoom != value )
				{
					ChangeSettings( s => s.SuppressZoom = value );
					SettingsApplied();
				}
			}
		}

		/// <summary>
		/// The camera profile (<see cref="MercalliParam.Profile_SmartUniversal"/>); setting it resets every option,
		/// border mode and zoom suppression to the profile's values.
		/// </summary>
		[ Browsable( false ) ]
		public Guid CameraProfile
		{
			get
			{
				return ( mUnit != null ) ? mUnit.Profile : mDefaultProfile;
			}

			set
			{
				mDefaultProfile = value;
				if ( mUnit != null )
					mUnit.Profile = value;
				DeshakeSettings profile = new DeshakeSettings();
				ChangeSettings( delegate( DeshakeSettings s )
				{
					foreach ( SettingsOption option in Enum.GetValues( typeof( SettingsOption ) ) )
						SetOptionOf( s, option, OptionOf( profile, option ) );
					s.BorderMode = profile.BorderMode;
					s.SuppressZoom = profile.SuppressZoom;
				} );
				SettingsApplied();
			}
		}

		/// <summary>
		/// <see cref="MercalliParam.RollingShutter_RS"/> or <see cref="MercalliParam.RollingShutter_Off"/>; a change
		/// makes an analysis made in the other mode stale (<see cref="AnalysisRequired"/>).
		/// </summary>
		[ Browsable( false ) ]
		public Guid RollingShutterMode
		{
			get
			{
				return ( mUnit != null ) ? mUnit.RollingShutterMode : mDefaultRollingShutterMode;
			}

			set
			{
				if ( RollingShutterMode != value )
				{
					mDefaultRollingShutterMode = value;
					if ( mUnit != null )
						mUnit.RollingShutterMode = value;
					ChangeSettings( s => s.CorrectRollingShutter = value == MercalliParam.RollingShutter_RS );
					SettingsApplied();
				}
			}
		}

		/// <summary>
		/// Applies the <c>KeyValuePair&lt;SettingsOption, double&gt;</c> items of a dropped effect preset (any
		/// <c>IEnumerable</c> of them, e.g. a dictionary) to the caret clip; anything else, or no clip, is ignored.
		/// </summary>
		public void ApplyPreset( object preset )
		{
			IEnumerable<KeyValuePair<SettingsOption, double>> pairs = preset as IEnumerable<KeyValuePair<SettingsOption, double>>;
			if ( mUnit == null || pairs == null )
				return;
			bool changed = false;
			foreach ( KeyValuePair<SettingsOption, double> pair in pairs )
				changed |= StoreOption( pair.Key, pair.Value );
			if ( changed )
				SettingsApplied();
		}

		#endregion


		#region Display, export

		/// <summary>
		/// Sets the split-screen view (one of the <c>MediaParam.MediaSplitscreenValue_*</c> ids).
		/// </summary>
		public void SetSplitscreenMode( Guid mode )
		{
			if ( mSplitscreenMode != mode )
			{
				mSplitscreenMode = mode;
				SaveSettings();
				PublishIdentity();
				Raise( SplitscreenModeChanged );
			}
		}

		/// <summary>
		/// Sets the rotation of the result, radians, clockwise.
		/// </summary>
		public void SetZAxisRotationOffset( float radians )
		{
			if ( mZAxisRotationOffset != radians )
			{
				mZAxisRotationOffset = radians;
				PublishIdentity();
				Raise( ZAxisRotationOffsetChanged );
			}
		}

		/// <summary>
		/// Adds to the rotation of the result; <paramref name="wrap"/> keeps the sum within (-π, π].
		/// </summary>
		public void AddZAxisRotationOffset( float radians, bool wrap )
		{
			const float pi = (float)Math.PI;
			float sum = mZAxisRotationOffset + radians;
			while ( wrap && sum <= -pi )
				sum += 2 * pi;
			while ( wrap && sum > pi )
				sum -= 2 * pi;
			SetZAxisRotationOffset( sum );
		}

		/// <summary>
		/// The split-screen view and rotation now, for an export that renders what the viewer shows.
		/// </summary>
		public MercalliDisplayAttributes GetCommonDisplayAttributs()
		{
			return new MercalliDisplayAttributes( mSplitscreenMode, mZAxisRotationOffset );
		}

		/// <summary>
		/// The view of a source frame of the caret clip as the viewer shows it: corrected, turned, split with
		/// badges; never with the tryout watermark.
		/// </summary>
		/// <param name="source">The decoded frame.</param>
		/// <param name="frame">Its frame index in the clip.</param>
		/// <returns>A new bitmap of the source's size, which the caller disposes.</returns>
		public Bitmap RenderView( Bitmap source, int frame )
		{
			return GetCommonDisplayAttributs().Render( source, frame, mUnit, SourceDecoImage, TargetDecoImage );
		}

		/// <summary>
		/// Publishes to <see cref="ExportBinService"/> the export identity of a clip: a text of everything its export
		/// depends on (settings, profile, rolling-shutter mode, analysed frames, split view and rotation).
		/// </summary>
		/// <param name="identity">The clip's unit (<see cref="MercalliProjectServiceComponent.MercalliUnitFor"/>).</param>
		public void UpdateExportClipIdentity( MediaClip clip, object identity )
		{
			MercalliUnit unit = identity as MercalliUnit;
			if ( ExportBinService == null || clip == null || unit == null )
				return;
			StringBuilder text = new StringBuilder();
			foreach ( SettingsOption option in Enum.GetValues( typeof( SettingsOption ) ) )
				text.AppendFormat( CultureInfo.InvariantCulture, "{0}={1};", option, OptionOf( unit.Settings, option ) );
			text.AppendFormat( CultureInfo.InvariantCulture, "BorderMode={0};SuppressZoom={1};Profile={2};RollingShutter={3};Splitscreen={4};ZAxisRotationOffset={5}",
							   unit.Settings.BorderMode, unit.Settings.SuppressZoom, unit.Profile, unit.RollingShutterMode, mSplitscreenMode, mZAxisRotationOffset );
			if ( unit.Analysis != null )
				text.AppendFormat( ";Analysed={0}+{1}", unit.Analysis.FirstFrame, unit.Analysis.FrameCount );
			ExportBinService.SetExportIdentity( clip.GID, Encoding.UTF8.GetBytes( text.ToString() ), text.ToString() );
			if ( SourceBinListView != null )
				SourceBinListView.Invalidate( true );
		}

		void PublishIdentity()
		{
			if ( mUnit != null )
				UpdateExportClipIdentity( mUnit.Clip, mUnit );
		}

		#endregion
	}
}
