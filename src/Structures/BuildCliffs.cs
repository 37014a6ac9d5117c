/*
 * Places a rectangular slab of layered cliff blocks on the ground at a random spot, with a random
 * height and a random footprint on each axis.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Structures
{
    /// <summary>
    /// A steep block of layered cliff
    /// </summary>
    public class BuildCliffs : BuildStructure
    {
        private readonly MinMax _height = new MinMax(4, 9);
        private readonly MinMax _width = new MinMax(2, 6);

        public BuildCliffs(BlockWorld blockWorld) : base(blockWorld)
        {
        }

        /// <summary>
        /// The slab starts at (x, z) and grows toward +x and +z, so it is not centred on the chosen
        /// spot; for example, height 5 with widths 3 and 2 fills 6 columns, 30 blocks in all.
        /// </summary>
        protected override void Build(int x, int y, int z)
        {
            var height = _height.RandomValue;
            var widthX = _width.RandomValue;
            var widthZ = _width.RandomValue;

            for (var dx = 0; dx < widthX; dx++)
            {
                for (var dz = 0; dz < widthZ; dz++)
                {
                    SetColumn(x + dx, y, z + dz, height, BlockTypes.CliffLayered);
                }
            }
        }
    }
}
