using System;
using System.ComponentModel;
using System.Drawing;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A point on a cross for the current frame and a trail of the frames before it. <see cref="Mode"/> 0: the frame's
	/// translation against the one before; 1: its tilt, the camera path's deviation from the smoothed path. The cross
	/// reaches the clip's largest value; the value is X / Y in pixels.
	/// </summary>
	public class AmatureFlightPlaneControl : AmatureFlightControlBase
	{
		int mMode;

		/// <summary>
		/// 0 translation, 1 tilt X/Y.
		/// </summary>
		[ DefaultValue( 0 ) ]
		public int Mode
		{
			get { return mMode; }
			set { mMode = value; Invalidate(); }
		}

		protected override string Title
		{
			get { return ( mMode == 1 ) ? "Tilt X/Y" : "Translation"; }
		}

		PointF Value( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			if ( mMode == 1 )
				return new PointF( analysis.Path[ f ].Dx - correction.Smoothed[ f ].Dx, analysis.Path[ f ].Dy - correction.Smoothed[ f ].Dy );
			return new PointF( analysis.Motion[ f ].Dx, analysis.Motion[ f ].Dy );
		}

		protected override string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			PointF v = Value( analysis, correction, f );
			return String.Format( "{0:0.0} / {1:0.0} px", v.X, v.Y );
		}

		protected override void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			float peak = Peak( analysis.FrameCount, i => Math.Max( Math.Abs( Value( analysis, correction, i ).X ), Math.Abs( Value( analysis, correction, i ).Y ) ) );
			float reach = Math.Min( dial.Width, dial.Height ) / 2f - 4;
			PointF c = new PointF( dial.Left + dial.Width / 2f, dial.Top + dial.Height / 2f );
			g.DrawLine( Pens.Gray, c.X - reach, c.Y, c.X + reach, c.Y );
			g.DrawLine( Pens.Gray, c.X, c.Y - reach, c.X, c.Y + reach );
			PointF last = PointF.Empty;
			for ( int i = Math.Max( 0, f - 8 ); i <= f; i++ )
			{
				PointF v = Value( analysis, correction, i ), p = new PointF( c.X + v.X / peak * reach, c.Y + v.Y / peak * reach );
				if ( i > Math.Max( 0, f - 8 ) )
					g.DrawLine( Pens.SteelBlue, last, p );
				last = p;
			}
			g.FillEllipse( Brushes.Orange, last.X - 3, last.Y - 3, 6, 6 );
		}
	}
}
