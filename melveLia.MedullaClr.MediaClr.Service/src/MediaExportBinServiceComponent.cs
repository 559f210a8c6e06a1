using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Joins the source bin and the export (target) bin: records which source clips were exported with which
	/// export identity and cut points, and so answers whether a clip still needs an export.
	/// </summary>
	[ToolboxItem( true )]
	public class MediaExportBinServiceComponent : Component, ISupportInitialize, IMediaExportClipRequest
	{
		/// <summary>
		/// What is known of one source clip, by its GID: its current export identity and what was exported.
		/// </summary>
		class ClipRecord
		{
			public byte[] IdentityData;
			public string IdentityComment;
			public bool Exported;
			public byte[] ExportedIdentityData;
			public TimeCode ExportedCutIn;
			public TimeCode ExportedCutOut;
		}

		bool Initialized = true;
		readonly Dictionary<Guid, ClipRecord> mRecords = new Dictionary<Guid, ClipRecord>();
		readonly Dictionary<MediaClip, MediaClip> mTargetSources = new Dictionary<MediaClip, MediaClip>();

		public MediaExportBinServiceComponent()
		{
		}

		public MediaExportBinServiceComponent( IContainer container )
		{
			container.Add( this );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				SourceMediaBin = null;
				TargetMediaBin = null;
				SourceClipsChanged = null;
				TargetClipsChanged = null;
				TranscodeRequiredChanged = null;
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
		}


		// Ereignisse //
		[ Description( "Eigenschaft \"SourceMediaBin\" wurde verändert" ) ]
		public event EventHandler SourceClipsChanged;

		[ Description( "Eigenschaft \"TargetMediaBin\" wurde verändert" ) ]
		public event EventHandler TargetClipsChanged;

		[ Description( "Das Ergebnis von \"TranscodeRequired\" kann sich geändert haben" ) ]
		public event EventHandler TranscodeRequiredChanged;

		public void OnSourceClipsChanged( EventArgs e )
		{
			if ( SourceClipsChanged != null && Initialized )
				SourceClipsChanged( this, e );
		}

		public void OnTargetClipsChanged( EventArgs e )
		{
			if ( TargetClipsChanged != null && Initialized )
				TargetClipsChanged( this, e );
		}

		public void OnTranscodeRequiredChanged( EventArgs e )
		{
			if ( TranscodeRequiredChanged != null && Initialized )
				TranscodeRequiredChanged( this, e );
		}


		// Eigenschaften //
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
					if ( mSourceMediaBin != null )
					{
						mSourceMediaBin.BinClipsChanged		-= new EventHandler( SourceMediaBin_Changed );
						mSourceMediaBin.ClipPropertyChanged	-= new EventHandler<MediaClipEventArgs>( SourceMediaBin_Changed );
					}

					mSourceMediaBin = value;

					if ( mSourceMediaBin != null )
					{
						mSourceMediaBin.BinClipsChanged		+= new EventHandler( SourceMediaBin_Changed );
						mSourceMediaBin.ClipPropertyChanged	+= new EventHandler<MediaClipEventArgs>( SourceMediaBin_Changed );
					}

					OnSourceClipsChanged( EventArgs.Empty );
				}
			}
		}

		MediaBinComponent mTargetMediaBin = null;
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MediaBinComponent ), "null" ) ]
		public MediaBinComponent TargetMediaBin
		{
			get
			{
				return mTargetMediaBin;
			}

			set
			{
				if ( mTargetMediaBin != value )
				{
					mTargetMediaBin = value;
					OnTargetClipsChanged( EventArgs.Empty );
				}
			}
		}

		void SourceMediaBin_Changed( object sender, EventArgs e )
		{
			OnTranscodeRequiredChanged( EventArgs.Empty );
		}


		// IMediaExportClipRequest //
		ClipRecord RecordOf( Guid gid )
		{
			ClipRecord record;
			if ( ! mRecords.TryGetValue( gid, out record ) )
			{
				record = new ClipRecord();
				mRecords.Add( gid, record );
			}
			return record;
		}

		static bool SameData( byte[] a, byte[] b )
		{
			return ( a == null ) ? ( b == null ) : ( b != null && a.SequenceEqual( b ) );
		}

		/// <summary>
		/// True unless the source clip was exported and neither its export identity nor its cut points changed
		/// since. A target clip made by <see cref="NewTranscodeTargetClipFrom"/> is answered for its source;
		/// <paramref name="targetClip"/> is not used.
		/// </summary>
		public bool TranscodeRequired( MediaClip sourceClip, MediaClip targetClip )
		{
			MediaClip source;
			if ( mTargetSources.TryGetValue( sourceClip, out source ) )
				sourceClip = source;

			ClipRecord record;
			if ( ! mRecords.TryGetValue( sourceClip.GID, out record ) || ! record.Exported )
				return true;

			return ! SameData( record.IdentityData, record.ExportedIdentityData ) ||
				   record.ExportedCutIn != sourceClip.CutInTimeCode ||
				   record.ExportedCutOut != sourceClip.CutOutTimeCode;
		}

		/// <summary>
		/// A new clip for the target file with the source's cut points; it is remembered as made from the source.
		/// </summary>
		public MediaClip NewTranscodeTargetClipFrom( MediaClip sourceClip, string targetFileName )
		{
			MediaClip clip = new MediaClip( targetFileName );
			clip.SetCutInOut( sourceClip.CutInTimeCode, sourceClip.CutOutTimeCode );
			mTargetSources[ clip ] = sourceClip;
			return clip;
		}

		/// <summary>
		/// Records the source clip's current export identity and cut points as exported.
		/// </summary>
		public void TranscodeFinished( MediaClip sourceClip, MediaClip targetClip )
		{
			ClipRecord record = RecordOf( sourceClip.GID );
			record.Exported = true;
			record.ExportedIdentityData = record.IdentityData;
			record.ExportedCutIn = sourceClip.CutInTimeCode;
			record.ExportedCutOut = sourceClip.CutOutTimeCode;
			OnTranscodeRequiredChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Sets the export identity (the data an export depends on) of the source clip with the GID <paramref name="key"/>.
		/// </summary>
		public void SetExportIdentity( Guid key, byte[] identityData, string comment )
		{
			ClipRecord record = RecordOf( key );
			bool changed = ! SameData( record.IdentityData, identityData );
			record.IdentityData = identityData;
			record.IdentityComment = comment;
			if ( changed )
				OnTranscodeRequiredChanged( EventArgs.Empty );
		}
	}
}
