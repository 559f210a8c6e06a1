/*
 * Stores a 4x4 float matrix in the private array M, always indexed [row, column], and treats
 * points as column vectors, so translation sits in column 3 and row 3 supplies the perspective
 * divisor. Builders fill a fresh array and hand it to a constructor. In-place methods such as
 * Scale, Translate, the Rotation methods and Multiply rewrite or replace M, mostly through the
 * private static Multiply, whose Append or Prepend order decides which side a new factor goes on.
 * Inverse, Transpose, Clone and the operators return new matrices. Rotation queries go through
 * Quaternion.FromRotationMatrix, and the TransformPoint families map 2D, 3D and 4D points.
 */
using System;
using System.Text;

using System.CodeDom.Compiler;
using System.CodeDom;
using Microsoft.CSharp;
using System.Diagnostics;

namespace melveLia.Math3D
{
    /// <summary>
    /// The debugger display reads T3D, EulerAnglesDeg and S3D, so inspecting an instance runs a
    /// quaternion conversion. S3D is only the diagonal and is a true scale only while the matrix
    /// holds no rotation. All instance state is one float[4,4] array M, indexed [row, column]
    /// everywhere. The float[,] constructor stores the caller's array itself, so later writes
    /// through either reference are seen by both.
    /// </summary>
    [DebuggerDisplay("T={T3D} DEG={EulerAnglesDeg} S={S3D}")]
    public class Matrix4
    {
        //                                  m30
        // m00 m10 m20 m30 = m00 m01 m02 m03 m31
        // m01 m11 m21 m31   m10 m11 m12 m13 m32
        // m02 m12 m22 m32   m20 m21 m22 m23 m33
        // m03 m13 m23 m33

        #region Matrix4 - field M

        //
        //       |   0  4  8 12  |      | m00  m10  m20  m30 | 
        // M =   |   1  5  9 13  |  ==  | m01  m11  m21  m31 |
        //       |   2  6 10 14  |      | m02  m12  m22  m32 |
        //       |   3  7 11 15  |      | m03  m13  m23  m33 |
        //

        private float[,] M;

        #endregion

        // ....................................................................
        // =============================================
        // = private static methodes
        // =============================================
        // ....................................................................
        #region private static methodes

        /// <summary>
        /// copy all elements
        /// </summary>
        private static void CopyArray(float[,] dst, float[,] src)
        {
            // Writes all 16 entries one by one into the existing dst array, so dst keeps its
            // identity and any Matrix4 wrapping it sees the new values. Both arrays must be at
            // least 4x4; otherwise an IndexOutOfRangeException is raised partway through and dst
            // is left half updated.
            dst[0, 0] = src[0, 0];
            dst[0, 1] = src[0, 1];
            dst[0, 2] = src[0, 2];
            dst[0, 3] = src[0, 3];

            dst[1, 0] = src[1, 0];
            dst[1, 1] = src[1, 1];
            dst[1, 2] = src[1, 2];
            dst[1, 3] = src[1, 3];

            dst[2, 0] = src[2, 0];
            dst[2, 1] = src[2, 1];
            dst[2, 2] = src[2, 2];
            dst[2, 3] = src[2, 3];

            dst[3, 0] = src[3, 0];
            dst[3, 1] = src[3, 1];
            dst[3, 2] = src[3, 2];
            dst[3, 3] = src[3, 3];
        }

        /// <summary>
        /// Swap 2 arrays
        /// </summary>
        private static void Swap(ref float[] a, ref float[] b)
        {
            // Only the two references passed by ref trade places and no element is copied, which
            // lets Inverse reorder its augmented rows for pivoting in constant time.
            float[] tmp = a;

            a = b;
            b = tmp;
        }

        /// <summary>
        /// Multiply a * b as memory array
        /// </summary>
        private static float[,] Multiply(float[,] a, float[,] b, Matrix4Order order)
        {
            // Both branches write into the fresh array c, so a and b may be the same array, even
            // this matrix's own M. No product term overwrites an input before that input is read.
            float[,] c = new float[4, 4];

            // Prepend forms the ordinary product a·b: c[i,j] is row i of a dotted with column j of
            // b. Because points are column vectors, the result applies b to a point first and a
            // after it.
            if (order == Matrix4Order.Prepend)
            {
                for (int i = 0; i < 4; i++)
                {
                    float ai0 = a[i, 0], ai1 = a[i, 1], ai2 = a[i, 2], ai3 = a[i, 3];
                    c[i, 0] = ai0 * b[0, 0] + ai1 * b[1, 0] + ai2 * b[2, 0] + ai3 * b[3, 0];
                    c[i, 1] = ai0 * b[0, 1] + ai1 * b[1, 1] + ai2 * b[2, 1] + ai3 * b[3, 1];
                    c[i, 2] = ai0 * b[0, 2] + ai1 * b[1, 2] + ai2 * b[2, 2] + ai3 * b[3, 2];
                    c[i, 3] = ai0 * b[0, 3] + ai1 * b[1, 3] + ai2 * b[2, 3] + ai3 * b[3, 3];
                }
            }
            else
            {
                // Append forms b·a instead: c[r,i] is row r of b dotted with column i of a, so a
                // acts on a point first and b after it. Example with a = scale 2 and b = translate
                // x by 3: Append sends (1,0,0) to (5,0,0), while Prepend would give (8,0,0).
                for (int i = 0; i < 4; i++)
                {
                    float a0i = a[0, i], a1i = a[1, i], a2i = a[2, i], a3i = a[3, i];
                    c[0, i] = a0i * b[0, 0] + a1i * b[0, 1] + a2i * b[0, 2] + a3i * b[0, 3];
                    c[1, i] = a0i * b[1, 0] + a1i * b[1, 1] + a2i * b[1, 2] + a3i * b[1, 3];
                    c[2, i] = a0i * b[2, 0] + a1i * b[2, 1] + a2i * b[2, 2] + a3i * b[2, 3];
                    c[3, i] = a0i * b[3, 0] + a1i * b[3, 1] + a2i * b[3, 2] + a3i * b[3, 3];
                }
            }

            return c;
        }

        #region SetIdentity

        /// <summary>
        /// Set Identity Memory array [4, 4]
        /// </summary>
        private static void SetIdentity(float[,] M)
        {
            // Overwrites every entry, so the array's previous contents do not matter. The
            // flat-array constructor and the MatrixFromRows and MatrixFromColumns builders rely on
            // this to start from identity and then fill only the entries the caller supplies.
            M[0, 0] = 1.0f;
            M[0, 1] = 0;
            M[0, 2] = 0;
            M[0, 3] = 0;

            M[1, 0] = 0;
            M[1, 1] = 1.0f;
            M[1, 2] = 0;
            M[1, 3] = 0;

            M[2, 0] = 0;
            M[2, 1] = 0;
            M[2, 2] = 1.0f;
            M[2, 3] = 0;

            M[3, 0] = 0;
            M[3, 1] = 0;
            M[3, 2] = 0;
            M[3, 3] = 1.0f;
        }

        #endregion

        #endregion

        // ....................................................................
        // =============================================
        // = Constructors
        // =============================================
        // ....................................................................
        #region Constructors

        /// <summary>
        /// Standardconstructor 
        /// </summary>        
        [DebuggerStepThrough]
        public Matrix4()
        {
            // A new float array starts as all zeros, so this constructor gives the zero matrix,
            // not the identity. RotationZ, RotationX and RotationY call SetIdentity right after it
            // for that reason.
            M = new float[4, 4];
        }

        /// <summary>
        /// Create Identity Matrix 
        /// </summary>        
        [DebuggerStepThrough]
        public Matrix4(int i)
        {
            // The int argument is never read: any value yields the identity, and the static
            // Identity property passes 0.
            M = new float[4, 4];
            SetIdentity();
        }

        /// <summary>
        /// constructor as memory array
        /// </summary>        
        [DebuggerStepThrough]
        public Matrix4(float[,] a)
        {
            // Stores the reference, not a copy. The array must be at least float[4,4], and edits
            // made later through the caller's array show up in this matrix.
            M = a;
        }

        /// <summary>
        /// constructor as value
        /// </summary>        
        [DebuggerStepThrough]
        public Matrix4
            (
                float a00, float a01, float a02, float a03,
                float a10, float a11, float a12, float a13,
                float a20, float a21, float a22, float a23,
                float a30, float a31, float a32, float a33
             )
        {
            // Arguments are taken row by row, with aXY going to row X and column Y, so the fourth
            // argument of each row is that row's translation component.
            M = new float[4, 4];

            M[0, 0] = a00;
            M[0, 1] = a01;
            M[0, 2] = a02;
            M[0, 3] = a03;

            M[1, 0] = a10;
            M[1, 1] = a11;
            M[1, 2] = a12;
            M[1, 3] = a13;

            M[2, 0] = a20;
            M[2, 1] = a21;
            M[2, 2] = a22;
            M[2, 3] = a23;

            M[3, 0] = a30;
            M[3, 1] = a31;
            M[3, 2] = a32;
            M[3, 3] = a33;
        }

        /// <summary>
        /// constructor from another Matrix4-Object
        /// </summary>
        [DebuggerStepThrough]
        public Matrix4(Matrix4 a)
        {
            // Copies the values of a into a new array, so the two matrices can change
            // independently afterwards; a null argument throws NullReferenceException.
            M = new float[4, 4];

            CopyArray(M, a.M);
        }

        /// <summary>
        /// constructor from a float-Array
        /// </summary>
        [DebuggerStepThrough]
        public Matrix4(float[] a)
        {
            // Reads a as 16 values in row-major order: a[0..3] become row 0 and a[12..15] row 3. A
            // shorter array throws IndexOutOfRangeException, and entries after index 15 are
            // ignored.
            M = new float[4, 4];

            M[0, 0] = a[0];
            M[0, 1] = a[1];
            M[0, 2] = a[2];
            M[0, 3] = a[3];

            M[1, 0] = a[4];
            M[1, 1] = a[5];
            M[1, 2] = a[6];
            M[1, 3] = a[7];

            M[2, 0] = a[8];
            M[2, 1] = a[9];
            M[2, 2] = a[10];
            M[2, 3] = a[11];

            M[3, 0] = a[12];
            M[3, 1] = a[13];
            M[3, 2] = a[14];
            M[3, 3] = a[15];
        }

        /// <summary>
        /// Flat data constructor
        /// a = [row0, row1, row2, row3]
        /// </summary>
        [DebuggerStepThrough]
        public Matrix4(int rows, int columns, float[] a)
        {
            // Starts from identity so that every entry outside the rows-by-columns block keeps its
            // identity value. The flat array is read with stride columns: for rows 2, columns 3
            // and a = {1,2,3,4,5,6}, row 0 becomes 1,2,3,0 and row 1 becomes 4,5,6,0, while rows 2
            // and 3 stay 0,0,1,0 and 0,0,0,1. Rows or columns above 4, or an array shorter than
            // rows·columns, throw IndexOutOfRangeException.
            M = new float[4, 4];

            SetIdentity(M);

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    M[i, j] = a[j + i * columns];
                }
            }
        }

        #endregion

        // ....................................................................
        // =============================================
        // = non static methods
        // =============================================
        // ....................................................................
        #region non static methods

        /// <summary>
        /// Set Identity Matrix
        /// </summary>
        public void SetIdentity()
        {
            // Resets all 16 entries in place, discarding any scale, rotation and translation. The
            // array object itself is kept, so any other holder of the same array sees the reset.
            M[0, 0] = 1.0f;
            M[0, 1] = 0;
            M[0, 2] = 0;
            M[0, 3] = 0;

            M[1, 0] = 0;
            M[1, 1] = 1.0f;
            M[1, 2] = 0;
            M[1, 3] = 0;

            M[2, 0] = 0;
            M[2, 1] = 0;
            M[2, 2] = 1.0f;
            M[2, 3] = 0;

            M[3, 0] = 0;
            M[3, 1] = 0;
            M[3, 2] = 0;
            M[3, 3] = 1.0f;
        }

        #region Set Column

        /// <summary>
        /// Writes all four rows of one column, with W landing in row 3. Column 3 is the translation
        /// column, so SetColumn(3, p) sets the translation and the homogeneous entry together.
        /// </summary>
        public void SetColumn(int column, Point4D v)
        {
            M[0, column] = v.X;
            M[1, column] = v.Y;
            M[2, column] = v.Z;
            M[3, column] = v.W;
        }

        /// <summary>
        /// Leaves row 3 of the column untouched, so the homogeneous bottom entry survives; for
        /// column 3 this replaces only the translation.
        /// </summary>
        public void SetColumn3D(int column, Point3D v)
        {
            M[0, column] = v.X;
            M[1, column] = v.Y;
            M[2, column] = v.Z;
        }

        #endregion

        #region Set Row

        /// <summary>
        /// Replaces a whole row. Row 3 holds the terms TransformPoint divides by, so writing a row
        /// 3 other than (0,0,0,1) makes transforms projective.
        /// </summary>
        public void SetRow(int row, Point4D v)
        {
            M[row, 0] = v.X;
            M[row, 1] = v.Y;
            M[row, 2] = v.Z;
            M[row, 3] = v.W;
        }

        /// <summary>
        /// Only columns 0 to 2 of the row change; column 3 of that row, its translation component,
        /// is kept.
        /// </summary>
        public void SetRow3D(int row, Point3D v)
        {
            M[row, 0] = v.X;
            M[row, 1] = v.Y;
            M[row, 2] = v.Z;
        }

        #endregion

        #region GetColumn

        /// <summary>
        /// Returns a new Point4D holding copies of the values; writing to it does not change the
        /// matrix.
        /// </summary>
        public Point4D GetColumn(int column)
        {
            return new Point4D(M[0, column], M[1, column], M[2, column], M[3, column]);
        }

        #endregion

        #region GetRow

        /// <summary>
        /// Builds a new Point4D from the row's values at call time, with column 3 of the row
        /// landing in W.
        /// </summary>
        public Point4D GetRow(int row)
        {
            return new Point4D(M[row, 0], M[row, 1], M[row, 2], M[row, 3]);
        }

        #endregion

        #region Scale

        /// <summary>
        /// Scale
        /// </summary>
        public void Scale(float sx, float sy, float sz, Matrix4Order order)
        {
            // Prepend scales columns 0, 1 and 2, which equals M·S with S = diag(sx,sy,sz,1), so
            // the scale acts on points before the existing transform. Column 3, the translation,
            // stays as it is.
            if (order == Matrix4Order.Prepend)
            {
                M[0, 0] *= sx; M[1, 0] *= sx; M[2, 0] *= sx; M[3, 0] *= sx;
                M[0, 1] *= sy; M[1, 1] *= sy; M[2, 1] *= sy; M[3, 1] *= sy;
                M[0, 2] *= sz; M[1, 2] *= sz; M[2, 2] *= sz; M[3, 2] *= sz;
            }
            else
            {
                // Append scales rows 0, 1 and 2, which equals S·M, so the scale acts after the
                // existing transform and also scales the translation column. Example: with
                // translation (2,0,0) and sx = 3, Append gives translation (6,0,0) while Prepend
                // keeps (2,0,0).
                M[0, 0] *= sx; M[0, 1] *= sx; M[0, 2] *= sx; M[0, 3] *= sx;
                M[1, 0] *= sy; M[1, 1] *= sy; M[1, 2] *= sy; M[1, 3] *= sy;
                M[2, 0] *= sz; M[2, 1] *= sz; M[2, 2] *= sz; M[2, 3] *= sz;
            }
        }

        /// <summary>
        /// scale
        /// </summary>
        public void Scale(Point3D s, Matrix4Order order)
        {
            Scale(s.X, s.Y, s.Z, order);
        }

        /// <summary>
        /// Uniform scale
        /// </summary>
        public void Scale(float s, Matrix4Order order)
        {
            Scale(s, s, s, order);
        }

        /// <summary>
        /// Scale Append
        /// </summary>
        public void Scale(Point3D s)
        {
            // The overloads without an order argument default to Append, so the scale is applied
            // after everything already in the matrix.
            Scale(s.X, s.Y, s.Z, Matrix4Order.Append);
        }

        /// <summary>
        /// Uniform scale Append
        /// </summary>
        public void Scale(float s)
        {
            Scale(s, s, s, Matrix4Order.Append);
        }

        #endregion

        #region Translate

        /// <summary>
        /// Translate
        /// </summary>
        public void Translate(float tx, float ty, float tz, Matrix4Order order)
        {
            // Prepend replaces column 3 with M·(tx,ty,tz,1), equal to M·T, so the shift happens
            // before the existing transform and is rotated and scaled by it. Each row reads only
            // its own entries, so overwriting M[i,3] row by row never reads an already updated
            // value. Example: with M a uniform scale of 2, translating by (1,0,0) gives column 3 =
            // (2,0,0,1).
            if (order == Matrix4Order.Prepend)
            {
                M[0, 3] = M[0, 0] * tx + M[0, 1] * ty + M[0, 2] * tz + M[0, 3];
                M[1, 3] = M[1, 0] * tx + M[1, 1] * ty + M[1, 2] * tz + M[1, 3];
                M[2, 3] = M[2, 0] * tx + M[2, 1] * ty + M[2, 2] * tz + M[2, 3];
                M[3, 3] = M[3, 0] * tx + M[3, 1] * ty + M[3, 2] * tz + M[3, 3];
            }
            else
            {
                // Append adds the offset straight to the translation column. This equals T·M when
                // row 3 is (0,0,0,1), as it is for matrices built here from scale, rotation and
                // translation; the shift then happens after the existing transform without being
                // scaled.
                M[0, 3] += tx;
                M[1, 3] += ty;
                M[2, 3] += tz;
            }
        }

        /// <summary>
        /// Translate 4d vector
        /// </summary>        
        public void Translate(float tx, float ty, float tz, float tw, Matrix4Order order)
        {
            if (order == Matrix4Order.Prepend)
            {
                // Here column 3 becomes M·(tx,ty,tz,tw), so tw weighs the old translation column.
                // With tw = 1 the result matches the 3D overload, and with tw = 0 the old column 3
                // is dropped altogether.
                M[0, 3] = M[0, 0] * tx + M[0, 1] * ty + M[0, 2] * tz + tw * M[0, 3];
                M[1, 3] = M[1, 0] * tx + M[1, 1] * ty + M[1, 2] * tz + tw * M[1, 3];
                M[2, 3] = M[2, 0] * tx + M[2, 1] * ty + M[2, 2] * tz + tw * M[2, 3];
                M[3, 3] = M[3, 0] * tx + M[3, 1] * ty + M[3, 2] * tz + tw * M[3, 3];
            }
            else
            {
                // Append also adds tw to M[3,3], which changes the divisor TransformPoint applies
                // to every transformed point.
                M[0, 3] += tx;
                M[1, 3] += ty;
                M[2, 3] += tz;
                M[3, 3] += tw;
            }
        }

        /// <summary>
        /// Translate Apppend
        /// </summary>
        /// <param name="tx"></param>
        /// <param name="ty"></param>
        /// <param name="tz"></param>
        public void Translate(float tx, float ty, float tz)
        {
            // Defaults to Append, like the other overloads without an order argument.
            Translate(tx, ty, tz, Matrix4Order.Append);
        }

        /// <summary>
        /// Translate
        /// </summary>
        public void Translate(Point3D t, Matrix4Order order)
        {
            Translate(t.X, t.Y, t.Z, order);
        }

        /// <summary>
        /// Translate Append
        /// </summary>        
        public void Translate(Point3D t)
        {
            Translate(t.X, t.Y, t.Z, Matrix4Order.Append);
        }


        #endregion

        #region Rotate
        
        /// <summary>
        /// Homogeneous coordinate transformation matrix (Z-Axis)
        /// </summary>
        public void RotationZ(float sinValue, float cosValue)
        {
            // Builds a standalone rotation from a fresh zero matrix reset to identity, so only the
            // four x/y entries carry the angle. The sine and cosine are used as given, with no
            // check that sin² + cos² = 1, so mismatched values add a scale or shear.
            Matrix4 m = new Matrix4();

            m.SetIdentity();

            // With column vectors this maps (1,0,0) to (cos, sin, 0): for sin = 1 and cos = 0 the
            // x axis turns onto the y axis.
            m[0, 0] = cosValue;
            m[1, 1] = cosValue;
            m[1, 0] = sinValue;
            m[0, 1] = -sinValue;

            // Multiply defaults to Append, so M becomes R·M and the rotation acts after the
            // transform already stored, its translation included.
            Multiply(m);
        }

        /// <summary>
        /// Homogeneous coordinate transformation matrix (X-Axis)
        /// </summary>        
        public void RotationX(float sinValue, float cosValue)
        {
            Matrix4 m = new Matrix4();

            m.SetIdentity();

            // Same pattern in the y/z plane: (0,1,0) goes to (0, cos, sin).
            m[1, 1] = cosValue;
            m[2, 2] = cosValue;
            m[2, 1] = sinValue;
            m[1, 2] = -sinValue;

            Multiply(m);
        }

        public void RotationY(float sinValue, float cosValue)
        {
            Matrix4 m = new Matrix4();

            m.SetIdentity();

            // The sine signs are placed so that (0,0,1) goes to (sin, 0, cos) and (1,0,0) goes to
            // (cos, 0, -sin).
            m[0, 0] = cosValue;
            m[2, 2] = cosValue;
            m[2, 0] = -sinValue;
            m[0, 2] = sinValue;

            Multiply(m);
        }

        public void RotationZ(float rad)
        {
            // Angles are in radians. Math.Sin and Math.Cos work in double, and their results are
            // narrowed to float before use.
            RotationZ((float)Math.Sin(rad), (float)Math.Cos(rad));
        }

        public void RotationX(float rad)
        {
            RotationX((float)Math.Sin(rad), (float)Math.Cos(rad));
        }

        public void RotationY(float rad)
        {
            RotationY((float)Math.Sin(rad), (float)Math.Cos(rad));
        }

        #endregion

        #region Multiply

        /// <summary>
        /// a * b Append
        /// </summary>
        public void Multiply(Matrix4 b)
        {
            // Replaces M with a new array holding b·M, so b acts after the existing transform. b
            // is only read and may be this same matrix.
            M = Multiply(M, b.M, Matrix4Order.Append);
        }

        public void Multiply(Matrix4 b, Matrix4Order order)
        {
            // Prepend gives M·b instead, letting b act on points before the existing transform.
            M = Multiply(M, b.M, order);
        }

        /// <summary>
        /// Scales all 16 entries, row 3 included. Under TransformPoint, multiplying by s also
        /// multiplies the divisor n by s, so the projected 3D result stays the same whenever n is
        /// not zero. With s = 0 the divisor becomes 0, which TransformPoint treats as 1, so every
        /// point maps to the origin.
        /// </summary>
        public void Multiply(float b)
        {
            int i, j;

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    M[i, j] *= b;
                }
            }
        }

        public static Matrix4 Multiply(Matrix4 a, float b)
        {
            // Writes through the indexer into a fresh zero matrix, so the input a is left
            // unchanged.
            Matrix4 c = new Matrix4();
            int i, j;

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    c[i, j] = a[i, j] * b;
                }
            }

            return c;
        }

        #endregion

        #region Addition

        /// <summary>
        /// this + b
        /// </summary>
        public void Addition(float b)
        {
            // Adds b to every entry, the zeros and row 3 included, so adding to an identity does
            // more than shift the diagonal: Identity + 1 has 2 on the diagonal and 1 everywhere
            // else.
            int i, j;

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    M[i, j] += b;
                }
            }
        }

        public static Matrix4 Addition(Matrix4 a, float b)
        {
            // Works on a new matrix; a is only read.
            Matrix4 c = new Matrix4();
            int i, j;

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    c.M[i, j] = a[i, j] + b;
                }
            }

            return c;
        }

        public static Matrix4 Addition(Matrix4 a, Matrix4 b, float scaleB)
        {
            // Computes a + b·scaleB entry by entry. The subtraction operator passes -1 here, and
            // the two-matrix Addition passes 1.
            Matrix4 c = new Matrix4();

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    c.M[i, j] = a[i, j] + (b[i, j] * scaleB);
                }
            }

            return c;
        }

        public static Matrix4 Addition(Matrix4 a, Matrix4 b)
        {
            return Addition(a, b, 1f);
        }

        #endregion

        #region Inverse

        /// <summary>
        /// The inverse of a matrix
        /// </summary>
        public Matrix4 Inverse()
        {
            // Gauss-Jordan elimination with partial pivoting on four augmented rows: each of temp0
            // to temp3 holds a row of M in slots 0-3 and the matching identity row in slots 4-7.
            // Row swaps only trade array references, so the right halves travel with their rows.
            // Once the left half is reduced to identity, slots 4-7 hold the rows of the inverse in
            // their proper order. The matrix itself is never modified.
            float[] temp0 = new float[8];
            float[] temp1 = new float[8];
            float[] temp2 = new float[8];
            float[] temp3 = new float[8];
            float f;
            float v0, v1, v2;
            float x;
            Matrix4 v = new Matrix4();

            temp0[0] = M[0, 0]; temp0[1] = M[0, 1]; temp0[2] = M[0, 2]; temp0[3] = M[0, 3];
            temp0[4] = 1.0f; temp0[5] = 0.0f; temp0[6] = 0.0f; temp0[7] = 0.0f;

            temp1[0] = M[1, 0]; temp1[1] = M[1, 1]; temp1[2] = M[1, 2]; temp1[3] = M[1, 3];
            temp1[4] = 0.0f; temp1[5] = 1.0f; temp1[6] = 0.0f; temp1[7] = 0.0f;

            temp2[0] = M[2, 0]; temp2[1] = M[2, 1]; temp2[2] = M[2, 2]; temp2[3] = M[2, 3];
            temp2[4] = 0.0f; temp2[5] = 0.0f; temp2[6] = 1.0f; temp2[7] = 0.0f;

            temp3[0] = M[3, 0]; temp3[1] = M[3, 1]; temp3[2] = M[3, 2]; temp3[3] = M[3, 3];
            temp3[4] = 0.0f; temp3[5] = 0.0f; temp3[6] = 0.0f; temp3[7] = 1.0f;

            //----------

            if (Math.Abs(temp3[0]) > Math.Abs(temp2[0]))
            {
                Swap(ref temp3, ref temp2);
            }

            if (Math.Abs(temp2[0]) > Math.Abs(temp1[0]))
            {
                Swap(ref temp2, ref temp1);
            }

            if (Math.Abs(temp1[0]) > Math.Abs(temp0[0]))
            {
                Swap(ref temp1, ref temp0);
            }

            //----------

            if (temp0[0] == 0)
            {
                throw new Exception("Inverse of matrix failed");
            }

            // These factors scale the pivot row so that subtracting it clears column 0 of rows
            // 1-3. Column 0 of those rows is not written back, because later steps read them only
            // from column 1 on.
            f = temp1[0] / temp0[0];
            v0 = temp2[0] / temp0[0];
            v1 = temp3[0] / temp0[0];

            x = temp0[1];
            temp1[1] = temp1[1] - f * x;
            temp2[1] = temp2[1] - v0 * x;
            temp3[1] = temp3[1] - v1 * x;

            x = temp0[2];
            temp1[2] = temp1[2] - f * x;
            temp2[2] = temp2[2] - v0 * x;
            temp3[2] = temp3[2] - v1 * x;

            x = temp0[3];
            temp1[3] = temp1[3] - f * x;
            temp2[3] = temp2[3] - v0 * x;
            temp3[3] = temp3[3] - v1 * x;

            // In the identity half the pivot row often holds zeros, and skipping a zero x avoids
            // subtractions that would change nothing.
            x = temp0[4];
            if (x != 0)
            {
                temp1[4] = temp1[4] - f * x;
                temp2[4] = temp2[4] - v0 * x;
                temp3[4] = temp3[4] - v1 * x;
            }

            x = temp0[5];
            if (x != 0)
            {
                temp1[5] = temp1[5] - f * x;
                temp2[5] = temp2[5] - v0 * x;
                temp3[5] = temp3[5] - v1 * x;
            }

            x = temp0[6];
            if (x != 0)
            {
                temp1[6] = temp1[6] - f * x;
                temp2[6] = temp2[6] - v0 * x;
                temp3[6] = temp3[6] - v1 * x;
            }

            x = temp0[7];
            if (x != 0)
            {
                temp1[7] = temp1[7] - f * x;
                temp2[7] = temp2[7] - v0 * x;
                temp3[7] = temp3[7] - v1 * x;
            }

            //----------

            if (Math.Abs(temp3[1]) > Math.Abs(temp2[1]))
            {
                Swap(ref temp3, ref temp2);
            }

            if (Math.Abs(temp2[1]) > Math.Abs(temp1[1]))
            {
                Swap(ref temp2, ref temp1);
            }

            // A zero here means every remaining row has zero in column 1 after elimination, so no
            // inverse exists and a plain System.Exception is thrown.
            if (temp1[1] == 0)
            {
                throw new Exception("Inverse of matrix failed");
            }

            v0 = temp2[1] / temp1[1];
            v1 = temp3[1] / temp1[1];

            temp2[2] = temp2[2] - v0 * temp1[2];
            temp3[2] = temp3[2] - v1 * temp1[2];

            temp2[3] = temp2[3] - v0 * temp1[3];
            temp3[3] = temp3[3] - v1 * temp1[3];

            x = temp1[4];
            if (x != 0)
            {
                temp2[4] = temp2[4] - v0 * x;
                temp3[4] = temp3[4] - v1 * x;
            }

            x = temp1[5];
            if (x != 0)
            {
                temp2[5] = temp2[5] - v0 * x;
                temp3[5] = temp3[5] - v1 * x;
            }

            x = temp1[6];
            if (x != 0)
            {
                temp2[6] = temp2[6] - v0 * x;
                temp3[6] = temp3[6] - v1 * x;
            }

            x = temp1[7];
            if (x != 0)
            {
                temp2[7] = temp2[7] - v0 * x;
                temp3[7] = temp3[7] - v1 * x;
            }

            //----------

            if (Math.Abs(temp3[2]) > Math.Abs(temp2[2]))
            {
                Swap(ref temp3, ref temp2);
            }

            if (temp2[2] == 0)
            {
                throw new Exception("Inverse of matrix failed");
            }

            // Clears column 2 of row 3. Every slot from 3 to 7 is updated here without the zero
            // skip.
            v1 = temp3[2] / temp2[2];

            temp3[3] = temp3[3] - v1 * temp2[3];
            temp3[4] = temp3[4] - v1 * temp2[4];
            temp3[5] = temp3[5] - v1 * temp2[5];
            temp3[6] = temp3[6] - v1 * temp2[6];
            temp3[7] = temp3[7] - v1 * temp2[7];

            // temp3[3] is the last pivot. With the earlier pivots non-zero, a zero here means the
            // matrix has no inverse, so this is the final check.
            if (temp3[3] == 0)
            {
                throw new Exception("Inverse of matrix failed");
            }

            // Back substitution starts here: row 3 is divided by its pivot, after which its right
            // half is the last row of the inverse. From now on only slots 4-7 are updated, because
            // the left half is never read again.
            x = 1.0f / temp3[3];
            temp3[4] = temp3[4] * x;
            temp3[5] = temp3[5] * x;
            temp3[6] = temp3[6] * x;
            temp3[7] = temp3[7] * x;

            // Row 2: remove the column 3 term using the finished row 3, then divide by the row 2
            // pivot.
            v0 = temp2[3];
            x = 1 / temp2[2];
            temp2[4] = x * (temp2[4] - temp3[4] * v0);
            temp2[5] = x * (temp2[5] - temp3[5] * v0);
            temp2[6] = x * (temp2[6] - temp3[6] * v0);
            temp2[7] = x * (temp2[7] - temp3[7] * v0);

            // Row 1 loses its column 3 term now and its column 2 term just below, once row 2 is
            // finished.
            temp1[4] = temp1[4] - temp3[4] * temp1[3];
            temp1[5] = temp1[5] - temp3[5] * temp1[3];
            temp1[6] = temp1[6] - temp3[6] * temp1[3];
            temp1[7] = temp1[7] - temp3[7] * temp1[3];

            // Row 0 is cleared in three passes, for column 3, then 2, then 1, each using a row
            // that is already final, and it is divided by its own pivot last.
            f = temp0[3];
            temp0[4] = temp0[4] - temp3[4] * f;
            temp0[5] = temp0[5] - temp3[5] * f;
            temp0[6] = temp0[6] - temp3[6] * f;
            temp0[7] = temp0[7] - temp3[7] * f;

            v0 = temp1[2];
            x = 1 / temp1[1];
            temp1[4] = x * (temp1[4] - temp2[4] * v0);
            temp1[5] = x * (temp1[5] - temp2[5] * v0);
            temp1[6] = x * (temp1[6] - temp2[6] * v0);
            temp1[7] = x * (temp1[7] - temp2[7] * v0);

            f = temp0[2];
            temp0[4] = temp0[4] - temp2[4] * f;
            temp0[5] = temp0[5] - temp2[5] * f;
            temp0[6] = temp0[6] - temp2[6] * f;
            temp0[7] = temp0[7] - temp2[7] * f;

            f = temp0[1];
            x = 1 / temp0[0];
            temp0[4] = x * (temp0[4] - temp1[4] * f);
            temp0[5] = x * (temp0[5] - temp1[5] * f);
            temp0[6] = x * (temp0[6] - temp1[6] * f);
            temp0[7] = x * (temp0[7] - temp1[7] * f);
            //------------

            v[0, 0] = temp0[4]; v[0, 1] = temp0[5]; v[0, 2] = temp0[6]; v[0, 3] = temp0[7];
            // The right halves now hold the inverse rows. Example: for a translation by (5,0,0) no
            // rows are swapped. Row 0 goes from (1,0,0,5 | 1,0,0,0) to a right half of (1,0,0,-5)
            // once 5 times row 3's right half (0,0,0,1) is subtracted, so the inverse translates
            // by -5.
            v[1, 0] = temp1[4]; v[1, 1] = temp1[5]; v[1, 2] = temp1[6]; v[1, 3] = temp1[7];
            v[2, 0] = temp2[4]; v[2, 1] = temp2[5]; v[2, 2] = temp2[6]; v[2, 3] = temp2[7];
            v[3, 0] = temp3[4]; v[3, 1] = temp3[5]; v[3, 2] = temp3[6]; v[3, 3] = temp3[7];

            return v;
        }

        #endregion 

        #region Transpose

        /// <summary>
        /// Transpose
        /// </summary>        
        public Matrix4 Transpose()
        {
            // Passes M's columns as the rows of a new matrix. For a pure rotation this equals the
            // inverse, which is how DebugString takes the rotation back out.
            return new Matrix4(
                M[0, 0], M[1, 0], M[2, 0], M[3, 0],
                M[0, 1], M[1, 1], M[2, 1], M[3, 1],
                M[0, 2], M[1, 2], M[2, 2], M[3, 2],
                M[0, 3], M[1, 3], M[2, 3], M[3, 3]
                );
        }

        #endregion

        #region Orthogonalize
        
        /// <summary>
        /// Orthogonalize matrix
        /// </summary>        
        public Matrix4 OrthogonalMatrix()
        {
            // The upper 3x3 of the result comes entirely from a quaternion taken from this matrix,
            // not from M directly. The translation is read beforehand and added back with Append,
            // so the new column 3 is T3D itself and the matrix keeps its position.
            Quaternion quat = Quaternion.FromRotationMatrix(this);
            Point3D T = T3D;
            Matrix4 M2 = quat.ToRotationMatrix4();

            M2.Translate(T, Matrix4Order.Append);

            return M2;
        }

        #endregion

        #region RotationMatrix 

        /// <summary>
        /// Returns rotation matrix without scale or other deformation
        /// </summary>        
        public Matrix4 RotationMatrix()
        {
            // The result is built only from the quaternion, so this matrix's translation is not
            // carried over.
            return Quaternion.FromRotationMatrix(this).ToRotationMatrix4();
        }

        #endregion

        #region Translationmatrix

        /// <summary>
        /// Returns Translationmatrix
        /// </summary>        
        public Matrix4 TranslationMatrix()
        {
            // Uses the current column 3 (rows 0-2) and ignores the rest of the matrix.
            return TranslationMatrix(T3D);
        }

        #endregion

        /// <summary>
        /// Clone Matrix
        /// </summary>        
        public Matrix4 Clone()
        {
            // Copies the values into a fresh array, so the clone and this matrix never share
            // storage.
            Matrix4 v = new Matrix4();

            CopyArray(v.M, this.M);

            return v;
        }

        /// <summary>
        /// Copy Matrix Precise
        /// </summary>
        public void CopyTo(Matrix4 dst)
        {
            // Writes into dst's existing array instead of replacing it, so other code holding dst
            // sees the same object with the new values.
            CopyArray(dst.M, this.M);
        }

        #region Homogenous Transformation

        /// <summary>
        /// Homogeneous coordinate transformation
        /// Reflects a matrix on the z-axis 
        /// </summary>
        public Matrix4 NegateZAxis()
        {
            // Negates each entry that links z with x, y or the translation (M[0,2], M[1,2],
            // M[2,0], M[2,1], M[2,3]), while M[2,2] and row 3 stay. When M[3,2] is zero this
            // equals F·M·F with F = diag(1,1,-1,1), the same transform expressed in a frame with
            // its z axis flipped. A new matrix is returned.
            return new Matrix4
            (
                M[0, 0], M[0, 1], -M[0, 2], M[0, 3],
                M[1, 0], M[1, 1], -M[1, 2], M[1, 3],
                -M[2, 0], -M[2, 1], M[2, 2], -M[2, 3],
                M[3, 0], M[3, 1], M[3, 2], M[3, 3]
             );
        }

        #endregion

        /// <summary>
        /// GetColumn Clone
        /// </summary>        
        public Point4D GetColumn4D(int c)
        {
            // Same values as GetColumn; both copy the entries into a new point.
            return new Point4D(M[0, c], M[1, c], M[2, c], M[3, c]);
        }

        /// <summary>
        /// GetColumn3D
        /// </summary>        
        public Point3D GetColumn3D(int c)
        {
            // GetColumn3D(3) gives the translation (TX, TY, TZ), and GetColumn3D(0), (1) or (2)
            // gives where the x, y or z axis is mapped, without translation.
            return new Point3D(M[0, c], M[1, c], M[2, c]);
        }

        /// <summary>
        /// GetColumn2D
        /// </summary>        
        public System.Drawing.PointF GetColumn2D(int c)
        {
            return new System.Drawing.PointF(M[0, c], M[1, c]);
        }

        /// <summary>
        /// GetRow Clone
        /// </summary>        
        public Point4D GetRow4D(int r)
        {
            return new Point4D(M[r, 0], M[r, 1], M[r, 2], M[r, 3]);
        }

        /// <summary>
        /// GetRow3D
        /// </summary>        
        public Point3D GetRow3D(int r)
        {
            // Column 3 is dropped, so the row's translation component is not included.
            return new Point3D(M[r, 0], M[r, 1], M[r, 2]);
        }

        /// <summary>
        /// GetRow2D
        /// </summary>        
        public System.Drawing.PointF GetRow2D(int r)
        {
            return new System.Drawing.PointF(M[r, 0], M[r, 1]);
        }
        #endregion

        // ....................................................................
        // =============================================
        // = static methods
        // =============================================
        // ....................................................................
        #region static methods
     
        #region Matrix4x4

        /// <summary>
        /// Matrix4x4
        /// </summary>        
        public static Matrix4 Matrix4x4 (
                float a00, float a01, float a02, float a03,
                float a10, float a11, float a12, float a13,
                float a20, float a21, float a22, float a23,
                float a30, float a31, float a32, float a33
            )
        {
            // Same row-by-row argument order as the 16-value constructor.
            return new Matrix4(
                a00, a01, a02, a03,
                a10, a11, a12, a13,
                a20, a21, a22, a23,
                a30, a31, a32, a33
                );
        }

        /// <summary>
        /// Matrix4x4
        /// </summary>        
        public static Matrix4 Matrix4x4(float[] a4x4)
        {
            // Reads the 16 values row by row.
            return new Matrix4(a4x4);
        }
        #endregion

        #region Matrix3x4

        /// <summary>
        /// Matrix3x4
        /// </summary>    
        public static Matrix4 Matrix3x4(
                 float a00, float a01, float a02, float a03,
                 float a10, float a11, float a12, float a13,
                 float a20, float a21, float a22, float a23
         )
        {
            // The three given rows form the affine part. Row 3 is fixed to 0,0,0,1, so
            // TransformPoint always divides by 1.
            return new Matrix4(
                a00, a01, a02, a03,
                a10, a11, a12, a13,
                a20, a21, a22, a23,
                0, 0, 0, 1
             );
        }

        /// <summary>
        /// Matrix3x4
        /// </summary>        
        public static Matrix4 Matrix3x4(float[] a3x4)
        {
            // Takes a 12-value array in row-major order; row 3 comes from the identity the flat
            // constructor starts with.
            return new Matrix4(3, 4, a3x4);
        }

        #endregion

        #region Matrix3x3

        /// <summary>
        /// Matrix3x3
        /// </summary>        
        public static Matrix4 Matrix3x3(
                float a00, float a01, float a02,
                float a10, float a11, float a12,
                float a20, float a21, float a22
        )
        {
            // Embeds a linear 3x3 map with no translation: column 3 and row 3 are those of the
            // identity.
            return new Matrix4(
                a00, a01, a02, 0,
                a10, a11, a12, 0,
                a20, a21, a22, 0,
                0, 0, 0, 1
             );
        }

        /// <summary>
        /// Matrix3x3
        /// </summary>        
        public static Matrix4 Matrix3x3(float[] a3x3)
        {
            // Takes nine values, row by row; everything outside the 3x3 block stays identity.
            return new Matrix4(3, 3, a3x3);
        }
        #endregion

        #region Matrix2x3

        /// <summary>
        /// Matrix2x3
        /// </summary>        
        public static Matrix4 Matrix2x3(
                float a00, float a01, float a02,
                float a10, float a11, float a12
        )
        {
            // Lays out a 2D affine map as the top two rows, with translation in column 2 and row 2
            // set to 0,0,1,0. This matches Transform3x3Point and TransformAffinePoint2D, which
            // read translation from column 2. TransformPoint instead treats column 2 as a z
            // factor, which has no effect for points with z = 0.
            return new Matrix4(
                a00, a01, a02, 0,
                a10, a11, a12, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
            );
        }

        /// <summary>
        /// Matrix2x3
        /// </summary>        
        public static Matrix4 Matrix2x3(float[] a2x3)
        {
            // Takes six values as two rows of three.
            return new Matrix4(2, 3, a2x3);
        }

        #endregion

        #region Matrix2x2

        /// <summary>
        /// Matrix2x2
        /// </summary>        
        public static Matrix4 Matrix2x2(float a00, float a01, float a10, float a11)
        {
            // A linear 2D map; everything outside the top-left 2x2 is identity.
            return new Matrix4(
                a00, a01, 0, 0,
                a10, a11, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
           );
        }

        /// <summary>
        /// Matrix2x2
        /// </summary>        
        public static Matrix4 Matrix2x2(float[] a2x2)
        {
            // Takes four values, read as a00, a01, a10, a11.
            return new Matrix4(2, 2, a2x2);
        }

        #endregion

        #region MatrixRows / MatrixColumns

        /// <summary>
        /// Generate MatrixRows
        /// </summary>        
        public static Matrix4 MatrixFromRows(float[] row0, float[] row1, float[] row2, float[] row3)
        {
            // Starts from identity, so a null row, or any entry beyond the end of a short row,
            // keeps its identity value; a row longer than 4 throws IndexOutOfRangeException.
            // Example: MatrixFromRows(new float[] {2, 3}) gives row 0 = 2, 3, 0, 0 and rows 1-3 of
            // the identity.
            float[,] M = new float[4, 4];

            SetIdentity(M);

            if (row0 != null)
            {
                for (int i = 0; i < row0.Length; i++)
                {
                    M[0, i] = row0[i];
                }
            }

            if (row1 != null)
            {
                for (int i = 0; i < row1.Length; i++)
                {
                    M[1, i] = row1[i];
                }
            }

            if (row2 != null)
            {
                for (int i = 0; i < row2.Length; i++)
                {
                    M[2, i] = row2[i];
                }
            }

            if (row3 != null)
            {
                for (int i = 0; i < row3.Length; i++)
                {
                    M[3, i] = row3[i];
                }
            }

            // The local array is handed over without copying; nothing else holds it, so the new
            // matrix owns it.
            return new Matrix4(M);
        }

        /// <summary>
        /// Generate MatrixRows 4x3
        /// </summary>
        public static Matrix4 MatrixFromRows(float[] row0, float[] row1, float[] row2)
        {
            // Missing rows are passed as null and so stay identity rows.
            return MatrixFromRows(row0, row1, row2, null);
        }

        /// <summary>
        /// Generate MatrixRows 4x2
        /// </summary>
        public static Matrix4 MatrixFromRows(float[] row0, float[] row1)
        {
            return MatrixFromRows(row0, row1, null, null);
        }

        /// <summary>
        /// Generate MatrixRows 4x1
        /// </summary>
        public static Matrix4 MatrixFromRows(float[] row0)
        {
            return MatrixFromRows(row0, null, null, null);
        }

        /// <summary>
        /// Generate MatrixColumns
        /// </summary>        
        public static Matrix4 MatrixFromColumns(float[] col0, float[] col1, float[] col2, float[] col3)
        {
            // Same rules as MatrixFromRows, with each array filling a column from row 0 down.
            // Passing new float[] {5, 6, 7} as col3 puts a translation of (5,6,7) into column 3,
            // while M[3,3] stays 1.
            float[,] M = new float[4, 4];

            SetIdentity(M);

            if (col0 != null)
            {
                for (int i = 0; i < col0.Length; i++)
                {
                    M[i, 0] = col0[i];
                }
            }

            if (col1 != null)
            {
                for (int i = 0; i < col1.Length; i++)
                {
                    M[i, 1] = col1[i];
                }
            }

            if (col2 != null)
            {
                for (int i = 0; i < col2.Length; i++)
                {
                    M[i, 2] = col2[i];
                }
            }

            if (col3 != null)
            {
                for (int i = 0; i < col3.Length; i++)
                {
                    M[i, 3] = col3[i];
                }
            }

            return new Matrix4(M);
        }

        /// <summary>
        /// Generate MatrixColumns 4x3
        /// </summary>        
        public static Matrix4 MatrixFromColumns(float[] col0, float[] col1, float[] col2)
        {
            return MatrixFromColumns(col0, col1, col2, null);
        }

        /// <summary>
        /// Generate MatrixColumns 4x2
        /// </summary>        
        public static Matrix4 MatrixFromColumns(float[] col0, float[] col1)
        {
            return MatrixFromColumns(col0, col1, null, null);
        }

        /// <summary>
        /// Generate MatrixColumns 4x1
        /// </summary>        
        public static Matrix4 MatrixFromColumns(float[] col0)
        {
            return MatrixFromColumns(col0, null, null, null);
        }

       #endregion

        /// <summary>
        /// Static form of Transpose; a is left unchanged.
        /// </summary>
        public static Matrix4 Transposed(Matrix4 a)
        {
            return a.Transpose();
        }

        /// <summary>
        /// Static form of Inverse; it throws the same System.Exception when a has no inverse.
        /// </summary>
        public static Matrix4 Invert(Matrix4 a)
        {
            return a.Inverse();
        }

        /// <summary>
        /// Genarerate Cross Product Matrix
        /// </summary>        
        public static Matrix4 CrossMatrix(Point3D v)
        {
            // The upper 3x3 is the skew-symmetric matrix of v, so multiplying it by a point p
            // gives v × p. Example: with v = (0,0,1) and p = (1,0,0), row 1 gives v.Z·1 = 1 and
            // the result is (0,1,0). M[3,3] is 1, so TransformPoint divides by 1 and returns the
            // cross product directly.
            return new Matrix4(
                0, -v.Z, v.Y, 0,
                v.Z, 0, -v.X, 0,
                -v.Y, v.X, 0, 0,
                0, 0, 0, 1
             );
        }

        /// <summary>
        /// Skew Matrix
        /// </summary>        
        public static Matrix4 SkewMatrix(float skewX, float skewY, float skewZ)
        {
            // M[0,1], M[1,2] and M[2,0] hold the three skews, so a point maps to
            // (x + skewX·y, y + skewY·z, z + skewZ·x).
            return new Matrix4(
                1.0f, skewX, 0, 0,
                0, 1.0f, skewY, 0,
                skewZ, 0, 1.0f, 0,
                0, 0, 0, 1.0f
             );
        }

        /// <summary>
        /// Clones m, prepends a shift by t and appends a shift by -t. When m's row 3 is (0,0,0,1)
        /// this gives T(-t)·m·T(t): a point is moved by t, transformed by m and moved back, so m
        /// acts about the point -t. Example: with m a uniform scale of 2 and t = (1,0,0), (-1,0,0)
        /// stays put and the origin moves to (1,0,0).
        /// </summary>
        public static Matrix4 ShiftedOperation(Matrix4 m, Point3D t)
        {
            Matrix4 v = m.Clone();

            v.Translate(t, Matrix4Order.Prepend);
            v.Translate(-t, Matrix4Order.Append);

            return v;
        }

        /// <summary>
        /// Clones m, prepends t and appends its inverse, giving t⁻¹·m·t. For a translation t by p
        /// this equals the Point3D overload with p. A t without an inverse makes Inverse throw.
        /// </summary>
        public static Matrix4 ShiftedOperation(Matrix4 m, Matrix4 t)
        {
            Matrix4 v = m.Clone();

            v.Multiply(t, Matrix4Order.Prepend);
            v.Multiply(t.Inverse(), Matrix4Order.Append);

            return v;
        }

        /// <summary>
        /// From Vecteurs Columns
        /// </summary>
        public static Matrix4 FromColumns(Point4D c0, Point4D c1, Point4D c2, Point4D c3)
        {
            // Each point becomes a column, so c3 is the translation column and the W values form
            // row 3.
            return new Matrix4(
                c0.X, c1.X, c2.X, c3.X,
                c0.Y, c1.Y, c2.Y, c3.Y,
                c0.Z, c1.Z, c2.Z, c3.Z,
                c0.W, c1.W, c2.W, c3.W
            );
        }

        /// <summary>
        /// Three direction columns, with zero translation and a 0,0,0,1 bottom row.
        /// </summary>
        public static Matrix4 FromColumns(Point3D c0, Point3D c1, Point3D c2)
        {
            return new Matrix4(
                c0.X, c1.X, c2.X, 0f,
                c0.Y, c1.Y, c2.Y, 0,
                c0.Z, c1.Z, c2.Z, 0,
                0, 0, 0, 1f
            );
        }


        /// <summary>
        /// The 2D basis vectors go into the top-left 2x2; z and w stay identity.
        /// </summary>
        public static Matrix4 FromColumns(System.Drawing.PointF c0, System.Drawing.PointF c1)
        {
            return new Matrix4(
                c0.X, c1.X, 0f, 0f,
                c0.Y, c1.Y, 0f, 0f,
                0f, 0f, 1f, 0f,
                0f, 0f, 0f, 1f
            );
        }

        /// <summary>
        /// From Vecter Rows
        /// </summary>        
        public static Matrix4 FromRows(Point4D r0, Point4D r1, Point4D r2, Point4D r3)
        {
            // Each point becomes a row, so r3 holds the row TransformPoint divides by.
            return new Matrix4(
                r0.X, r0.Y, r0.Z, r0.W,
                r1.X, r1.Y, r1.Z, r1.W,
                r2.X, r2.Y, r2.Z, r2.W,
                r3.X, r3.Y, r3.Z, r3.W
            );
        }

        /// <summary>
        /// The rows get 0 in column 3, so the result has no translation.
        /// </summary>
        public static Matrix4 FromRows(Point3D r0, Point3D r1, Point3D r2)
        {
            return new Matrix4(
                r0.X, r0.Y, r0.Z, 0f,
                r1.X, r1.Y, r1.Z, 0f,
                r2.X, r2.Y, r2.Z, 0f,
                0, 0, 0, 1
            );
        }

        public static Matrix4 FromRows(System.Drawing.PointF r0, System.Drawing.PointF r1)
        {
            return new Matrix4(
                r0.X, r0.Y, 0f, 0f,
                r1.X, r1.Y, 0f, 0f,
                0f, 0f, 1f, 0f,
                0f, 0f, 0f, 1f
            );
        }

        /// <summary>
        /// A homogeneous 3 dimensional coordinate transformation matrix
        /// For translating points (x,y,z) when using column vectors 
        /// </summary>
        public static Matrix4 TranslationMatrix(float tx, float ty, float tz)
        {
            // The offsets go into column 3. Row 3 keeps the divisor at 1, so TransformPoint(p)
            // returns p + (tx, ty, tz).
            return new Matrix4(
                 1, 0, 0, tx,
                 0, 1, 0, ty,
                 0, 0, 1, tz,
                 0, 0, 0, 1
             );
        }

        public static Matrix4 TranslationMatrix(Point3D t)
        {
            return TranslationMatrix(t.X, t.Y, t.Z);
        }

        /// <summary>
        /// The 2D variant leaves tz at 0.
        /// </summary>
        public static Matrix4 TranslationMatrix(Point2D t)
        {
            return TranslationMatrix(t.X, t.Y, 0f);
        }

        /// <summary>
        /// A homogeneous 3 dimensional coordinate transformation matrix 
        /// For rotating points around vector u(x,y,z) where x*x + y*y + z*z = 1
        /// When using column vectors 
        /// </summary>
        public static Matrix4 RotationMatrix(float radAngle, float x, float y, float z)
        {
            // Starts from identity, so a zero-length axis returns the identity. Otherwise the axis
            // is normalised first, so (0,0,2) behaves like (0,0,1).
            Matrix4 m = new Matrix4();
            m.SetIdentity();

            float mag = (float)Math.Sqrt(x * x + y * y + z * z);

            if (mag > 0.0f)
            {
                float xx, yy, zz, xy, yz, zx, xs, ys, zs;

                x /= mag;
                y /= mag;
                z /= mag;

                float s = (float)Math.Sin(radAngle);
                float c = (float)Math.Cos(radAngle);

                xx = x * x;
                yy = y * y;
                zz = z * z;
                xy = x * y;
                yz = y * z;
                zx = z * x;
                xs = x * s;
                ys = y * s;
                zs = z * s;

                float one_c = 1.0f - c;

                // Fills the upper 3x3 from the normalised axis, sine and cosine. The diagonal is
                // (1 - c)·axis² + c, and each off-diagonal pair differs only in the sign of the
                // sine term. Worked case: π/2 about (0,0,1) gives m[0,1] = -1 and m[1,0] = 1, so
                // TransformPoint maps (1,0,0) to (0,1,0), as RotationZ with the same angle does.
                m[0, 0] = (one_c * xx) + c;
                m[1, 0] = (one_c * xy) + zs;
                m[2, 0] = (one_c * zx) - ys;

                m[0, 1] = (one_c * xy) - zs;
                m[1, 1] = (one_c * yy) + c;
                m[2, 1] = (one_c * yz) + xs;

                m[0, 2] = (one_c * zx) + ys;
                m[1, 2] = (one_c * yz) - xs;
                m[2, 2] = (one_c * zz) + c;
            }

            return m;
        }

        /// <summary>
        /// Rotate around Vector
        /// </summary>
        public static Matrix4 RotationMatrix(float radAngle, Point3D vec)
        {
            return RotationMatrix(radAngle, vec.X, vec.Y, vec.Z);
        }

        /// <summary>
        /// Rotation around vector with degree support
        /// </summary>
        public static Matrix4 RotationMatrixDeg(float degAngle, Point3D vec)
        {
            // Converts degrees to radians in double before narrowing to float, so 90 becomes π/2.
            return RotationMatrix((float)(degAngle * Math.PI / 180.0), vec.X, vec.Y, vec.Z);
        }

        /// <summary>
        /// A homogeneous 3 dimensional coordinate transformation matrix
        /// For scaling points (x,y,z) when using column vectors
        /// </summary>
        public static Matrix4 ScaleMatrix(float sx, float sy, float sz)
        {
            // The factors sit on the diagonal with M[3,3] = 1, so there is no translation and no
            // perspective divide. A zero factor flattens that axis and makes Inverse throw.
            return new Matrix4(
                sx, 0, 0, 0,
                0, sy, 0, 0,
                0, 0, sz, 0,
                0, 0, 0, 1
             );
        }

        /// <summary>
        /// Scaling
        /// </summary>        
        public static Matrix4 ScaleMatrix(Point3D s)
        {
            return ScaleMatrix(s.X, s.Y, s.Z);
        }
        /// <summary>
        /// Scaling[2d]
        /// </summary>        
        public static Matrix4 ScaleMatrix(Point2D s)
        {
            // The 2D form leaves z unscaled.
            return ScaleMatrix(s.X, s.Y, 1f);
        }

        /// <summary>
        /// Uses one factor for all three axes; M[3,3] stays 1.
        /// </summary>
        public static Matrix4 ScaleMatrix(float s)
        {
            return ScaleMatrix(s, s, s);
        }

        #endregion

        // ....................................................................
        // =============================================
        // = ToString
        // =============================================
        // ....................................................................
        #region Ausgabeformatierung

        private string ValueToString(float value)
        {
            // Each number gets three decimals and is padded on the left, sign included, to 8
            // characters; keeping only the last 8 gives a fixed column width. Example: 1.5 becomes
            // "   1.500" and -1 becomes "  -1.000". Longer values lose their leading characters,
            // so 12345.5 ends as "2345.500". The decimal separator follows the current culture.
            string str = value.ToString("0.000").PadLeft(8);
            return str.Substring(str.Length - 8);
        }

        /// <summary>
        /// Create custom formated output 
        /// </summary>        
        public string ToString(int nr, int nc)
        {
            // Prints the top-left nr by nc block, with values joined by ", " and each row ended by
            // AppendLine. An nr or nc above 4 throws IndexOutOfRangeException, and 0 gives an
            // empty string.
            StringBuilder strB = new StringBuilder(1000);

            for (int r = 0; r < nr; r++)
            {
                for (int c = 0; c < nc; c++)
                {
                    if (c > 0)
                    {
                        strB.Append(", ");
                    }

                    strB.Append(ValueToString(this.M[r, c]));
                }

                // Line breaks
                strB.AppendLine();
            }

            return strB.ToString();
        }

        /// <summary>
        /// Create Output 4x4
        /// </summary>        
        public string ToString4x4()
        {
            return this.ToString(4, 4);
        }

        /// <summary>
        /// Create Output 3x3
        /// </summary>        
        public string ToString3x3()
        {
            return this.ToString(3, 3);
        }

        /// <summary>
        /// Create Output 2x2
        /// </summary>        
        public string ToString2x2()
        {
            return this.ToString(2, 2);
        }

        /// <summary>
        /// Create Output 3x4
        /// </summary>        
        public string ToString3x4()
        {
            return this.ToString(3, 4);
        }

        /// <summary>
        /// Create Output 2x3
        /// </summary>        
        public string ToString2x3()
        {
            return this.ToString(2, 3);
        }

        /// <summary>
        /// Create Output 4x4
        /// </summary>        
        public override string ToString()
        {
            // The parameterless override prints all four rows, so string formatting and
            // concatenation of a Matrix4 show the full matrix.
            return this.ToString(4, 4);
        }
        #endregion

        // ....................................................................
        // =============================================
        // = Transformation
        // =============================================
        // ....................................................................
        #region Koordinatentransformation

        /// <summary>
        /// Like glTransform(3d)
        /// </summary>        
        public Point3D TransformPoint(float px, float py, float pz)
        {
            // Treats the point as (px, py, pz, 1) and multiplies it by each row, so column 3 adds
            // the translation and row 3 yields the divisor n.
            float x = px * M[0, 0] + py * M[0, 1] + pz * M[0, 2] + M[0, 3];
            float y = px * M[1, 0] + py * M[1, 1] + pz * M[1, 2] + M[1, 3];
            float z = px * M[2, 0] + py * M[2, 1] + pz * M[2, 2] + M[2, 3];
            float n = px * M[3, 0] + py * M[3, 1] + pz * M[3, 2] + M[3, 3];

            // n is 1 for affine matrices. A zero n is replaced by 1, so the raw x, y and z come
            // back instead of infinities. Example: with the upper 3x3 at identity, no translation
            // and row 3 = (0,0,1,0), the point (2,4,2) gives n = 2 and the result (1,2,1).
            if (n == 0)
            {
                n = 1;
            }
            else
            {
                n = 1.0f / n;
            }

            return new Point3D(x * n, y * n, z * n);
        }

        /// <summary>
        /// Like glTransform(4d) 
        /// </summary>        
        public Point4D TransformPoint(float px, float py, float pz, float pw)
        {
            // The 4D form returns the homogeneous result without dividing, so W carries the
            // divisor for the caller.
            float x = px * M[0, 0] + py * M[0, 1] + pz * M[0, 2] + pw * M[0, 3];
            float y = px * M[1, 0] + py * M[1, 1] + pz * M[1, 2] + pw * M[1, 3];
            float z = px * M[2, 0] + py * M[2, 1] + pz * M[2, 2] + pw * M[2, 3];
            float n = px * M[3, 0] + py * M[3, 1] + pz * M[3, 2] + pw * M[3, 3];

            return new Point4D(x, y, z, n);
        }

        /// <summary>
        /// [3,3]PointF
        /// </summary>        
        public System.Drawing.PointF TransformPoint(
                                        System.Drawing.PointF p
                                    )
        {
            // The 2D point is lifted with z = 0, sent through the full 4x4 transform with its
            // divide, and the z of the result is dropped, so translation comes from column 3, not
            // column 2.
            Point3D pt = this.TransformPoint(p.X, p.Y, 0);

            return new System.Drawing.PointF(pt.X, pt.Y);
        }

        /// <summary>
        /// [3,3]Point2D
        /// </summary>        
        public Point2D TransformPoint(Point2D p)
        {
            Point3D pt = this.TransformPoint(p.X, p.Y, 0);

            return new Point2D(pt.X, pt.Y);
        }

        /// <summary>
        /// [4,4]Point3D
        /// </summary>        
        public Point3D TransformPoint(Point3D p)
        {
            return TransformPoint(p.X, p.Y, p.Z);
        }

        /// <summary>
        /// [4,4]Point4D
        /// </summary>        
        public Point4D TransformPoint(Point4D p)
        {
            return TransformPoint(p.X, p.Y, p.Z, p.W);
        }

        /// <summary>
        /// Transform Point3D[] to Point3D[] [4,4]
        /// </summary>        
        public void TransformPoints(Point3D[] pts)
        {
            // Overwrites each element in place, walking from the last index down to 0. An empty
            // array is left as it is, and a null array throws NullReferenceException.
            int i = pts.Length;

            while (--i >= 0)
            {
                pts[i] = TransformPoint(pts[i]);
            }
        }

        /// <summary>
        /// [3,3]Point3D like glTransform(3d)
        /// </summary>        
        public Point2D Transform3x3Point(float px, float py)
        {
            // Uses only the top-left 3x3 as a 2D homogeneous matrix: the point is (px, py, 1),
            // column 2 gives the translation and row 2 the divisor. Example: for Matrix2x3(1,0,5,
            // 0,1,7) the point (1,1) maps to (6,8) with n = 1.
            float x = px * M[0, 0] + py * M[0, 1] + M[0, 2];
            float y = px * M[1, 0] + py * M[1, 1] + M[1, 2];
            float n = px * M[2, 0] + py * M[2, 1] + M[2, 2];

            // A zero divisor is replaced by 1 here too, returning the undivided x and y.
            if (n == 0)
            {
                n = 1;
            }
            else
            {
                n = 1.0f / n;
            }

            return new Point2D(x * n, y * n);
        }

        /// <summary>
        /// [3,3]PointF sonst wie glTransform(4d) 
        /// </summary>        
        public System.Drawing.PointF Transform3x3Point(System.Drawing.PointF p)
        {
            // Converts to and from PointF around the Point2D path, so the same divide rule
            // applies.
            Point2D pt = Transform3x3Point(p.X, p.Y);

            return new System.Drawing.PointF(pt.X, pt.Y);
        }

        /// <summary>
        /// [3,3]Point3D
        /// </summary>        
        public Point2D Transform3x3Point(Point2D p)
        {
            return Transform3x3Point(p.X, p.Y);
        }

        /// <summary>
        /// Transform 3x3 PointF[] to PointF[] [3,3]
        /// </summary>        
        public void Transform3x3Points(System.Drawing.PointF[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                pts[i] = Transform3x3Point(pts[i]);
            }
        }

        /// <summary>
        /// Transform 3x3 Point2D[] to Point2D[] [3,3]
        /// </summary>        
        public void Transform3x3Points(Point2D[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                pts[i] = Transform3x3Point(pts[i]);
            }
        }

        /// <summary>
        /// Transform 3x3 Point3D[] to Point3D[] [3,3]
        /// </summary>        
        public void Transform3x3Points(Point3D[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                // Only X and Y go through the 3x3 transform; Z is copied unchanged into the new
                // point.
                pts[i] = new Point3D( Transform3x3Point(pts[i].ToXY()) , pts[i].Z);
            }
        }

        /// <summary>
        /// [3,4]Affine [2d]PointF
        /// </summary>        
        public System.Drawing.PointF TransformAffinePoint2D(System.Drawing.PointF p)
        {
            // Uses the same column-2 translation as Transform3x3Point, but row 2 is ignored and
            // nothing is divided, so any projective terms there have no effect.
            float x = p.X * M[0, 0] + p.Y * M[0, 1] + M[0, 2];
            float y = p.X * M[1, 0] + p.Y * M[1, 1] + M[1, 2];

            return new System.Drawing.PointF(x, y);
        }

        /// <summary>
        /// [3,4]Affine [2d]Point2D
        /// </summary>        
        public Point2D TransformAffinePoint2D(Point2D p)
        {
            float x = p.X * M[0, 0] + p.Y * M[0, 1] + M[0, 2];
            float y = p.X * M[1, 0] + p.Y * M[1, 1] + M[1, 2];

            return new Point2D(x, y);
        }

        /// <summary>
        /// [3,4]Affine [3d]Point3D
        /// </summary>        
        public Point3D TransformAffinePoint3D(Point3D p)
        {
            // Uses rows 0-2 with column 3 as the translation and skips row 3 and the divide; for a
            // matrix whose row 3 is (0,0,0,1) this matches TransformPoint.
            float x = p.X * M[0, 0] + p.Y * M[0, 1] + p.Z * M[0, 2] + M[0, 3];
            float y = p.X * M[1, 0] + p.Y * M[1, 1] + p.Z * M[1, 2] + M[1, 3];
            float z = p.X * M[2, 0] + p.Y * M[2, 1] + p.Z * M[2, 2] + M[2, 3];

            return new Point3D(x, y, z);
        }

        /// <summary>
        ///  Transform Affine TransformAffinePoint [3,4] PointF[] 2d[ to TransformAffine PointF [3,4] [x,y]
        /// </summary>        
        public void TransformAffinePoints(System.Drawing.PointF[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                // Works in place, last element to first, like TransformPoints.
                pts[i] = TransformAffinePoint2D(pts[i]);
            }
        }

        /// <summary>
        /// Transform Affine Point2D[] [3,4] Point2D[] 2d to TransformAffine Point2D [3,4] [x,y]
        /// </summary>        
        public void TransformAffinePoints(Point2D[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                pts[i] = TransformAffinePoint2D(pts[i]);
            }
        }

        /// <summary>
        /// Transform Affine Point3D[] [3,4] Point3D[] 3d to TransformAffine Point3D[] [3,4] [x,y,z]
        /// </summary>        
        public void TransformAffinePoints(Point3D[] pts)
        {
            int i = pts.Length;

            while (--i >= 0)
            {
                pts[i] = TransformAffinePoint3D(pts[i]);
            }
        }

        #endregion

        /// <summary>
        /// Point object
        /// </summary>        
        public object MultiplyPoint(float px, float py, float pz, float pw, Matrix4Order order, bool transposedPoint)
        {
            // Returns an object whose runtime type depends on the arguments: Point4D for Prepend
            // without transposedPoint, TransposePoint4D for Append with it, and Matrix4 for the
            // two other combinations. Callers must cast to the matching type or get an
            // InvalidCastException.
            switch (order)
            {
                case Matrix4Order.Append:
                    if (transposedPoint)
                    {
                        // Row vector times matrix: component j sums p_i·M[i,j], so the point is
                        // multiplied by column j.
                        return new TransposePoint4D(
                                     px * this.M[0, 0] + py * this.M[1, 0] + pz * this.M[2, 0] + pw * this.M[3, 0],
                                     px * this.M[0, 1] + py * this.M[1, 1] + pz * this.M[2, 1] + pw * this.M[3, 1],
                                     px * this.M[0, 2] + py * this.M[1, 2] + pz * this.M[2, 2] + pw * this.M[3, 2],
                                     px * this.M[0, 3] + py * this.M[1, 3] + pz * this.M[2, 3] + pw * this.M[3, 3]
                                 );
                    }

                    // Without transposedPoint, Append returns the 4x4 outer product of the point
                    // with row 0 of this matrix: entry [i,j] = p_i·M[0,j]. Rows 1-3 of M are not
                    // read.
                    return new Matrix4(
                                 M[0, 0] * px, M[0, 1] * px, M[0, 2] * px, M[0, 3] * px,
                                 M[0, 0] * py, M[0, 1] * py, M[0, 2] * py, M[0, 3] * py,
                                 M[0, 0] * pz, M[0, 1] * pz, M[0, 2] * pz, M[0, 3] * pz,
                                 M[0, 0] * pw, M[0, 1] * pw, M[0, 2] * pw, M[0, 3] * pw
                           );

                case Matrix4Order.Prepend:
                    if (transposedPoint)
                    {
                        // Prepend with transposedPoint gives the outer product of column 0 of M
                        // with the point: entry [i,j] = M[i,0]·p_j.
                        return new Matrix4(
                                    M[0, 0] * px, M[0, 0] * py, M[0, 0] * pz, M[0, 0] * pw,
                                    M[1, 0] * px, M[1, 0] * py, M[1, 0] * pz, M[1, 0] * pw,
                                    M[2, 0] * px, M[2, 0] * py, M[2, 0] * pz, M[2, 0] * pw,
                                    M[3, 0] * px, M[3, 0] * py, M[3, 0] * pz, M[3, 0] * pw
                            );
                    }

                    float x, y, z;

                    // Matrix times column vector with the given w and no perspective divide, the
                    // same sums as the 4D TransformPoint.
                    x = px * this.M[0, 0] + py * this.M[0, 1] + pz * this.M[0, 2] + pw * this.M[0, 3];
                    y = px * this.M[1, 0] + py * this.M[1, 1] + pz * this.M[1, 2] + pw * this.M[1, 3];
                    z = px * this.M[2, 0] + py * this.M[2, 1] + pz * this.M[2, 2] + pw * this.M[2, 3];
                    float w = px * this.M[3, 0] + py * this.M[3, 1] + pz * this.M[3, 2] + pw * this.M[3, 3];

                    return new Point4D(x, y, z, w);

                default:
                    // Reached only for an order value other than Append and Prepend, such as a
                    // cast integer.
                    throw new NotSupportedException("order");
            }

        }

        // ....................................................................
        // =============================================
        // = Abfrageproperty
        // =============================================
        // ....................................................................
        #region Abfragemethoden

        /// <summary>
        /// Is this Identity 
        /// </summary>
        public bool IsIdentity
        {
            [DebuggerStepThrough]
            get
            {
                // Accepts each entry within 1e-05 of its identity value, so rounding left over by
                // a rotation followed by its inverse still counts as identity; any single entry
                // off by more returns false at once.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (j == i)
                        {
                            if (Math.Abs(M[i, j] - 1f) > 1e-05f)
                            {
                                return false;
                            }
                        }
                        else if (Math.Abs(M[i, j]) > 1e-05f)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Trace
        /// </summary>
        public float Trace
        {
            // Sums all four diagonal entries, M[3,3] included, so the identity gives 4.
            [DebuggerStepThrough]
            get { return M[0, 0] + M[1, 1] + M[2, 2] + M[3, 3]; }
        }

        /// <summary>
        /// DebugString
        /// </summary>
        public string DebugString
        {
            [DebuggerStepThrough]
            get
            {
                // Splits the matrix for display: the rotation comes from the quaternion, and
                // appending its transpose gives R^T·M, whose diagonal is printed as the scale.
                // That diagonal is a scale only when M is a rotation times a scale, with no shear.
                Quaternion quat = Quaternion.FromRotationMatrix(this);
                Matrix4 mrot = quat.ToRotationMatrix4();
                Matrix4 mrem = Clone();
                mrem.Multiply(mrot.Transpose(), Matrix4Order.Append);

                Point3D scale = new Point3D(mrem[0, 0], mrem[1, 1], mrem[2, 2]);

                // The text uses \r\n line breaks and the ToString4x4 layout for both matrices, and
                // adds the quaternion's Euler angles, axis and angle in degrees.
                return string.Format(
                        "{0}\r\nRotation X/Y/Z: [{1}]°   Axis: [{2}]   Angle: {3:0.000}°   Scale: [{4}]\r\n\r\nMatrix ohne Rotation [4x4] : MnR = R^T * M\r\n{5}\r\n",
                        this.ToString4x4(),
                        quat.ToEulerAnglesDeg().ToString(),
                        quat.Axis,
                        quat.AngleInDeg,
                        scale,
                        mrem.ToString4x4()
                   );
            }
        }

        #region Translationwerte

        /// <summary>
        /// TX-Value
        /// </summary>
        public float TX
        {
            // Column 3 of row 0 is the x translation under the column-vector rule TransformPoint
            // uses; the setter changes only that entry.
            [DebuggerStepThrough]
            get { return M[0, 3]; }
            set { M[0, 3] = value; }
        }

        /// <summary>
        /// TY-Value
        /// </summary>
        public float TY
        {
            [DebuggerStepThrough]
            get { return M[1, 3]; }
            set { M[1, 3] = value; }
        }

        /// <summary>
        /// TZ-Value
        /// </summary>
        public float TZ
        {
            [DebuggerStepThrough]
            get { return M[2, 3]; }
            set { M[2, 3] = value; }
        }

        /// <summary>
        /// T(x,y,z)
        /// </summary>
        public Point3D T3D
        {
            // Returns a copy, so changing the returned point does not move the matrix. Only the
            // setter writes column 3, and it leaves M[3,3] as it is.
            [DebuggerStepThrough]
            get { return new Point3D(M[0, 3], M[1, 3], M[2, 3]); }
            set
            {
                M[0, 3] = value.X;
                M[1, 3] = value.Y;
                M[2, 3] = value.Z;
            }
        }

        /// <summary>
        /// T(x,y)
        /// </summary>
        public Point2D T2D
        {
            [DebuggerStepThrough]
            get { return new Point2D(M[0, 3], M[1, 3]); }
            set
            {
                // Writes TX and TY only; TZ keeps its value.
                M[0, 3] = value.X;
                M[1, 3] = value.Y;
            }
        }

        #endregion
        /// <summary>
        /// Euler Angles [rad]
        /// </summary>
        public Point3D EulerAngles
        {
            [DebuggerStepThrough]
            get
            {
                // Computed fresh on each read from a quaternion of the current matrix; nothing is
                // cached.
                return Quaternion.FromRotationMatrix(this).ToEulerAngles();
            }
        }

        /// <summary>
        /// EulerAngles [deg]
        /// </summary>
        public Point3D EulerAnglesDeg
        {
            [DebuggerStepThrough]
            get
            {
                // Uses the same quaternion path as EulerAngles but reports degrees; the
                // DebuggerDisplay attribute reads this property.
                return Quaternion.FromRotationMatrix(this).ToEulerAnglesDeg();
            }
        }

        #region Skalierungswerte

        /// <summary>
        /// S(x,y,z)
        /// </summary>
        public Point3D S3D
        {
            // Reads and writes just the diagonal. After a rotation the diagonal mixes cosine terms
            // with scale, so the setter then overwrites part of the rotation rather than rescaling
            // it.
            [DebuggerStepThrough]
            get { return new Point3D(M[0, 0], M[1, 1], M[2, 2]); }
            set
            {
                M[0, 0] = value.X;
                M[1, 1] = value.Y;
                M[2, 2] = value.Z;
            }
        }

        /// <summary>
        /// S(x,y)
        /// </summary>
        public Point2D S2D
        {
            [DebuggerStepThrough]
            get { return new Point2D(M[0, 0], M[1, 1]); }
            // Writes only M[0,0] and M[1,1]; M[2,2] is kept.
            set
            {
                M[0, 0] = value.X;
                M[1, 1] = value.Y;
            }
        }

        #endregion

        /// <summary>
        /// Pointreference to Column 4x4
        /// </summary>
        public Matrix4Column4Collection Columns
        {
            // A new collection object is created around this matrix on every read.
            [DebuggerStepThrough]
            get { return new Matrix4Column4Collection(this); }
        }

        /// <summary>
        /// Pointreference to Row 4x4
        /// </summary>
        public Matrix4Row4Collection Rows
        {
            [DebuggerStepThrough]
            get { return new Matrix4Row4Collection(this); }
        }

        /// <summary>
        /// new Identity Matrixobject
        /// </summary>        
        public static Matrix4 Identity
        {
            // Returns a new instance on each read, so modifying the returned matrix cannot affect
            // later uses of Identity.
            [DebuggerStepThrough]
            get { return new Matrix4(0); }
        }

        /// <summary>
        /// Matrix Values this[row,column]
        /// </summary>        
        public float this[int row, int column]
        {
            // Row comes first, column second; out-of-range indices throw IndexOutOfRangeException
            // from the array.
            [DebuggerStepThrough]
            get { return M[row, column]; }
            set { M[row, column] = value; }
        }

        #endregion

        // ....................................................................
        // =============================================
        // = Operatoren
        // =============================================
        // ....................................................................
        #region Operators

        // ................................................
        // = Vergleich
        // ................................................
        #region Verliek

        /// <summary>
        /// " = ". If all are the same, return true 
        /// </summary>        
        public static bool operator == (Matrix4 a, Matrix4 b)
        {
            // The null checks use ReferenceEquals so this operator does not call itself: two nulls
            // are equal, and one null against a matrix is not.
            bool a0 = object.ReferenceEquals(a, null);
            bool b0 = object.ReferenceEquals(b, null);

            if (a0 && b0)
            {
                return true;
            }

            if (a0 || b0)
            {
                return false;
            }

            // Entries are compared exactly, with no tolerance, unlike IsIdentity. A NaN entry
            // makes a matrix unequal even to itself.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (a.M[i,j] != b.M[i,j] )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// " != " If anyone is different, true will be returned  
        /// </summary>        
        public static bool operator != (Matrix4 a, Matrix4 b)
        {
            // Mirrors ==, so a != b is always the negation of a == b.
            bool a0 = object.ReferenceEquals(a, null);
            bool b0 = object.ReferenceEquals(b, null);

            if (a0 && b0)
            {
                return false;
            }

            if (a0 || b0)
            {
                return true;
            }

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {                   
                    if (a.M[i, j] != b.M[i, j])
                    {
                        return true;
                    }
                }
            }

            return false;
            
        }
        #endregion

        // ................................................
        // = Multiplikation
        // ................................................
        #region Multiplikation

        /// <summary>
        /// " * Matrix" Matrix * Matrix
        /// </summary>        
        public static Matrix4 operator * (Matrix4 a, Matrix4 b)
        {
            // Uses Append, so a * b computes the ordinary product b·a and a point transformed by
            // the result goes through a first, then b. Example: scale(2) * translate(3,0,0) maps
            // (1,0,0) to (5,0,0).
            return new Matrix4(Multiply(a.M, b.M, Matrix4Order.Append));
        }

        /// <summary>
        /// " * Zahl" Matrix * number
        /// </summary>        
        public static Matrix4 operator * (Matrix4 a, float b)
        {
            return Matrix4.Multiply(a, b);
        }

        /// <summary>
        /// " / Zahl" Matrix / number
        /// </summary>        
        public static Matrix4 operator / (Matrix4 a, float b)
        {
            // Multiplies by the reciprocal, so dividing by 0 gives infinite or NaN entries rather
            // than an exception.
            return Matrix4.Multiply(a, (1.0f / b));
        }

        /// <summary>
        /// " + " Matrix + Matrix
        /// </summary>        
        public static Matrix4 operator + (Matrix4 a, Matrix4 b)
        {
            return Matrix4.Addition(a, b);
        }

        /// <summary>
        /// " - " Matrix - Matrix      
        /// </summary>        
        public static Matrix4 operator - (Matrix4 a, Matrix4 b)
        {
            // Subtraction is addition with b scaled by -1; both operands are left unchanged.
            return Matrix4.Addition(a, b, -1.0f);
        }

        /// <summary>
        /// " + " Matrix + number
        /// </summary>        
        public static Matrix4 operator + (Matrix4 a, float b)
        {
            // Adds the number to every entry, not just the diagonal.
            return Matrix4.Addition(a, b);
        }

        /// <summary>
        /// " - " Matrix - number
        /// </summary>        
        public static Matrix4 operator - (Matrix4 a, float b)
        {
            return Matrix4.Addition(a, -b);
        }

        public static Point3D operator * (Matrix4 a, Point3D p)
        {
            // Applies the full transform with w = 1 and the perspective divide.
            return a.TransformPoint(p);
        }
        public static Point4D operator * (Matrix4 m, Point4D p)
        {
            // Column-vector product without a divide; the cast matches the Point4D that
            // MultiplyPoint returns for Prepend without transposedPoint.
            return (Point4D)m.MultiplyPoint(p.X, p.Y, p.Z, p.W, Matrix4Order.Prepend, false);
        }
        public static Matrix4 operator * (Matrix4 m, TransposePoint4D p)
        {
            return (Matrix4)m.MultiplyPoint(p.X, p.Y, p.Z, p.W, Matrix4Order.Prepend, true);
        }
        public static TransposePoint4D operator * (TransposePoint4D p, Matrix4 m)
        {
            return (TransposePoint4D)m.MultiplyPoint(p.X, p.Y, p.Z, p.W, Matrix4Order.Append, true);
        }
        public static Matrix4 operator * (Point4D p, Matrix4 m)
        {
            // Returns a Matrix4, the outer product of the point with row 0 of m, because
            // MultiplyPoint takes its Append branch without transposedPoint.
            return (Matrix4)m.MultiplyPoint(p.X, p.Y, p.Z, p.W, Matrix4Order.Append, false);
        }
        #endregion

        #endregion
    }
}
