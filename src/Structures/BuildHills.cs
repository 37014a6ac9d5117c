/*
 * Builds a round mound whose column heights fall off with squared distance from the centre, each
 * column being ground blocks topped with one grass block.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Structures
{
    /// <summary>
    /// A mound of ground capped with grass, lower toward its rim
    /// </summary>
    public class BuildHills : BuildStructure
    {
        private readonly MinMax _height = new MinMax(2, 6);
        private readonly MinMax _radius = new MinMax(3, 8);

        public BuildHills(BlockWorld blockWorld) : base(blockWorld)
        {
        }

        protected override void Build(int x, int y, int z)
        {
            var height = _height.RandomValue;
            var radius = _radius.RandomValue;

            for (var dx = -radius; dx <= radius; dx++)
            {
                for (var dz = -radius; dz <= radius; dz++)
                {
                    // Integer arithmetic truncates; with height 4 and radius 3, the centre gets
                    // 4*9/9 = 4, offset (2,0) gets 4*5/9 = 2, and offset (2,2) gets 4*1/9 = 0,
                    // which is skipped.
                    var columnHeight = height * (radius * radius - dx * dx - dz * dz) / (radius * radius);
                    if (columnHeight > 0)
                    {
                        // Ground fills columnHeight-1 blocks and grass goes on top, so the column
                        // is columnHeight tall; a columnHeight of 1 gives grass only.
                        SetColumn(x + dx, y, z + dz, columnHeight - 1, BlockTypes.Ground);
                        _blockWorld.SetBlock(x + dx, y + columnHeight - 1, z + dz, BlockTypes.Grass, BlockDirections.Any);
                    }
                }
            }
        }
    }
}
