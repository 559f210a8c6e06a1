using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// Where the export encode settings are kept.
	/// </summary>
	public static class MediaExportSpecification
	{
		/// <summary>
		/// Key under the current user's registry root for the encode settings of the transcode services
		/// that load persistent settings; setting it loads them.
		/// </summary>
		public static string RegistrySpecPath
		{
			get
			{
				return MediaTranscodeServiceComponent.PersistentSettingsRegistryPath;
			}
			set
			{
				MediaTranscodeServiceComponent.PersistentSettingsRegistryPath = value;
			}
		}
	}
}
