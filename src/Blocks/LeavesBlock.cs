/*
 * Sets up leaves as a Vegetation block with 0.25, the lowest non-zero strength among these blocks,
 * best mined with a pickaxe, textured by UVCube(6, 3) and with BlockView turned off.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class LeavesBlock : BlockDetailsBase
    {
        public LeavesBlock()
        {
            BlockType = BlockTypes.Leaves;
            BlockCategory = BlockCategories.Vegetation;
            BlockStrength = 0.25f;
            IdealTool = MiningTools.PickAxe;
            UVCube = new UVCube(6, 3);
            BlockView = false;
            HUDSpriteName = "IconLeaves";
        }
    }
}
