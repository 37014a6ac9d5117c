/*
 * Sets up the fence as an Object block with strength 2, best mined with an axe, drawn from the
 * Fence mesh, with nothing placeable on top. It hands the choice of mesh and angle to
 * MetricLogicFence, which adds "-Corner" to that mesh name at corners.
 */
using ixleLin.BlockSystem.Scripts.BlockMetrics;
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class FenceBlock : BlockDetailsBase
    {
        public FenceBlock()
        {
            BlockType = BlockTypes.Fence;
            BlockCategory = BlockCategories.Object;
            BlockStrength = 2f;
            IdealTool = MiningTools.Axe;
            UVCube = null;
            BlockView = false;
            HUDSpriteName = "IconFence";
            MeshObjectName = "Fence";
            CanPlaceBlockOnTop = false;
            MetricLogic = new MetricLogicFence();
        }
    }
}
