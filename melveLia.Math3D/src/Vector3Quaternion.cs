/*
 * Pairs a rotation with a translation and composes such poses, applying the vector after the
 * rotation. a*b gives the pose that applies b and then a. b's vector is rotated by a's rotation
 * and offset by a's vector, and the two rotations are multiplied and renormalized.
 */
namespace melveLia.Math3D
{
    public struct Vector3Quaternion
    {
        public static readonly Vector3Quaternion Zero = new Vector3Quaternion(0);
        public Quaternion Rotation;
        public Point3D Vector;

        /// <summary>
        /// Ignores v and always yields the identity rotation at the origin, so Zero is the identity
        /// pose rather than all zeros.
        /// </summary>
        public Vector3Quaternion(int v) { Rotation = Quaternion.Identity; Vector = Point3D.Origin; }

        public Vector3Quaternion(Point3D v, Quaternion q) { Rotation = q; Vector = v; }

        public Vector3Quaternion(float vx, float vy, float vz,
            float qw, float qx, float qy, float qz)
        {
            Rotation = new Quaternion(qw, qx, qy, qz);
            Vector = new Point3D(vx, vy, vz);
        }

        public static bool operator ==(Vector3Quaternion a, Vector3Quaternion b)
        {
            return a.Rotation == b.Rotation && a.Vector == b.Vector;
        }
        public static bool operator !=(Vector3Quaternion a, Vector3Quaternion b)
        {
            return a.Rotation != b.Rotation || a.Vector != b.Vector;
        }

        public override int GetHashCode()
        {
            return Rotation.GetHashCode() + Vector.GetHashCode();
        }

        public static Vector3Quaternion operator *(Vector3Quaternion a, Vector3Quaternion b)
        {
            return new Vector3Quaternion(
                Quaternion.Rotate(b.Vector, a.Rotation) + a.Vector,
                (a.Rotation * b.Rotation).Normalized);
        } //mul
    } //vec3q
} //ns
