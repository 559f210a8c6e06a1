/*
 * Turns a mouse drag across a widget into a 4x4 rotation. It lifts both drag endpoints onto a
 * virtual trackball surface and rotates about the axis perpendicular to them. The public overloads
 * only normalise input: pixel positions are mapped into the -1..+1 square with an optional
 * per-axis scale, and the radius defaults to 0.8. Every path ends in the private TrackMatrix core,
 * which calls Projektion2Sphere for each endpoint to get a Z height and then derives the axis and
 * angle from the two 3D points. No state is kept, so calls are independent and can come in any
 * order.
 */
namespace melveLia.Math3D {
	/// <summary>
	/// An virtual trackball shows when you left-button drag the x-axis, 
	/// the y-axis, or the z-axis of the axis widget. This class simulate 
	/// the directional transformation (rotation matrix) of an virtual 
	/// trackball widget, similar to what VirtualDub's 3D Pipeline Filter does.
	/// 
	/// Ref: http://www.opengl.org/wiki/Object_Mouse_Trackball
	/// </summary>
	public static class TrackballAxisSimulation {
		/// <summary>
		/// Get the rotation matrix, where the mouse button down and up postion are given in normalized coordinates.
		/// </summary>
		/// <param name="normOldLocation">Location of normalized mouse button down where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="normNewLocation">Location of normalized mouse button up where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="trackballRadius">The center of Normal Axis where (0,0) are the center of the viewport widget. If radius is 0.8, the three-axis has radius 0.8*W/2 and 0.8*H/2.</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		public static Matrix4 RotationMatrix(Point2D normOldLocation, Point2D normNewLocation, float trackballRadius) {
			// Normalised coordinates go straight to the core without being clamped to -1..+1, so
			// points outside that square still produce a result through the hyperbolic part of the
			// projection.
			return TrackMatrix(normOldLocation, normNewLocation, trackballRadius);
		}

		/// <summary>
		/// Get the rotation matrix, where the mouse button down and up postion are given in normalized coordinates.
		/// </summary>
		/// <param name="normOldLocation">Location of normalized mouse button down where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="normNewLocation">Location of normalized mouse button up where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		public static Matrix4 RotationMatrix(Point2D normOldLocation, Point2D normNewLocation) {
			// 0.8 is the same default radius that the pixel overloads use.
			return RotationMatrix(normOldLocation, normNewLocation, 0.8F);
		}

		/// <summary>
		/// Get the rotation matrix, where the mouse button down and up postion are given as optional scaled pixel coordinates.
		/// </summary>
		/// <param name="oldLocation">Pixel Location of mouse button down.</param>
		/// <param name="newLocation">Pixel Location of mouse button up.</param>
		/// <param name="size">The size of the widget viewport that user see. (i.e. the size of a editor panel)</param>
		/// <param name="scale">The scale of the widget. x = normalized Width, y = normalized Height.</param>
		/// <param name="trackballRadius">The center of Normal Axis where (0,0) are the center of the viewport widget. If radius is 0.8, the three-axis has radius 0.8*W/2 and 0.8*H/2.</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		public static Matrix4 TrackMatrix(System.Drawing.PointF oldLocation, System.Drawing.PointF newLocation, System.Drawing.SizeF size, System.Drawing.PointF scale, float trackballRadius) {
			// Each coordinate maps 0..Width onto -1..+1 and is then multiplied by scale. With
			// Width 200 and X 150, (300 - 200) / 200 gives 0.5. Y is not flipped, so the bottom
			// pixel row maps to +1. A zero width or height makes the division yield infinite or
			// NaN coordinates.
			return TrackMatrix(new Point2D(
									  scale.X * (2 * oldLocation.X - size.Width) / size.Width,
									  scale.Y * (2 * oldLocation.Y - size.Height) / size.Height),
							  new Point2D(
									  scale.X * (2 * newLocation.X - size.Width) / size.Width,
									  scale.Y * (2 * newLocation.Y - size.Height) / size.Height),
			                   trackballRadius
									  );
		}

		/// <summary>
		/// Get the rotation matrix, where the mouse button down and up postion are given as optional scaled pixel coordinates.
		/// </summary>
		/// <param name="oldLocation">Pixel Location of mouse button down.</param>
		/// <param name="newLocation">Pixel Location of mouse button up.</param>
		/// <param name="size">The size of the widget viewport that user see. (i.e. the size of a editor panel)</param>
		/// <param name="scale">The scale of the widget. x = normalized Width, y = normalized Height.</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		public static Matrix4 TrackMatrix(System.Drawing.PointF oldLocation, System.Drawing.PointF newLocation, System.Drawing.SizeF size, System.Drawing.PointF scale) {
			return TrackMatrix(oldLocation, newLocation, size, scale, 0.8F);
		}

		/// <summary>
		/// Get the rotation matrix. Room radius are assumed 1.0.
		/// </summary>
		/// <param name="oldLocation">Pixel Location of mouse button down.</param>
		/// <param name="newLocation">Pixel Location of mouse button up.</param>
		/// <param name="size">The size of the widget viewport that user see. (i.e. the size of a editor panel)</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		public static Matrix4 TrackMatrix(System.Drawing.PointF oldLocation, System.Drawing.PointF newLocation, System.Drawing.Size size) {
			// Size converts implicitly to SizeF, and a scale of (1,1) keeps the full -1..+1 range
			// on both axes.
			return TrackMatrix(oldLocation, newLocation, size, new System.Drawing.PointF(1.0F, 1.0F));
		}


		/// <summary>
		/// The core implementation of this simulation.
		/// </summary>
		/// <param name="normOldLocation">Location of normalized mouse button down where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="normNewLocation">Location of normalized mouse button up where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="trackballRadius">The center of Normal Axis where (0,0) are the center of the viewport widget. If radius is 0.8, the three-axis has radius 0.8*W/2 and 0.8*H/2.</param>
		/// <returns>The rotation matric that rotate axis widget.</returns>
		private static Matrix4 TrackMatrix(Point2D normOldLocation, Point2D normNewLocation, float trackballRadius) {
			// Equal endpoints would give a zero cross product and no usable axis, so a drag with
			// no movement returns the identity.
			if ( normOldLocation != normNewLocation ) {
				Point3D a = new Point3D(normOldLocation, Projektion2Sphere(normOldLocation, trackballRadius)); // the old mouse Location on the sphere.
				Point3D b = new Point3D(normNewLocation, Projektion2Sphere(normNewLocation, trackballRadius)); // the new mouse Location on the sphere.
				// Crossing a with b gives the axis that turns a towards b, so the point under the
				// mouse follows it.
				Point3D crossXY = Point3D.Cross(a, b);
				// For two points on a sphere of radius r, the chord between them equals 2r times
				// the sine of half the angle between them, so this value is that half-angle sine.
				// Example with r 0.8, a (0,0,0.8) and b (0.8,0,0): the chord is 1.131, and
				// dividing by 1.6 gives 0.707.
				float angle = Point3D.Distance(b, a) / (2.0F * trackballRadius); // sin(angle)
				// Min clamps the value to 1 because points lifted onto the hyperbolic part are not
				// on the sphere, and their chord can exceed 2r; Asin would otherwise return NaN.
				// Continuing the example, Asin(0.707) is pi/4, which doubles to pi/2, a quarter
				// turn.
				angle = (float)(2.0 * System.Math.Asin(System.Math.Min(1.0, angle)));
				return Matrix4.RotationMatrix(angle, crossXY);
			}
			else {
				return Matrix4.Identity;
			}
		}

		/// <summary>
		/// The implementation of this simulation.
		/// </summary>
		/// <param name="normLocation">Location of normalized mouse where the valid range are (-1,-1) ~ (+1,+1).</param>
		/// <param name="trackballRadius">The center of Normal Axis where (0,0) are the center of the viewport widget. If radius is 0.8, the three-axis has radius 0.8*W/2 and 0.8*H/2.</param>
		/// <returns>The Z coordinate ( = X coordinate on axis tool)</returns>
		private static float Projektion2Sphere(Point2D normLocation, float trackballRadius) {
			// Distance of the point from the viewport centre, in normalised units.
			double lengthFromCenter = System.Math.Sqrt(normLocation.X * normLocation.X + normLocation.Y * normLocation.Y);
			// The threshold is the radius divided by the square root of two, the same value as
			// midTrack below. Inside it the point is lifted onto the sphere; outside it, onto a
			// hyperbola that keeps the height positive and decreasing far from the centre.
			if ( lengthFromCenter < (trackballRadius * 1.4142135623730951 / 2.0) ) {
				// Sphere height sqrt(r² - d²); with r 0.8 and d 0 this is 0.8, the top of the
				// ball.
				return (float)(System.Math.Sqrt(trackballRadius * trackballRadius - lengthFromCenter * lengthFromCenter));
			}
			else {
				double midTrack = ( trackballRadius / System.Math.Sqrt(2.0) );
				// midTrack² / d meets the sphere height exactly at the threshold: with r 0.8, both
				// formulas give about 0.566 at d 0.566. A centred point only reaches this branch
				// when the radius is zero or below, and then it divides by zero.
				return (float)(midTrack * midTrack / lengthFromCenter);
			}
		}
	}
}
