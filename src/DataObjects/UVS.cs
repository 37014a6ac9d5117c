/*
 * Mutable pair of integer texture coordinates, one per block face in UVCube.
 */
namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    public class UVS
    {
        public UVS(int u, int v)
        {
            U = u;
            V = v;
        }

        public int U { get; set; }
        public int V { get; set; }
    }
}
