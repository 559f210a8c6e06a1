/*
 * Stand-in for the native stabilisation engine: the measured motion of an analysed frame range,
 * as DeshakeAnalyzer.Finish returns it.
 */
using System.Drawing;

namespace melveLia.pVideoDeshake {
	/// <summary>
	/// The camera motion measured over a range of frames.
	/// </summary>
	public class DeshakeAnalysis {
		/// <summary>
		/// Clip frame index of the first analysed frame.
		/// </summary>
		public int FirstFrame;
		/// <summary>
		/// Number of analysed frames.
		/// </summary>
		public int FrameCount;
		/// <summary>
		/// Size of the analysed frames; motions are in its pixels.
		/// </summary>
		public Size FrameSize;
		/// <summary>
		/// Frames per second of the clip.
		/// </summary>
		public double FrameRate;
		/// <summary>
		/// True when the rolling-shutter skew was measured.
		/// </summary>
		public bool SkewMeasured;
		/// <summary>
		/// Motion of each frame against the previous one; the first entry is no motion.
		/// </summary>
		public DeshakeMotion[] Motion;
		/// <summary>
		/// Camera path: pose of each frame against the first one, the motions composed.
		/// </summary>
		public DeshakeMotion[] Path;
	}
}
