/*
 * Grows a conifer-like tree from a random ground point: a tall bark trunk, with leaf discs that
 * shrink layer by layer up to its top.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Structures
{
    /// <summary>
    /// A tall trunk with layers of leaves that narrow toward the top
    /// </summary>
    public class BuildTreeTypeB : BuildStructure
    {
        private readonly MinMax _layers = new MinMax(3, 6);
        private readonly MinMax _trunkHeight = new MinMax(6, 10);

        public BuildTreeTypeB(BlockWorld blockWorld) : base(blockWorld)
        {
        }

        protected override void Build(int x, int y, int z)
        {
            var trunkHeight = _trunkHeight.RandomValue;
            var layers = _layers.RandomValue;

            // Places layers+1 discs; with trunk 8 and layers 3, the discs sit at y+5 to y+8 with
            // radii 3, 2, 1 and 0, so the single top block lies just above the trunk, which fills
            // y to y+7.
            for (var layer = 0; layer <= layers; layer++)
            {
                var radius = layers - layer;
                SetDisc(x, y + trunkHeight - layers + layer, z, radius * radius, BlockTypes.Leaves);
            }

            // The trunk is written last, so bark is the last block set in the cells the lower
            // discs share with it.
            SetColumn(x, y, z, trunkHeight, BlockTypes.TreeBark);
        }
    }
}
