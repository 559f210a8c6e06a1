/*
 * Exposes a Matrix4's rows through an indexer, forwarding reads to GetRow and writes to SetRow on
 * the held matrix.
 */
namespace melveLia.Math3D
{
    public class Matrix4Row4Collection
    {
        Matrix4 M;
        public Matrix4Row4Collection(Matrix4 m)
        {
            M = m;
        } //cons
        public Point4D this[int row]
        {
            get { return M.GetRow(row); }
            set { M.SetRow(row,value); }
        } //prop
    } //class
} //ns
