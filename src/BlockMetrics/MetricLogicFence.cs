/*
 * Picks the fence mesh and rotation from which horizontal neighbours are fences, so joined fences
 * line up and turn into corner pieces. The checks run in order and each later match overwrites the
 * earlier result.
 */
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Interfaces;

namespace ixleLin.BlockSystem.Scripts.BlockMetrics
{
    public class MetricLogicFence : MetricLogicBase
    {
        public MetricLogicFence()
        {
            BlockType = BlockTypes.Fence;
        }

        public override (string name, float angle) GetMeshName(int x, int y, int z, BlockGroup blockGroup,
            IBlockDetails block)
        {
            // Default result when no neighbour is a fence: the block's own facing angle and its
            // plain mesh name.
            var angle = BlockSettings.GetAngleFromDirection(block.BlockDirection);
            var name = block.MeshObjectName;

            if (blockGroup.GetWorldBlockTypeWithModified(x + 1, y, z) == BlockTypes.Fence ||
                blockGroup.GetWorldBlockTypeWithModified(x - 1, y, z) == BlockTypes.Fence)
                angle = 0;

            // Runs after the x-axis check, so a fence with neighbours on both axes has 90 here
            // before the corner checks run.
            if (blockGroup.GetWorldBlockTypeWithModified(x, y, z + 1) == BlockTypes.Fence ||
                blockGroup.GetWorldBlockTypeWithModified(x, y, z - 1) == BlockTypes.Fence)
                angle = 90;

            // Each corner case pairs one x-neighbour with one z-neighbour, and if several pairs
            // match the last one wins. Example: fences at x+1, x-1 and z+1 match this pair (180)
            // and then the x-1/z+1 pair, so the result is a corner at 90.
            if (blockGroup.GetWorldBlockTypeWithModified(x + 1, y, z) == BlockTypes.Fence &&
                blockGroup.GetWorldBlockTypeWithModified(x, y, z + 1) == BlockTypes.Fence)
            {
                angle = 180;
                name = block.MeshObjectName + "-Corner";
            }

            if (blockGroup.GetWorldBlockTypeWithModified(x + 1, y, z) == BlockTypes.Fence &&
                blockGroup.GetWorldBlockTypeWithModified(x, y, z - 1) == BlockTypes.Fence)
            {
                angle = 270;
                name = block.MeshObjectName + "-Corner";
            }

            if (blockGroup.GetWorldBlockTypeWithModified(x - 1, y, z) == BlockTypes.Fence &&
                blockGroup.GetWorldBlockTypeWithModified(x, y, z - 1) == BlockTypes.Fence)
            {
                angle = 0;
                name = block.MeshObjectName + "-Corner";
            }

            if (blockGroup.GetWorldBlockTypeWithModified(x - 1, y, z) == BlockTypes.Fence &&
                blockGroup.GetWorldBlockTypeWithModified(x, y, z + 1) == BlockTypes.Fence)
            {
                angle = 90;
                name = block.MeshObjectName + "-Corner";
            }

            return (name, angle);
        }
    }
}
