using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Base of the instruments: a title, a dial and a value (also its <c>Text</c>) for the current frame of the
	/// caret clip's analysis, redrawn when the media time or the settings change. Without analysis it is disabled
	/// and shows an empty dial. Every click, double clicks too, raises <c>Click</c>.
	/// </summary>
	[ ToolboxItem( false ) ]
	public abstract class AmatureFlightControlBase : Control, ISupportInitialize
	{
		bool Initialized = true;
		MercalliMediaServiceComponent mService;
		MediaPropertyComponent mProperty;
		const int Row = 14;

		protected AmatureFlightControlBase()
		{
			SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					  ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.StandardDoubleClick, false );
			Size = new Size( 100, 80 );
			Enabled = false;
		}

		/// <inheritdoc/>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				Service = null;
			base.Dispose( disposing );
		}

		/// <inheritdoc/>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <inheritdoc/>
		public void EndInit()
		{
			Initialized = true;
			ShowFrame();
		}

		/// <summary>
		/// The stabilisation service whose analysis is shown.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MercalliMediaServiceComponent ), "null" ) ]
		public MercalliMediaServiceComponent Service
		{
			get
			{
				return mService;
			}

			set
			{
				if ( mService == value )
					return;
				if ( mService != null )
				{
					mService.SettingsChanged -= new EventHandler( Changed );
					mService.ProcessingRenderEnabledChanged -= new EventHandler( Changed );
				}
				mService = value;
				if ( mService != null )
				{
					mService.SettingsChanged += new EventHandler( Changed );
					mService.ProcessingRenderEnabledChanged += new EventHandler( Changed );
				}
				ShowFrame();
			}
		}

		void Changed( object sender, EventArgs e )
		{
			ShowFrame();
		}

		/// <summary>
		/// Follows the service's media property, then shows the value of the current frame.
		/// </summary>
		void ShowFrame()
		{
			MediaPropertyComponent property = ( mService != null && ! IsDisposed ) ? mService.MediaProperty : null;
			if ( mProperty != property )
			{
				if ( mProperty != null )
					mProperty.MediaTimeChanged -= new EventHandler( Changed );
				mProperty = property;
				if ( mProperty != null )
					mProperty.MediaTimeChanged += new EventHandler( Changed );
			}
			if ( ! Initialized || DesignMode )
				return;
			DeshakeAnalysis analysis = ( mService != null ) ? mService.Analysis : null;
			// Enabled reads false while a parent is disabled (as during an export), so the analysis decides the text.
			Enabled = analysis != null;
			Text = ( analysis != null ) ? ValueText( analysis, mService.Correction, Frame ) : "";
			Invalidate();
		}

		/// <summary>
		/// The current frame's index in the analysis, kept inside it.
		/// </summary>
		int Frame
		{
			get
			{
				DeshakeAnalysis analysis = mService.Analysis;
				return Math.Max( 0, Math.Min( analysis.FrameCount - 1, mService.CurrentFrame - analysis.FirstFrame ) );
			}
		}

		/// <summary>
		/// The title above the dial.
		/// </summary>
		protected abstract string Title { get; }

		/// <summary>
		/// The value of frame <paramref name="f"/> as shown under the dial.
		/// </summary>
		protected abstract string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f );

		/// <summary>
		/// Draws the dial of frame <paramref name="f"/>, smoothed in <paramref name="g"/>.
		/// </summary>
		protected abstract void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f );

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle, dial = new Rectangle( r.Left + 2, r.Top + Row, r.Width - 4, r.Height - 2 * Row );
			Color text = Enabled ? ForeColor : SystemColors.GrayText;
			using ( Font font = new Font( Font.FontFamily, 7f ) )
			{
				TextRenderer.DrawText( g, Title, font, new Rectangle( r.Left, r.Top, r.Width, Row ), text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
				TextRenderer.DrawText( g, Text, font, new Rectangle( r.Left, dial.Bottom, r.Width, Row ), text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using ( Brush back = new SolidBrush( Color.FromArgb( 48, 48, 48 ) ) )
				g.FillRectangle( back, dial );
			g.DrawRectangle( Pens.Gray, dial );
			if ( Enabled && mService != null && mService.Analysis != null )
				DrawDial( g, dial, mService.Analysis, mService.Correction, Frame );
		}

		/// <summary>
		/// The largest magnitude of <paramref name="value"/> over the frames, never below a tenth.
		/// </summary>
		protected static float Peak( int frames, Func<int, float> value )
		{
			float peak = 0.1f;
			for ( int i = 0; i < frames; i++ )
				peak = Math.Max( peak, Math.Abs( value( i ) ) );
			return peak;
		}

		/// <summary>
		/// A needle from the bottom centre of the dial: <paramref name="share"/> 0 points left, 1 points right.
		/// </summary>
		protected static void DrawGauge( Graphics g, Rectangle dial, float share )
		{
			float radius = Math.Min( dial.Width / 2f, dial.Height ) - 6;
			PointF centre = new PointF( dial.Left + dial.Width / 2f, dial.Bottom - 3 );
			g.DrawArc( Pens.Gray, centre.X - radius, centre.Y - radius, 2 * radius, 2 * radius, 180, 180 );
			double angle = Math.PI * ( 1 - Math.Max( 0, Math.Min( 1, share ) ) );
			using ( Pen pen = new Pen( Color.Orange, 2 ) )
				g.DrawLine( pen, centre, new PointF( centre.X + (float)( radius * Math.Cos( angle ) ), centre.Y - (float)( radius * Math.Sin( angle ) ) ) );
		}
	}
}
