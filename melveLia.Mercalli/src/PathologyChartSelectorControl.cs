/*
 * Draws a column of seven labelled buttons, one row each, and maps a left click to a row index,
 * which becomes the chart type of the linked chart. The button whose index equals that chart's
 * current type is drawn lit, and the column repaints on every chart change. Enabled follows the
 * service's ProcessingRenderEnabled only while the handler is bound, and binding waits for
 * EndInit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A column of buttons beside the chart, one per <see cref="PathologyChartType"/>: a click shows that
	/// series in <see cref="ChartControl"/>; the button of the series shown is lit. Disabled until the caret
	/// clip is analysed.
	/// </summary>
	public class PathologyChartSelectorControl : Control, ISupportInitialize
	{
		/// <summary>
		/// Index i of a label is cast to PathologyChartType both when painting and when clicking,
		/// so this order must follow the enum's numeric values.
		/// </summary>
		private static readonly string[] Names = { "Shake", "Roll", "Path", "Scale", "Pan", "RS", "Zoom" };
		private const int ButtonHeight = 16;
		private MercalliMediaServiceComponent mService;
		private PathologyChartControl mChartControl;
		/// <summary>
		/// mBound records whether the handler is attached, so Bind adds or removes it at most once.
		/// </summary>
		private bool mInitialized = true, mBound;

		public PathologyChartSelectorControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			ForeColor = Color.Silver;
			Font = new Font(SystemFonts.DefaultFont.FontFamily, 7f);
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
			{
				Bind(false);
				ChartControl = null;
			}
			base.Dispose(disposing);
		}

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				// Detaching from the old service first stops it from calling back; during designer
				// init the new one is bound only in EndInit.
				Bind(false);
				mService = value;
				if (mInitialized)
					Bind(true);
			}
		}

		/// <summary>
		/// The chart whose series the buttons choose.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(PathologyChartControl), "null")]
		public PathologyChartControl ChartControl
		{
			get { return mChartControl; }
			set
			{
				if (mChartControl != null)
					mChartControl.ChartChanged -= ChartControl_ChartChanged;
				mChartControl = value;
				if (mChartControl != null)
					mChartControl.ChartChanged += ChartControl_ChartChanged;
				Invalidate();
			}
		}

		private void Bind(bool on)
		{
			// Returns when already in the wanted state, so repeated calls never add the handler
			// twice.
			if (mService == null || mBound == on)
				return;
			mBound = on;
			if (on)
				mService.ProcessingRenderEnabledChanged += Service_Changed;
			else
				mService.ProcessingRenderEnabledChanged -= Service_Changed;
			// Refreshes Enabled at once; after unbinding mBound is false, so the control disables.
			Service_Changed(this, EventArgs.Empty);
		}

		private void Service_Changed(object sender, EventArgs e)
		{
			// When unbound, && stops before mService is read.
			Enabled = mBound && mService.ProcessingRenderEnabled;
		}

		private void ChartControl_ChartChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			// One 16-pixel row per name plus a 2-pixel margin: 7 * 16 + 2 = 114.
			return new Size(41, Names.Length * ButtonHeight + 2);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			for (int i = 0; i < Names.Length; i++)
			{
				// Row i starts at y = 1 + 16i and is 14 high, leaving a gap between buttons.
				Rectangle button = new Rectangle(1, 1 + i * ButtonHeight, Width - 3, ButtonHeight - 2);
				bool lit = Enabled && mChartControl != null && (int)mChartControl.Chart == i;
				using (Brush back = new SolidBrush(lit ? Color.FromArgb(96, 96, 96) : Color.FromArgb(48, 48, 48)))
					g.FillRectangle(back, button);
				g.DrawRectangle(lit ? Pens.Silver : Pens.DimGray, button);
				TextRenderer.DrawText(g, Names[i], Font, button, Enabled ? (lit ? Color.White : ForeColor) : Color.Gray,
									  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// For y = 33, (33 - 1) / 16 = 2 selects "Path"; y = 0 gives 0 because integer division
			// truncates toward zero.
			int i = (e.Y - 1) / ButtonHeight;
			if (mChartControl != null && e.Button == MouseButtons.Left && i >= 0 && i < Names.Length)
				mChartControl.Chart = (PathologyChartType)i;
		}
	}
}
