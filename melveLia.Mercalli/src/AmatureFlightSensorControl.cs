using System;
using System.ComponentModel;
using System.Drawing;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The sensor. <see cref="Mode"/> 0: the rolling-shutter skew of the current frame as a slanted frame; 1: the skew
	/// map, bars of the skew of the frames around it; 2: vibration, bars of the fast jitter (the path less its mean
	/// over ±2 frames) around it. Each scales to the clip's largest value; the value is in pixels.
	/// </summary>
	public class AmatureFlightSensorControl : AmatureFlightControlBase
	{
		int mMode;

		/// <summary>
		/// 0 rolling-shutter skew, 1 skew map, 2 vibration.
		/// </summary>
		[ DefaultValue( 0 ) ]
		public int Mode
		{
			get { return mMode; }
			set { mMode = value; Invalidate(); }
		}

		protected override string Title
		{
			get { return ( mMode == 2 ) ? "Vibration" : ( mMode == 1 ) ? "CMOS Map" : "Rolling Shutter"; }
		}

		float Value( DeshakeAnalysis analysis, int f )
		{
			if ( mMode != 2 )
				return analysis.Motion[ f ].Skew;
			float x = 0, y = 0;
			int from = Math.Max( 0, f - 2 ), to = Math.Min( analysis.FrameCount - 1, f + 2 );
			for ( int i = from; i <= to; i++ )
			{
				x += analysis.Path[ i ].Dx;
				y += analysis.Path[ i ].Dy;
			}
			x = analysis.Path[ f ].Dx - x / ( to - from + 1 );
			y = analysis.Path[ f ].Dy - y / ( to - from + 1 );
			return (float)Math.Sqrt( x * x + y * y );
		}

		protected override string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			return ( mMode != 2 && ! analysis.SkewMeasured ) ? "not measured" : String.Format( "{0:0.0} px", Value( analysis, f ) );
		}

		protected override void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			float peak = Peak( analysis.FrameCount, i => Value( analysis, i ) );
			float half = dial.Height / 2f - 4, middle = dial.Top + dial.Height / 2f;
			if ( mMode == 0 )
			{
				float skew = Value( analysis, f ) / peak * dial.Width / 4, w = dial.Width / 3f, x = dial.Left + dial.Width / 2f - w / 2;
				PointF[] frame = { new PointF( x - skew / 2, middle - half ), new PointF( x + w - skew / 2, middle - half ),
								   new PointF( x + w + skew / 2, middle + half ), new PointF( x + skew / 2, middle + half ) };
				g.DrawPolygon( Pens.Orange, frame );
				return;
			}
			float bar = dial.Width / 25f;
			for ( int k = -12; k <= 12; k++ )
			{
				int i = f + k;
				if ( i < 0 || i >= analysis.FrameCount )
					continue;
				float h = Value( analysis, i ) / peak * half;
				RectangleF r = new RectangleF( dial.Left + ( k + 12 ) * bar + 0.5f, ( mMode == 2 ) ? middle + half - 2 * Math.Abs( h ) : Math.Min( middle, middle - h ), bar - 1, ( mMode == 2 ) ? 2 * Math.Abs( h ) : Math.Abs( h ) );
				g.FillRectangle( ( k == 0 ) ? Brushes.Orange : Brushes.SteelBlue, r );
			}
		}
	}
}
