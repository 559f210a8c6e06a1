/*
 * Stand-in for the native stabilisation engine: how the renderer fills the part of the picture that
 * the correction uncovers and the zoom does not hide.
 */
namespace melveLia.pVideoDeshake {
	/// <summary>
	/// Fill of the uncovered border of a corrected frame.
	/// </summary>
	public enum DeshakeBorderMode {
		/// <summary>
		/// Uncovered pixels are black.
		/// </summary>
		Black,
		/// <summary>
		/// Uncovered pixels repeat the nearest edge pixel of the source frame.
		/// </summary>
		Extend
	}
}
