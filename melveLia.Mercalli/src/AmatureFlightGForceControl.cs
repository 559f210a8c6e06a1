using System;
using System.Drawing;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The acceleration of the camera path at the current frame (pixels per frame²), as a needle that reaches the
	/// right end at the clip's largest acceleration.
	/// </summary>
	public class AmatureFlightGForceControl : AmatureFlightControlBase
	{
		protected override string Title
		{
			get { return "G-Force"; }
		}

		static float Acceleration( DeshakeAnalysis analysis, int f )
		{
			DeshakeMotion[] p = analysis.Path;
			DeshakeMotion before = p[ Math.Max( 0, f - 1 ) ], after = p[ Math.Min( p.Length - 1, f + 1 ) ];
			float x = after.Dx - 2 * p[ f ].Dx + before.Dx, y = after.Dy - 2 * p[ f ].Dy + before.Dy;
			return (float)Math.Sqrt( x * x + y * y );
		}

		protected override string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			return String.Format( "{0:0.0} px/f²", Acceleration( analysis, f ) );
		}

		protected override void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			DrawGauge( g, dial, Acceleration( analysis, f ) / Peak( analysis.FrameCount, i => Acceleration( analysis, i ) ) );
		}
	}
}
