/*
 * Stand-in for the native stabilisation engine: the settings that steer how the camera path is
 * smoothed and how the corrected frame is rendered. The initial values are those of the
 * SmartUniversal camera profile.
 */
namespace melveLia.pVideoDeshake {
	/// <summary>
	/// Settings of one clip's stabilisation.
	/// </summary>
	public class DeshakeSettings {
		/// <summary>
		/// 0..100: width of the path smoothing window; 0 keeps the path (nothing corrected), 100 is ±2 s.
		/// </summary>
		public double PanShotSmoothing = 50;
		/// <summary>
		/// Z-rotation (roll) correction on.
		/// </summary>
		public bool AlignmentRotationEnabled = true;
		/// <summary>
		/// 0..100: share of the roll deviation removed.
		/// </summary>
		public double AlignmentRotation = 100;
		/// <summary>
		/// Zoom (scale jitter) correction on.
		/// </summary>
		public bool ZAxisTranslateEnabled = true;
		/// <summary>
		/// 0..100: share of the scale deviation removed.
		/// </summary>
		public double ZAxisTranslate = 100;
		/// <summary>
		/// Vertical pan (tilt) correction on.
		/// </summary>
		public bool XAxisRotationEnabled = true;
		/// <summary>
		/// 0..100: share of the vertical deviation removed.
		/// </summary>
		public double XAxisRotation = 100;
		/// <summary>
		/// Horizontal pan correction on.
		/// </summary>
		public bool YAxisRotationEnabled = true;
		/// <summary>
		/// 0..100: share of the horizontal deviation removed.
		/// </summary>
		public double YAxisRotation = 100;
		/// <summary>
		/// Zoom follows each frame's need; off, one fixed zoom hides the largest border.
		/// </summary>
		public bool DynamicEnabled = true;
		/// <summary>
		/// 0..100: how fast the dynamic zoom may change (0 = fixed).
		/// </summary>
		public double DynamicScale = 50;
		/// <summary>
		/// -100..100: below 0 denoise strength, above 0 sharpen amount.
		/// </summary>
		public double ClipAdjustments = 0;
		/// <summary>
		/// Fill of the border that the zoom does not hide.
		/// </summary>
		public DeshakeBorderMode BorderMode = DeshakeBorderMode.Black;
		/// <summary>
		/// Zoom held at 100 %; the border shows.
		/// </summary>
		public bool SuppressZoom;
		/// <summary>
		/// Remove the measured rolling-shutter skew.
		/// </summary>
		public bool CorrectRollingShutter = true;

		/// <summary>
		/// Returns a copy of these settings.
		/// </summary>
		public DeshakeSettings Clone() {
			return (DeshakeSettings)MemberwiseClone();
		}
	}
}
