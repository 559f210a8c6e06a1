/*
 * Stand-in for the native stabilisation engine: draws the corrected frame. Each result pixel is
 * taken, bilinearly, from where the inverse of the frame's correction and zoom puts it in the
 * source; the uncovered border is black or repeats the edge. A 3x3 mean then denoises (blend
 * toward it) or sharpens (push away from it) as ClipAdjustments says. DrawTryoutMark puts the
 * tryout watermark on a frame.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace melveLia.pVideoDeshake {
	/// <summary>
	/// Renders corrected frames and the tryout watermark.
	/// </summary>
	public static class DeshakeRenderer {
		/// <summary>
		/// Renders the corrected frame.
		/// </summary>
		/// <param name="source">The source frame; its size may differ from the analysed size.</param>
		/// <param name="frame">Clip frame index; frames outside the analysis are not moved.</param>
		/// <param name="correction">The solved correction, or null for none.</param>
		/// <param name="settings">Border mode, zoom suppression and clip adjustments.</param>
		/// <returns>A new 32 bpp bitmap of the source's size.</returns>
		public static Bitmap Render(Bitmap source, int frame, DeshakeCorrection correction, DeshakeSettings settings) {
			int w = source.Width, h = source.Height;
			int[] pixels = ReadPixels(source), result = new int[w * h];
			DeshakeMotion c = new DeshakeMotion { Scale = 1 };
			float zoom = 1;
			if ( correction != null && correction.Correction.Length > 0 ) {
				int i = frame - correction.Analysis.FirstFrame, n = correction.Correction.Length;
				if ( i >= 0 && i < n ) c = correction.Correction[i];
				if ( !settings.SuppressZoom ) zoom = correction.Zoom[Math.Max(0, Math.Min(n - 1, i))];
				c.Dx *= w / (float)correction.Analysis.FrameSize.Width;
				c.Dy *= h / (float)correction.Analysis.FrameSize.Height;
			}
			float[] l = DeshakeCorrection.Inverse(c, h);
			float hw = (w - 1) / 2f, hh = (h - 1) / 2f;
			float tx = l[0] * c.Dx + l[1] * c.Dy, ty = l[2] * c.Dx + l[3] * c.Dy;
			bool extend = settings.BorderMode == DeshakeBorderMode.Extend;
			for ( int y = 0; y < h; y++ ) {
				float qy = (y - hh) / zoom;
				for ( int x = 0; x < w; x++ ) {
					float qx = (x - hw) / zoom;
					result[y * w + x] = Sample(pixels, w, h, hw + l[0] * qx + l[1] * qy - tx, hh + l[2] * qx + l[3] * qy - ty, extend);
				}
			}
			if ( settings.ClipAdjustments != 0 ) Adjust(result, w, h, (float)(Math.Max(-100, Math.Min(100, settings.ClipAdjustments)) / 100));
			return WritePixels(result, w, h);
		}

		/// <summary>
		/// Draws the tryout watermark: a white translucent band with "TRYOUT" across the middle third.
		/// </summary>
		public static void DrawTryoutMark(Bitmap frame) {
			RectangleF band = new RectangleF(0, frame.Height / 3f, frame.Width, frame.Height / 3f);
			using ( Graphics g = Graphics.FromImage(frame) )
			using ( Brush fill = new SolidBrush(Color.FromArgb(96, Color.White)) )
			using ( Brush text = new SolidBrush(Color.White) )
			using ( Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, band.Height * 0.6f), FontStyle.Bold, GraphicsUnit.Pixel) )
			using ( StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center } ) {
				g.FillRectangle(fill, band);
				g.DrawString("TRYOUT", font, text, band, centre);
			}
		}

		static int Sample(int[] p, int w, int h, float x, float y, bool extend) {
			if ( extend ) {
				x = Math.Max(0, Math.Min(w - 1, x));
				y = Math.Max(0, Math.Min(h - 1, y));
			} else if ( x < -0.5f || y < -0.5f || x > w - 0.5f || y > h - 0.5f ) {
				return unchecked((int)0xFF000000);
			}
			int fx = (int)Math.Round(x * 256), fy = (int)Math.Round(y * 256);
			int x0 = fx >> 8, y0 = fy >> 8;
			fx &= 255;
			fy &= 255;
			int xa = Math.Max(0, Math.Min(w - 1, x0)), xb = Math.Max(0, Math.Min(w - 1, x0 + 1));
			int ya = Math.Max(0, Math.Min(h - 1, y0)) * w, yb = Math.Max(0, Math.Min(h - 1, y0 + 1)) * w;
			int a = p[ya + xa], b = p[ya + xb], c = p[yb + xa], d = p[yb + xb];
			int wa = (256 - fx) * (256 - fy), wb = fx * (256 - fy), wc = (256 - fx) * fy, wd = fx * fy;
			int r = unchecked((int)0xFF000000);
			for ( int s = 0; s < 24; s += 8 )
				r |= ((((a >> s) & 255) * wa + ((b >> s) & 255) * wb + ((c >> s) & 255) * wc + ((d >> s) & 255) * wd + 32768) >> 16) << s;
			return r;
		}

		/// <summary>
		/// Moves each channel toward (amount below 0) or away from (above 0) its 3x3 mean.
		/// </summary>
		static void Adjust(int[] p, int w, int h, float amount) {
			// Row sums of three, then column sums of those, per channel; edges repeat.
			int[] rows = new int[w * h * 3], sums = new int[w * h * 3];
			for ( int y = 0; y < h; y++ ) {
				for ( int x = 0; x < w; x++ ) {
					int l = p[y * w + Math.Max(0, x - 1)], m = p[y * w + x], r = p[y * w + Math.Min(w - 1, x + 1)];
					for ( int c = 0; c < 3; c++ ) rows[(y * w + x) * 3 + c] = ((l >> 8 * c) & 255) + ((m >> 8 * c) & 255) + ((r >> 8 * c) & 255);
				}
			}
			for ( int y = 0; y < h; y++ ) {
				int up = Math.Max(0, y - 1) * w * 3, down = Math.Min(h - 1, y + 1) * w * 3, at = y * w * 3;
				for ( int i = 0; i < w * 3; i++ ) sums[at + i] = rows[up + i] + rows[at + i] + rows[down + i];
			}
			for ( int i = 0; i < p.Length; i++ ) {
				int v = p[i], result = unchecked((int)0xFF000000);
				for ( int c = 0; c < 3; c++ ) {
					int own = (v >> 8 * c) & 255;
					int value = (int)(own + amount * (own - sums[i * 3 + c] / 9f) + 0.5f);
					result |= (value < 0 ? 0 : value > 255 ? 255 : value) << 8 * c;
				}
				p[i] = result;
			}
		}

		/// <summary>
		/// The pixels of a bitmap as 32 bpp ARGB, row by row.
		/// </summary>
		internal static int[] ReadPixels(Bitmap bitmap) {
			int w = bitmap.Width, h = bitmap.Height;
			int[] pixels = new int[w * h];
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try {
				for ( int y = 0; y < h; y++ ) Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * w, w);
			} finally {
				bitmap.UnlockBits(data);
			}
			return pixels;
		}

		static Bitmap WritePixels(int[] pixels, int w, int h) {
			Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try {
				for ( int y = 0; y < h; y++ ) Marshal.Copy(pixels, y * w, data.Scan0 + y * data.Stride, w);
			} finally {
				bitmap.UnlockBits(data);
			}
			return bitmap;
		}
	}
}
