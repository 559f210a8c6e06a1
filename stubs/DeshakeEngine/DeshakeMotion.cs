/*
 * Stand-in for the native stabilisation engine: one camera motion, either of a frame against the
 * previous one, a pose on the camera path, or a correction. Rotation and scale act about the frame
 * centre: p' - c = Scale * R(RotZ) * (p - c) + (Dx, Dy). Skew is the horizontal shift of the bottom
 * row against the top row that a rolling shutter adds.
 */
namespace melveLia.pVideoDeshake {
	/// <summary>
	/// Motion of one frame: translation, rotation about the picture centre, scale and rolling-shutter skew.
	/// </summary>
	public struct DeshakeMotion {
		/// <summary>
		/// Horizontal shift of the picture centre in pixels.
		/// </summary>
		public float Dx;
		/// <summary>
		/// Vertical shift of the picture centre in pixels (down is positive).
		/// </summary>
		public float Dy;
		/// <summary>
		/// Rotation about the picture centre in radians; positive turns +X toward +Y (clockwise on screen).
		/// </summary>
		public float RotZ;
		/// <summary>
		/// Scale about the picture centre; 1 is no change.
		/// </summary>
		public float Scale;
		/// <summary>
		/// Horizontal shift of the bottom row against the top row in pixels (rolling shutter).
		/// </summary>
		public float Skew;
	}
}
