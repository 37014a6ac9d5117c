/*
 * Grows a tree from a random ground point: a bark trunk of random height, with a roughly spherical
 * leaf crown centred on the trunk's top.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Structures
{
    /// <summary>
    /// A trunk with a round crown of leaves
    /// </summary>
    public class BuildTreeTypeA : BuildStructure
    {
        private readonly MinMax _crownRadius = new MinMax(2, 4);
        private readonly MinMax _trunkHeight = new MinMax(3, 6);

        public BuildTreeTypeA(BlockWorld blockWorld) : base(blockWorld)
        {
        }

        protected override void Build(int x, int y, int z)
        {
            var trunkHeight = _trunkHeight.RandomValue;
            var radius = _crownRadius.RandomValue;

            // Each layer's squared radius is radius² - dy², which gives a sphere; with radius 2,
            // layers dy=±2 get 0 (one block), dy=±1 get 3 (a plus shape), and dy=0 gets 4.
            for (var dy = -radius; dy <= radius; dy++)
            {
                SetDisc(x, y + trunkHeight + dy, z, radius * radius - dy * dy, BlockTypes.Leaves);
            }

            // The trunk is written after the crown, so wherever the two share cells, bark is the
            // last block set.
            SetColumn(x, y, z, trunkHeight, BlockTypes.TreeBark);
        }
    }
}
