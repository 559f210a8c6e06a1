namespace MercalliProfApplication.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Typed access to the images of Resources.resx: blank one-colour placeholders at the size each
    /// name ends in (the two badges MercalliDisabled and MercalliEnabled are 32x32).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// The manager reading MercalliProfApplication.Properties.Resources.resources from this assembly.
        /// </summary>
        private static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MercalliProfApplication.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Each call returns a new bitmap, so a caller may dispose its copy.
        /// </summary>
        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap ArrowDown16 { get { return GetBitmap("ArrowDown16"); } }
        internal static Bitmap ArrowLeft16 { get { return GetBitmap("ArrowLeft16"); } }
        internal static Bitmap ArrowRight16 { get { return GetBitmap("ArrowRight16"); } }
        internal static Bitmap ArrowUp16 { get { return GetBitmap("ArrowUp16"); } }
        internal static Bitmap Camera32 { get { return GetBitmap("Camera32"); } }
        internal static Bitmap Clear16 { get { return GetBitmap("Clear16"); } }
        internal static Bitmap help16 { get { return GetBitmap("help16"); } }
        internal static Bitmap information16 { get { return GetBitmap("information16"); } }
        internal static Bitmap MediaBinSource16 { get { return GetBitmap("MediaBinSource16"); } }
        internal static Bitmap MediaBinTarget16 { get { return GetBitmap("MediaBinTarget16"); } }
        internal static Bitmap MediaFile16 { get { return GetBitmap("MediaFile16"); } }
        internal static Bitmap MediaFolder16 { get { return GetBitmap("MediaFolder16"); } }
        internal static Bitmap MercalliDisabled { get { return GetBitmap("MercalliDisabled"); } }
        internal static Bitmap MercalliEnabled { get { return GetBitmap("MercalliEnabled"); } }
        internal static Bitmap OpenFolder14 { get { return GetBitmap("OpenFolder14"); } }
        internal static Bitmap OpenMedias32 { get { return GetBitmap("OpenMedias32"); } }
        internal static Bitmap ParamInfo16 { get { return GetBitmap("ParamInfo16"); } }
        internal static Bitmap PreviewRecord24 { get { return GetBitmap("PreviewRecord24"); } }
        internal static Bitmap Record16 { get { return GetBitmap("Record16"); } }
        internal static Bitmap Record32 { get { return GetBitmap("Record32"); } }
        internal static Bitmap RecordS16 { get { return GetBitmap("RecordS16"); } }
        internal static Bitmap RecordS32 { get { return GetBitmap("RecordS32"); } }
        internal static Bitmap RenderDisabled16 { get { return GetBitmap("RenderDisabled16"); } }
        internal static Bitmap RenderEnabled16 { get { return GetBitmap("RenderEnabled16"); } }
        internal static Bitmap rotateLeft16 { get { return GetBitmap("rotateLeft16"); } }
        internal static Bitmap rotateRight16 { get { return GetBitmap("rotateRight16"); } }
        internal static Bitmap Settings16 { get { return GetBitmap("Settings16"); } }
        internal static Bitmap Settings32 { get { return GetBitmap("Settings32"); } }
        internal static Bitmap Setup16 { get { return GetBitmap("Setup16"); } }
        internal static Bitmap Slider16 { get { return GetBitmap("Slider16"); } }
        internal static Bitmap SplitscreenHrz16 { get { return GetBitmap("SplitscreenHrz16"); } }
        internal static Bitmap SplitscreenVrt16 { get { return GetBitmap("SplitscreenVrt16"); } }
        internal static Bitmap StartAnalysis16 { get { return GetBitmap("StartAnalysis16"); } }
        internal static Bitmap StartAnalysis32 { get { return GetBitmap("StartAnalysis32"); } }
        internal static Bitmap ui16 { get { return GetBitmap("ui16"); } }
        internal static Bitmap Update16 { get { return GetBitmap("Update16"); } }
        internal static Bitmap ZoomIn16 { get { return GetBitmap("ZoomIn16"); } }
        internal static Bitmap ZoomOut16 { get { return GetBitmap("ZoomOut16"); } }
    }
}
