/*
 * Represents a rotation as a four-component quaternion and converts it to and from axis-angle,
 * Euler angles, rotation matrices, axes and Rodrigues vectors. The conversions lean on each other.
 * The Euler setters decompose with GetEulerAngles and rebuild with FromEulerAngles, FromAxes fills
 * a Matrix4 for FromRotationMatrix, and Squad is built from three Slerp calls. Rotation results
 * are only meaningful for unit quaternions, so callers normalize first with Normalized, Normalize
 * or Normalizing. A zero quaternion normalizes to itself because ReciprocalLength returns 0. The
 * Euler getters and GetEulerAngles all decide their case from the same test value, X*Y+Z*W,
 * compared against Singularity.
 */
using System.Diagnostics;
using System;
namespace melveLia.Math3D
{
    [DebuggerDisplay("W={W:0.000} X={X} Y={Y} Z={Z} Pitch={PitchInDeg}° Yaw={YawInDeg}° Roll={RollInDeg}° Angle={AngleInDeg}° Axis={Axis}")]
    public struct Quaternion
    {
        /// <summary>
        /// Bound on the test value X*Y+Z*W. For a unit quaternion the test reaches ±0.5 exactly
        /// when roll is ±90°; there pitch and yaw cannot be told apart, so pitch is forced to 0.
        /// Example: FromEulerAngles(0, 0, PI/2) gives W=Z=0.7071 and X=Y=0, so the test is
        /// 0.7071*0.7071 = 0.5.
        /// </summary>
        const float Singularity = 0.5f;
        /// <summary>
        /// All four components are 0. Inverse returns this for a zero-norm input, and Log and Exp
        /// start from it.
        /// </summary>
        public static readonly Quaternion Zero = new Quaternion(0);
        /// <summary>
        /// No rotation: W=1 and a zero vector part.
        /// </summary>
        public static readonly Quaternion Identity = new Quaternion(1.0f, 0.0f, 0.0f, 0.0f);

        /// <summary>
        /// W is the scalar part. X, Y and Z form the vector part, which for a unit rotation is the
        /// axis times sin(angle/2).
        /// </summary>
        public float W, X, Y, Z;

        /// <summary>
        /// Sets all four components to v, so Quaternion(1) is not Identity.
        /// </summary>
        [DebuggerStepThrough]
        public Quaternion(int v) { W = X = Y = Z = v; }
        [DebuggerStepThrough]
        public Quaternion(float w, float x, float y, float z)
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }
        /// <summary>
        /// Builds a pure quaternion (W=0) from a vector, the form Rotate(Quaternion, Quaternion)
        /// expects for a point.
        /// </summary>
        [DebuggerStepThrough]
        public Quaternion(Point3D v)
        {
            W = 0; X = v.X; Y = v.Y; Z = v.Z;
        }

        /// <summary>
        /// Compares the squared length Norm with 1 within 1e-6. Norm is near 1 exactly when Length
        /// is, so no square root is needed.
        /// </summary>
        public bool IsNormalized
        {
            [DebuggerStepThrough]
            get { return Math.Abs(Norm - 1.0f) < 1e-6f; }
        }

        public float Length
        {
            [DebuggerStepThrough]
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W); }
        } //len

        public float Norm
        {
            [DebuggerStepThrough]
            get { return X * X + Y * Y + Z * Z + W * W; }
        } //len

        /// <summary>
        /// Returns 0 rather than infinity for a zero quaternion. As a result Normalized, Normalize
        /// and Normalizing turn Zero into Zero instead of NaN components.
        /// </summary>
        public float ReciprocalLength
        {
            [DebuggerStepThrough]
            get 
            {
                float l = Length;
                if (l != 0) return 1.0f / l;
                return 0;
            }
        } //len

        public Quaternion Normalized
        {
            [DebuggerStepThrough]
            get
            {
            	float rl = ReciprocalLength; // normalize
                return new Quaternion(W * rl, X * rl, Y * rl, Z * rl);
            }
        }

        /// <summary>
        /// Negates the vector part. For a unit quaternion this equals Inverse and undoes the
        /// rotation.
        /// </summary>
        public Quaternion Conjugate
        {
            [DebuggerStepThrough]
            get {
                return new Quaternion(W, -X, -Y, -Z);
            }
        } //conj

        /// <summary>
        /// Equals the first column of ToRotationMatrix4, (1-2(Y²+Z²), 2XY+2ZW, 2XZ-2YW), which is
        /// where the x unit vector goes. It is a unit vector only when the quaternion is. Example:
        /// 90° about Z (W=Z=0.7071) gives (0,1,0).
        /// </summary>
        public Point3D XAxis
        {
            [DebuggerStepThrough]
            get {
                float y2 = 2 * Y;
                float z2 = 2 * Z;
                float yw = y2 * W;
                float zw = z2 * W;
	            float xy = y2 * X;
	            float xz = z2 * X;
	            float yy = y2 * Y;
	            float zz = z2 * Z;      
	            return new Point3D(1 - (yy + zz), xy + zw, xz - yw);
            }
        } //prop

        /// <summary>
        /// Equals the second column of ToRotationMatrix4, (2XY-2ZW, 1-2(X²+Z²), 2YZ+2XW), which is
        /// where the y unit vector goes.
        /// </summary>
        public Point3D YAxis
        {
            [DebuggerStepThrough]
            get {
                float x2 = 2 * X;
                float y2 = 2 * Y;
                float z2 = 2 * Z;
                float xw = x2 * W;
                float zw = z2 * W;
                float xx = x2 * X;
                float xy = y2 * X;
                float yz = z2 * Y;
                float zz = z2 * Z;
                return new Point3D(xy - zw, 1 - (xx + zz), yz + xw);
            }
        } //prop

        /// <summary>
        /// Equals the third column of ToRotationMatrix4, (2XZ+2YW, 2YZ-2XW, 1-2(X²+Y²)), which is
        /// where the z unit vector goes.
        /// </summary>
        public Point3D ZAxis
        {
            [DebuggerStepThrough]
            get {
                float x2 = 2 * X;
                float y2 = 2 * Y;
                float z2 = 2 * Z;
                float xw = x2 * W;
                float yw = y2 * W;
                float xx = x2 * X;
                float xz = z2 * X;
                float yy = y2 * Y;
                float yz = z2 * Y;
                return new Point3D(xz + yw, yz - xw, 1 - (xx + yy));
            }
        } //prop


        /// <summary>
        /// The rotation around the fixed y-axis with range [-PI,PI].
        /// </summary>
        public float Pitch
        {
            [DebuggerStepThrough]
            get
            {
                // Uses the same test as GetEulerAngles. At or beyond the ±0.5 bound this angle
                // cannot be separated from yaw, so 0 is returned, matching GetEulerAngles.
                float test = X * Y + Z * W;
                if (Math.Abs(test) >= Singularity)
                {
                    return 0;
                }

                /* y = */ return
                (float)Math.Atan2(
                    2 * X * W - 2 * Y * Z,
                    1 - 2 * X * X - 2 * Z * Z);
            }
            // Decomposes the current rotation, swaps in the new pitch and rebuilds. Any scale is
            // lost and the result is a unit quaternion. Near the singularity the decomposed pitch
            // is 0 and yaw carries the combined turn.
            set
            {
                float pitch, yaw, roll;
                GetEulerAngles(out pitch, out yaw, out roll);
                this = FromEulerAngles(value, yaw, roll);
            }
        }

        /// <summary>
        /// The rotation around the fixed z-axis with range [-PI,PI].
        /// </summary>
        public float Yaw
        {
            [DebuggerStepThrough]
            get
            {
                float test = X * Y + Z * W;
                if (Math.Abs(test) >= Singularity)
                {
                    // At the singularity the whole remaining turn is reported as yaw: twice the
                    // angle of (W, X), with the sign of the test value.
                    return Math.Sign(test) * 2 * (float)Math.Atan2(X, W);
                }

                /* z = */
                return (float)
                Math.Atan2(
                    2 * Y * W - 2 * X * Z,
                    1 - 2 * Y * Y - 2 * Z * Z);
            }
            // Rebuilds from the decomposed pitch and roll plus the new yaw, as the Pitch setter
            // does.
            set
            {
                float pitch, yaw, roll;
                GetEulerAngles(out pitch, out yaw, out roll);
                this = FromEulerAngles(pitch, value, roll);
            }

        }

        /// <summary>
        /// The rotation around the fixed x-axis with range [-PI/2,PI/2]
        /// </summary>
        public float Roll
        {
            [DebuggerStepThrough]
            get
            {
                float test = X * Y + Z * W;
                if (Math.Abs(test) >= Singularity)
                {
                    // Clamps to ±PI/2 once the test reaches the bound. Below the bound, 2*test
                    // stays inside [-1,1] for Asin.
                    return Math.Sign(test) * (float)(Math.PI / 2.0);
                }

                /* x = */
                return (float)Math.Asin(2 * test);
            }
            set
            {
                float pitch, yaw, roll;
                GetEulerAngles(out pitch, out yaw, out roll);
                this = FromEulerAngles(pitch, yaw, value);
            }
        }

        /// <summary>
        /// Degree views of the Euler properties. The setters convert to radians and go through the
        /// radian setters, so each write rebuilds the whole quaternion.
        /// </summary>
        public float PitchInDeg
        {
            [DebuggerStepThrough]
            get { return Rad2Deg(Pitch); }
            set { Pitch = Deg2Rad(value); }
        }
        public float YawInDeg
        {
            [DebuggerStepThrough]
            get { return Rad2Deg(Yaw); }
            set { Yaw = Deg2Rad(value); }
        }
        public float RollInDeg
        {
            [DebuggerStepThrough]
            get { return Rad2Deg(Roll); }
            set { Roll = Deg2Rad(value); }
        }

        /// <summary>
        /// Rotation angle 2*acos(W) in radians, in [0, 2PI] for W in [-1,1]. A zero vector part
        /// gives 0 whatever W is. Example: W=0.7071 with vector (0,0,0.7071) gives 2*PI/4 = PI/2.
        /// </summary>
        public double Angle
        {
            [DebuggerStepThrough]
            get
            {
                float a = X * X + Y * Y + Z * Z;
                if (a > 0.0)
                    return 2.0 * Math.Acos(W);
                else return 0;
            }
        }
        public double AngleInDeg
        {
        	[DebuggerStepThrough]
            get
            {
                return Rad2Deg(Angle);
            }
        } 
        /// <summary>
        /// Vector part scaled to unit length in double precision. With no vector part there is no
        /// axis, so UnitX is returned, the same fallback GetAxisAngle uses.
        /// </summary>
        public Point3D Axis
        {
            [DebuggerStepThrough]
            get
            {
                double a = X * X + Y * Y + Z * Z;
                if (a > 0.0)
                {
                    double rl = 1.0 / Math.Sqrt(a);
                    return new Point3D(
                    (float)(X * rl),
                    (float)(Y * rl),
                    (float)(Z * rl));
                }
                else return Point3D.UnitX;
            }
        }


        /// <summary>
        /// Four-component dot product. For unit quaternions it is the cosine of half the angle
        /// between the rotations, and a negative value means q and the other input lie on opposite
        /// sides.
        /// </summary>
        [DebuggerStepThrough]
        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.W * b.W + a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        } //dot


        /// <summary>
        /// Static form of Normalized; a zero input stays zero.
        /// </summary>
        public static Quaternion Normalize(Quaternion a)
        {
            float rl = a.ReciprocalLength; // normalize
            return new Quaternion(a.W * rl, a.X * rl, a.Y * rl, a.Z * rl);
        } //normalize


        /// <summary>
        /// Spherical interpolation. With q = acos(dot), the weights sin((1-scale)q)/sin q and
        /// sin(scale*q)/sin q keep the result unit for unit inputs. Example: Identity to 90° about
        /// Z (W=Z=0.7071) has dot 0.7071 and q=PI/4. At scale 0.5 both weights are 0.3827/0.7071 =
        /// 0.5412, giving W=0.9239 and Z=0.3827, a 45° turn about Z.
        /// </summary>
        public static Quaternion Slerp(Quaternion quatA, Quaternion quatB, double scale, bool useShortestPath)
        {
            float dot = Dot(quatA, quatB);

            // dot is clamped to [-1,1], since rounding can push it just outside, where Math.Acos
            // returns NaN.
            double q = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dot)));

            // For (nearly) equal inputs sin q is close to 0, and the weights below divide by it,
            // so quatA is returned unchanged.
            if (Math.Abs(q) < 1E-6)
            {
                return quatA;
            }

            double s = Math.Sin(q);
            double sInv = 1.0 / s;
            double coeff0 = Math.Sin((1.0 - scale) * q) * sInv;
            double coeff1 = Math.Sin(scale * q) * sInv;

            // With useShortestPath and a negative dot, the first weight is negated before summing
            // and the sum is renormalized.
            if (useShortestPath && dot < 0.0)
            {
                coeff0 = -coeff0;
                // taking the complement requires renormalization
                Quaternion t = (float)coeff0 * quatA + (float)coeff1 * quatB;
                t.Normalizing();
                return t;
            }
            else
            {
                return (float)coeff0 * quatA + (float)coeff1 * quatB;
            }
        } //slerp


        /// <summary>
        /// Slerp without shortest-path handling.
        /// </summary>
        public static Quaternion Slerp(Quaternion quatA, Quaternion quatB, double scale)
        {
            return Slerp(quatA, quatB, scale, false);
        }

        /// <summary>
        /// Linear blend a + scale*(b - a), then normalized. It is cheaper than Slerp, but the angle
        /// does not advance at a constant rate. Scale 0 gives a normalized; scale 1 gives b
        /// normalized.
        /// </summary>
        public static Quaternion NLerp(Quaternion a, Quaternion b, float scale, bool shortestPath)
        {
            Quaternion r;
            float dot = Dot(a, b);
            // With shortestPath and a negative dot it blends toward -b. That is the same rotation
            // as b on the nearer side, so the path turns the short way.
            if (dot < 0 && shortestPath != false)
            {
                r = a + scale * (-b - a);
            }
            else
                r = a + scale * (b - a);

            // Normalizing works in place on the local r. Blending Identity with -Identity at scale
            // 0.5 sums to zero, and the result stays zero here.
            r.Normalizing();
            return r;
        }

        public static Quaternion NLerp(Quaternion a, Quaternion b, float scale)
        {
            return NLerp(a, b, scale, false);
        }

        /// <summary>
        /// Expects a unit axis. The axis is not normalized here, so its length scales the vector
        /// part. Example: axis (0,0,1) and angle PI/2 give (0.7071, 0, 0, 0.7071).
        /// </summary>
        public static Quaternion FromAxisAngle(Point3D axis, double angle)
        {
            double halfAngle = 0.5 * angle;

            double fSin = Math.Sin(halfAngle);
            return new Quaternion(
            (float)Math.Cos(halfAngle),
            (float)(fSin * axis.X),
            (float)(fSin * axis.Y),
            (float)(fSin * axis.Z)
            );
        } //ctor

        public static Quaternion FromAxisAngleInDeg(Point3D axis, double angleDeg)
        {
            return FromAxisAngle(axis, Deg2Rad(angleDeg));
        } //ctor

        /// <summary>
        /// Combines the half-angle sines and cosines of yaw, roll and pitch into one unit
        /// quaternion. Example: a pitch-only input p gives (cos p/2, sin p/2, 0, 0), and
        /// GetEulerAngles returns pitch p from it. (0, 0, PI/2) gives W=Z=0.7071, X=Y=0.
        /// </summary>
        public static Quaternion FromEulerAngles(float pitch, float yaw, float roll)
        {
            float cy = (float)Math.Cos(yaw / 2);
            float sy = (float)Math.Sin(yaw / 2);
            float cr = (float)Math.Cos(roll / 2);
            float sr = (float)Math.Sin(roll / 2);
            float cp = (float)Math.Cos(pitch / 2);
            float sp = (float)Math.Sin(pitch / 2);

            float w = cy * cr * cp - sy * sr * sp;
            float x = sy * sr * cp + cy * cr * sp;
            float y = sy * cr * cp + cy * sr * sp;
            float z = cy * sr * cp - sy * cr * sp;

            return new Quaternion(w, x, y, z);
        } //ctor

        public static Quaternion FromEulerAnglesInDeg(float pitch, float yaw, float roll)
        {
            return FromEulerAngles(Deg2Rad(pitch), Deg2Rad(yaw), Deg2Rad(roll));
        } //ctor

        /// <summary>
        /// Goes through axis and angle. A zero Rodrigues vector yields axis UnitX with angle 0,
        /// hence Identity.
        /// </summary>
        public static Quaternion FromRodrigues(Rodrigues r)
        {
            Point3D axis; float angle;
            r.GetAxisAngle(out axis, out angle);

            return
            FromAxisAngle(
                axis,
                angle);
        } //ctor

        /// <summary>
        /// Writes the three axes as the columns of the upper 3x3 block, the layout ToAxes reads
        /// back. FromRotationMatrix reads only that block.
        /// </summary>
        public static Quaternion FromAxes(Point3D xAxis, Point3D yAxis, Point3D zAxis)
        {
            Matrix4 kRot = new Matrix4();

            kRot[0, 0] = xAxis.X;
            kRot[1, 0] = xAxis.Y;
            kRot[2, 0] = xAxis.Z;

            kRot[0, 1] = yAxis.X;
            kRot[1, 1] = yAxis.Y;
            kRot[2, 1] = yAxis.Z;

            kRot[0, 2] = zAxis.X;
            kRot[1, 2] = zAxis.Y;
            kRot[2, 2] = zAxis.Z;
            return
                FromRotationMatrix(kRot);
        } //ctor

        /// <summary>
        /// Cyclic successor of an axis index (0→1→2→0). This keeps i, j, k an even permutation of
        /// 0, 1, 2, so the formulas below hold for every choice of i.
        /// </summary>
        static readonly int[] NextIndex = new int[] { 1, 2, 0 };
        /// <summary>
        /// Reads only the upper 3x3 block, which is expected to be a rotation. It takes the square
        /// root of whichever of 4W², 4X², 4Y², 4Z² is largest, so it never divides by a small
        /// value.
        /// </summary>
        public static Quaternion FromRotationMatrix(Matrix4 matrix)
        {
            double trace = matrix[0, 0] + matrix[1, 1] + matrix[2, 2];
            double root = 0f;
            // Example with Identity: trace 3, root 2, W=1, root becomes 0.25, and the zero
            // off-diagonal differences give X=Y=Z=0.
            if (trace > 0f)
            {
                // |w| > 1/2, may as well choose w > 1/2
                root = Math.Sqrt(trace + 1f);  // 2w
                float w = (float)(0.5f * root);
                root = 0.5 / root;  // 1/(4w)
                float x = (float)((matrix[2, 1] - matrix[1, 2]) * root);
                float y = (float)((matrix[0, 2] - matrix[2, 0]) * root);
                float z = (float)((matrix[1, 0] - matrix[0, 1]) * root);
                return new Quaternion(w, x, y, z);
            }
            else
            {
                // |w| <= 1/2
                Quaternion kQ = default(Quaternion);
                int i = 0;
                // Picks i as the index of the largest diagonal entry; its component is then the
                // largest of X, Y, Z.
                if (matrix[1, 1] > matrix[0, 0])
                {
                    i = 1;
                }
                if (matrix[2, 2] > matrix[i, i])
                {
                    i = 2;
                }
                int j = NextIndex[i];
                int k = NextIndex[j];

                // Example, 180° about X: diagonal (1,-1,-1) and trace -1, so i=0, j=1, k=2, root=2
                // and X=1. Root then becomes 0.25, and W, Y and Z come out 0.
                root = (float)Math.Sqrt(matrix[i, i] - matrix[j, j] - matrix[k, k] + 1.0);
                // kQ's indexer maps 0, 1, 2 to X, Y, Z, so the chosen indices address the vector
                // part directly.
                kQ[i] = (float)(0.5 * root);
                root = (float)(0.5 / root);
                kQ.W = (float)((matrix[k, j] - matrix[j, k]) * root);
                kQ[j] = (float)((matrix[j, i] + matrix[i, j]) * root);
                kQ[k] = (float)((matrix[k, i] + matrix[i, k]) * root);
                return kQ;
            }
        } //ctor


        /// <summary>
        /// Blends the slerp of the end points p to q with the slerp of the inner points a to b. The
        /// blend weight 2*scale*(1-scale) is 0 at both ends and 0.5 at scale 0.5, so the curve
        /// starts at p and ends at q. Only the outer slerp honours useShortestPath.
        /// </summary>
        public static Quaternion Squad(Quaternion p, Quaternion a, Quaternion b,
                                       Quaternion q, double scale, bool useShortestPath)
        {
            double t = 2.0 * scale * (1.0 - scale);
            Quaternion outer = Slerp(p, q, scale, useShortestPath);
            Quaternion inner = Slerp(a, b, scale);
            return Slerp(outer, inner, t);
        }

        public static Quaternion Squad(Quaternion p, Quaternion a, Quaternion b,
                                Quaternion q, double scale)
        {
            return
                Squad(p, a, b, q, scale, false);
        } //squad


        /// <summary>
        /// Sandwich product rotation*point*Conjugate. point is a pure quaternion (see the Point3D
        /// constructor). rotation must be unit, since only then is Conjugate the inverse.
        /// </summary>
        public static Quaternion Rotate(Quaternion point, Quaternion rotation)
        { // rotate point by rotation
            return rotation * point * rotation.Conjugate;
        }

        /// <summary>
        /// Same rotation through the Point3D operator, without building quaternions.
        /// </summary>
        public static Point3D Rotate(Point3D vector, Quaternion rotation)
        { // rotate vector by rotation
            return rotation * vector;
        }


        /// <summary>
        /// Scales this instance to unit length in place; a zero quaternion stays zero. As a struct
        /// method it changes only the variable it is called on, never a copy returned by a
        /// property.
        /// </summary>
        public void Normalizing()
        {
            float rl = ReciprocalLength;
            W *= rl;
            X *= rl;
            Y *= rl;
            Z *= rl;
        }

        /// <summary>
        /// Conjugate divided by Norm, so it inverts any non-zero quaternion, not only unit ones.
        /// Example: (2,0,0,0) gives (0.5,0,0,0). A zero norm returns Zero.
        /// </summary>
        public Quaternion Inverse()
        {
            float norm = Norm;
            if (norm > 0.0f)
            {
                float rl = 1.0f / norm;

                return new Quaternion(
                    W * rl,
                    -X * rl,
                    -Y * rl,
                    -Z * rl);
            }
            return Quaternion.Zero;
        } //invert

        /// <summary>
        /// Produces the same three angles as the Pitch, Yaw and Roll getters from one shared test
        /// value. At test ±0.5, roll is ±PI/2 and the whole remaining turn goes into yaw.
        /// </summary>
        public void GetEulerAngles(out float pitch, out float yaw, out float roll)
        {
            float halfPi = (float)(Math.PI / 2.0);

            float test = X * Y + Z * W;
            if (test >= Singularity)
            {
                yaw = (float)(2.0 * Math.Atan2(X, W));
                roll = halfPi;
                pitch = 0;
            }
            else if (test <= -Singularity)
            {
                yaw = (float)(-2.0 * Math.Atan2(X, W));
                roll = -halfPi;
                pitch = 0;
            }
            else
            {
                float sx = X * X;
                float sy = Y * Y;
                float sz = Z * Z;
                yaw = (float)Math.Atan2(2 * Y * W - 2 * X * Z, 1 - 2 * sy - 2 * sz);
                roll = (float)Math.Asin(2 * test);
                pitch = (float)Math.Atan2(2 * X * W - 2 * Y * Z, 1 - 2 * sx - 2 * sz);
            }

            // Any angle whose magnitude is at most float.Epsilon, including -0, is written as
            // plain 0.
            if (Math.Abs(pitch) <= float.Epsilon) pitch = 0;
            if (Math.Abs(yaw) <= float.Epsilon) yaw = 0;
            if (Math.Abs(roll) <= float.Epsilon) roll = 0;
        }
        public void GetEulerAnglesDeg(out float pitch, out float yaw, out float roll)
        {
            GetEulerAngles(out pitch, out yaw, out roll);
            pitch = Rad2Deg(pitch);
            yaw = Rad2Deg(yaw);
            roll = Rad2Deg(roll);
        }

        /// <summary>
        /// Packs the angles into a Point3D as (pitch, yaw, roll) in X, Y, Z.
        /// </summary>
        public Point3D ToEulerAngles()
        {
            float pitch, yaw, roll;
            GetEulerAngles(out pitch, out yaw, out roll);
            return new Point3D(pitch, yaw, roll);
        }
        public Point3D ToEulerAnglesDeg()
        {
            float pitch, yaw, roll;
            GetEulerAnglesDeg(out pitch, out yaw, out roll);
            return new Point3D(pitch, yaw, roll);
        }

        /// <summary>
        /// Same result as Angle and Axis, computed in one pass. The angle is 2*acos(W) in radians
        /// and the axis is the unit vector part; a zero vector part gives UnitX with angle 0.
        /// </summary>
        public void GetAxisAngle(out Point3D axis, out float angle)
        {
            double lengthSquared = X * X + Y * Y + Z * Z;
            if (lengthSquared > 0)
            {
                angle = 2 * (float)Math.Acos(W);
                double rl = 1.0 / Math.Sqrt(lengthSquared);
                axis = new Point3D((float)(X * rl), (float)(Y * rl), (float)(Z * rl));
            }
            else
            {
                angle = 0;
                axis = Point3D.UnitX;
            }
        } //toangleaxis

        /// <summary>
        /// Logarithm of a unit quaternion. W becomes 0, and the vector part is scaled by a/sin a
        /// with a = acos(W), giving axis times half-angle. Example: W=Z=0.7071 gives Z=PI/4. When
        /// |W| is at least 1 the result is Zero.
        /// </summary>
        public Quaternion Log()
        {
            Quaternion q = Zero;

            if (Math.Abs(W) < 1)
            {
                double a = Math.Acos(W);
                double sina = Math.Sin(a);
                // A tiny sin a means a is near 0, where a/sin a tends to 1. The vector part is
                // therefore copied rather than divided by almost zero.
                if (Math.Abs(sina) >= 0.00001)
                {
                    float c = (float)(a / sina);
                    q.X = c * X;
                    q.Y = c * Y;
                    q.Z = c * Z;
                }
                else
                {
                    q.X = X; q.Y = Y; q.Z = Z;
                }
            }

            return q;
        } //log

        /// <summary>
        /// Reverses Log for inputs with W=0. The angle is the vector length, W becomes cos(angle),
        /// and the vector part is scaled by sin(angle)/angle. Example: (0,0,0,PI/4) gives
        /// W=Z=0.7071. This instance's W is not read.
        /// </summary>
        public Quaternion Exp()
        {
            double angle = Math.Sqrt(X * X + Y * Y + Z * Z);
            double sina = Math.Sin(angle);

            Quaternion q = Quaternion.Zero;
            q.W = (float)Math.Cos(angle);

            // Near angle 0 the ratio tends to 1, so the vector part is copied. At exactly 0 this
            // also avoids 0/0, leaving W=1.
            if (Math.Abs(sina) >= 0.00001)
            {
                float c = (float)(sina / angle);
                q.X = c * X;
                q.Y = c * Y;
                q.Z = c * Z;
            }
            else
            {
                q.X = X; q.Y = Y; q.Z = Z;
            }

            return q;
        } //exp

        /// <summary>
        /// Unit-quaternion rotation matrix in the upper 3x3 block, with zero translation and 1 at
        /// [3,3]. A non-unit input gives a scaled rather than pure rotation. Example: 90° about Z
        /// (W=Z=0.7071) gives [0,0]=0, [0,1]=-1, [1,0]=1 and [1,1]=0, so x maps to y.
        /// </summary>
        public Matrix4 ToRotationMatrix4()
        {
            Matrix4 mat = new Matrix4();

            float x2 = 2 * X; float y2 = 2 * Y; float z2 = 2 * Z;
            float xw = x2 * W; float yw = y2 * W; float zw = z2 * W;
            float xx = x2 * X; float xy = y2 * X; float xz = z2 * X;
            float yy = y2 * Y; float yz = z2 * Y; float zz = z2 * Z;
            mat[0, 0] = 1 - (yy + zz);
            mat[0, 1] = xy - zw;
            mat[0, 2] = xz + yw;

            mat[1, 0] = xy + zw;
            mat[1, 1] = 1 - (xx + zz);
            mat[1, 2] = yz - xw;

            mat[2, 0] = xz - yw;
            mat[2, 1] = yz + xw;
            mat[2, 2] = 1 - (xx + yy);

            mat[3, 0] = 0;
            mat[3, 1] = 0;
            mat[3, 2] = 0;
            mat[0, 3] = 0;
            mat[1, 3] = 0;
            mat[2, 3] = 0;
            mat[3, 3] = 1;
            return mat;
        } //tomatrix

        /// <summary>
        /// Reads the three columns of ToRotationMatrix4, the layout FromAxes writes. The results
        /// match XAxis, YAxis and ZAxis.
        /// </summary>
        public void ToAxes(out Point3D xAxis, out Point3D yAxis, out Point3D zAxis)
        {
            xAxis = new Point3D();
            yAxis = new Point3D();
            zAxis = new Point3D();
            Matrix4 kRot = ToRotationMatrix4();
            xAxis.X = kRot[0, 0];
            xAxis.Y = kRot[1, 0];
            xAxis.Z = kRot[2, 0];

            yAxis.X = kRot[0, 1];
            yAxis.Y = kRot[1, 1];
            yAxis.Z = kRot[2, 1];

            zAxis.X = kRot[0, 2];
            zAxis.Y = kRot[1, 2];
            zAxis.Z = kRot[2, 2];
        } //toaxes

        /// <summary>
        /// Indices 0, 1 and 2 address X, Y and Z; W has no index. Reading outside 0..2 throws
        /// IndexOutOfRangeException from the array, and writing throws ArgumentOutOfRangeException.
        /// </summary>
        public float this[int i]
        {
            [DebuggerStepThrough]
            get
            {
                return (new[] { X, Y, Z })[i];
            }
            set
            {
                switch(i)
                {
                    default:
                        throw new System.ArgumentOutOfRangeException();
                    case 0:
                        X=value; break;
                    case 1:
                        Y = value; break;
                    case 2:
                        Z = value; break;
                }
            }
        }

        /// <summary>
        /// Exact component comparison with no tolerance. q and -q describe the same rotation but
        /// compare unequal; Equals(Quaternion, float) compares with an angle tolerance instead.
        /// </summary>
        public static bool operator ==(Quaternion a, Quaternion b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W;
        }
        public static bool operator !=(Quaternion a, Quaternion b)
        {
            return a.X != b.X ||  a.Y != b.Y || a.Z != b.Z || !(a.W == b.W);
        }


        public static Quaternion operator *(Quaternion a, float b)
        {
            return new Quaternion(a.W * b, a.X * b, a.Y * b, a.Z * b);
        }
        public static Quaternion operator *(float b, Quaternion a)
        {
            return new Quaternion(a.W * b, a.X * b, a.Y * b, a.Z * b);
        }

        /// <summary>
        /// Hamilton product, which is not commutative. Rotating a vector by a*b applies b first and
        /// then a.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z,
                a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                a.W * b.Y + a.Y * b.W + a.Z * b.X - a.X * b.Z,
                a.W * b.Z + a.Z * b.W + a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Computes vector + 2W*Cross(q, vector) + 2*Cross(q, Cross(q, vector)), where q is the
        /// vector part. Rotate(Point3D, Quaternion) and Vector3Quaternion's product both rely on
        /// this operator.
        /// </summary>
        public static Point3D operator *(Quaternion quat, Point3D vector)
        {

            Point3D uv, uuv;
            Point3D qvec = new Point3D(quat.X, quat.Y, quat.Z);
            uv = Point3D.Cross(qvec, vector);
            uuv = Point3D.Cross(qvec, uv);
            uv *= (2.0f * quat.W);
            uuv *= 2.0f;

            return vector + uv + uuv;
        } //mul

        /// <summary>
        /// Divides every component by b. Under float rules a b of 0 yields infinities or NaN.
        /// </summary>
        public static Quaternion operator /(Quaternion a, float b)
        {
            return new Quaternion(a.W / b, a.X / b, a.Y / b, a.Z / b);
        }

        public static Quaternion operator +(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.W + b.W, a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }
        public static Quaternion operator -(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.W - b.W, a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
        public static Quaternion operator -(Quaternion a)
        {
            return new Quaternion(-a.W, -a.X, -a.Y, -a.Z);
        }
        /// <summary>
        /// Drops W and keeps only the vector part.
        /// </summary>
        public static explicit operator Point3D(Quaternion v)
        {
        	return new Point3D(v.X, v.Y, v.Z);
        }

        private static float Rad2Deg(float rad) { return rad * (float)(180.0 / Math.PI); }
        private static double Rad2Deg(double rad) { return rad * (180.0 / Math.PI); }
        private static float Deg2Rad(float deg) { return deg * (float)(Math.PI / 180.0); }
        private static double Deg2Rad(double deg) { return deg * (Math.PI / 180.0); }

        public override string ToString()
        {
            return String.Format("Quaternion: " +
                "W={0:0.000} X={1:0.000} Y={2:0.000} Z={3:0.000} : " +
                "Pitch={4:0.000}° Yaw={5:0.000}° Roll={6:0.000}° : " +
                "Angle={7:0.000}° Axis=[{8}] ",
                W, X, Y, Z, PitchInDeg, YawInDeg, RollInDeg, AngleInDeg, Axis);
        }
        /// <summary>
        /// Sums the component hashes, so quaternions that are equal under Equals hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode() + W.GetHashCode();
        }
        /// <summary>
        /// obj must be a boxed Quaternion; the unboxing cast throws for null or for another type.
        /// The comparison is exact, as with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            Quaternion that = (Quaternion)obj;
            return that.W == W && that.X == X && that.Y == Y && that.Z == Z;
        }

        /// <summary>
        /// For unit quaternions, acos of the dot is half the angle between the rotations, so
        /// toleranceAngle is compared with that half angle in radians. q and -q give PI and count
        /// as different unless the tolerance reaches PI.
        /// </summary>
        public bool Equals(Quaternion rhs, float toleranceAngle)
        {
            float dot = Dot(this, rhs);

            double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dot)));

            return Math.Abs(angle) <= toleranceAngle;
        } //equals

    } //quaternion
} //ns
