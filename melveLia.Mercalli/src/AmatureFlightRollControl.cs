using System;
using System.Drawing;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The camera's roll at the current frame: its horizon (orange) over the smoothed one (green), both scaled
	/// so that the clip's largest roll tilts them by 45°; the value is the roll in degrees.
	/// </summary>
	public class AmatureFlightRollControl : AmatureFlightControlBase
	{
		protected override string Title
		{
			get { return "Roll"; }
		}

		protected override string ValueText( DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			return String.Format( "{0:0.00}°", analysis.Path[ f ].RotZ * 180 / Math.PI );
		}

		protected override void DrawDial( Graphics g, Rectangle dial, DeshakeAnalysis analysis, DeshakeCorrection correction, int f )
		{
			float scale = (float)( Math.PI / 4 ) / Peak( analysis.FrameCount, i => analysis.Path[ i ].RotZ );
			float radius = Math.Min( dial.Width, dial.Height ) / 2f - 4;
			PointF c = new PointF( dial.Left + dial.Width / 2f, dial.Top + dial.Height / 2f );
			g.DrawEllipse( Pens.Gray, c.X - radius, c.Y - radius, 2 * radius, 2 * radius );
			Horizon( g, Color.LimeGreen, c, radius, correction.Smoothed[ f ].RotZ * scale );
			Horizon( g, Color.Orange, c, radius, analysis.Path[ f ].RotZ * scale );
		}

		static void Horizon( Graphics g, Color color, PointF c, float radius, float angle )
		{
			float dx = (float)Math.Cos( angle ) * radius, dy = (float)Math.Sin( angle ) * radius;
			using ( Pen pen = new Pen( color, 2 ) )
				g.DrawLine( pen, c.X - dx, c.Y - dy, c.X + dx, c.Y + dy );
		}
	}
}
