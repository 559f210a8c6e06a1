/*
 * The side on which a new factor joins a matrix. Overloads without an order argument use Append.
 */
namespace melveLia.Math3D {
	public enum Matrix4Order {
		/// <summary>
		/// The new factor acts before the existing transform: M ← M·B.
		/// </summary>
		Prepend = 0,
		/// <summary>
		/// The new factor acts after the existing transform: M ← B·M.
		/// </summary>
		Append = 1
	}
}
