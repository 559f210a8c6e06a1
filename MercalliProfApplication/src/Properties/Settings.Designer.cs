namespace MercalliProfApplication.Properties
{
    using System.Configuration;
    using melveLia.MedullaClr.MediaClr.Service;

    /// <summary>
    /// The user's export choices kept between runs: read when the form loads, set when it closes,
    /// written to the user's settings file by Program.Main.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Default")]
        public MediaTranscodeServiceComponent.TargetPathModeType MediaTranscodeTargetPathMode
        {
            get { return (MediaTranscodeServiceComponent.TargetPathModeType)this["MediaTranscodeTargetPathMode"]; }
            set { this["MediaTranscodeTargetPathMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MediaTranscodeTargetPath
        {
            get { return (string)this["MediaTranscodeTargetPath"]; }
            set { this["MediaTranscodeTargetPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Medium")]
        public MediaTranscodeProfile MediaTranscodeProfile
        {
            get { return (MediaTranscodeProfile)this["MediaTranscodeProfile"]; }
            set { this["MediaTranscodeProfile"] = value; }
        }
    }
}
