/*
 * Stand-in for the native stabilisation engine: turns a measured camera path into the path the
 * stabilised clip follows and the per-frame correction that carries each frame onto it. Each path
 * component is smoothed by a Gaussian-weighted local line fit over a window as wide as
 * PanShotSmoothing says (0 = no smoothing, 100 = ±2 s of frames); the share settings pick how much
 * of each deviation is removed. The zoom hides the border the correction uncovers, per frame with a
 * limited rate or fixed at the largest need.
 */
using System;

namespace melveLia.pVideoDeshake {
	/// <summary>
	/// The smoothed camera path, the correction of each frame and the zoom that hides the border.
	/// </summary>
	public class DeshakeCorrection {
		/// <summary>
		/// Camera path that the corrected frames follow, one pose per analysed frame.
		/// </summary>
		public DeshakeMotion[] Smoothed;
		/// <summary>
		/// Motion that carries each source frame onto the smoothed path (about the picture centre).
		/// </summary>
		public DeshakeMotion[] Correction;
		/// <summary>
		/// Zoom of each frame (1 = none).
		/// </summary>
		public float[] Zoom;
		/// <summary>
		/// Zoom that hides the uncovered border in every frame.
		/// </summary>
		public float RequiredZoom;
		internal DeshakeAnalysis Analysis;

		/// <summary>
		/// Smooths the analysed path as the settings say and works out each frame's correction and zoom.
		/// </summary>
		public static DeshakeCorrection Solve(DeshakeAnalysis analysis, DeshakeSettings settings) {
			int n = analysis.FrameCount;
			DeshakeMotion[] path = analysis.Path;
			int half = (int)Math.Round(settings.PanShotSmoothing / 100.0 * 2.0 * analysis.FrameRate);
			float[] x = Smooth(path, half, p => p.Dx), y = Smooth(path, half, p => p.Dy), rot = Smooth(path, half, p => p.RotZ);
			float[] scale = Smooth(path, half, p => (float)Math.Log(p.Scale)), skew = Smooth(path, half, p => p.Skew);
			float shareX = Share(settings.YAxisRotationEnabled, settings.YAxisRotation), shareY = Share(settings.XAxisRotationEnabled, settings.XAxisRotation);
			float shareRot = Share(settings.AlignmentRotationEnabled, settings.AlignmentRotation), shareScale = Share(settings.ZAxisTranslateEnabled, settings.ZAxisTranslate);
			float shareSkew = settings.CorrectRollingShutter && analysis.SkewMeasured ? 1 : 0;
			DeshakeCorrection result = new DeshakeCorrection {
				Analysis = analysis, Smoothed = new DeshakeMotion[n], Correction = new DeshakeMotion[n], Zoom = new float[n], RequiredZoom = 1
			};
			float[] need = new float[n];
			for ( int i = 0; i < n; i++ ) {
				DeshakeMotion p = path[i], q, c;
				float logScale = (float)Math.Log(p.Scale);
				q.Dx = p.Dx + shareX * (x[i] - p.Dx);
				q.Dy = p.Dy + shareY * (y[i] - p.Dy);
				q.RotZ = p.RotZ + shareRot * (rot[i] - p.RotZ);
				q.Scale = (float)Math.Exp(logScale + shareScale * (scale[i] - logScale));
				q.Skew = p.Skew + shareSkew * (skew[i] - p.Skew);
				result.Smoothed[i] = q;
				// c = q after the inverse of p: maps frame i onto the pose q.
				c.Scale = q.Scale / p.Scale;
				c.RotZ = q.RotZ - p.RotZ;
				c.Skew = q.Skew - p.Skew;
				float cos = (float)Math.Cos(c.RotZ), sin = (float)Math.Sin(c.RotZ);
				c.Dx = q.Dx - c.Scale * (cos * p.Dx - sin * p.Dy);
				c.Dy = q.Dy - c.Scale * (sin * p.Dx + cos * p.Dy);
				result.Correction[i] = c;
				need[i] = Need(c, analysis.FrameSize);
				result.RequiredZoom = Math.Max(result.RequiredZoom, need[i]);
			}
			for ( int i = 0; i < n; i++ ) result.Zoom[i] = settings.SuppressZoom ? 1 : settings.DynamicEnabled ? need[i] : result.RequiredZoom;
			if ( settings.DynamicEnabled && !settings.SuppressZoom ) {
				// The zoom changes by at most DynamicScale % of 0.5 per second; it rises ahead of a need and falls slowly after it.
				float rate = (float)(settings.DynamicScale / 100.0 * 0.5 / Math.Max(1.0, analysis.FrameRate));
				for ( int i = 1; i < n; i++ ) result.Zoom[i] = Math.Max(result.Zoom[i], result.Zoom[i - 1] - rate);
				for ( int i = n - 2; i >= 0; i-- ) result.Zoom[i] = Math.Max(result.Zoom[i], result.Zoom[i + 1] - rate);
			}
			return result;
		}

		static float Share(bool enabled, double value) {
			return enabled ? (float)(Math.Max(0, Math.Min(100, value)) / 100.0) : 0;
		}

		static float[] Smooth(DeshakeMotion[] path, int half, Func<DeshakeMotion, float> value) {
			float[] v = new float[path.Length];
			for ( int i = 0; i < v.Length; i++ ) v[i] = value(path[i]);
			if ( half < 1 ) return v;
			double[] weight = new double[half + 1];
			double sigma = half / 2.0;
			for ( int k = 0; k <= half; k++ ) weight[k] = Math.Exp(-k * k / (2 * sigma * sigma));
			// Gaussian-weighted local line fit: the plain weighted mean inside the clip, and near its ends a pan keeps its course.
			float[] smooth = new float[v.Length];
			for ( int i = 0; i < v.Length; i++ ) {
				double s0 = 0, s1 = 0, s2 = 0, t0 = 0, t1 = 0;
				for ( int j = Math.Max(0, i - half); j <= Math.Min(v.Length - 1, i + half); j++ ) {
					double w = weight[Math.Abs(j - i)], d = j - i;
					s0 += w;
					s1 += w * d;
					s2 += w * d * d;
					t0 += w * v[j];
					t1 += w * d * v[j];
				}
				double det = s0 * s2 - s1 * s1;
				smooth[i] = (float)(det > 1e-9 ? (s2 * t0 - s1 * t1) / det : t0 / s0);
			}
			return smooth;
		}

		/// <summary>
		/// Zoom about the centre that keeps every corner of the corrected frame inside the source frame.
		/// </summary>
		static float Need(DeshakeMotion c, System.Drawing.Size size) {
			float hw = (size.Width - 1) / 2f, hh = (size.Height - 1) / 2f, v = 1;
			float[] l = Inverse(c, size.Height);
			float tx = l[0] * c.Dx + l[1] * c.Dy, ty = l[2] * c.Dx + l[3] * c.Dy;
			for ( int k = 0; k < 4; k++ ) {
				float qx = (k & 1) == 0 ? -hw : hw, qy = k < 2 ? -hh : hh;
				v = Limit(v, l[0] * qx + l[1] * qy, tx, hw);
				v = Limit(v, l[2] * qx + l[3] * qy, ty, hh);
			}
			return 1 / Math.Max(v, 1 / 3f);
		}

		/// <summary>
		/// Largest v (not above the given one) with a * v - b inside [-h, h] on the side a points to.
		/// </summary>
		static float Limit(float v, float a, float b, float h) {
			if ( a > 1e-6f ) return Math.Min(v, (h + b) / a);
			if ( a < -1e-6f ) return Math.Min(v, (b - h) / a);
			return v;
		}

		/// <summary>
		/// The 2x2 matrix (row by row) that takes a corrected offset from the centre, less the
		/// correction's translation, back to the source: unskew * R(-RotZ) / Scale.
		/// </summary>
		internal static float[] Inverse(DeshakeMotion c, int height) {
			float cos = (float)Math.Cos(c.RotZ) / c.Scale, sin = (float)Math.Sin(c.RotZ) / c.Scale;
			float k = height > 1 ? c.Skew / (height - 1) : 0;
			return new float[] { cos + k * sin, sin - k * cos, -sin, cos };
		}
	}
}
