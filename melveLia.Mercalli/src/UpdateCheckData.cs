using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The published version that an update check has read.
	/// </summary>
	public class UpdateCheckData
	{
		/// <summary>
		/// Creates the data of one finished check.
		/// </summary>
		public UpdateCheckData( string versionText, Version version )
		{
			VersionText = versionText;
			Version = version;
		}

		/// <summary>
		/// The first non-empty line of the version file, trimmed.
		/// </summary>
		public string VersionText { get; private set; }

		/// <summary>
		/// The version that <see cref="VersionText"/> names.
		/// </summary>
		public Version Version { get; private set; }
	}
}
