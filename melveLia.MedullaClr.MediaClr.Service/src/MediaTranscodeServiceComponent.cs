using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Transcodes the checked clips of the source bin, one file per clip or all clips into one file, through
	/// the transcoders that the <c>CreateClipTranscoder</c> handlers hand in. <c>Start</c> runs on the UI thread
	/// and returns when the run is over; it pumps messages between frames, so <c>Stop</c> can be called.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "CreateClipTranscoder" )]
	public class MediaTranscodeServiceComponent : Component, ISupportInitialize
	{
		#region Types

		/// <summary>
		/// Where the target files go: beside each source, into <c>TargetDirectoryPath</c> or into the temp folder.
		/// </summary>
		public enum TargetPathModeType { Default, IntoSingleDirectory, Temp }

		/// <summary>
		/// The frames taken from a clip: its cut-in..cut-out range, or the whole clip.
		/// </summary>
		public enum BinClipsLinking { CutTrimmedClipFrames, ShortestVideoAudioFrames }

		public enum ProcessStatus { Idle, Processing }

		public class CreateClipTranscoderEventArgs : EventArgs
		{
			public CreateClipTranscoderEventArgs( MediaClip sourceClip, MediaClip targetClip, MediaTranscodeSettings settings, bool tryoutMode, MediaClipMonolithicTranscoder monolithicTranscoder )
			{
				SourceClip = sourceClip;
				TargetClip = targetClip;
				Settings = settings;
				TryoutMode = tryoutMode;
				MonolithicTranscoder = monolithicTranscoder;
			}

			public MediaClip SourceClip { get; private set; }
			public MediaClip TargetClip { get; private set; }
			public MediaTranscodeSettings Settings { get; private set; }
			public bool TryoutMode { get; private set; }
			/// <summary>
			/// The writer of the combined file the clip goes into; null when each clip gets a file of its own.
			/// </summary>
			public MediaClipMonolithicTranscoder MonolithicTranscoder { get; private set; }
			public MediaClipTranscoder Transcoder { get; set; }
			/// <summary>
			/// Runs before the transcoder, also when no output file is written (e.g. an analysis).
			/// </summary>
			public MediaClipTranscoderExtraAction PreAction { get; set; }
		}

		public class CreateMonolithicTranscoderEventArgs : EventArgs
		{
			public CreateMonolithicTranscoderEventArgs( string targetFileName, MediaTranscodeSettings settings, bool tryoutMode )
			{
				TargetFileName = targetFileName;
				Settings = settings;
				TryoutMode = tryoutMode;
			}

			public string TargetFileName { get; private set; }
			public MediaTranscodeSettings Settings { get; private set; }
			public bool TryoutMode { get; private set; }
			public MediaClipMonolithicTranscoder Transcoder { get; set; }
		}

		public class FinishedClipTranscoderEventArgs : EventArgs
		{
			public FinishedClipTranscoderEventArgs( MediaClip sourceClip, MediaClip targetClip )
			{
				SourceClip = sourceClip;
				TargetClip = targetClip;
			}

			public MediaClip SourceClip { get; private set; }
			public MediaClip TargetClip { get; private set; }
		}

		#endregion


		#region Init, Dispose

		bool Initialized = true;
		bool StopRequested = false;

		public MediaTranscodeServiceComponent()
		{
			PersistentSettingsRegistryPathChanged += new EventHandler( PersistentSettingsRegistryPath_Changed );
		}

		public MediaTranscodeServiceComponent( IContainer container )
			: this()
		{
			container.Add( this );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				PersistentSettingsRegistryPathChanged -= new EventHandler( PersistentSettingsRegistryPath_Changed );
				ExportBinService = null;
				SourceMediaBin = null;
			}
			base.Dispose( disposing );
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			LoadPersistentSettings();
			SourceClips_Changed( this, EventArgs.Empty );
		}

		#endregion


		#region Events

		public event EventHandler StatusChanged;
		public event EventHandler ProgressChanged;
		public event EventHandler BeginTranscoding;
		public event EventHandler EndTranscoding;
		public event EventHandler TargetPathModeChanged;
		public event EventHandler TargetDirectoryPathChanged;
		public event EventHandler VideoContainerFormatChanged;
		public event EventHandler CreateSingleFilesChanged;
		public event EventHandler TranscodeRequiredChanged;
		public event EventHandler TranscodeRequiredClipCountChanged;
		public event EventHandler<CreateClipTranscoderEventArgs> CreateClipTranscoder;
		public event EventHandler<CreateMonolithicTranscoderEventArgs> CreateMonolithicTranscoder;
		public event EventHandler<FinishedClipTranscoderEventArgs> FinishedClipTranscoder;

		void Raise( EventHandler handler )
		{
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		/// <summary>
		/// Raises a property's change event, except while the designer initializes the component.
		/// </summary>
		void RaiseChanged( EventHandler handler )
		{
			if ( Initialized && ! DesignMode )
				Raise( handler );
		}

		#endregion


		#region Linking

		MediaExportBinServiceComponent mExportBinService = null;
		/// <summary>
		/// When set, the source and target bins and the export records come from it.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaExportBinServiceComponent ), "null" ) ]
		public MediaExportBinServiceComponent ExportBinService
		{
			get
			{
				return mExportBinService;
			}

			set
			{
				if ( mExportBinService != value )
				{
					if ( mExportBinService != null )
					{
						mExportBinService.SourceClipsChanged		-= new EventHandler( SourceClips_Changed );
						mExportBinService.TranscodeRequiredChanged	-= new EventHandler( SourceClips_Changed );
					}

					mExportBinService = value;

					if ( mExportBinService != null )
					{
						mExportBinService.SourceClipsChanged		+= new EventHandler( SourceClips_Changed );
						mExportBinService.TranscodeRequiredChanged	+= new EventHandler( SourceClips_Changed );
					}

					SourceClips_Changed( this, EventArgs.Empty );
				}
			}
		}

		MediaBinComponent mSourceMediaBin = null;
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaBinComponent ), "null" ) ]
		public MediaBinComponent SourceMediaBin
		{
			get
			{
				return mSourceMediaBin;
			}

			set
			{
				if ( mSourceMediaBin != value )
				{
					mSourceMediaBin = value;
					SourceClips_Changed( this, EventArgs.Empty );
				}
			}
		}

		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaBinComponent ), "null" ) ]
		public MediaBinComponent TargetMediaBin { get; set; }

		MediaBinComponent CurrentSourceMediaBin
		{
			get
			{
				return ( ExportBinService != null ) ? ExportBinService.SourceMediaBin : SourceMediaBin;
			}
		}

		MediaBinComponent CurrentTargetMediaBin
		{
			get
			{
				return ( ExportBinService != null ) ? ExportBinService.TargetMediaBin : TargetMediaBin;
			}
		}

		MediaBinComponent mHookedSourceMediaBin = null;
		int mLastTranscodeRequiredClipCount = 0;

		/// <summary>
		/// Follows the current source bin and recounts the clips a start would take.
		/// </summary>
		void SourceClips_Changed( object sender, EventArgs e )
		{
			MediaBinComponent bin = CurrentSourceMediaBin;
			if ( mHookedSourceMediaBin != bin )
			{
				if ( mHookedSourceMediaBin != null )
				{
					mHookedSourceMediaBin.BinClipsChanged		-= new EventHandler( SourceClips_Changed );
					mHookedSourceMediaBin.SelectedClipsChanged	-= new EventHandler( SourceClips_Changed );
				}

				mHookedSourceMediaBin = bin;

				if ( mHookedSourceMediaBin != null )
				{
					mHookedSourceMediaBin.BinClipsChanged		+= new EventHandler( SourceClips_Changed );
					mHookedSourceMediaBin.SelectedClipsChanged	+= new EventHandler( SourceClips_Changed );
				}
			}

			if ( ! Initialized || DesignMode )
				return;

			int count = TranscodeRequiredClipCount;
			int countOld = mLastTranscodeRequiredClipCount;
			mLastTranscodeRequiredClipCount = count;
			if ( count != countOld )
				Raise( TranscodeRequiredClipCountChanged );
			if ( ( count > 0 ) != ( countOld > 0 ) )
			{
				Raise( TranscodeRequiredChanged );
				// StartEnabled follows the count as well.
				Raise( StatusChanged );
			}
		}

		#endregion


		#region Properties

		[ Category( "Customize" ) ]
		[ Description( "Kennung im Zielnamen: <Quelle>.<Kennung><Container>" ) ]
		[ DefaultValue( typeof( String ), "" ) ]
		public String NewFileNameExtension { get; set; } = "";

		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( BinClipsLinking ), "CutTrimmedClipFrames" ) ]
		public BinClipsLinking SourceClipsLinkedTo { get; set; }

		/// <summary>
		/// The written file holds the transcoded frames only, so the target clip's cut points are reset afterwards.
		/// </summary>
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( BinClipsLinking ), "CutTrimmedClipFrames" ) ]
		public BinClipsLinking TargetClipsLinkedTo { get; set; }

		[ Category( "Customize" ) ]
		[ Description( "Vor dem Überschreiben einer Zieldatei fragen" ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		public bool AskDeleteFile { get; set; } = true;

		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "false" ) ]
		public bool ClearTargetBin { get; set; }

		/// <summary>
		/// True: the encode settings (container, frame size, pixel depth) are loaded from and stored under
		/// <see cref="PersistentSettingsRegistryPath"/>.
		/// </summary>
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		public bool AutoLoadPersistentSettings { get; set; } = true;

		/// <summary>
		/// False: only the pre-actions run; no file is written and the bins stay as they are.
		/// </summary>
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		public bool WriteOutputFile { get; set; } = true;

		TargetPathModeType mTargetPathMode = TargetPathModeType.Default;
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( TargetPathModeType ), "Default" ) ]
		public TargetPathModeType TargetPathMode
		{
			get
			{
				return mTargetPathMode;
			}

			set
			{
				if ( mTargetPathMode != value )
				{
					mTargetPathMode = value;
					RaiseChanged( TargetPathModeChanged );
				}
			}
		}

		String mTargetDirectoryPath = "";
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( String ), "" ) ]
		public String TargetDirectoryPath
		{
			get
			{
				return mTargetDirectoryPath;
			}

			set
			{
				if ( mTargetDirectoryPath != value )
				{
					mTargetDirectoryPath = value;
					RaiseChanged( TargetDirectoryPathChanged );
				}
			}
		}

		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( MediaTranscodeProfile ), "Medium" ) ]
		public MediaTranscodeProfile Profile { get; set; }

		bool mCreateSingleFiles = true;
		/// <summary>
		/// False: all clips go into the one file named by <c>Start(targetPath)</c>.
		/// </summary>
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		public bool CreateSingleFiles
		{
			get
			{
				return mCreateSingleFiles;
			}

			set
			{
				if ( mCreateSingleFiles != value )
				{
					mCreateSingleFiles = value;
					RaiseChanged( CreateSingleFilesChanged );
				}
			}
		}

		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "false" ) ]
		public bool UseSourceFileDateStamp { get; set; }

		[ Browsable( false ) ]
		[ DefaultValue( typeof( bool ), "false" ) ]
		public bool TryoutMode { get; set; }

		String mVideoContainerFormat = ".avi";
		/// <summary>
		/// Extension of the container written; ".avi" is Motion-JPEG AVI.
		/// </summary>
		[ Category( "Encoder" ) ]
		[ DefaultValue( typeof( String ), ".avi" ) ]
		public String VideoContainerFormat
		{
			get
			{
				return mVideoContainerFormat;
			}

			set
			{
				if ( mVideoContainerFormat != value )
				{
					mVideoContainerFormat = value;
					SavePersistentSettings();
					RaiseChanged( VideoContainerFormatChanged );
				}
			}
		}

		Size mFrameSize = Size.Empty;
		/// <summary>
		/// Frame size of the written video; <c>Size.Empty</c> keeps the source's frame size.
		/// </summary>
		[ Category( "Encoder" ) ]
		public Size FrameSize
		{
			get
			{
				return mFrameSize;
			}

			set
			{
				if ( mFrameSize != value )
				{
					mFrameSize = value;
					SavePersistentSettings();
				}
			}
		}

		int mPixelDepth = 24;
		/// <summary>
		/// Bits per pixel of the written frames: 24 for colour, 8 for grey.
		/// </summary>
		[ Category( "Encoder" ) ]
		[ DefaultValue( typeof( int ), "24" ) ]
		public int PixelDepth
		{
			get
			{
				return mPixelDepth;
			}

			set
			{
				if ( mPixelDepth != value )
				{
					mPixelDepth = value;
					SavePersistentSettings();
				}
			}
		}

		[ Browsable( false ) ]
		public ProcessStatus CurrentStatus { get; private set; }

		/// <summary>
		/// Progress of the whole run, within 0..1.
		/// </summary>
		[ Browsable( false ) ]
		public float ProgressTotal { get; private set; }

		/// <summary>
		/// The target clip being made; null when idle.
		/// </summary>
		[ Browsable( false ) ]
		public MediaClip CurrentTranscodingTargetClip { get; private set; }

		[ Browsable( false ) ]
		public bool StartEnabled
		{
			get
			{
				return CurrentStatus != ProcessStatus.Processing && TranscodeRequiredClipCount > 0;
			}
		}

		[ Browsable( false ) ]
		public bool TranscodeRequired
		{
			get
			{
				return TranscodeRequiredClipCount > 0;
			}
		}

		/// <summary>
		/// The number of clips a start would take.
		/// </summary>
		[ Browsable( false ) ]
		public int TranscodeRequiredClipCount
		{
			get
			{
				return GetSourceClips().Count;
			}
		}

		#endregion


		#region Persistent settings

		static String mPersistentSettingsRegistryPath = null;
		static event EventHandler PersistentSettingsRegistryPathChanged;

		/// <summary>
		/// Key under the current user's registry root where the services with <c>AutoLoadPersistentSettings</c>
		/// keep their encode settings; setting it loads them into each such service. Null: not kept.
		/// </summary>
		public static String PersistentSettingsRegistryPath
		{
			get
			{
				return mPersistentSettingsRegistryPath;
			}

			set
			{
				if ( mPersistentSettingsRegistryPath != value )
				{
					mPersistentSettingsRegistryPath = value;
					if ( PersistentSettingsRegistryPathChanged != null )
						PersistentSettingsRegistryPathChanged( null, EventArgs.Empty );
				}
			}
		}

		bool LoadingPersistentSettings = false;

		bool PersistentSettingsEnabled
		{
			get
			{
				return AutoLoadPersistentSettings && Initialized && ! DesignMode && ! String.IsNullOrEmpty( PersistentSettingsRegistryPath );
			}
		}

		void PersistentSettingsRegistryPath_Changed( object sender, EventArgs e )
		{
			LoadPersistentSettings();
		}

		void LoadPersistentSettings()
		{
			if ( ! PersistentSettingsEnabled )
				return;

			using ( RegistryKey key = Registry.CurrentUser.OpenSubKey( PersistentSettingsRegistryPath ) )
			{
				if ( key == null )
					return;

				try
				{
					LoadingPersistentSettings = true;
					VideoContainerFormat = (String)key.GetValue( "VideoContainerFormat", VideoContainerFormat );
					FrameSize = new Size( (int)key.GetValue( "FrameWidth", FrameSize.Width ), (int)key.GetValue( "FrameHeight", FrameSize.Height ) );
					PixelDepth = (int)key.GetValue( "PixelDepth", PixelDepth );
				}
				finally
				{
					LoadingPersistentSettings = false;
				}
			}
		}

		void SavePersistentSettings()
		{
			if ( LoadingPersistentSettings || ! PersistentSettingsEnabled )
				return;

			using ( RegistryKey key = Registry.CurrentUser.CreateSubKey( PersistentSettingsRegistryPath ) )
			{
				key.SetValue( "VideoContainerFormat", VideoContainerFormat ?? "" );
				key.SetValue( "FrameWidth", FrameSize.Width );
				key.SetValue( "FrameHeight", FrameSize.Height );
				key.SetValue( "PixelDepth", PixelDepth );
			}
		}

		#endregion


		#region API

		/// <summary>
		/// The save-dialog filter of a container, ".avi" gives "AVI (*.avi)|*.avi".
		/// </summary>
		public static string FileDialogFilterTextOf( string containerFormat )
		{
			if ( String.IsNullOrEmpty( containerFormat ) )
				return "*.*|*.*";

			return String.Format( "{0} (*{1})|*{1}", containerFormat.TrimStart( '.' ).ToUpperInvariant(), containerFormat );
		}

		public void Start()
		{
			Start( null );
		}

		/// <summary>
		/// Transcodes the clips and returns when the run is over. <paramref name="targetPath"/> names the combined
		/// file when <c>CreateSingleFiles</c> is false. Nothing happens while a run is going on.
		/// </summary>
		public void Start( string targetPath )
		{
			bool combined = ! CreateSingleFiles && WriteOutputFile;
			if ( CurrentStatus == ProcessStatus.Processing || ( combined && String.IsNullOrEmpty( targetPath ) ) )
				return;

			List<MediaClip> sourceClips = GetSourceClips();
			if ( sourceClips.Count == 0 )
				return;

			// Another service may have stored other encode settings since.
			LoadPersistentSettings();
			MediaBinComponent targetBin = CurrentTargetMediaBin;
			MediaTranscodeSettings settings = new MediaTranscodeSettings( Profile, VideoContainerFormat, FrameSize, PixelDepth );
			if ( ClearTargetBin && WriteOutputFile && targetBin != null )
				targetBin.ClearBin();

			StopRequested = false;
			ProgressTotal = 0f;
			CurrentStatus = ProcessStatus.Processing;
			Raise( StatusChanged );
			Raise( BeginTranscoding );

			MediaClipMonolithicTranscoder monolithicTranscoder = null;
			MediaClip combinedClip = null;
			bool monolithicFinished = false;
			try
			{
				if ( combined )
				{
					CreateMonolithicTranscoderEventArgs e = new CreateMonolithicTranscoderEventArgs( targetPath, settings, TryoutMode );
					if ( CreateMonolithicTranscoder != null )
						CreateMonolithicTranscoder( this, e );
					monolithicTranscoder = e.Transcoder;
					if ( monolithicTranscoder == null )
						return;
					monolithicTranscoder.Begin();
				}
				else if ( WriteOutputFile && TargetPathMode == TargetPathModeType.IntoSingleDirectory )
					Directory.CreateDirectory( TargetDirectoryPath );

				for ( int i = 0; i < sourceClips.Count && ! StopRequested; i++ )
				{
					MediaClip targetClip = TranscodeClip( sourceClips[ i ], i, sourceClips.Count, targetPath, settings, monolithicTranscoder, targetBin );
					combinedClip = combinedClip ?? targetClip;
				}

				if ( monolithicTranscoder != null && ! StopRequested )
				{
					monolithicTranscoder.Finish();
					monolithicFinished = true;
					// The combined file enters the target bin as the first clip's target, linked to its source.
					if ( targetBin != null )
						targetBin.BinClips.Add( combinedClip ?? new MediaClip( targetPath ) );
				}
			}
			finally
			{
				if ( monolithicTranscoder != null )
				{
					if ( ! monolithicFinished )
						monolithicTranscoder.Abort();
					monolithicTranscoder.Dispose();
				}

				CurrentTranscodingTargetClip = null;
				CurrentStatus = ProcessStatus.Idle;
				Raise( StatusChanged );
				Raise( EndTranscoding );
				SourceClips_Changed( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Asks a running transcoding to stop; the current clip is aborted.
		/// </summary>
		public void Stop()
		{
			if ( CurrentStatus == ProcessStatus.Processing )
				StopRequested = true;
		}

		#endregion


		#region Transcoding

		/// <summary>
		/// The checked clips of the source bin in bin order; when files are written, only those the export
		/// records still require.
		/// </summary>
		List<MediaClip> GetSourceClips()
		{
			List<MediaClip> clips = new List<MediaClip>();
			MediaBinComponent bin = CurrentSourceMediaBin;
			if ( bin != null && bin.BinClips != null )
			{
				foreach ( MediaClip clip in bin.BinClips )
				{
					if ( clip.Selected && ( ! WriteOutputFile || ExportBinService == null || ExportBinService.TranscodeRequired( clip, null ) ) )
						clips.Add( clip );
				}
			}
			return clips;
		}

		/// <summary>
		/// "&lt;folder&gt;/&lt;source name&gt;.&lt;NewFileNameExtension&gt;&lt;VideoContainerFormat&gt;"; an image-sequence
		/// folder gives its folder name, and in the default mode its parent folder.
		/// </summary>
		string TargetFileNameOf( MediaClip sourceClip )
		{
			string sourcePath = sourceClip.FileName.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
			string name = Directory.Exists( sourcePath ) ? Path.GetFileName( sourcePath ) : Path.GetFileNameWithoutExtension( sourcePath );
			if ( ! String.IsNullOrEmpty( NewFileNameExtension ) )
				name += "." + NewFileNameExtension;

			string folder;
			switch ( TargetPathMode )
			{
				case TargetPathModeType.IntoSingleDirectory:	folder = TargetDirectoryPath; break;
				case TargetPathModeType.Temp:					folder = Path.GetTempPath(); break;
				default:										folder = Path.GetDirectoryName( sourcePath ); break;
			}
			return Path.Combine( folder, name + VideoContainerFormat );
		}

		/// <summary>
		/// Transcodes one clip; returns its target clip when it was written.
		/// </summary>
		MediaClip TranscodeClip( MediaClip sourceClip, int index, int count, string targetPath, MediaTranscodeSettings settings,
							MediaClipMonolithicTranscoder monolithicTranscoder, MediaBinComponent targetBin )
		{
			bool singleFile = WriteOutputFile && monolithicTranscoder == null;
			string targetFileName = ( monolithicTranscoder != null ) ? targetPath : TargetFileNameOf( sourceClip );
			if ( Path.GetFullPath( targetFileName ) == Path.GetFullPath( sourceClip.FileName ) )
				return null;

			if ( singleFile && File.Exists( targetFileName ) )
			{
				if ( AskDeleteFile &&
					 MessageBox.Show( Localize.Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E + "\n\n" + targetFileName,
									  Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
					return null;
				File.Delete( targetFileName );
			}

			// Target clip with the source's frame range; a disabled end becomes the stream's start or end.
			MediaClip targetClip;
			if ( ExportBinService != null )
				targetClip = ExportBinService.NewTranscodeTargetClipFrom( sourceClip, targetFileName );
			else
			{
				targetClip = new MediaClip( targetFileName );
				targetClip.SetCutInOut( sourceClip.CutInTimeCode, sourceClip.CutOutTimeCode );
			}

			bool wholeClip = SourceClipsLinkedTo == BinClipsLinking.ShortestVideoAudioFrames;
			TimeCode cutIn = wholeClip ? TimeCode.Disabled : targetClip.CutInTimeCode;
			TimeCode cutOut = wholeClip ? TimeCode.Disabled : targetClip.CutOutTimeCode;
			if ( sourceClip.VideoStreamInf != null )
			{
				TimeCode duration = sourceClip.VideoStreamInf.Duration;
				if ( cutIn == TimeCode.Disabled )
					cutIn = TimeCode.From( 0L, duration.Step, duration.Scale );
				if ( cutOut == TimeCode.Disabled )
					cutOut = duration;
			}
			targetClip.SetCutInOut( cutIn, cutOut );

			CurrentTranscodingTargetClip = targetClip;
			Raise( StatusChanged );

			CreateClipTranscoderEventArgs e = new CreateClipTranscoderEventArgs( sourceClip, targetClip, settings, TryoutMode, monolithicTranscoder );
			if ( CreateClipTranscoder != null )
				CreateClipTranscoder( this, e );
			MediaClipTranscoderExtraAction preAction = e.PreAction;
			MediaClipTranscoder transcoder = e.Transcoder;
			if ( preAction == null && transcoder == null )
				return null;

			int steps = ( ( preAction != null ) ? 1 : 0 ) + ( ( transcoder != null && WriteOutputFile ) ? 1 : 0 );
			bool transcoderRunning = false;
			try
			{
				if ( preAction != null )
					RunPreAction( preAction, index, count, steps );

				if ( transcoder != null && WriteOutputFile && ! StopRequested )
				{
					transcoderRunning = true;
					transcoder.Begin();
					while ( ! StopRequested && transcoder.NextFrame() )
						ReportProgress( index, count, steps - 1, steps, transcoder.Progress, transcoder.Duration );
					if ( ! StopRequested )
					{
						transcoder.Finish();
						transcoderRunning = false;
					}
				}
			}
			finally
			{
				if ( transcoder != null )
				{
					if ( transcoderRunning )
						transcoder.Abort();
					transcoder.Dispose();
				}
			}

			if ( StopRequested )
				return null;
			ReportProgress( index, count, steps, steps, 0f, 0f );
			if ( ! WriteOutputFile )
				return null;

			if ( singleFile && UseSourceFileDateStamp && File.Exists( targetFileName ) )
			{
				File.SetCreationTime( targetFileName, File.GetCreationTime( sourceClip.FileName ) );
				File.SetLastWriteTime( targetFileName, File.GetLastWriteTime( sourceClip.FileName ) );
			}
			targetClip.SetCutInOut( TimeCode.Disabled, TimeCode.Disabled );
			if ( singleFile && targetBin != null )
				targetBin.BinClips.Add( targetClip );

			// The handlers refresh the clip's export identity, which the export records then take.
			if ( FinishedClipTranscoder != null )
				FinishedClipTranscoder( this, new FinishedClipTranscoderEventArgs( sourceClip, targetClip ) );
			if ( ExportBinService != null )
				ExportBinService.TranscodeFinished( sourceClip, targetClip );
			return targetClip;
		}

		void RunPreAction( MediaClipTranscoderExtraAction preAction, int index, int count, int steps )
		{
			bool finished = false;
			try
			{
				preAction.Begin();
				while ( ! StopRequested && preAction.MoveNext() )
					ReportProgress( index, count, 0, steps, preAction.Progress, preAction.Duration );
				if ( ! StopRequested )
				{
					preAction.Finish();
					finished = true;
				}
			}
			finally
			{
				if ( ! finished )
					preAction.Abort();
				preAction.Dispose();
			}
		}

		/// <summary>
		/// ProgressTotal = (clip index + part of the clip done) / clip count, kept within 0..1; then pumps
		/// messages so that a cancel is seen. A step's part is Progress / Duration, 0 without a duration.
		/// </summary>
		void ReportProgress( int index, int count, int finishedSteps, int steps, float progress, float duration )
		{
			float part = ( duration > 0f ) ? Math.Max( 0f, Math.Min( 1f, progress / duration ) ) : 0f;
			float clipPart = ( steps > 0 ) ? ( finishedSteps + part ) / steps : 1f;
			ProgressTotal = Math.Max( 0f, Math.Min( 1f, ( index + clipPart ) / count ) );
			Raise( ProgressChanged );
			Application.DoEvents();
		}

		#endregion
	}
}
