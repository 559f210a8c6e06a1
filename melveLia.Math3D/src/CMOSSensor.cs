/*
 * Models where a 3D point lands on a rolling-shutter sensor while the camera moves during readout.
 * Each sensor row is read at a different moment, so the row a point falls on depends on how far
 * the motion has advanced, and that in turn depends on the row. RollingShutterModelDistortion
 * resolves this loop by iteration. It asks a MatrixAtTime delegate for the motion at a guessed
 * time, projects the point, turns the resulting row into a new time, and repeats until guess and
 * result agree. RollingShutterMatrixAtTime supplies the default motion from a translation, a
 * rotation and a pivot, and the array, matrix and frustum overloads only fan out or unpack
 * arguments. RollingShutterModelDistortionTimeAtTime performs one step of the same projection for
 * a time the caller chooses.
 */
using System;

namespace melveLia.Math3D {

	/// <summary>
	/// The distortion caused by a Rolling Shutter and a moving camera.
	/// </summary>
	public static class CmosSensor {

		/// <summary>
		/// The Result of CalculateRollingShutterDistortion.
		/// </summary>
		public class RsDistortion {
			/// <summary>
			/// The line latency lies within the exposure of the frame.
			/// </summary>
			public bool Valid;
			/// <summary>
			/// The model point after modelToWorldMatrix, or the model point itself when that matrix
			/// is null.
			/// </summary>
			public Point3D WorldPoint;

			/// <summary>
			/// After applied the velocity matrix.
			/// </summary>
			public Point3D VirtualWorldPoint;
			/// <summary>
			/// VirtualWorldPoint scaled along its ray from the origin onto the plane z =
			/// sensorPlaneZ.
			/// </summary>
			public Point3D SensorPoint;

			/// <summary>
			/// The time difference between the start and the end of the exposure of the frame.
			/// </summary>
			public float LineLatency;

			/// <summary>
			/// Velocity Matrix at the sensor point.
			/// </summary>
			public Matrix4 VelocityMatrix;
		}

		/// <summary>
		/// Calculates the velocity matrix at a given time.
		/// </summary>
		/// <param name="time">The time between the start and the end of the exposure.</param>
		/// <returns>The velocity matrix at specific time.</returns>
		public delegate Matrix4 MatrixAtTime(float time);

		
		/// <summary>
		/// Calculate the time difference between matrix time-lapse and current frame.
		/// </summary>
		/// <param name="rsd">The result data of RSD.</param>
		/// <param name="time"> The time difference between matrix time-lapse and current frame.</param>
		/// <param name="modelToWorldMatrix"> The first transform matrix to go through while calculating camera distortion.</param>
		/// <param name="worldToSensorMatrix"> The second transform matrix to go through while calculating camera distortion.</param>
		/// <param name="sensorPlaneZ"> The z value of the sensor plane.</param>
		/// <param name="sensorPlaneTop"> The y value of the top border of the sensor plane.</param>
		/// <param name="sensorPlaneBottom">The y value of the bottom border of the sensor plane.</param>
		/// <param name="sensorSpeed"> The factor of how slow the sensor read pixels.</param>
		/// <param name="modelPoint"> The 3D point with no transformation.</param>
		/// <param name="velocityTranslation">The sum of the velocity translation from the start of frames to the end of frames.</param>
		/// <param name="velocityRotation">The sum of the velocity rotation from the start of frames to the end of frames.</param>
		/// <param name="velocityAnchor">The anchor, or a (0, 0, 0) point as a reference in calculating rotation.</param>
		/// <returns> The y value that the 3D Point on the sensor. This value could be used to calculate the time difference between the velocity and the distortion.</returns>
		public static float RollingShutterModelDistortionTimeAtTime(
										RsDistortion rsd,
										float time,
										Matrix4 modelToWorldMatrix,
										Matrix4 worldToSensorMatrix,
										float sensorPlaneZ,
										float sensorPlaneTop, float sensorPlaneBottom,
										float sensorSpeed,
										Point3D modelPoint,
										Point3D velocityTranslation,
										Quaternion velocityRotation,
										Point3D velocityAnchor) {
			// A null matrix means no transform, here and for worldToSensorMatrix below. This
			// method writes WorldPoint, VirtualWorldPoint and SensorPoint into rsd but leaves
			// LineLatency, Valid and VelocityMatrix untouched.
			if ( modelToWorldMatrix != null ) {
				rsd.WorldPoint = modelToWorldMatrix * modelPoint;
			}
			else {
				rsd.WorldPoint = modelPoint;
			}

			Matrix4 fm;
			// Time 0 means no motion yet, so the identity is used. Unlike
			// RollingShutterMatrixAtTime, other times are not clamped here, so factor may exceed 1
			// or drop below 0.
			if ( time == 0.0F ) {
				fm = Matrix4.Identity;
			}
			else {
				float factor = time / sensorSpeed;

				// Motion scales linearly with factor: the rotation and the translation are both
				// multiplied by it. The prepended -velocityAnchor and appended +velocityAnchor
				// translations make the rotation pivot around velocityAnchor instead of the
				// origin.
				fm = (velocityRotation * factor).ToRotationMatrix4();
				fm.Translate(velocityTranslation * factor, Matrix4Order.Append);
				fm.Translate(velocityAnchor, Matrix4Order.Append);
				fm.Translate(-velocityAnchor, Matrix4Order.Prepend);
			}
			if ( worldToSensorMatrix != null ) {
				// The sensor transform is appended after the motion, so the motion is expressed in
				// world space.
				fm.Multiply(worldToSensorMatrix, Matrix4Order.Append);
			}

			rsd.VirtualWorldPoint = fm * rsd.WorldPoint;
			// Perspective division: scaling by sensorPlaneZ / Z puts the point on the sensor
			// plane. A point with Z 0 gives infinite coordinates.
			rsd.SensorPoint = rsd.VirtualWorldPoint * (sensorPlaneZ / rsd.VirtualWorldPoint.Z);
			// Normalised row, 0 at sensorPlaneTop and 1 at sensorPlaneBottom; with top -1, bottom
			// 1 and Y 0 the result is 0.5. This row doubles as the readout time, which the caller
			// can compare with the time it passed in.
			return (rsd.SensorPoint.Y - sensorPlaneTop) / (sensorPlaneBottom - sensorPlaneTop);
		}

		/// <summary>
		/// Calculate the Rolling Shutter Distortion based on Newton Method
		/// </summary>
		/// <remarks>
		/// Why we choose Newton method: 
		/// Because new vector can be easily calculated from the arguments is either way, as a general case plausible solution.
		/// </remarks>
		/// <param name="modelToWorldMatrix">
		/// The first transform matrix to go through while calculating camera distortion.
		/// </param>
		/// <param name="worldToSensorMatrix">The second transform matrix to go through while calculating camera distortion.</param>
		/// <param name="sensorPlaneZ">The z value of the sensor plane.</param>
		/// <param name="sensorPlaneTop">The y value of the top border of the sensor plane.</param>
		/// <param name="sensorPlaneBottom">The y value of the bottom border of the sensor plane.</param>
		/// <param name="sensorSpeed">The factor of how slow the sensor read pixels.</param>
		/// <param name="modelPoint">The 3D point with no transformation.</param>
		/// <param name="velocityTranslation">The sum of the velocity translation from the start of frames to the end of frames.</param>
		/// <param name="velocityRotation">The sum of the velocity rotation from the start of frames to the end of frames.</param>
		/// <param name="velocityAnchor">The anchor, or a (0, 0, 0) point as a reference in calculating rotation.</param>
		/// <returns>
		/// A RollingShutterDistortionResult.
		/// </returns>
		public static RsDistortion RollingShutterModelDistortion(Matrix4 modelToWorldMatrix,
											  Matrix4 worldToSensorMatrix,
											  float sensorPlaneZ,
											  float sensorPlaneTop,
											  float sensorPlaneBottom,
											  float sensorSpeed,
											  Point3D modelPoint,
											  Point3D velocityTranslation, Quaternion velocityRotation, Point3D velocityAnchor) {
			// Wraps the motion parameters in a RollingShutterMatrixAtTime so that the delegate
			// overload can evaluate the motion at any time it tries.
			RollingShutterMatrixAtTime motion = new RollingShutterMatrixAtTime(velocityTranslation, velocityRotation, velocityAnchor, sensorSpeed);
			return RollingShutterModelDistortion(motion.MatrixAtTime, modelToWorldMatrix, worldToSensorMatrix, sensorPlaneZ, sensorPlaneTop, sensorPlaneBottom, modelPoint);
		}

		/// <summary>
		/// Calculate the Rolling Shutter Distortion based on Newton Method
		/// </summary>
		/// <remarks>
		/// Why we choose Newton method: 
		/// Because new vector can be easily calculated from the arguments is either way, as a general case plausible solution.
		/// </remarks>
		/// <param name="matrixAtTime">
		/// The method to calculate the matrix at a given time.
		/// <seealso cref="RollingShutterMatrixAtTime"/>
		/// </param>
		/// <param name="modelToWorldMatrix">
		/// The first transform matrix to go through while calculating camera distortion.
		/// </param>
		/// <param name="worldToSensorMatrix">The second transform matrix to go through while calculating camera distortion.</param>
		/// <param name="sensorPlaneZ">The z value of the sensor plane.</param>
		/// <param name="sensorPlaneTop">The y value of the top border of the sensor plane.</param>
		/// <param name="sensorPlaneBottom">The y value of the bottom border of the sensor plane.</param>
		/// <param name="modelPoint">The 3D point with no transformation.</param>
		/// <returns>
		/// A RollingShutterDistortionResult.
		/// </returns>
		public static RsDistortion RollingShutterModelDistortion(MatrixAtTime matrixAtTime,
											  Matrix4 modelToWorldMatrix,
											  Matrix4 worldToSensorMatrix,
											  float sensorPlaneZ,
											  float sensorPlaneTop,
											  float sensorPlaneBottom,
											  Point3D modelPoint) {

			RsDistortion rsd = new RsDistortion();
			// The search starts at time 0, the first row read.
			float time = 0;
			if ( modelToWorldMatrix != null ) {
				rsd.WorldPoint = modelToWorldMatrix * modelPoint;
			}
			else {
				rsd.WorldPoint = modelPoint;
			}


			int iterCount = 0;
			// Fixed-point search: each pass projects the point with the motion at the guessed
			// time, converts the landing row to ansTime, and stops when the guess reproduces
			// itself within 1e-7.
			while ( true ) {

				Matrix4 fm = matrixAtTime(time);
				if ( worldToSensorMatrix != null ) {
					fm.Multiply(worldToSensorMatrix, Matrix4Order.Append);
				}

				Point3D resultWorldPoint = fm * rsd.WorldPoint;
				// Same perspective division as in the per-time method; a point with Z 0 gives
				// infinite values.
				resultWorldPoint *= sensorPlaneZ / resultWorldPoint.Z;

				float ansTime = (resultWorldPoint.Y - sensorPlaneTop) / (sensorPlaneBottom - sensorPlaneTop);


				if ( Math.Abs(time - ansTime) <= 0.0000001F ) {
					break;
				}
				else {
					// The first three passes jump straight to ansTime; later passes move only 60%
					// of the way, which damps oscillation when successive guesses overshoot.
					// Example: time 0.42 with ansTime 0.43 gives a new time of 0.426.
					if ( iterCount < 3 ) {
						time = ansTime;
					}
					else {
						time += (ansTime - time) * 0.6F;
					}
				}
				// After 100 passes the loop stops with the last guess even if it has not
				// converged. Valid below checks only the range of that guess.
				if ( ++iterCount >= 100 ) {
					break;
				}
			}

			// The motion matrix is recomputed for the final time and stored unmodified in
			// VelocityMatrix. The clone below keeps the sensor transform out of that stored
			// matrix.
			rsd.VelocityMatrix = matrixAtTime(time);
			Matrix4 fm1 = rsd.VelocityMatrix;
			if ( worldToSensorMatrix != null ) {
				fm1 = fm1.Clone();
				fm1.Multiply(worldToSensorMatrix, Matrix4Order.Append);
			}

			rsd.VirtualWorldPoint = fm1 * rsd.WorldPoint;
			rsd.SensorPoint = rsd.VirtualWorldPoint * (sensorPlaneZ / rsd.VirtualWorldPoint.Z);
			// LineLatency is the final time itself. It can lie outside 0..1, because the default
			// MatrixAtTime clamps only its own input and not the time kept here.
			rsd.LineLatency = time;
			// Valid marks a point whose row falls within the frame's readout, 0..1 inclusive.
			rsd.Valid = time >= 0 && time <= 1;

			return rsd;
		}
		/// <summary>
		/// Calculate the Rolling Shutter Distortion based on Newton Method
		/// </summary>
		/// <remarks>
		/// Why we choose Newton method: 
		/// Because new vector can be easily calculated from the arguments is either way, as a general case plausible solution.
		/// </remarks>
		/// <param name="modelToWorldMatrix">
		/// The first transform matrix to go through while calculating camera distortion.
		/// </param>
		/// <param name="worldToSensorMatrix">The second transform matrix to go through while calculating camera distortion.</param>
		/// <param name="sensorPlaneZ">The z value of the sensor plane.</param>
		/// <param name="sensorPlaneTop">The y value of the top border of the sensor plane.</param>
		/// <param name="sensorPlaneBottom">The y value of the bottom border of the sensor plane.</param>
		/// <param name="modelPoint">The 3D point with no transformation.</param>
		/// <param name="velocityTranslation">The sum of the velocity translation from the start of frames to the end of frames.</param>
		/// <param name="velocityRotation">The sum of the velocity rotation from the start of frames to the end of frames.</param>
		/// <param name="velocityAnchor">The anchor, or a (0, 0, 0) point as a reference in calculating rotation.</param>
		/// <returns>
		/// A RollingShutterDistortionResult.
		/// </returns>
		/// <remarks>
		/// This method calls : 
		/// <seealso cref="RollingShutterModelDistortion(Matrix4, Matrix4, float, float, float, float, Point3D, Point3D, Quaternion, Point3D)"/>
		/// </remarks>
		public static RsDistortion[] RollingShutterModelDistortion(
											  Matrix4 modelToWorldMatrix,
											  Matrix4 worldToSensorMatrix,
											  float sensorPlaneZ,
											  float sensorPlaneTop,
											  float sensorPlaneBottom,
											  float sensorSpeed,
											  Point3D[] modelPoint,
											  Point3D velocityTranslation, Quaternion velocityRotation, Point3D velocityAnchor) {
			// Each point is solved independently, filling the result from the last index down; an
			// empty array yields an empty result.
			RsDistortion[] results = new RsDistortion[modelPoint.Length];
			int index = modelPoint.Length;

			while ( --index >= 0 ) {
				results[index] = RollingShutterModelDistortion(modelToWorldMatrix, worldToSensorMatrix,
								  sensorPlaneZ, sensorPlaneTop, sensorPlaneBottom, sensorSpeed, modelPoint[index],
								  velocityTranslation, velocityRotation, velocityAnchor);
			}

			return results;
		}

		/// <summary>
		/// Calculate the Rolling Shutter Distortion based on Newton Method
		/// </summary>
		/// <remarks>
		/// Why we choose Newton method: 
		/// Because new vector can be easily calculated from the arguments is either way, as a general case plausible solution.
		/// </remarks>
		/// <param name="modelToWorldMatrix">
		/// The first transform matrix to go through while calculating camera distortion.
		/// </param>
		/// <param name="worldToSensorMatrix">The second transform matrix to go through while calculating camera distortion.</param>
		/// <param name="sensorPlaneZ">The z value of the sensor plane.</param>
		/// <param name="sensorPlaneTop">The y value of the top border of the sensor plane.</param>
		/// <param name="sensorPlaneBottom">The y value of the bottom border of the sensor plane.</param>
		/// <param name="modelPoint">The 3D point with no transformation.</param>
		/// <param name="velocityMatrix">
		/// The 4x4 velocity matrix.
		/// </param>
		/// <param name="velocityAnchor">The anchor, or a (0, 0, 0) point as a reference in calculating rotation.</param>
		/// <returns></returns>
		/// <seealso cref="RollingShutterModelDistortion(Matrix4, Matrix4, float, float, float, float, Point3D, Point3D, Quaternion, Point3D)"/>
		public static RsDistortion[] RollingShutterModelDistortion(
											  Matrix4 modelToWorldMatrix,
											  Matrix4 worldToSensorMatrix,
											  float sensorPlaneZ,
											  float sensorPlaneTop,
											  float sensorPlaneBottom,
											  float sensorSpeed,
											  Point3D[] modelPoint,
											  Matrix4 velocityMatrix, Point3D velocityAnchor) {
			// Splits the velocity matrix into its translation (T3D) and a quaternion for its
			// rotation, then defers to the array overload.
			return RollingShutterModelDistortion(modelToWorldMatrix, worldToSensorMatrix,
					  sensorPlaneZ, sensorPlaneTop, sensorPlaneBottom, sensorSpeed, modelPoint,
					  velocityMatrix.T3D, 
					  Quaternion.FromRotationMatrix(velocityMatrix), velocityAnchor);
		}

		/// <summary>
		/// Takes the sensor geometry from a frustum: the plane sits at z = -Near, and the top and
		/// bottom bounds are negated as well. With Top 1 and Bottom -1, a point projected to y -1
		/// gets row 0 and a point at y 1 gets row 1.
		/// </summary>
		public static RsDistortion[] RollingShutterModelDistortion(
											  Matrix4 modelToWorldMatrix,
											  Matrix4 worldToSensorMatrix,
											  Frustum frustum, float sensorSpeed,
											  Point3D[] modelPoint,
											  Matrix4 velocityMatrix, Point3D velocityAnchor) {
			return RollingShutterModelDistortion(modelToWorldMatrix, worldToSensorMatrix,
					  -frustum.Near, -frustum.Top, -frustum.Bottom, sensorSpeed, modelPoint,
					  velocityMatrix.T3D,
					  Quaternion.FromRotationMatrix(velocityMatrix), velocityAnchor);
		}

		/// <summary>
		/// Holds one frame's total motion and evaluates the partial motion at a given readout time;
		/// its MatrixAtTime method fits the MatrixAtTime delegate.
		/// </summary>
		public class RollingShutterMatrixAtTime {
			private Point3D VelocityTranslation;
			private Quaternion VelocityRotation;
			private Point3D VelocityAnchor;
			/// <summary>
			/// The readout time at which the motion completes: factor reaches 1 when time reaches
			/// SensorSpeed.
			/// </summary>
			private float SensorSpeed;


			public RollingShutterMatrixAtTime(Point3D velocityTranslation, Quaternion velocityRotation, Point3D velocityAnchor, float sensorSpeed) {
				VelocityTranslation = velocityTranslation;
				VelocityRotation = velocityRotation;
				VelocityAnchor = velocityAnchor;
				this.SensorSpeed = sensorSpeed;
			}

			public Matrix4 MatrixAtTime(float time) {
				Matrix4 m = Matrix4.Identity;

				// Time is clamped to 0..1 and time 0 yields the identity, so guesses outside the
				// frame get the start or end motion.
				if ( time < 0 ) time = 0; else if ( time > 1 ) time = 1;
				if ( time > 0 ) {
					// factor is clamped to 0..1 as well. Example: SensorSpeed 0.5 gives factor 0.5
					// at time 0.25, and factor 1 from time 0.5 on. A SensorSpeed of 0 turns any
					// positive time into +infinity, which is clamped to 1.
					float factor = Math.Max(0, Math.Min(1, time / SensorSpeed));
					// Same pivot construction as the per-time method: scaled rotation, scaled
					// translation, then anchor translations so that the rotation turns around
					// VelocityAnchor.
					m = (VelocityRotation * factor).ToRotationMatrix4();
					m.Translate(VelocityTranslation * factor, Matrix4Order.Append);
					m.Translate(VelocityAnchor, Matrix4Order.Append);
					m.Translate(-VelocityAnchor, Matrix4Order.Prepend);
				}
				return m;
			}
		}

	}
}
