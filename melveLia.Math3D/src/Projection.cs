/*
 * Builds camera matrices.
 */
namespace melveLia.Math3D {
	public static class Projection {
		/// <summary>
		/// Returns a new camera pose T(location)·Rz(z)·Ry(y)·Rx(x): a point is rotated about X
		/// first, then about Y, then about Z, and then moved by location. This is the pose, not
		/// the inverse view matrix; zero angles give a pure translation.
		/// </summary>
		/// <param name="location">The camera position.</param>
		/// <param name="xAxisAngle">Angle about X in radians.</param>
		/// <param name="yAxisAngle">Angle about Y in radians.</param>
		/// <param name="zAxisAngle">Angle about Z in radians.</param>
		public static Matrix4 GimbalCameraMatrix(Point3D location, float xAxisAngle, float yAxisAngle, float zAxisAngle) {
			Matrix4 m = Matrix4.Identity;
			m.RotationX(xAxisAngle);
			m.RotationY(yAxisAngle);
			m.RotationZ(zAxisAngle);
			m.Translate(location, Matrix4Order.Append);
			return m;
		}
	}
}
