/*
 * Sets up the door as an Object block with strength 2, best mined with an axe. It has no UV cube,
 * is left out of the baked mesh and names the prefab Door_pf.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class DoorBlock : BlockDetailsBase
    {
        public DoorBlock()
        {
            BlockType = BlockTypes.Door;
            BlockCategory = BlockCategories.Object;
            BlockStrength = 2f;
            IdealTool = MiningTools.Axe;
            UVCube = null;
            BakeInMesh = false;
            BlockView = false;
            HUDSpriteName = "IconDoor";
            PreFab = "Door_pf";
        }
    }
}
