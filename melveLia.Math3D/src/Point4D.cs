/*
 * A homogeneous column vector (X, Y, Z, W) as a value type with public float fields; W is last.
 */
namespace melveLia.Math3D {
	public struct Point4D {
		public float X, Y, Z, W;

		public Point4D(float x, float y, float z, float w) {
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}
}
