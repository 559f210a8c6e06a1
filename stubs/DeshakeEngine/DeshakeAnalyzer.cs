/*
 * Stand-in for the native stabilisation engine: measures the camera motion between consecutive
 * frames. Each frame becomes a grey image no larger than 320 pixels across. A grid of patches of the
 * previous frame is block-matched in the new one, first on a half-size copy and then at full grey
 * size with a sub-pixel step, and the patch centres are fitted with a translation, rotation and
 * scale by GeometricTransformEstimator. Patches that do not follow the fit are dropped once. The
 * rolling-shutter skew comes from the difference of the horizontal shift of the top and bottom
 * patch rows, less the part that a rotation explains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using melveLia.Math3D;

namespace melveLia.pVideoDeshake {
	/// <summary>
	/// Measures the motion of each frame against the previous one and collects it into a DeshakeAnalysis.
	/// </summary>
	public class DeshakeAnalyzer {
		const int PatchSize = 16, GridColumns = 8, GridRows = 6;
		readonly Size frameSize;
		readonly bool measureSkew;
		readonly int factor, width, height, radius;
		readonly List<DeshakeMotion> motions = new List<DeshakeMotion>();
		byte[] previous, previousHalf;

		/// <summary>
		/// Creates an analyzer for frames of the given size.
		/// </summary>
		/// <param name="frameSize">Size of the frames; other sizes are scaled to it.</param>
		/// <param name="measureSkew">Measure the rolling-shutter skew.</param>
		public DeshakeAnalyzer(Size frameSize, bool measureSkew) {
			this.frameSize = frameSize;
			this.measureSkew = measureSkew;
			factor = Math.Max(1, (Math.Max(frameSize.Width, frameSize.Height) + 319) / 320);
			width = Math.Max(1, frameSize.Width / factor);
			height = Math.Max(1, frameSize.Height / factor);
			radius = Math.Max(8, width / 16);
		}

		/// <summary>
		/// Adds the next frame.
		/// </summary>
		/// <param name="frame">The frame.</param>
		/// <returns>Its motion against the previous frame; no motion for the first one.</returns>
		public DeshakeMotion AddFrame(Bitmap frame) {
			byte[] grey = Grey(frame);
			byte[] half = Half(grey, width, height);
			DeshakeMotion motion = previous == null ? new DeshakeMotion { Scale = 1 } : Measure(previous, previousHalf, grey, half);
			previous = grey;
			previousHalf = half;
			motions.Add(motion);
			return motion;
		}

		/// <summary>
		/// Ends the analysis.
		/// </summary>
		/// <param name="firstFrame">Clip frame index of the first added frame.</param>
		/// <param name="frameRate">Frames per second of the clip.</param>
		/// <returns>The motions and the camera path they compose.</returns>
		public DeshakeAnalysis Finish(int firstFrame, double frameRate) {
			DeshakeMotion[] path = new DeshakeMotion[motions.Count];
			DeshakeMotion pose = new DeshakeMotion { Scale = 1 };
			for ( int i = 1; i < path.Length; i++ ) {
				DeshakeMotion m = motions[i];
				float cos = (float)Math.Cos(m.RotZ), sin = (float)Math.Sin(m.RotZ);
				float dx = m.Scale * (cos * pose.Dx - sin * pose.Dy) + m.Dx;
				pose.Dy = m.Scale * (sin * pose.Dx + cos * pose.Dy) + m.Dy;
				pose.Dx = dx;
				pose.RotZ += m.RotZ;
				pose.Scale *= m.Scale;
				pose.Skew += m.Skew;
				path[i] = pose;
			}
			if ( path.Length > 0 ) path[0] = new DeshakeMotion { Scale = 1 };
			return new DeshakeAnalysis {
				FirstFrame = firstFrame, FrameCount = path.Length, FrameSize = frameSize, FrameRate = frameRate,
				SkewMeasured = measureSkew, Motion = motions.ToArray(), Path = path
			};
		}

		DeshakeMotion Measure(byte[] a, byte[] aHalf, byte[] b, byte[] bHalf) {
			DeshakeMotion motion = new DeshakeMotion { Scale = 1 };
			int margin = radius + 3, spanX = width - 2 * margin - PatchSize, spanY = height - 2 * margin - PatchSize;
			if ( spanX < 0 || spanY < 0 ) return motion;
			// Per patch: x, y (full size), dx, dy, grid row, grid column.
			List<float[]> found = new List<float[]>();
			for ( int row = 0; row < GridRows; row++ ) {
				for ( int col = 0; col < GridColumns; col++ ) {
					int x = margin + spanX * col / (GridColumns - 1), y = margin + spanY * row / (GridRows - 1);
					if ( Contrast(a, x, y) < 2 ) continue;
					int hx, hy, fx, fy;
					Match(aHalf, bHalf, width / 2, height / 2, x / 2, y / 2, PatchSize / 2, 0, 0, radius / 2, out hx, out hy);
					Match(a, b, width, height, x, y, PatchSize, 2 * hx, 2 * hy, 2, out fx, out fy);
					float sx, sy;
					Refine(a, b, x, y, fx, fy, out sx, out sy);
					float centre = PatchSize / 2f;
					found.Add(new float[] { (x + centre) * factor - 0.5f, (y + centre) * factor - 0.5f, sx * factor, sy * factor, row, col });
				}
			}
			if ( found.Count < 3 ) return motion;
			Point2D middle = new Point2D((frameSize.Width - 1) / 2f, (frameSize.Height - 1) / 2f);
			float shear = 0;
			if ( measureSkew ) {
				float[] top = Median(found, 4, 0), bottom = Median(found, 4, GridRows - 1), left = Median(found, 5, 0), right = Median(found, 5, GridColumns - 1);
				// The band difference of dx is shear minus rotation; the rotation is read from the dy of the side bands.
				if ( top != null && bottom != null && left != null && right != null )
					shear = (bottom[2] - top[2]) / (bottom[1] - top[1]) + (right[3] - left[3]) / (right[0] - left[0]);
			}
			Point2D[] from = new Point2D[found.Count], to = new Point2D[found.Count];
			for ( int i = 0; i < found.Count; i++ ) {
				float[] p = found[i];
				from[i] = new Point2D(p[0], p[1]);
				to[i] = new Point2D(p[0] + p[2] - shear * (p[1] - middle.Y), p[1] + p[3]);
			}
			GeometricTransformEstimator.Attr attr = GeometricTransformEstimator.Attr.Translate | GeometricTransformEstimator.Attr.Rotation | GeometricTransformEstimator.Attr.Scale;
			GeometricTransformEstimator.Transform2D fit = GeometricTransformEstimator.FindAffine2DTransform(from, to, attr);
			// Drop the patches that miss the fit by more than twice the median distance (at least 1 px), then fit again.
			float[] error = new float[from.Length];
			Matrix4 m = fit.ToMatrix2x3();
			for ( int i = 0; i < from.Length; i++ ) error[i] = (to[i] - m.TransformAffinePoint2D(from[i])).LengthSquared;
			float[] sorted = (float[])error.Clone();
			Array.Sort(sorted);
			float limit = Math.Max(1f, 4f * sorted[sorted.Length / 2]);
			int kept = 0;
			for ( int i = 0; i < from.Length; i++ ) {
				if ( error[i] > limit ) continue;
				from[kept] = from[i];
				to[kept++] = to[i];
			}
			if ( kept < from.Length && kept >= 3 ) fit = GeometricTransformEstimator.FindAffine2DTransform(from, to, kept, attr);
			Point2D moved = fit.ToMatrix2x3().TransformAffinePoint2D(middle);
			motion.Dx = moved.X - middle.X;
			motion.Dy = moved.Y - middle.Y;
			motion.RotZ = fit.Rotation;
			motion.Scale = fit.Scale.X;
			motion.Skew = shear * (frameSize.Height - 1);
			return motion;
		}

		/// <summary>
		/// Median of x, y, dx and dy over the patches whose field (grid row or column) has the value; null when none.
		/// </summary>
		static float[] Median(List<float[]> found, int field, int value) {
			List<float[]> band = found.FindAll(p => p[field] == value);
			if ( band.Count == 0 ) return null;
			float[] median = new float[4];
			for ( int i = 0; i < 4; i++ ) {
				band.Sort((p, q) => p[i].CompareTo(q[i]));
				median[i] = band[band.Count / 2][i];
			}
			return median;
		}

		int Contrast(byte[] grey, int x, int y) {
			int sum = 0, deviation = 0;
			for ( int j = 0; j < PatchSize; j++ )
				for ( int i = 0; i < PatchSize; i++ ) sum += grey[(y + j) * width + x + i];
			int mean = sum / (PatchSize * PatchSize);
			for ( int j = 0; j < PatchSize; j++ )
				for ( int i = 0; i < PatchSize; i++ ) deviation += Math.Abs(grey[(y + j) * width + x + i] - mean);
			return deviation / (PatchSize * PatchSize);
		}

		static void Match(byte[] a, byte[] b, int w, int h, int x, int y, int size, int cx, int cy, int r, out int bx, out int by) {
			int best = int.MaxValue;
			bx = cx;
			by = cy;
			for ( int dy = cy - r; dy <= cy + r; dy++ ) {
				for ( int dx = cx - r; dx <= cx + r; dx++ ) {
					int sad = Difference(a, b, w, h, x, y, size, dx, dy, best);
					if ( sad < best || (sad == best && Math.Abs(dx) + Math.Abs(dy) < Math.Abs(bx) + Math.Abs(by)) ) {
						best = sad;
						bx = dx;
						by = dy;
					}
				}
			}
		}

		/// <summary>
		/// Sum of absolute differences between the patch of a at (x, y) and the patch of b moved by (dx, dy);
		/// stops once it passes limit, and is int.MaxValue where the moved patch leaves the picture.
		/// </summary>
		static int Difference(byte[] a, byte[] b, int w, int h, int x, int y, int size, int dx, int dy, int limit) {
			if ( x + dx < 0 || y + dy < 0 || x + dx + size > w || y + dy + size > h ) return int.MaxValue;
			int sum = 0;
			for ( int j = 0; j < size && sum <= limit; j++ ) {
				int ia = (y + j) * w + x, ib = (y + j + dy) * w + x + dx;
				for ( int i = 0; i < size; i++ ) {
					int d = a[ia + i] - b[ib + i];
					sum += d < 0 ? -d : d;
				}
			}
			return sum;
		}

		/// <summary>
		/// Sub-pixel shift of the patch at (x, y) near the whole-pixel match (dx, dy): one gradient step that solves
		/// a(p) - b(p + (dx, dy)) = g . u for u in the least-squares sense, g the mean gradient of both patches;
		/// the shift is (dx, dy) + u.
		/// </summary>
		void Refine(byte[] a, byte[] b, int x, int y, int dx, int dy, out float sx, out float sy) {
			float gxx = 0, gxy = 0, gyy = 0, ex = 0, ey = 0;
			for ( int j = 0; j < PatchSize; j++ ) {
				for ( int i = 0; i < PatchSize; i++ ) {
					int ia = (y + j) * width + x + i, ib = ia + dy * width + dx;
					if ( ib - width < 0 || ib + width >= b.Length ) continue;
					float gx = (a[ia + 1] - a[ia - 1] + b[ib + 1] - b[ib - 1]) / 4f, gy = (a[ia + width] - a[ia - width] + b[ib + width] - b[ib - width]) / 4f;
					float e = a[ia] - b[ib];
					gxx += gx * gx;
					gxy += gx * gy;
					gyy += gy * gy;
					ex += gx * e;
					ey += gy * e;
				}
			}
			float det = gxx * gyy - gxy * gxy, ux = 0, uy = 0;
			if ( det > 1e-3f ) {
				ux = Math.Max(-1, Math.Min(1, (gyy * ex - gxy * ey) / det));
				uy = Math.Max(-1, Math.Min(1, (gxx * ey - gxy * ex) / det));
			}
			sx = dx + ux;
			sy = dy + uy;
		}

		byte[] Grey(Bitmap frame) {
			int[] pixels;
			if ( frame.Size == frameSize ) pixels = DeshakeRenderer.ReadPixels(frame);
			else using ( Bitmap scaled = new Bitmap(frame, frameSize) ) pixels = DeshakeRenderer.ReadPixels(scaled);
			byte[] grey = new byte[width * height];
			int stride = frameSize.Width;
			for ( int y = 0; y < height; y++ ) {
				for ( int x = 0; x < width; x++ ) {
					int sum = 0;
					for ( int j = 0; j < factor; j++ ) {
						for ( int i = 0; i < factor; i++ ) {
							int p = pixels[(y * factor + j) * stride + x * factor + i];
							sum += (((p >> 16) & 255) * 77 + ((p >> 8) & 255) * 150 + (p & 255) * 29) >> 8;
						}
					}
					grey[y * width + x] = (byte)(sum / (factor * factor));
				}
			}
			return grey;
		}

		static byte[] Half(byte[] grey, int w, int h) {
			int hw = w / 2, hh = h / 2;
			byte[] half = new byte[Math.Max(1, hw * hh)];
			for ( int y = 0; y < hh; y++ )
				for ( int x = 0; x < hw; x++ )
					half[y * hw + x] = (byte)((grey[2 * y * w + 2 * x] + grey[2 * y * w + 2 * x + 1] + grey[(2 * y + 1) * w + 2 * x] + grey[(2 * y + 1) * w + 2 * x + 1] + 2) / 4);
			return half;
		}
	}
}
