/*
 * Base for per-type logic that picks a block's mesh name and rotation angle from its coordinates,
 * its BlockGroup and its details.
 */
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Interfaces;

namespace ixleLin.BlockSystem.Scripts.BlockMetrics
{
    public abstract class MetricLogicBase
    {
        public BlockTypes BlockType { get; set; }
        public abstract (string name, float angle) GetMeshName(int x, int y, int z, BlockGroup blockGroup, IBlockDetails block);
    }
}
