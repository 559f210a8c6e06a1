using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Process-wide diagnostics and the ids of drag data types.
	/// </summary>
	public static class Medulla
	{
		private static readonly object VerboseLock = new object();

		/// <summary>
		/// The data type of an effect preset dragged onto a view.
		/// </summary>
		public static readonly Guid ValueTreeDataType_EffectPreset = new Guid( "5B0E3D3A-8C41-4F0B-9E2D-6A7C1F4B2E90" );

		/// <summary>
		/// True when the process was started with the switch -verbose; read once.
		/// </summary>
		public static bool Verbose { get; private set; }

		static Medulla()
		{
			foreach ( string arg in Environment.GetCommandLineArgs() )
			{
				if ( String.Equals( arg, "-verbose", StringComparison.OrdinalIgnoreCase ) )
					Verbose = true;
			}
		}

		/// <summary>
		/// Writes one time-stamped line to standard error when <see cref="Verbose"/> is set; may be
		/// called from any thread.
		/// </summary>
		public static void VerboseWriteLine( string text )
		{
			if ( !Verbose )
				return;
			lock ( VerboseLock )
			{
				Console.Error.WriteLine( DateTime.Now.ToString( "HH:mm:ss.fff" ) + " " + text );
			}
		}

		/// <summary>
		/// Logs a UI event, as <see cref="VerboseWriteLine"/> does.
		/// </summary>
		public static void VerboseEvent( string text )
		{
			VerboseWriteLine( text );
		}

		/// <summary>
		/// Logs an exception's message and stack trace, as <see cref="VerboseWriteLine"/> does.
		/// </summary>
		public static void VerboseException( Exception e )
		{
			if ( e != null )
				VerboseWriteLine( e.Message + "\n" + e.StackTrace );
		}
	}
}
