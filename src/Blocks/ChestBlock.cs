/*
 * Sets up the chest as an Object block with strength 1, best mined with an axe. It has no UV cube
 * and BlockView is off, it is drawn from the mesh named Chest, and nothing can be placed on top of
 * it.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class ChestBlock : BlockDetailsBase
    {
        public ChestBlock()
        {
            BlockType = BlockTypes.Chest;
            BlockCategory = BlockCategories.Object;
            BlockStrength = 1f;
            IdealTool = MiningTools.Axe;
            UVCube = null;
            BlockView = false;
            HUDSpriteName = "IconChest";
            MeshObjectName = "Chest";
            CanPlaceBlockOnTop = false;
        }
    }
}
