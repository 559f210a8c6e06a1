namespace melveLia.MercalliUI
{
	/// <summary>
	/// The series that <see cref="PathologyChartControl"/> draws.
	/// </summary>
	public enum PathologyChartType
	{
		/// <summary>
		/// The shake: horizontal and vertical motion of each frame against the previous one, in pixels.
		/// </summary>
		Pathology,
		/// <summary>
		/// Roll: the camera's turn about the view axis, measured and smoothed, in degrees.
		/// </summary>
		RotZ,
		/// <summary>
		/// The camera path: horizontal and vertical position, measured and smoothed, in pixels.
		/// </summary>
		Transl,
		/// <summary>
		/// Travel along the view axis: the camera's scale, measured and smoothed, in percent.
		/// </summary>
		TranslZ,
		/// <summary>
		/// Pan and tilt: the horizontal and vertical correction of each frame, in pixels.
		/// </summary>
		RotXY,
		/// <summary>
		/// Rolling shutter: the skew of the bottom row against the top row, measured and smoothed, in pixels.
		/// </summary>
		Cmos,
		/// <summary>
		/// The zoom of each frame that hides the uncovered border, in percent.
		/// </summary>
		DynScale,
	}
}
