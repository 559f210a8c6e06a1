using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.UI.Controls;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Base of the option controls with a slider: a header row with a chart button at its right, below it the
	/// slider of <see cref="SliderOption"/> with the value at its right. Dragging the slider writes the rounded value.
	/// </summary>
	[ ToolboxItem( false ) ]
	public abstract class OptionSliderControlBase : OptionControlBase
	{
		/// <summary>
		/// The slider; its <c>BackColor</c> is the slider's background.
		/// </summary>
		protected readonly ValueSliderControl Slider = new ValueSliderControl();
		readonly Button mChart = new Button();
		const int HeaderHeight = 20, ValueWidth = 36;

		/// <summary>
		/// Builds the header's chart button (hidden until <see cref="OpenCharVisible"/>) and the slider.
		/// </summary>
		protected OptionSliderControlBase()
		{
			SetStyle( ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );
			Bitmap glyph = new Bitmap( 14, 10 );
			using ( Graphics g = Graphics.FromImage( glyph ) )
				g.DrawLines( Pens.White, new Point[] { new Point( 0, 8 ), new Point( 4, 3 ), new Point( 7, 6 ), new Point( 13, 0 ) } );
			mChart.Image = glyph;
			mChart.FlatStyle = FlatStyle.Flat;
			mChart.FlatAppearance.BorderSize = 0;
			mChart.TabStop = false;
			mChart.Size = new Size( 18, 16 );
			mChart.Visible = false;
			mChart.Click += delegate { if ( OpenChart != null ) OpenChart( this, EventArgs.Empty ); };
			Slider.BackColor = Color.Transparent;
			Slider.ValueChanged += delegate { WriteOption( SliderOption, Math.Round( (double)Slider.Value ) ); Invalidate(); };
			Controls.Add( mChart );
			Controls.Add( Slider );
		}

		/// <summary>
		/// Raised when the chart button is clicked: the application shows the chart of this option.
		/// </summary>
		public event EventHandler OpenChart;

		/// <summary>
		/// Shows the chart button.
		/// </summary>
		[ DefaultValue( false ) ]
		public bool OpenCharVisible
		{
			get { return mChart.Visible; }
			set { mChart.Visible = value; }
		}

		/// <summary>
		/// The chart button (for its tooltip).
		/// </summary>
		[ Browsable( false ) ]
		public Control OpenChartControl
		{
			get { return mChart; }
		}

		/// <summary>
		/// The option the slider shows and writes.
		/// </summary>
		protected abstract SettingsOption SliderOption { get; }

		/// <summary>
		/// The colour of the value.
		/// </summary>
		protected virtual Color ValueColor
		{
			get { return ForeColor; }
		}

		/// <summary>
		/// Room under the header for the slider.
		/// </summary>
		protected Rectangle SliderRow
		{
			get
			{
				Rectangle r = DisplayRectangle;
				return new Rectangle( r.Left, r.Top + HeaderHeight, r.Width, r.Height - HeaderHeight );
			}
		}

		/// <summary>
		/// The header row; the chart button sits at its right.
		/// </summary>
		protected Rectangle HeaderRow
		{
			get
			{
				Rectangle r = DisplayRectangle;
				return new Rectangle( r.Left, r.Top, r.Width - ( mChart.Visible ? mChart.Width : 0 ), HeaderHeight );
			}
		}

		/// <summary>
		/// Sets the slider's range and value from the service.
		/// </summary>
		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			double min, max;
			service.GetOptionRange( SliderOption, out min, out max );
			Slider.Minimum = (decimal)min;
			Slider.Maximum = (decimal)max;
			Slider.Value = (decimal)service.GetOption( SliderOption );
			Invalidate();
		}

		/// <inheritdoc/>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			Rectangle r = DisplayRectangle, row = SliderRow;
			mChart.Location = new Point( r.Right - mChart.Width, r.Top + ( HeaderHeight - mChart.Height ) / 2 );
			int height = Math.Min( row.Height, 24 );
			Slider.Bounds = new Rectangle( row.Left, row.Top + ( row.Height - height ) / 2, Math.Max( 1, row.Width - ValueWidth ), height );
		}

		/// <summary>
		/// Paints the value right of the slider.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Rectangle value = new Rectangle( Slider.Right, Slider.Top, ValueWidth, Slider.Height );
			TextRenderer.DrawText( e.Graphics, Slider.Value.ToString( "0", CultureInfo.InvariantCulture ), Font, value, Enabled ? ValueColor : SystemColors.GrayText,
								   TextFormatFlags.Right | TextFormatFlags.VerticalCenter );
		}
	}
}
