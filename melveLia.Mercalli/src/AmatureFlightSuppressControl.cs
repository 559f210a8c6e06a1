using System;
using System.Drawing;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The share of the camera's movement that the correction removes around the current frame (±3 frames):
	/// one less the path length of the smoothed path over that of the measured one.
	/// </summary>
	public class AmatureFlightSuppressControl : AmatureFlightControlBase
	{
		protected override string Title
		{
			get { return "Suppression"; }
		}

		static float Share( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			float measured = 0, smoothed = 0;
			for ( int i = Math.Max( 1, f - 3 ); i <= Math.Min( analysis.FrameCount - 1, f + 3 ); i++ )
			{
				measured += Step( analysis.Path, i );
				smoothed += Step( correction.Smoothed, i );
			}
			return ( measured > 0 ) ? Math.Max( 0, 1 - smoothed / measured ) : 0;
		}

		static float Step( DeshakeMotion[] path, int i )
		{
			float x = path[ i ].Dx - path[ i - 1 ].Dx, y = path[ i ].Dy - path[ i - 1 ].Dy;
			return (float)Math.Sqrt( x * x + y * y );
		}

		protected override string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			return String.Format( "{0:0} %", 100 * Share( analysis, correction, f ) );
		}

		protected override void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			DrawGauge( g, dial, Share( analysis, correction, f ) );
		}
	}
}
