using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Reads the published version of the program from the update server and offers the version
	/// history and the installers.
	/// </summary>
	public class UpdateCheckComponentClr : Component, ISupportInitialize
	{
		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public UpdateCheckComponentClr()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public UpdateCheckComponentClr( IContainer container )
		{
			container.Add( this );
		}

		/// <summary>
		/// URL of the text file that holds the published version in its first line.
		/// </summary>
		public string DownloadPath { get; set; }

		/// <summary>
		/// URL of the version history.
		/// </summary>
		public string HistoryPath { get; set; }

		/// <summary>
		/// URL of the 32-bit installer.
		/// </summary>
		public string Setup32bitPath { get; set; }

		/// <summary>
		/// URL of the 64-bit installer.
		/// </summary>
		public string Setup64bitPath { get; set; }

		/// <summary>
		/// The published version; null until a check has read it, and null when it could not be
		/// read or parsed.
		/// </summary>
		public UpdateCheckData Data { get; private set; }

		/// <summary>
		/// <see cref="Data"/> has been set; raised on the thread that called <see cref="Start"/>.
		/// </summary>
		public event EventHandler DataChanged;

		/// <inheritdoc/>
		public void BeginInit()
		{
		}

		/// <inheritdoc/>
		public void EndInit()
		{
		}

		/// <summary>
		/// Starts reading the version file in the background. The executable's appSettings key
		/// "UpdateCheckComponentClr.DownloadPath", when present, replaces <see cref="DownloadPath"/>;
		/// a relative value is taken from the executable's folder.
		/// </summary>
		public void Start()
		{
			string configured = ConfigurationManager.AppSettings[ "UpdateCheckComponentClr.DownloadPath" ];
			if ( !String.IsNullOrEmpty( configured ) )
			{
				Uri uri;
				if ( !Uri.TryCreate( configured, UriKind.Absolute, out uri ) )
					uri = new Uri( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, configured ) );
				DownloadPath = uri.AbsoluteUri;
			}

			SynchronizationContext context = SynchronizationContext.Current;
			WebClient client = new WebClient();
			client.DownloadStringCompleted += delegate( object sender, DownloadStringCompletedEventArgs e )
			{
				UpdateCheckData data = ( e.Cancelled || e.Error != null ) ? null : Parse( e.Result );
				client.Dispose();
				if ( e.Error != null )
					melveLia.MedullaClr.Medulla.VerboseException( e.Error );
				if ( data == null )
					return;
				if ( context != null )
					context.Post( delegate { Publish( data ); }, null );
				else
					Publish( data );
			};
			try
			{
				client.DownloadStringAsync( new Uri( DownloadPath ) );
			}
			catch ( Exception e )
			{
				// A path that is no URL leaves the data unread.
				melveLia.MedullaClr.Medulla.VerboseException( e );
				client.Dispose();
			}
		}

		/// <summary>
		/// Opens the version history in the shell; a failure is shown in a message box.
		/// </summary>
		public void OpenHistory()
		{
			Open( HistoryPath );
		}

		/// <summary>
		/// Opens the 32-bit installer in the shell; a failure is shown in a message box.
		/// </summary>
		public void OpenSetup32bit()
		{
			Open( Setup32bitPath );
		}

		/// <summary>
		/// Opens the 64-bit installer in the shell; a failure is shown in a message box.
		/// </summary>
		public void OpenSetup64bit()
		{
			Open( Setup64bitPath );
		}

		private static UpdateCheckData Parse( string text )
		{
			foreach ( string line in text.Split( '\n' ) )
			{
				string versionText = line.Trim();
				if ( versionText.Length == 0 )
					continue;
				Version version;
				return Version.TryParse( versionText, out version ) ? new UpdateCheckData( versionText, version ) : null;
			}
			return null;
		}

		private void Publish( UpdateCheckData data )
		{
			Data = data;
			if ( DataChanged != null )
				DataChanged( this, EventArgs.Empty );
		}

		private static void Open( string url )
		{
			try
			{
				Process.Start( url );
			}
			catch ( Exception e )
			{
				melveLia.MedullaClr.Medulla.VerboseException( e );
				MessageBox.Show( e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
