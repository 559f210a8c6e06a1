/*
 * Exposes a Matrix4's columns through an indexer, forwarding each read to GetColumn and each write
 * to SetColumn on the held matrix.
 */
namespace melveLia.Math3D
{
    public class Matrix4Column4Collection
    {
        Matrix4 M;
        public Matrix4Column4Collection(Matrix4 m)
        {
            M = m;
        } //cons
        public Point4D this [int column]
        {
            get { return M.GetColumn(column); }
            set { M.SetColumn(column, value); }
        } //prop
    } //class
} //ns
