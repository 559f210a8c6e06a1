using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace melveLia.MedullaClr.MediaClr.Service
{
	public class MediaSingletonComponent : Component, ISupportInitialize
	{
		// Init //
		static int mLockCount;

		/// <summary>
		/// Holds the first instance created, whether made by the designer or by the Singleton
		/// getter.
		/// </summary>
		static MediaSingletonComponent mSingleton;					// statischer Verweise auf die Komponente
		int DisableNotifyCount = 0;
		private System.ComponentModel.IContainer components;


		#region internals

		static MediaSingletonComponent()
		{
			mSingleton = null;
			mLockCount = 0;
		}

		#endregion	/// internals ///


		#region API - Initialize, Dispose

		bool Initialized = true;

		/// <summary>
		/// Legt die MediaSingletonComponent-Instanz als die zu verwendende Instanz fest.
		/// </summary>
		public MediaSingletonComponent()
		{
			InitializeComponent();
			PrvInit();
		}

		/// <summary>
		/// Fügt die MediaSingletonComponent-Instanz Komponent dem Container hinzu.
		/// Legt die MediaSingletonComponent-Instanz als die zu verwendende Instanz fest.
		/// </summary>
		/// <param name="container">Container, in dem die Komponente plazierend wird: ie VS Designer.</param>
		public MediaSingletonComponent( System.ComponentModel.IContainer container )
		{
			container.Add( this );
			InitializeComponent();
			PrvInit();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				PrvDispose();

			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose( disposing );
		}

		private void PrvInit()
		{
			// A later instance does not replace the registered one; only the first becomes the
			// singleton.
			if ( mSingleton == null )
				mSingleton = this;	// falls noch nicht hinzugefügt
		}

		private void PrvDispose()
		{
			PropertyChanged = null;

			// The slot is cleared only by the instance that holds it, so another instance can take
			// over.
			if ( this == mSingleton )
				mSingleton = null;
		}

		/// <summary>
		/// Schaltet alle Ereignis-Handler ab; schaltet 
		/// Ereignischse zum Initialsieren des Singleton ab.
		/// </summary>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// Ereignis-Handler und Ereignisse zum Initiallisieren des Singleton sind wieder aktiv.
		/// </summary>
		public void EndInit()
		{
			Initialized = true;
		}

		#endregion	// API - Initialize, Dispose //


		#region API - Events

		/// <summary>
		/// Der Wert einer Eigenschaft ist per Code geändert wurden.
		/// </summary>
		public event EventHandler PropertyChanged;

		/// <summary>
		/// Löst das Ereignis PropertyChanged aus.
		/// </summary>
		public void OnPropertyChanged( EventArgs e )
		{
			if ( PropertyChanged != null )
				PropertyChanged(this, e);
		}

		#endregion	// API - Events //


		#region API - Singleton-Zugriff

		/// <summary>
		/// Referenz auf den Singleton dieser Komponente.
		/// </summary>
		public static MediaSingletonComponent Singleton
		{
			get
			{
				// Once Lock has been called, a missing singleton returns null instead of being
				// created lazily. The lock count is never decreased.
				if ( mSingleton == null && mLockCount == 0 )
					mSingleton = new MediaSingletonComponent();
				return mSingleton;
			}
		}

		#endregion	// API - Singleton-Zugriff //


		#region Component - Properties

		string mSetupPathForInstallRecommendedCodecs = "http://www.setup.example";
		[Category( "Setups" )]
		[Description("Link auf ein Setup, das benötige Audio/Video Codecs installiert" )]
		[DefaultValue( typeof( String ), "http://www.setup.example" )]
		public String SetupPathForInstallRecommendedCodecs
		{
			get
			{
				return mSetupPathForInstallRecommendedCodecs;
			}

			set
			{
				if ( mSetupPathForInstallRecommendedCodecs != value )
				{
					mSetupPathForInstallRecommendedCodecs = value;

					if ( Initialized && DisableNotifyCount == 0 )
						OnPropertyChanged( EventArgs.Empty );
				}
			}
		}

		TimeMeasureType mTimeMeasure = TimeMeasureType.TimeCodes;
		[Category( "Customize" )]
		[Description("Einheit, in der Zeiten angezeigt werden" )]
		[DefaultValue( typeof( TimeMeasureType ), "TimeCodes" )]
		public TimeMeasureType TimeMeasure
		{
			get
			{
				return mTimeMeasure;
			}

			set
			{
				if ( mTimeMeasure != value )
				{
					mTimeMeasure = value;

					if ( Initialized && DisableNotifyCount == 0 )
						OnPropertyChanged( EventArgs.Empty );
				}
			}
		}

		#endregion	// Component - Properties //


		#region API

		/// <summary>
		/// Singleton dieser Komponente wird gesperrt: 
		/// der Zugriff auf Singleton erzeugt keine Instanz.
		/// </summary>
		public static void Lock()
		{
			mLockCount++;
		}

		/// <summary>
		/// Startet das durch path angegebene Ziel (z.B. eine Website) über die Shell.
		/// </summary>
		public void Show( string path )
		{
			try
			{
				// The path is handed to the shell, so its program is chosen by file type or URL
				// scheme. Failures are shown to the user instead of being thrown.
				Process.Start( path );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Localize.Title_Error_7866AE3950D24762939DF1163877635E );
			}
		}
		
		/// <summary>
		/// Startet die Website, die von SetupPathForInstallRecommendedCodecs
		/// definiert wird, und fordert nach einer Sekunde zum Neustart der Anwendung auf.
		/// </summary>
		public void PerformInstallRecommendedCodecs()
		{
			if ( ! String.IsNullOrEmpty( SetupPathForInstallRecommendedCodecs ) )
				Show( SetupPathForInstallRecommendedCodecs );

			// The UI thread is blocked for 1000 ms before the restart prompt. The prompt appears
			// even when no setup path is set.
			Thread.Sleep( 1000 );
			MessageBox.Show( Localize.Dialog_RestartApp_A89471E733B9450B86E49B648D4F6FFD, Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 );
		}

		#endregion	// API //
	}
}
