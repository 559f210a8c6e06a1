/*
 * Keeps a bin of media clips, the subset the user has selected, and one caret clip in step with
 * each other, and links the caret clip to a media service and a media property component. Changes
 * flow in through collection and clip events; these feed the Perform* helpers, which update the
 * other collections and raise this component's events. SelectedClips is kept as a subset of
 * BinClips and mirrors each clip's Selected flag. The shared counter DisableNotifyCount mutes
 * nested notifications while batch work or an outgoing event runs. Between BeginInit and EndInit,
 * handlers and events are suppressed, and skipped events are not replayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Xml.Serialization;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	[ToolboxItem( true )]
	public class MediaBinComponent : Component, ISupportInitialize, IMediaClipBin
	{
		// Init, Dispose //
		bool Initialized = true;
		/// <summary>
		/// Set once by PrvDispose so that clearing the collections during teardown does not resync
		/// SelectedClips.
		/// </summary>
		bool Disposing = false;
		/// <summary>
		/// Nesting depth of batch or re-entrant work; most notifications fire only when it is zero.
		/// Every increment is paired with a decrement, mostly in a finally block, so an exception
		/// cannot leave events muted.
		/// </summary>
		int DisableNotifyCount = 0;
		/// <summary>
		/// While above zero, a clip taken out of SelectedClips keeps its Selected flag;
		/// PerformBinClipRemoving raises it so that removing a clip from the bin does not clear the
		/// clip's own selection.
		/// </summary>
		int DisableNotifyCount_SelectedClipProperty = 0;
		private IContainer components;

		/// <summary>
		/// Links and handlers are released only on an explicit dispose, not from the finalizer path
		/// where disposing is false.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				PrvDispose();

			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
		
		public MediaBinComponent()
		{
			InitializeComponent();
			PrvInit();
		}
		
		/// <summary>
		/// The component is added to the container before initialization, so the designer site (and
		/// DesignMode) is in place when Defaults runs.
		/// </summary>
		public MediaBinComponent( IContainer container )
		{
			container.Add( this );
			
			InitializeComponent();
			
			PrvInit();
		}

		private void PrvInit()
		{
			Defaults();
		}

		/// <summary>
		/// Events are nulled before the properties are cleared, so the setter calls below reach no
		/// outside subscriber. Clearing CaretClip while the service is still linked closes that
		/// service through PerformUpdateCaretMedia. Clearing BinClips then detaches every per-clip
		/// handler.
		/// </summary>
		private void PrvDispose()
		{
			Disposing = true;

			BinClipsChanged = null;
			SelectedClipsChanged = null;
			CaretClipChanged = null;
			ClipPropertyChanged = null;
			BinClipAdded = null;
			BinClipRemoved = null;
			CaretMediaPropertyChanged = null;
			CaretMediaServiceChanged = null;

			CaretClip = null;
			BinClips = null;
			SelectedClips = null;
			CaretMediaService = null;
			CaretMediaProperty = null;
		}

		/// <summary>
		/// Releases the links and handlers without disposing the component itself.
		/// </summary>
		public void ObjectDispose()
		{
			PrvDispose();
		}
		
		/// <summary>
		/// Used by designer-generated code; property setters then assign without raising events,
		/// and handlers ignore collection changes until EndInit.
		/// </summary>
		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}


		// Ereignisse //
		[ Description( "Anzahl bzw. Reihenfolge der Clips in \"BinClips\" wurden verändert" )]
		public event EventHandler BinClipsChanged;

		[ Description( "Anzahl bzw. Reihenfolge der Clips in \"SelectedClips\" wurden verändert" )]
		public event EventHandler SelectedClipsChanged;

		[ Description( "Eigenschaft \"CaretClip\" wurden verändert" )]
		public event EventHandler		CaretClipChanged;

		[ Description( "Eine Clip-Eigenschaft wurde verändert: z.B.: \"VideoStream\". Die Eigenschaft \"MediaClip.Selected\" wird nicht beachtet." )]
		public event EventHandler<MediaClipEventArgs> ClipPropertyChanged;

		[ Description( "Ein Clip wurde zu \"BinClips\" hinzugefügt" )]
		public event EventHandler<MediaClipEventArgs> BinClipAdded;

		[ Description( "Ein Clip wurde aus \"BinClips\" entfernt" )]
		public event EventHandler<MediaClipEventArgs> BinClipRemoved;

		public event EventHandler CaretMediaPropertyChanged;

		public event EventHandler CaretMediaServiceChanged;

		
		// Ausgelöste Ereignisse //
		public void OnCaretMediaServiceChanged( EventArgs e )
		{
			if ( CaretMediaServiceChanged != null )
				CaretMediaServiceChanged( this, e );
		}

		public void OnCaretMediaPropertyChanged( EventArgs e )
		{
			if ( CaretMediaPropertyChanged != null )
				CaretMediaPropertyChanged( this, e );
		}

		public void OnBinClipsChanged( EventArgs e )
		{
			if ( BinClipsChanged != null )
				BinClipsChanged( this, e );
		}

		public void OnSelectedClipsChanged( EventArgs e )
		{
			if ( SelectedClipsChanged != null )
				SelectedClipsChanged( this, e );
		}

		public void OnCaretClipChanged( EventArgs e )
		{
			if ( CaretClipChanged != null )
				CaretClipChanged( this, e );
		}

		public void OnClipPropertyChanged( MediaClipEventArgs e )
		{
			if ( ClipPropertyChanged != null )
				ClipPropertyChanged( this, e );
		}


		/// <summary>
		/// The counter is raised while subscribers run, so clip changes they cause do not raise
		/// nested ClipPropertyChanged or range-sync events.
		/// </summary>
		public void OnClipPropertyChanged( MediaClip clip, string propertyName )
		{
			try
			{
				DisableNotifyCount++;
				OnClipPropertyChanged( new MediaClipEventArgs( clip, propertyName ) );
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		public void OnBinClipAdded( MediaClipEventArgs e )
		{
			if ( BinClipAdded != null )
				BinClipAdded( this, e );
		}

		public void OnBinClipRemoved( MediaClipEventArgs e )
		{
			if ( BinClipRemoved != null )
				BinClipRemoved( this, e );
		}

		
		// Service //
		MediaServiceComponent mCaretMediaService = null;
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof(MediaServiceComponent), "null" ) ]
		public MediaServiceComponent CaretMediaService
		{
			get
			{
				return mCaretMediaService;
			}

			set
			{
				// The event is raised only for a real change and not during BeginInit/EndInit.
				if ( mCaretMediaService != value )
				{
					mCaretMediaService = value;

					if ( Initialized )
						OnCaretMediaServiceChanged( EventArgs.Empty );
				}
			}
		}


		// Eigenschaften //
		MediaPropertyComponent mCaretMediaProperty = null;
		[ DefaultValue( typeof(MediaPropertyComponent), "null" ) ]
		[ Category( "Linking" ) ]
		public MediaPropertyComponent CaretMediaProperty
		{
			get
			{
				return mCaretMediaProperty;
			}

			set
			{
				// The range handler moves from the old property component to the new one before
				// the switch is announced, so at most one component drives the caret clip's cut
				// points.
				if ( mCaretMediaProperty != value )
				{
					if ( mCaretMediaProperty != null )
						mCaretMediaProperty.MediaRangeChanged -= 
							new EventHandler( mCaretMediaProperty_MediaRangeChanged );

					mCaretMediaProperty = value;

					if ( mCaretMediaProperty != null )
						mCaretMediaProperty.MediaRangeChanged +=
							new EventHandler( mCaretMediaProperty_MediaRangeChanged );

					if ( Initialized )
						OnCaretMediaPropertyChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Pushes the property component's cut range onto the caret clip. A disabled side becomes
		/// TimeCode.Disabled; for example, with cut-in enabled and cut-out off, the clip gets
		/// (MediaCutInTimeCode, TimeCode.Disabled).
		/// </summary>
		void mCaretMediaProperty_MediaRangeChanged(object sender, EventArgs e)
		{
			if ( Initialized && DisableNotifyCount == 0 && ! DesignMode )
			{
				if ( CaretClip != null )
				{
					CaretClip.SetCutInOut( CaretMediaProperty.MediaCutInEnabled ? CaretMediaProperty.MediaCutInTimeCode : TimeCode.Disabled,
										   CaretMediaProperty.MediaCutOutEnabled ? CaretMediaProperty.MediaCutOutTimeCode : TimeCode.Disabled );
				}
			}
		}

		IMediaClipCollection mBinClips = null;
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IMediaClipCollection BinClips
		{
			get
			{
				return mBinClips;
			}

			set
			{
				// Swapping collections moves the collection handlers and every per-clip handler,
				// so clips of an old collection no longer drive this component.
				if ( mBinClips != value )
				{
					if ( mBinClips != null )
					{
						mBinClips.Modifiled		-= new EventHandler( mBinClips_Modifiled );
						mBinClips.ItemInserted	-= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemInserted );
						mBinClips.ItemRemoved	-= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemRemoved );
						mBinClips.ItemRemoving	-= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemRemoving );
						
						foreach( MediaClip clip in mBinClips )
							UninstallBinClipHandler( clip );
					}

					mBinClips = value;

					if ( mBinClips != null )
					{
						mBinClips.Modifiled		+= new EventHandler( mBinClips_Modifiled );
						mBinClips.ItemInserted	+= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemInserted );
						mBinClips.ItemRemoved	+= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemRemoved );
						mBinClips.ItemRemoving	+= new ContainerCollectionItemHandler<MediaClip>( mBinClips_ItemRemoving );

						foreach( MediaClip clip in mBinClips )
							InstallBinClipHandler( clip );
					}

					// After a swap, SelectedClips is rebuilt from the clips' Selected flags,
					// except in batch, designer, init or dispose phases.
					if ( mBinClips != null && Initialized && ! DesignMode && DisableNotifyCount == 0 && ! Disposing )
						UpdateSelectedClipsBySelectedProperty();
				}
			}
		}

		void mBinClips_ItemRemoving( object sender, ContainerCollectionItemEventArgs<MediaClip> e )
		{
			// Blockiert werden kann das Löschen nicht: e.Cancel ignorieren
			if ( Initialized )
				// Ereignis, das zu einer Löschung führen wird //
				PerformBinClipRemoving( e.Item );
		}

		/// <summary>
		/// The clip's handlers are detached and the caret is cleared before subscribers hear of the
		/// removal.
		/// </summary>
		void mBinClips_ItemRemoved( object sender, ContainerCollectionItemEventArgs<MediaClip> e )
		{
			if ( Initialized )
			{
				// Die sender.Item Liste ist zum Zeitpunkt des Ereignisses bereits aktualisiert: kein Zugriff auf sender.Item möglich
				PerformBinClipRemoved( e.Item );
				
				// Beim Beenden des Ereignises ist e.Item tot
				OnBinClipRemoved( new MediaClipEventArgs( e.Item ) );
			}
		}

		/// <summary>
		/// Subscribers are told first; the clip is then mirrored into SelectedClips and hooked.
		/// This happens after insertion, so the membership check in PerformSelectedClipAdded
		/// passes.
		/// </summary>
		void mBinClips_ItemInserted( object sender, ContainerCollectionItemEventArgs<MediaClip> e )
		{
			if ( Initialized )
			{
				OnBinClipAdded( new MediaClipEventArgs( e.Item ) );
				PerformBinClipAdded( e.Item );
			}
		}
		
		void mBinClips_Modifiled(object sender, EventArgs e)
		{
			if ( Initialized && ! DesignMode && DisableNotifyCount == 0 )
				OnBinClipsChanged( e );
		}


		IMediaClipCollection mSelectedClips = null;
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IMediaClipCollection SelectedClips
		{
			get
			{
				return mSelectedClips;
			}

			set
			{
				// Only collection handlers move here; per-clip handlers stay tied to BinClips
				// membership.
				if ( mSelectedClips != value )
				{
					if ( mSelectedClips != null )
					{
						mSelectedClips.Modifiled		-= new EventHandler( mSelectedClips_Modifiled );
						mSelectedClips.ItemInserted		-= new ContainerCollectionItemHandler<MediaClip>( mSelectedClips_ItemInserted );
						mSelectedClips.ItemRemoved		-= new ContainerCollectionItemHandler<MediaClip>( mSelectedClips_ItemRemoved );
					}

					mSelectedClips = value;

					if ( mSelectedClips != null )
					{
						mSelectedClips.Modifiled		+= new EventHandler( mSelectedClips_Modifiled );
						mSelectedClips.ItemInserted		+= new ContainerCollectionItemHandler<MediaClip>( mSelectedClips_ItemInserted );
						mSelectedClips.ItemRemoved		+= new ContainerCollectionItemHandler<MediaClip>( mSelectedClips_ItemRemoved );
					}

					// A new selection collection is filled from the Selected flags of the current
					// bin clips.
					if ( Initialized && ! DesignMode && DisableNotifyCount == 0 && ! Disposing )
						UpdateSelectedClipsBySelectedProperty();
				}
			}
		}

		/// <summary>
		/// Removing a clip from SelectedClips clears its Selected flag, and adding one sets the
		/// flag, so either side can drive the selection.
		/// </summary>
		void mSelectedClips_ItemRemoved(object sender, ContainerCollectionItemEventArgs<MediaClip> e)
		{
			if ( Initialized )
				PerformSelectedClipRemoved( e.Item );
		}

		void mSelectedClips_ItemInserted(object sender, ContainerCollectionItemEventArgs<MediaClip> e)
		{
			if ( Initialized )
				PerformSelectedClipAdded( e.Item );
		}

		void mSelectedClips_Modifiled(object sender, EventArgs e)
		{
			if ( Initialized && ! DesignMode && DisableNotifyCount == 0 )
				OnSelectedClipsChanged( e );
		}


		MediaClip mCaretClip = null;
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public MediaClip CaretClip
		{
			get
			{
				return mCaretClip;
			}

			set
			{
				// While DisableNotifyCount is above zero (for example in AddMediaRange), the new
				// caret is stored without loading media or raising the event; the caller must do
				// both.
				if ( mCaretClip != value )
				{
					mCaretClip = value;

					if ( Initialized && DisableNotifyCount == 0 )
					{
						PerformUpdateCaretMedia();
						
						OnCaretClipChanged( EventArgs.Empty );
					}
				}
			}
		}


		bool mMultiObjectsEnabled = true;
		[ Description( "Mehrere Media-Objekte können verwaltet werden." ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		[ Category( "Customize" ) ]
		public bool MultiObjectsEnabled
		{
			get
			{
				return mMultiObjectsEnabled;
			}

			set
			{
				mMultiObjectsEnabled = value;
			}
		}

		bool mDeselectUnloadableMedia = true;
		[ Description( "Nicht ladbare Medien werden deselektiert: Clip.Media = false" ) ]
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "true" ) ]
		public bool DeselectUnloadableMedia
		{
			get
			{
				return mDeselectUnloadableMedia;
			}

			set
			{
				mDeselectUnloadableMedia = value;
			}
		}


		bool mAllowIdenticalFileNames = false;
		[ Description( "Eine Datei kann mehrfach als Clip in \"BinClips\" stehen." ) ]
		[ Category( "Customize" ) ]
		[ DefaultValue( typeof( bool ), "false" ) ]
		public bool AllowIdenticalFileNames
		{
			get
			{
				return mAllowIdenticalFileNames;
			}

			set
			{
				mAllowIdenticalFileNames = value;
			}
		}


		/// <summary>
		/// Each clip in BinClips carries exactly these five handlers; UninstallBinClipHandler must
		/// remove the same set, or a removed clip would keep calling into this component.
		/// </summary>
		void InstallBinClipHandler( MediaClip clip )
		{
			clip.SelectedChanged	+= new EventHandler( BinClip_SelectedChanged );
			clip.FileNameChanged	+= new EventHandler( BinClip_FileNameChanged );
			clip.TimeRangeChanged	+= new EventHandler( BinClip_TimeRangeChanged );
			clip.VideoStreamChanged	+= new EventHandler( BinClip_VideoStreamChanged );
			clip.StatusChanged		+= new EventHandler( BinClip_StatusChanged );
		}

		void UninstallBinClipHandler( MediaClip clip )
		{
			clip.SelectedChanged	-= new EventHandler( BinClip_SelectedChanged );
			clip.FileNameChanged	-= new EventHandler( BinClip_FileNameChanged );
			clip.TimeRangeChanged	-= new EventHandler( BinClip_TimeRangeChanged );
			clip.VideoStreamChanged -= new EventHandler( BinClip_VideoStreamChanged );
			clip.StatusChanged		-= new EventHandler( BinClip_StatusChanged );
		}

		/* SelectedClips auf die "Selected"-Eigenschaft der Clips aus BinClips einstellen
		 * nur verwendet falls eine der beiden CollectionPropertys SelectedClips oder BinClips 
		 * zugewiesen wird
		 */
		void UpdateSelectedClipsBySelectedProperty()
		{
			if ( SelectedClips != null )
			{
				if ( BinClips == null )
				{
					SelectedClips.Clear();
					return;
				}
				
				// Bin order is kept: with bin A, B, C where only A and C are selected,
				// SelectedClips becomes exactly A, C.
				IList<MediaClip> SClips = new List<MediaClip>();
				BinClips.ForEach
				(
					delegate ( MediaClip clip )
					{
						if ( clip.Selected )
							SClips.Add( clip );
					}
				);

				SelectedClips.Exchange( SClips );
			}
		}

		/// <summary>
		/// Runs on ItemRemoving, while the clip is still in BinClips, so the membership check in
		/// PerformSelectedClipRemoved succeeds. Both counters mute the SelectedClips event and keep
		/// the clip's Selected flag. One SelectedClipsChanged is raised afterwards, outside batch
		/// work.
		/// </summary>
		void PerformBinClipRemoving( MediaClip clip )
		{
			DisableNotifyCount++;
			DisableNotifyCount_SelectedClipProperty++;
			
			// Aus SelectedClips entfernen //
			if ( SelectedClips != null && clip.Selected )
				SelectedClips.Remove( clip );

			DisableNotifyCount_SelectedClipProperty--;
			DisableNotifyCount--;

			if ( clip.Selected && Initialized && ! DesignMode && DisableNotifyCount == 0 )
				// SelectedClip-Ereignis, weil BinClip aus "Selected"-Clip entfernt wurde
				OnSelectedClipsChanged( EventArgs.Empty );
		}

		/// <summary>
		/// A removed caret clip is replaced by null, which closes the linked media service.
		/// </summary>
		void PerformBinClipRemoved( MediaClip clip )
		{
			UninstallBinClipHandler( clip );
			
			// CaretClip anpassen falls Clip gelöscht wurde //
			if ( clip == CaretClip )
				// CaretClip aktualisieren falls Löschung eines CaretClips //
				CaretClip = null;
		}

		void PerformBinClipAdded( MediaClip clip )
		{
			// Ggf. in SelectedClips einfügen //
			if ( SelectedClips != null && clip.Selected )
				SelectedClips.Add( clip );
	
			InstallBinClipHandler( clip );
		}

		/// <summary>
		/// SelectedClips must stay a subset of BinClips; a clip outside the bin throws.
		/// </summary>
		void PerformSelectedClipRemoved( MediaClip clip )
		{
			if ( ! BinClips.Contains( clip ) )
				throw new Exception( "Clip not Memeber of BinClips" );

			// The flag is cleared only if set, so the SelectedChanged handler that removed the
			// clip is not re-entered.
			if ( DisableNotifyCount_SelectedClipProperty == 0 && clip.Selected )
				clip.Selected = false;
		}

		/// <summary>
		/// Setting Selected here fires BinClip_SelectedChanged, which finds the clip already
		/// present and adds nothing.
		/// </summary>
		void PerformSelectedClipAdded( MediaClip clip )
		{
			if ( ! BinClips.Contains( clip ) )
				throw new Exception( "Clip not Memeber of BinClips" );

			if ( ! clip.Selected )
				clip.Selected = true;
		}

		/// <summary>
		/// Loads the caret clip into the service only when its file name differs from the open
		/// media path, so repeated calls do not reopen the same file. The clip's Status records the
		/// outcome. If the property component is online, the clip takes the stream info and the cut
		/// range is pushed to the property.
		/// </summary>
		public void PerformUpdateCaretMedia()
		{
			// Update MedieService/MediaProperty //
			if ( CaretClip == null )
			{
				if ( CaretMediaService != null )
					CaretMediaService.Close();
			}
			else
			{
				if ( CaretMediaService != null )
				{
					if ( CaretMediaService.Media == null ||
						 CaretClip.FileName != CaretMediaService.Media.Path )
					{
						// A path that is neither a file nor a directory marks the clip Offline and
						// closes the service, with notifications muted.
						if ( ! File.Exists( CaretClip.FileName ) && ! Directory.Exists( CaretClip.FileName ) )
						{
							CaretClip.Status = MediaClip.StatusType.Offline;
							try
							{
								DisableNotifyCount++;
								CaretMediaService.Close();
							}
							finally
							{
								DisableNotifyCount--;
							}
						}
						else
						{
							// Error is the fallback: if OpenFromFileName throws, the finally block
							// still stores Error on the clip before the exception propagates.
							MediaClip.StatusType status = MediaClip.StatusType.Error;
							if ( CaretClip.Status == MediaClip.StatusType.Unknown )
								CaretClip.Status = MediaClip.StatusType.Pending;
							try
							{
								DisableNotifyCount++;
								status = CaretMediaService.OpenFromFileName( CaretClip.FileName );
							}
							finally
							{
								DisableNotifyCount--;
								// In Caretclip bereits geladenes Media eintragen //
								CaretClip.Status = status;

								// Clearing Selected also removes the clip from SelectedClips
								// through its SelectedChanged handler.
								if ( DeselectUnloadableMedia && CaretClip.Selected && CaretClip.Status != MediaClip.StatusType.Ready )
									// wegen "SelectedChanged"-Ereignis: Ladbares Media wird selektiert //
									CaretClip.Selected = false;
							}
						}
					}
				}

				if ( CaretMediaProperty != null && CaretMediaProperty.Online )
				{
					/* Bestimmen welche Videostreams aktiv  und vom Media bereit gestellt worden sind
					 * Update CaretClip.VideoStreamInf
					 */
					CaretClip.VideoStreamInf = CaretMediaProperty.VideoStreamInf;

					// "CutInTimeCode, CutOutTimeCode" und "MediaCutInTimeCode, MediaCutOutTimeCode"
					// haben immer denselben Wert, falls das Media online ist //
					CaretMediaProperty.SetCutInOut( CaretClip.CutInTimeCode, CaretClip.CutOutTimeCode );
				}
			}
		}

		/// <summary>
		/// Adds or reuses a clip and reports through the ref flags what changed, so batch callers
		/// can raise one event per kind. Unless AllowIdenticalFileNames is set, an existing clip
		/// with the same file name is reused.
		/// </summary>
		private void PrivateAddMedia(string fileName, bool select, bool setCaret, ref bool binModified, ref bool selectedModified, ref bool caretModified )
		{
			MediaClip clip = AllowIdenticalFileNames ? null : BinClips.FindByFileName( fileName );
			if ( clip == null )
			{
				clip = new MediaClip( fileName );
				BinClips.Add( clip );
				// Selected is set after insertion, so the clip's SelectedChanged handler is
				// already attached and mirrors it into SelectedClips.
				clip.Selected = select;

				binModified = true;
				if ( select )
					selectedModified = true;
			}
			else
			{
				// An existing clip whose status is neither Ready nor Unknown (for example Offline)
				// can't be selected. If it was selected, it is deselected and selectedModified is
				// set.
				if ( clip.Status != MediaClip.StatusType.Ready &&
					 clip.Status != MediaClip.StatusType.Unknown )
					select = false;

				if ( clip.Selected != select )
					selectedModified = true;

				clip.Selected = select;
			}

			// CaretClip //
			if ( setCaret )
			{
				if ( CaretClip != clip )
					caretModified = true;

				CaretClip = clip;
			}
		}

		/// <summary>
		/// Both collections are created with notifications muted, so the setters skip their resync,
		/// and the two change events are then raised once each.
		/// </summary>
		public void Defaults()
		{
			try
			{
				DisableNotifyCount++;
				BinClips = new MediaClipCollection();
				SelectedClips = new MediaClipCollection();
			}
			finally
			{
				DisableNotifyCount--;
			}

			// Ereignisse //
			if ( Initialized && ! DesignMode )
			{
				OnBinClipsChanged( EventArgs.Empty );
				OnSelectedClipsChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// The caret is cleared before the clips, so the media service is closed before the bin
		/// empties.
		/// </summary>
		public void ClearBin()
		{
			// Kein Ereignis auslösen, falls BinClips bereits null (Initialized = false)
			if ( BinClips != null )
			{
				CaretClip = null;
				BinClips.Clear();
			}
		}

		/// <summary>
		/// A single add raises notifications as it goes, since the counter is not raised here.
		/// Without MultiObjectsEnabled, each add replaces the whole bin.
		/// </summary>
		public void AddMedia(string fileName, bool selectClip, bool setCaret, bool clearFirst )
		{
			if ( String.IsNullOrEmpty( fileName ) )
				throw new Exception( "fileName is empty" );
			
			if ( BinClips == null )
				throw new NullReferenceException( "BinClips" );

			if ( clearFirst || ! MultiObjectsEnabled )
				BinClips.Clear();

			bool BinClipsModified = false;
			bool SelectedClipsModified = false;
			bool CaretClipModified = false;

			PrivateAddMedia( fileName, selectClip, setCaret, ref BinClipsModified, ref SelectedClipsModified, ref CaretClipModified );
		}

		public void AddMedia( string fileName )
		{
			AddMedia( fileName, true, true, false );
		}

		/// <summary>
		/// Adds many files with notifications muted, then raises each change event once at the end.
		/// With a file list of three names and setCaret true, only the first becomes the caret.
		/// </summary>
		public void AddMediaRange( IEnumerable<string> fileNames, bool selectClip, bool setCaret, bool clearFirst )
		{
			if ( BinClips == null )
				throw new NullReferenceException( "BinClips" );

			// Clips löschen //
			if ( clearFirst || ! MultiObjectsEnabled )
				ClearBin();
			
			// Ereignisse sammeln, erst am Ende auslösen //
			bool BinClipsModified = false;
			bool SelectedClipsModified = false;
			bool CaretClipModified = false;

			try
			{
				DisableNotifyCount++;

				foreach( string clipFileName in fileNames )
				{
					PrivateAddMedia( clipFileName, selectClip, setCaret, ref BinClipsModified, ref SelectedClipsModified, ref CaretClipModified );
					setCaret = false;		// nur ersten Clip auf CaretClip setzen
				}
			}
			finally
			{
				DisableNotifyCount--;
			}

			if ( BinClipsModified )
				OnBinClipsChanged( EventArgs.Empty );
			
			if ( SelectedClipsModified )
				OnSelectedClipsChanged( EventArgs.Empty );
			
			// Media loading was skipped by the muted CaretClip setter, so it runs here before the
			// caret event.
			if ( CaretClipModified )
			{
				PerformUpdateCaretMedia();
				OnCaretClipChanged( EventArgs.Empty );
			}
		}

		public void AddMediaRange( IEnumerable<string> fileNames )
		{
			AddMediaRange( fileNames, true, true, false );
		}

		/// <summary>
		/// Steps forward from the caret. An empty or missing bin gives null, and a caret that is
		/// null or not in the bin gives the first clip. With three clips and the caret at index 2,
		/// index 3 is out of range and null is returned.
		/// </summary>
		public MediaClip GetNextOrFirstClip()
		{
			if ( BinClips == null ||
				 BinClips.Count == 0 )
				return null;

			if ( CaretClip == null )
				return BinClips[ 0 ];

			int index = BinClips.IndexOf( CaretClip );
			if ( index < 0 )
				return BinClips[ 0 ];
			
			index++;
			
			if ( index < BinClips.Count )
				return BinClips[ index ];

			return null;
		}

		/// <summary>
		/// Mirror of GetNextOrFirstClip: with the caret at index 0, index -1 gives null, and a
		/// missing caret gives the last clip.
		/// </summary>
		public MediaClip GetPredOrLastClip()
		{
			if ( BinClips == null ||
				 BinClips.Count == 0 )
				return null;

			if ( CaretClip == null )
				return BinClips[ BinClips.Count - 1 ];

			int index = BinClips.IndexOf( CaretClip );
			if ( index < 0 )
				return BinClips[ BinClips.Count - 1 ];

			index--;
			
			if ( index >= 0 )
				return BinClips[ index ];
			
			return null;
		}



		// Ereignis Handler //

		void BinClip_SelectedChanged( object sender, EventArgs e )
		{
			// SelectedClips changes here even in batch mode, since DisableNotifyCount is not
			// checked; only its change event is muted.
			if ( Initialized )
			{
				MediaClip clip = (MediaClip)sender;
				if ( SelectedClips != null )
				{
					bool IsSelected = SelectedClips.Contains( clip );

					if ( clip.Selected && ! IsSelected )
						// Clip wurde durch den "Selected"-Status eingefügt //
						SelectedClips.Add( clip );

					else 
						if ( ! clip.Selected )
							if ( IsSelected )
								// Clip wurde durch den "Selected"-Status entfernt //
								SelectedClips.Remove( clip );
				}
			}
		}
		
		/// <summary>
		/// The four property handlers forward a named change, unless notifications are muted or the
		/// component is initializing.
		/// </summary>
		void BinClip_VideoStreamChanged(object sender, EventArgs e)
		{
			if ( Initialized && DisableNotifyCount == 0 )
				OnClipPropertyChanged( (MediaClip)sender, "VideoStream" );
		}

		void BinClip_TimeRangeChanged(object sender, EventArgs e)
		{
			if ( Initialized && DisableNotifyCount == 0 )
				OnClipPropertyChanged( (MediaClip)sender, "TimeRange" );
		}

		void BinClip_FileNameChanged(object sender, EventArgs e)
		{
			if ( Initialized && DisableNotifyCount == 0 )
				OnClipPropertyChanged( (MediaClip)sender, "FileName" );
		}

		void BinClip_StatusChanged(object sender, EventArgs e)
		{
			if ( Initialized && DisableNotifyCount == 0 )
				OnClipPropertyChanged( (MediaClip)sender, "Status" );
		}
	}
}
