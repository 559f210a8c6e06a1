/*
 * Stores a rotation as one vector whose direction is the axis and whose length is the angle in
 * radians. It converts to a rotation matrix, and from axis-angle, quaternions, rotation matrices
 * and Euler angles. Conversions from matrices and Euler angles pass through Quaternion and
 * Quaternion.GetAxisAngle, so their angle is 2*acos(W) and can lie anywhere in [0, 2PI]. A vector
 * shorter than float.Epsilon counts as no rotation: it gives the identity matrix and axis UnitX.
 */
using System.Diagnostics;
using System;
// RodriguesPrimer http://en.wikipedia.org/wiki/Rodrigues'_rotation_formula
namespace melveLia.Math3D
{
    [DebuggerDisplay("Angle={AngleInDeg}° Axis={Axis}")]
    public struct Rodrigues
    {
        /// <summary>
        /// The zero vector, meaning no rotation.
        /// </summary>
        public static readonly Rodrigues Zero = new Rodrigues(0,0,0);

        /// <summary>
        /// Axis times angle; the length is the angle in radians.
        /// </summary>
        public float X, Y, Z;

        [DebuggerStepThrough]
        public Rodrigues(int v) { X = Y = Z = v; }
        [DebuggerStepThrough]
        public Rodrigues(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Reads any Point3D as axis times angle, without checks.
        /// </summary>
        public static implicit operator Rodrigues(Point3D v)
        {
            return new Rodrigues(v.X, v.Y, v.Z);
        }

        public float Length
        {
            [DebuggerStepThrough]
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        } //len
        public float LengthSquared
        {
            [DebuggerStepThrough]
            get { return X * X + Y * Y + Z * Z; }
        } //norm

        /// <summary>
        /// Returns 0 for the zero vector, so Normalized, Axis and Normalize give a zero vector
        /// instead of NaN.
        /// </summary>
        public float ReciprocalLength
        {
            [DebuggerStepThrough]
            get {
                float d = Length;
                if (d != 0) return 1.0f / d;
                return 0;
            }
        } //len

        public Point3D Normalized
        {
            [DebuggerStepThrough]
            get
            {
                float rl = ReciprocalLength; // normalize
                return new Point3D(X * rl, Y * rl, Z * rl);
            }
        }

        /// <summary>
        /// The angle is the vector's length, in radians.
        /// </summary>
        public float Angle
        {
            [DebuggerStepThrough]
            get { return Length; }
        } 
        public float AngleInDeg
        {
            [DebuggerStepThrough]
            get { return Rad2Deg(Length); }
        }
        /// <summary>
        /// Same as Normalized: the unit axis, or the zero vector for no rotation, unlike
        /// GetAxisAngle, which falls back to UnitX.
        /// </summary>
        public Point3D Axis
        {
            [DebuggerStepThrough]
            get
            {
                float rl = ReciprocalLength;
                return new Point3D(X * rl, Y * rl, Z * rl);
            }
        }



        /// <summary>
        /// Builds the axis-angle rotation matrix from the unit axis and the sine and cosine of the
        /// length, with zero translation and 1 at the bottom right. Example: (0,0,PI/2) gives axis
        /// Z, s=1 and c=0, so M11=0, M12=-1, M21=1, M22=0 and M33=1. That is the same matrix
        /// Quaternion.ToRotationMatrix4 gives for 90° about Z.
        /// </summary>
        public Matrix4 ToRotationMatrix4()
        {
            float angle = Length;
            // Below float.Epsilon, dividing by the angle would blow up, so Identity stands for no
            // rotation.
            if (angle < float.Epsilon)
                return Matrix4.Identity;
            float axisX = X / angle;
            float axisY = Y / angle;
            float axisZ = Z / angle;
            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);
            float M11 = axisX * axisX + (1 - axisX * axisX) * c;
            float M12 = axisX * axisY * (1 - c) - axisZ * s;
            float M13 = axisX * axisZ * (1 - c) + axisY * s;
            float M21 = axisX * axisY * (1 - c) + axisZ * s;
            float M22 = axisY * axisY + (1 - axisY * axisY) * c;
            float M23 = axisY * axisZ * (1 - c) - axisX * s;
            float M31 = axisX * axisZ * (1 - c) - axisY * s;
            float M32 = axisY * axisZ * (1 - c) + axisX * s;
            float M33 = axisZ * axisZ + (1 - axisZ * axisZ) * c;
            return new Matrix4(
                M11, M12, M13, 0,
                M21, M22, M23, 0,
                M31, M32, M33, 0,
                0, 0, 0, 1);
        }

        /// <summary>
        /// angle is the length. The axis is the vector divided by that length, or UnitX when the
        /// length is below float.Epsilon.
        /// </summary>
        public void GetAxisAngle(out Point3D axis, out float angle)
        {
            float length = Length;
            angle = length;

            if (length < float.Epsilon)
                axis = Point3D.UnitX;
            else
            {
                axis = (Point3D)this / length;
            }
        } //toangleaxis

        /// <summary>
        /// axis should be a unit vector, because its length multiplies the stored angle.
        /// </summary>
        public static Rodrigues FromAxisAngle(Point3D axis, float angle)
        {
            return axis * angle;
        }
        public static Rodrigues FromAxisAngleInDeg(Point3D axis, float angle)
        {
            return axis * Deg2Rad(angle);
        }

        /// <summary>
        /// Example: a quaternion with W=Z=0.7071 gives axis (0,0,1) and angle PI/2, so
        /// (0,0,1.5708). A quaternion with a zero vector part gives angle 0 and the zero vector.
        /// </summary>
        public static Rodrigues FromQuaternion(Quaternion q)
        {
            Point3D axis;
            float angle;
            q.GetAxisAngle(out axis, out angle);
            return FromAxisAngle(axis, angle);
        } //conv

        /// <summary>
        /// Only the upper 3x3 block is read, through Quaternion.FromRotationMatrix.
        /// </summary>
        public static Rodrigues FromRotationMatrix(Matrix4 matrix)
        {
            return FromQuaternion(Quaternion.FromRotationMatrix(matrix));
        } //conv

        public static Rodrigues FromEulerAngles(float pitch, float yaw, float roll)
        {
            return FromQuaternion(Quaternion.FromEulerAngles(pitch, yaw, roll));
        } //conv

        public static Rodrigues FromEulerAnglesInDeg(float pitch, float yaw, float roll)
        {
            return FromQuaternion(Quaternion.FromEulerAnglesInDeg(pitch, yaw, roll));
        } //conv

        /// <summary>
        /// Returns a unit-length copy; the zero vector stays zero.
        /// </summary>
        public static Rodrigues Normalize(Rodrigues a)
        {
            float rl = a.ReciprocalLength; // normalize
            return new Rodrigues(a.X * rl, a.Y * rl, a.Z * rl);
        } 

        private static float Rad2Deg(float rad) { return rad * (float)(180.0 / Math.PI); }
        private static double Rad2Deg(double rad) { return rad * (180.0 / Math.PI); }
        private static float Deg2Rad(float deg) { return deg * (float)(Math.PI / 180.0); }
        private static double Deg2Rad(double deg) { return deg * (Math.PI / 180.0); }

        public override string ToString()
        {
            return String.Format("X={0:0.000} Y={1:0.000} Z={2:0.000} Angle={3:0.000}° Axis=[{4}]",
                X, Y, Z, AngleInDeg, Axis);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();
        }

        /// <summary>
        /// obj must be a boxed Rodrigues; the unboxing cast throws otherwise. The comparison is
        /// exact, as with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            Rodrigues that = (Rodrigues)obj;
            return that.X == X && that.Y == Y && that.Z == Z;
        }



        /// <summary>
        /// Exact component comparison with no tolerance.
        /// </summary>
        public static bool operator ==(Rodrigues a, Rodrigues b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }
        public static bool operator !=(Rodrigues a, Rodrigues b)
        {
            return a.X != b.X || a.Y != b.Y || !(a.Z == b.Z);
        }

        public static explicit operator Point3D(Rodrigues v)
        {
            return new Point3D(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// Scales the angle and keeps the axis line; a negative factor reverses the axis.
        /// </summary>
        public static Rodrigues operator * (Rodrigues a, float b)
        {
            return new Rodrigues(a.X * b, a.Y * b, a.Z * b);
        }
        public static Rodrigues operator / (Rodrigues a, float b)
        {
            return new Rodrigues(a.X / b, a.Y / b, a.Z / b);
        }
    }
}
