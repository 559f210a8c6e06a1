/*
 * The viewing volume of a camera that looks along −z. Its sensor plane lies at z = −Near, and Top
 * and Bottom bound that plane in y.
 */
namespace melveLia.Math3D {
	public class Frustum {
		/// <summary>
		/// Distance of the sensor plane in front of the camera.
		/// </summary>
		public float Near;
		/// <summary>
		/// Upper y bound of the sensor plane.
		/// </summary>
		public float Top;
		/// <summary>
		/// Lower y bound of the sensor plane.
		/// </summary>
		public float Bottom;
	}
}
