/*
 * Builds the 4x4 antisymmetric matrix of the line through two points. Entry [i,j] is A_i*B_j -
 * A_j*B_i over the components X, Y, Z, W, which is A·Bᵀ - B·Aᵀ. Swapping the points negates the
 * matrix, and equal or proportional points give all zeros. The Point3D overload is the same with W
 * taken as 1, so its last column is A - B and its last row is B - A.
 */
namespace melveLia.Math3D
{
    public static class Pluecker
    {
        public static Matrix4 L_From(Point4D lineA, Point4D lineB)
        {
            return new Matrix4(
                0, lineA.X * lineB.Y - lineB.X * lineA.Y, lineA.X * lineB.Z - lineB.X * lineA.Z, lineB.W * lineA.X - lineA.W * lineB.X,
                lineB.X * lineA.Y - lineA.X * lineB.Y, 0, lineA.Y * lineB.Z - lineB.Y * lineA.Z, lineB.W * lineA.Y - lineA.W * lineB.Y,
                lineB.X * lineA.Z - lineA.X * lineB.Z, lineB.Y * lineA.Z - lineA.Y * lineB.Z, 0, lineB.W * lineA.Z - lineA.W * lineB.Z,
                lineA.W * lineB.X - lineB.W * lineA.X, lineA.W * lineB.Y - lineB.W * lineA.Y, lineA.W * lineB.Z - lineB.W * lineA.Z, 0);
        }
        public static Matrix4 L_From(Point3D lineA, Point3D lineB)
        {
            Point3D a = lineA;
            return new Matrix4(
                0, a.X * lineB.Y - a.Y * lineB.X, a.X * lineB.Z - a.Z * lineB.X, a.X - lineB.X,
                a.Y * lineB.X - a.X * lineB.Y, 0, a.Y * lineB.Z - a.Z * lineB.Y, a.Y - lineB.Y,
                a.Z * lineB.X - a.X * lineB.Z, a.Z * lineB.Y - a.Y * lineB.Z, 0, a.Z - lineB.Z,
                lineB.X - a.X, lineB.Y - a.Y, lineB.Z - a.Z, 0);
        }
    }
}
