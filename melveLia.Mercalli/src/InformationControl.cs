/*
 * Paints a table of names and values describing the caret clip, read from a
 * MercalliMediaServiceComponent. Bind attaches Service_Changed to the service's text and state
 * events. Each event re-evaluates Enabled, repaints and, with AutoSize, lays out the parent again.
 * Rows builds the current table as a flat array, and DrawRows both measures it for
 * GetPreferredSize and paints it in OnPaint, so the size asked for matches what is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The facts of the caret clip in rows of name and value: format, rate, field order, duration, cut range,
	/// the analysed frames and, once analysed, the zoom that hides the border and (when
	/// <see cref="AnalyzeTimeVisible"/>) how long the analysis took. Disabled without a clip.
	/// </summary>
	public class InformationControl : Control, ISupportInitialize
	{
		private MercalliMediaServiceComponent mService;
		/// <summary>
		/// mInitialized is true outside designer initialisation, so a Service set in code binds at
		/// once. mBound records whether the handlers are attached, so Bind adds or removes them
		/// only once.
		/// </summary>
		private bool mInitialized = true, mBound, mAnalyzeTimeVisible = true;

		public InformationControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Enabled = false;
		}

		void ISupportInitialize.BeginInit()
		{
			mInitialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			mInitialized = true;
			Bind(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Bind(false);
			base.Dispose(disposing);
		}

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				// Unbinds before replacing mService, so the handlers are removed from the same
				// instance they were added to.
				Bind(false);
				mService = value;
				if (mInitialized)
					Bind(true);
			}
		}

		/// <summary>
		/// Shows the row of the analysis time.
		/// </summary>
		[DefaultValue(typeof(bool), "true")]
		public bool AnalyzeTimeVisible
		{
			get { return mAnalyzeTimeVisible; }
			set { mAnalyzeTimeVisible = value; Service_Changed(this, EventArgs.Empty); }
		}

		private void Bind(bool on)
		{
			// Returns without a service or when already in the wanted state, so the handlers are
			// never added twice.
			if (mService == null || mBound == on)
				return;
			mBound = on;
			EventHandler h = Service_Changed;
			MercalliMediaServiceComponent s = mService;
			if (on)
			{
				s.VideoFormatTextChanged += h; s.VideoRateTextChanged += h; s.FieldOrderTextChanged += h; s.MediaDurationTextChanged += h;
				s.CutInOutTextChanged += h; s.CutInOutDurationTextChanged += h; s.RequiredViewScaleTextChanged += h;
				s.ProcessingEnabledChanged += h; s.ProcessingRenderEnabledChanged += h; s.AnalyzingChanged += h;
			}
			else
			{
				s.VideoFormatTextChanged -= h; s.VideoRateTextChanged -= h; s.FieldOrderTextChanged -= h; s.MediaDurationTextChanged -= h;
				s.CutInOutTextChanged -= h; s.CutInOutDurationTextChanged -= h; s.RequiredViewScaleTextChanged -= h;
				s.ProcessingEnabledChanged -= h; s.ProcessingRenderEnabledChanged -= h; s.AnalyzingChanged -= h;
			}
			Service_Changed(this, EventArgs.Empty);
		}

		private void Service_Changed(object sender, EventArgs e)
		{
			// mBound is tested first, so mService is read only while bound, and it cannot be null
			// then.
			Enabled = mBound && mService.ProcessingEnabled;
			Invalidate();
			// The number of rows and their widths may have changed, so an auto-sized control asks
			// its parent to lay out again.
			if (AutoSize && Parent != null)
				Parent.PerformLayout();
		}

		/// <summary>
		/// Name and value of each row, in turn.
		/// </summary>
		private string[] Rows
		{
			get
			{
				// Unbound, or no online clip: a single row.
				if (!mBound || !mService.ProcessingEnabled)
					return new[] { "Video:", "none" };
				MercalliMediaServiceComponent s = mService;
				DeshakeAnalysis analysis = s.Analysis;
				// For example, FirstFrame 10 and FrameCount 50 give "10 to 59 (50)".
				string analysed = (analysis == null) ? "none" :
								  String.Format("{0} to {1} ({2})", analysis.FirstFrame, analysis.FirstFrame + analysis.FrameCount - 1, analysis.FrameCount);
				string[] rows = { "Video:", s.VideoFormatText, "Frame rate:", s.VideoRateText, "Fields:", s.FieldOrderText,
								  "Duration:", s.MediaDurationText, "Range:", s.CutInTimeText + " to " + s.CutOutTimeText, "Range length:", s.CutInOutDurationText,
								  "Analysed frames:", analysed, "Required zoom:", s.RequiredViewScaleText,
								  "Analysis time:", String.Format("{0:0.00} {1}", s.AnalyzeTime.TotalSeconds, s.SecondUnitText) };
				// The last two pairs are the required zoom and the analysis time. Without an
				// analysis both are dropped (18 entries become 14, which is 7 rows). With an
				// analysis but the time hidden, only the last pair is dropped (8 rows).
				Array.Resize(ref rows, rows.Length - ((analysis == null) ? 4 : mAnalyzeTimeVisible ? 0 : 2));
				return rows;
			}
		}

		/// <summary>
		/// Draws rows of name and value inside the control's padding (measures only without a graphics).
		/// </summary>
		/// <returns>The size the rows take, padding included.</returns>
		internal static Size DrawRows(Control control, string[] rows, Graphics g)
		{
			Font font = control.Font;
			int nameWidth = 0, valueWidth = 0, line = font.Height + 4;
			// This first pass finds the widest name and the widest value, so all values start in
			// one column. rows holds pairs of name and value, so its length must be even.
			for (int i = 0; i < rows.Length; i += 2)
			{
				nameWidth = Math.Max(nameWidth, TextRenderer.MeasureText(rows[i], font).Width);
				valueWidth = Math.Max(valueWidth, TextRenderer.MeasureText(rows[i + 1], font).Width);
			}
			Padding padding = control.Padding;
			// With a null graphics this loop is skipped and only the size is returned.
			for (int i = 0; g != null && i < rows.Length; i += 2)
			{
				int y = padding.Top + i / 2 * line;
				TextRenderer.DrawText(g, rows[i], font, new Point(padding.Left, y), SystemColors.GrayText);
				TextRenderer.DrawText(g, rows[i + 1], font, new Point(padding.Left + nameWidth + 6, y), control.Enabled ? control.ForeColor : SystemColors.GrayText);
			}
			// For example, 8 rows with a 13-pixel font take 8 * 17 = 136 pixels, plus the vertical
			// padding.
			return new Size(padding.Horizontal + nameWidth + 6 + valueWidth, padding.Vertical + rows.Length / 2 * line);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return DrawRows(this, Rows, null);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawRows(this, Rows, e.Graphics);
		}
	}
}
