using System;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Keeps one <see cref="MercalliUnit"/> per clip of the source bin in the project manager's current
	/// <see cref="MercalliProject"/>, and tells the media service when the caret clip or its unit changes.
	/// </summary>
	[ ToolboxItem( true ) ]
	public class MercalliProjectServiceComponent : Component, ISupportInitialize
	{
		bool Initialized = true;

		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public MercalliProjectServiceComponent()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public MercalliProjectServiceComponent( IContainer container )
		{
			container.Add( this );
		}

		/// <inheritdoc/>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				MediaBinService = null;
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
		}

		MediaBinComponent mMediaBinService;
		/// <summary>
		/// The source bin: its clips get units, its caret clip is the one the media service shows.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaBinComponent ), "null" ) ]
		public MediaBinComponent MediaBinService
		{
			get
			{
				return mMediaBinService;
			}

			set
			{
				if ( mMediaBinService != value )
				{
					if ( mMediaBinService != null )
					{
						mMediaBinService.BinClipAdded			-= new EventHandler<MediaClipEventArgs>( MediaBin_BinClipAdded );
						mMediaBinService.BinClipRemoved			-= new EventHandler<MediaClipEventArgs>( MediaBin_BinClipRemoved );
						mMediaBinService.ClipPropertyChanged	-= new EventHandler<MediaClipEventArgs>( MediaBin_ClipPropertyChanged );
						mMediaBinService.CaretClipChanged		-= new EventHandler( MediaBin_CaretClipChanged );
					}

					mMediaBinService = value;

					if ( mMediaBinService != null )
					{
						mMediaBinService.BinClipAdded			+= new EventHandler<MediaClipEventArgs>( MediaBin_BinClipAdded );
						mMediaBinService.BinClipRemoved			+= new EventHandler<MediaClipEventArgs>( MediaBin_BinClipRemoved );
						mMediaBinService.ClipPropertyChanged	+= new EventHandler<MediaClipEventArgs>( MediaBin_ClipPropertyChanged );
						mMediaBinService.CaretClipChanged		+= new EventHandler( MediaBin_CaretClipChanged );
					}
				}
			}
		}

		/// <summary>
		/// The media service of the caret clip, told of every change of the caret clip or its unit.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MercalliMediaServiceComponent ), "null" ) ]
		public MercalliMediaServiceComponent MercalliMediaService { get; set; }

		/// <summary>
		/// The units live in its current project, which must be a <see cref="MercalliProject"/>.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( ProjectManagerComponent ), "null" ) ]
		public ProjectManagerComponent ProjectManager { get; set; }

		/// <summary>
		/// The clip's <see cref="MercalliUnit"/>, created with the media service's defaults when the clip has
		/// none yet; null without a current <see cref="MercalliProject"/>.
		/// </summary>
		public object MercalliUnitFor( MediaClip clip )
		{
			return UnitFor( clip );
		}

		internal MercalliUnit UnitFor( MediaClip clip )
		{
			MercalliProject project = ( ProjectManager != null ) ? ProjectManager.CurrentProject as MercalliProject : null;
			if ( clip == null || project == null )
				return null;
			MercalliUnit unit;
			if ( ! project.Units.TryGetValue( clip, out unit ) )
			{
				unit = ( MercalliMediaService != null ) ? MercalliMediaService.CreateUnit( clip ) :
					new MercalliUnit( clip, new DeshakeSettings(), MercalliParam.Profile_SmartUniversal, MercalliParam.RollingShutter_RS );
				unit.Owner = this;
				project.Units.Add( clip, unit );
			}
			return unit;
		}

		/// <summary>
		/// True when the clip was never analysed, was analysed in the other rolling-shutter mode, or (for
		/// <see cref="MercalliAnalyzeRangeMode.OnlyLeadingRange"/>) its cut range leaves the analysed frames.
		/// </summary>
		public bool AnalysisRequired( MediaClip clip, MercalliAnalyzeRangeMode mode )
		{
			MercalliUnit unit = UnitFor( clip );
			if ( unit == null || unit.Analysis == null )
				return true;
			if ( unit.Analysis.SkewMeasured != ( unit.RollingShutterMode == MercalliParam.RollingShutter_RS ) )
				return true;
			int first, end;
			MercalliUnit.FrameRange( clip, clip.VideoStreamInf ?? unit.StreamInfo, out first, out end );
			return first < unit.Analysis.FirstFrame || end > unit.Analysis.FirstFrame + unit.Analysis.FrameCount;
		}

		/// <summary>
		/// A unit's analysis state changed.
		/// </summary>
		internal void OnUnitChanged( MercalliUnit unit )
		{
			if ( MercalliMediaService != null && Initialized )
				MercalliMediaService.UnitChanged( unit );
		}

		void MediaBin_BinClipAdded( object sender, MediaClipEventArgs e )
		{
			if ( Initialized && ! DesignMode )
				UnitFor( e.Clip );
		}

		void MediaBin_BinClipRemoved( object sender, MediaClipEventArgs e )
		{
			MercalliProject project = ( ProjectManager != null ) ? ProjectManager.CurrentProject as MercalliProject : null;
			if ( project != null )
				project.Units.Remove( e.Clip );
		}

		void MediaBin_ClipPropertyChanged( object sender, MediaClipEventArgs e )
		{
			if ( e.Clip == MediaBinService.CaretClip )
				MediaBin_CaretClipChanged( sender, e );
		}

		void MediaBin_CaretClipChanged( object sender, EventArgs e )
		{
			if ( MercalliMediaService != null && Initialized && ! DesignMode )
				MercalliMediaService.CaretChanged();
		}
	}
}
