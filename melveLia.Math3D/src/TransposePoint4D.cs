/*
 * A homogeneous row vector (X, Y, Z, W), the result of a point multiplied from the left onto a
 * matrix, as a value type with public float fields.
 */
namespace melveLia.Math3D {
	public struct TransposePoint4D {
		public float X, Y, Z, W;

		public TransposePoint4D(float x, float y, float z, float w) {
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}
}
