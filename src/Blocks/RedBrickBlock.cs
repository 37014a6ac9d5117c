/*
 * Sets up red brick as a Ground block with strength 4, best mined with a pickaxe, textured through
 * UVCube(5, 0) and shown in the HUD as IconRedBrick.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class RedBrickBlock : BlockDetailsBase
    {
        public RedBrickBlock()
        {
            BlockType = BlockTypes.RedBrick;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 4f;
            IdealTool = MiningTools.PickAxe;
            UVCube = new UVCube(5, 0);
            HUDSpriteName = "IconRedBrick";
        }
    }
}
