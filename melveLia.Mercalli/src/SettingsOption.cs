namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The stabilisation settings that <see cref="MercalliMediaServiceComponent.GetOption"/> and
	/// <see cref="MercalliMediaServiceComponent.SetOption"/> read and write; the *Enabled ones are 0 or 1.
	/// </summary>
	public enum SettingsOption
	{
		/// <summary>0..100: width of the window that smooths the camera path (0 = nothing corrected).</summary>
		PanShotSmoothing,
		/// <summary>Z-rotation (roll) correction on.</summary>
		AlignmentRotationEnabled,
		/// <summary>0..100: share of the roll deviation removed.</summary>
		AlignmentRotation,
		/// <summary>Zoom follows each frame's need; off, one fixed zoom.</summary>
		DynamicEnabled,
		/// <summary>0..100: how fast the dynamic zoom may change.</summary>
		DynamicScale,
		/// <summary>-100..100: below 0 denoise strength, above 0 sharpen amount.</summary>
		ClipAdjustments,
		/// <summary>Zoom (scale jitter) correction on.</summary>
		ZAxisTranslateEnabled,
		/// <summary>0..100: share of the scale deviation removed.</summary>
		ZAxisTranslate,
		/// <summary>Vertical pan (tilt) correction on.</summary>
		XAxisRotationEnabled,
		/// <summary>0..100: share of the vertical deviation removed.</summary>
		XAxisRotation,
		/// <summary>Horizontal pan correction on.</summary>
		YAxisRotationEnabled,
		/// <summary>0..100: share of the horizontal deviation removed.</summary>
		YAxisRotation
	}
}
