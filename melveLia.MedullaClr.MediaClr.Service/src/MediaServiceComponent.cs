/*
 * Opens, holds and closes one ISuperMedia and notifies listeners about it. A component whose
 * MasterMediaService is set bypasses its own media field: Media, OpenMedia and Close go to the
 * master, and it raises the master's MediaChanged and PropertyTick again as its own. Without a
 * master, OpenMedia swaps the media, raises MediaChanged, closes the old media and starts a
 * one-second timer that raises PropertyTick while media is open. OpenFromPath reports failures
 * through ErrorText, ErrorExtension and ErrorTextChanged. Static helpers check file extensions and
 * fold numbered images into folder paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	[Description("SuperMedia öffnen und schließen verwalten")]
	[DefaultEvent("MediaChanged")]
	[ToolboxItem(true)]
	public class MediaServiceComponent : Component
	{
		/// <summary>
		/// Nonzero while Close, OpenMedia or a property tick is in progress; a timer tick that
		/// arrives then raises no PropertyTick.
		/// </summary>
		private int DisableNotifyCount;
	
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Timer propertyTimer;
		
		/// <summary>
		/// Backing delegate for MediaChanged. The synchronized accessors lock on this instance
		/// while adding or removing handlers.
		/// </summary>
		private event EventHandler MediaChangedEvent;
		
		public MediaServiceComponent()
		{
			InitializeComponent();
		}
		
		public MediaServiceComponent(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		
		/// <summary>
  	    /// Erhält oder setzt die Property <code>Media</code>
  	    /// </summary>
		[Category("Media")]
  	    public ISuperMedia Media
      	{
      		[DebuggerStepThrough]
      	    get 
      	    { 
				// With a master, the master's media is returned and the own field is left
				// untouched, so removing the master exposes whatever that field held before.
				if (MasterMediaService != null) {
					return  MasterMediaService.Media;
				}
				return mMedia; 
			} 
      	    private set  
 			{ 
 				// The setter raises no event; OpenMedia and Close raise MediaChanged after using
 				// it.
 				if (MasterMediaService == null) {
					mMedia = value;
				}
				else {
					MasterMediaService.Media = value;
				}
			} 
      	}private ISuperMedia mMedia; 

		/// <summary>
 		/// Wird ausgelöst, falls sich die Property <code>Media</code> ändert
 		/// </summary>
		[Description("Property 'Media' modified")]
	 	public event EventHandler MediaChanged
	 	{
	 		[MethodImpl(MethodImplOptions.Synchronized)]
	 		add { MediaChangedEvent += value; }
	 	
	 		[MethodImpl(MethodImplOptions.Synchronized)]
	 		remove { MediaChangedEvent -= value; }
	 	}

        /// <summary>
        /// Sendet OnMediaChanged
        /// </summary>
  	    public virtual void OnMediaChanged(EventArgs e)
        {
			if (MediaChangedEvent != null)
			{
				MediaChangedEvent(this, e);
			}
	    }
	    
	 	private event EventHandler PropertyTickEvent;
		
		/// <summary>
 		/// Wird zyklisch ausgelöst, um Änderungen der Media-Properties zu signalisieren
 		/// </summary>
		[Description("Wird zyklisch aufgerufen, um Änderungen der Media-Propertes zu signalisieren")]
	 	public event EventHandler PropertyTick
	 	{
	 		[MethodImpl(MethodImplOptions.Synchronized)]
	 		add { PropertyTickEvent += value; }
	 	
	 		[MethodImpl(MethodImplOptions.Synchronized)]
	 		remove { PropertyTickEvent -= value; }
	 	}

        /// <summary>
        /// Sendet OnPropertyTick
        /// </summary>
  	    public virtual void OnPropertyTick(EventArgs e)
        {
			if (PropertyTickEvent != null)
			{
				PropertyTickEvent(this, e);
			}
	    }

        [DefaultValue(typeof(MediaServiceComponent), "null")]
		[Category("Linking")]
  	    public MediaServiceComponent MasterMediaService
      	{
      		[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mMasterMediaService;
      	    } 
      	    set 
      	    {
  	    		// Assigning the component itself or the current master changes nothing. Otherwise
  	    		// the event forwarding moves from the old master to the new one.
  	    		if ((value != this) && (mMasterMediaService != value)) {
				
					if (mMasterMediaService != null) {
						mMasterMediaService.MediaChanged -= mMasterMediaService_MediaChanged;
						mMasterMediaService.PropertyTick -= mMasterMediaService_PropertyTick;
					}
					mMasterMediaService  = value;
					if (mMasterMediaService != null) {
						mMasterMediaService.MediaChanged += mMasterMediaService_MediaChanged;
						mMasterMediaService.PropertyTick += mMasterMediaService_PropertyTick;
					}
				}
      	    }
      	}private MediaServiceComponent mMasterMediaService; 
	    
		
		private void mMasterMediaService_PropertyTick(object sender,System.EventArgs e )
		{
			OnPropertyTick(e);
		}
		
		private void mMasterMediaService_MediaChanged(object sender,System.EventArgs e )
		{
			OnMediaChanged(e);
		}

        /// <summary>
  	    /// Erhält oder setzt die Property <code>Waiting</code>
  	    /// </summary>
  	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  	    [Browsable(false)]
  	    public bool Waiting
      	{
      		[DebuggerStepThrough]
      	    get 
      	    { 
      	    	return mWaiting;
      	    } 
      	    
      	    private set 
      	    {
      	    	if (mWaiting != value)
				{
					mWaiting = value;
					OnWaitingChanged(System.EventArgs.Empty);
				}
   	    	}
      	}private bool mWaiting; 

        /// <summary>
  	    /// Erhält oder setzt die Property <code>ErrorText</code>
  	    /// </summary>
  	    [Browsable(false)]
  	    public string ErrorText { get; private set; }

        /// <summary>
  	    /// Erhält oder setzt die Property <code>ErrorExtension</code>
  	    /// </summary>
  	    [Browsable(false)]
        public ErrorExtensionType ErrorExtension{get;private set;}

	 	public enum ErrorExtensionType { None,NoCodec }

		/// <summary>
 		/// Wird ausgelöst, falls sich die Property <code>Waiting</code> ändert
 		/// </summary>
		[Description("Property 'Waiting' modified")]
	 	public event EventHandler WaitingChanged;
	 	
        /// <summary>
        /// Sendet OnWaitingChanged
        /// </summary>
  	    public virtual void OnWaitingChanged(System.EventArgs e)
        {
			if (WaitingChanged != null)
			{
				WaitingChanged(this, e);
			}
	    }

		/// <summary>
 		/// Wird ausgelöst, falls sich die Property <code>ErrorText</code> ändert
 		/// </summary>
		[Description("Property 'ErrorText' modified")]
	 	public event EventHandler ErrorTextChanged;

        /// <summary>
        /// Sendet OnErrorTextChanged
        /// </summary>
  	    public virtual void OnErrorTextChanged(System.EventArgs e)
        {
			if (ErrorTextChanged != null)
			{
				ErrorTextChanged(this, e);
			}
	    }

		private void StartWaiting()
		{
		  	// Counts nested waits. Waiting turns true on the first StartWaiting and false only
		  	// when the count returns to zero: 1 sets it, going to 2 and back to 1 leaves it, and 0
		  	// clears it.
		  	if (++WaitingCount == 1) Waiting = true;
		}
		
		private int WaitingCount;
		
		private void StopWaiting()
		{
		  	if (--WaitingCount == 0) Waiting = false;
		}

		private ISuperMedia CreateMedia(string path)
		{
			ISuperMedia newMedia = null;
			// Waiting is true during the load. The finally block clears it even when FromPath
			// throws, and the exception then reaches the caller.
			StartWaiting();
			try {
				newMedia = SuperMedia.FromPath(path);
			}
			finally {
				StopWaiting();
			}
			return newMedia;
		}

		private void SetError(string text,ErrorExtensionType ext)
		{
			bool   changed = false;
			// ErrorTextChanged is raised only when the text or the extension differs from the
			// stored one; both are stored either way.
			if	((ErrorExtension != ext)||(ErrorText != text)) changed = true;
			ErrorExtension = ext;
			ErrorText = text;
			if (changed)
			{
				OnErrorTextChanged(System.EventArgs.Empty);
			}
		}

        /// <summary>
  	    /// Schließt das geöffnete SuperMedia
  	    /// </summary>
		public void Close()
		{
			// A linked component closes the master's media and leaves its own timer alone.
			if (MasterMediaService != null)
			{
				MasterMediaService.Close();
				return;
			}
			propertyTimer.Stop();
			try {
				DisableNotifyCount++;
		  		if (Media != null) {
			 		// Listeners get MediaChanged with Media already null before the old object is
			 		// closed.
			 		ISuperMedia oldMedia = Media;
			 		Media = null;
			 		OnMediaChanged(System.EventArgs.Empty);
					oldMedia.Close();
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
		}
				
        /// <summary>
  	    /// Übernimmt das spezifizierte SuperMedia
  	    /// </summary>
		public bool OpenMedia(ISuperMedia newMedia)
		{
			// Forwards to the master and reports whether the master now holds media.
			if (MasterMediaService != null)
			{
				MasterMediaService.OpenMedia(newMedia);
				return Media != null;
			}
	   		// Opening the current media again does nothing and only reports whether media is
	   		// loaded.
	   		if (newMedia != Media) {
				try {
					DisableNotifyCount++;
			 		ISuperMedia oldMedia = Media;
			 		// The order is swap, notify, then close the old media, so handlers never see a
			 		// closed object as Media. Passing null clears and closes the current media.
			 		Media = newMedia;
			 		OnMediaChanged(System.EventArgs.Empty);
					if (oldMedia != null) {
						oldMedia.Close();
					}
					if (Media != null) {
						// One immediate PropertyTick gives listeners the new properties without
						// waiting a second for the timer.
						OnPropertyTick(System.EventArgs.Empty);
						propertyTimer.Start();
					}
				}
				finally
				{
					DisableNotifyCount--;
				}
  	    	}
			return  Media != null;
		}
		
        /// <summary>
  	    /// Öffnet SuperMedia von einer Datei
  	    /// </summary>
		public bool OpenFromPath(string path)
		{
			ErrorExtensionType errorExtension = ErrorExtensionType.None;
			string errorText = null;
			bool ok = false;
			try {
		  		// CreateMedia may return null; OpenMedia(null) then closes any media already open
		  		// and returns false.
		  		ok = OpenMedia(CreateMedia(path));
		  		// Error priority: a missing import service comes first, then an existing path that
		  		// failed to decode, else a missing path. The last two get the path appended after
		  		// a blank line, giving for example "No file or folder found." plus two newlines
		  		// and the path.
		  		if (ok)
		  		{
					errorText = null;
				}
				else if (!MedullaMedia.HasInstalledMediaFileImportService())
				{
					errorText = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;
					errorExtension = ErrorExtensionType.NoCodec;
				}
				else if (File.Exists(path) || Directory.Exists(path)) {
				 	errorText = Localize.Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA;
					errorText = errorText + "\n\n" + path;
				}
				else {
				 	errorText = Localize.Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8;
					errorText = errorText + "\n\n" + path;
				}
			}			
			catch(System.Exception e)
			{
				// Any exception becomes the error text with extension None, and ok stays false.
				errorText = e.Message;
			}
			// Always called, so a successful open clears a previous error to a null text and None.
			SetError(errorText,errorExtension);
			return  ok;
		}
        /// <summary>
  	    /// Öffnet SuperMedia von einer Datei
  	    /// </summary>
		public MediaClip.StatusType OpenFromFileName(string fileName)
		{
			MediaClip.StatusType ret = MediaClip.StatusType.Error;
			// A missing path returns Offline without calling OpenFromPath, so the error text and
			// the current media stay as they are. A path that exists but fails to open gives
			// Error.
			if (!File.Exists(fileName) && !Directory.Exists(fileName)) 
				ret = MediaClip.StatusType.Offline;
			else if (OpenFromPath(fileName)) 
				ret = MediaClip.StatusType.Ready;
			return ret;
		}
		
		/// <summary>
  	    /// Prüft, ob eine Datei geöffnet werden kann
  	    /// </summary>
  	    public bool CanLoadMedia(string fileName)
  	    {
  	    	// A trial open that is closed again at once. It toggles Waiting and lets exceptions
  	    	// from the load reach the caller.
  	    	ISuperMedia m = CreateMedia(fileName);
  	    	if (m == null) return false;
			m.Close();
  	    	return true;
  	    }

		public static bool QuickCanLoadCheck(string fileName)
		{
			// Each '|'-separated field after the first is read as a ';'-separated list. Each entry
			// loses its first character before being compared to the extension, so "*.mp4" becomes
			// ".mp4" and matches "clip.MP4" under case-insensitive current-culture comparison.
			string[] ext = MedullaMedia.MediaFileSuffixPattern.Split('|');
			string curExt = Path.GetExtension(fileName);
			for (int i = 1;i < ext.Length;i++)
			{
				foreach (string e in ext[i].Split(';'))
				{
					if (String.Equals(curExt,e.Substring(1),StringComparison.CurrentCultureIgnoreCase)) return true;
				}
			}

			return false;
		}

		private static readonly string[] ImageSequenceExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

		/// <summary>
		/// "folder|stem|extension" of a numbered image such as "/s/img_001.png", else null.
		/// </summary>
		private static string ImageSequenceKeyOf(string fileName)
		{
			string ext = Path.GetExtension(fileName).ToLowerInvariant();
			string name = Path.GetFileNameWithoutExtension(fileName);
			// Strips the trailing digits; a name with none is not part of a sequence. For example,
			// "shot12.JPG" in folder D gives stem "shot" and key D|shot|.jpg, so extensions that
			// differ only in case group together.
			string stem = name.TrimEnd('0','1','2','3','4','5','6','7','8','9');
			if ((stem.Length == name.Length) || (Array.IndexOf(ImageSequenceExtensions, ext) < 0)) {
				return null;
			}
			return Path.GetDirectoryName(fileName) + "|" + stem + "|" + ext;
		}

		/// <summary>
		/// With <paramref name="collapse"/>, two or more numbered images of one folder (same stem and
		/// extension) become that folder's path, once, at the place of the first; an image folder
		/// opens as a sequence. Other names keep their order. Without it a copy is returned.
		/// </summary>
		public static string[] ConvertImageSequenceFileNames(string[] fileNames, bool collapse)
		{
			if (fileNames == null) {
				return new string[0];
			}
			if (!collapse) {
				return (string[])fileNames.Clone();
			}
			// The first pass counts files per key. The second pass needs these totals to decide
			// whether a lone numbered file stays as it is.
			Dictionary<string, int> frameCount = new Dictionary<string, int>();
			foreach (string fileName in fileNames) {
				string key = ImageSequenceKeyOf(fileName);
				if (key != null) {
					int count;
					frameCount.TryGetValue(key, out count);
					frameCount[key] = count + 1;
				}
			}
			List<string> result = new List<string>();
			HashSet<string> folders = new HashSet<string>();
			foreach (string fileName in fileNames) {
				string key = ImageSequenceKeyOf(fileName);
				// Files without a key, or alone in their sequence, keep their place. Folders are
				// deduplicated by directory, so two sequences in one folder give one entry. For
				// example, [D\x1.png, D\x2.png, b.txt, D\y5.png] gives [D, b.txt, D\y5.png].
				if ((key == null) || (frameCount[key] < 2)) {
					result.Add(fileName);
				}
				else if (folders.Add(Path.GetDirectoryName(fileName))) {
					result.Add(Path.GetDirectoryName(fileName));
				}
			}
			return result.ToArray();
		}
  	    
  	    
		private void PrvDispose()
		{
			// Only a component without a master closes media; a linked component leaves the
			// master's media open.
			if (MasterMediaService == null) {
				Close();
			}
		 	mMedia = null;
		 	// Setting the master to null unhooks the forwarding handlers from the old master.
		 	MasterMediaService = null;
		 	MediaChangedEvent = null;
		 	PropertyTickEvent = null;
		 	WaitingChanged = null;
		}

        private void propertyTimer_Tick(object sender, System.EventArgs e)
        {
			// Skipped while Close, OpenMedia or another tick is running. Raising the count around
			// the event keeps a tick that arrives during a PropertyTick handler from nesting.
			if  ((Media != null)&&(DisableNotifyCount == 0))
			{
				try {
					DisableNotifyCount++;
			 		OnPropertyTick(System.EventArgs.Empty);
			 	}
			 	finally
			 	{
			 		DisableNotifyCount--;
			 	}
		  	}
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// PrvDispose closes the media while the timer still exists; the container then
				// disposes the timer.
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
			this.propertyTimer = new System.Windows.Forms.Timer(this.components);
			this.propertyTimer.Interval = 1000;
			this.propertyTimer.Tick += new System.EventHandler(this.propertyTimer_Tick);
		}
	}
}
