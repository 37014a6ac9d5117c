/*
 * Sets up ground as a Ground block with strength 0.5, the same as grass, best mined with a shovel
 * and textured through UVCube(1, 0).
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class GroundBlock : BlockDetailsBase
    {
        public GroundBlock()
        {
            BlockType = BlockTypes.Ground;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 0.5f;
            IdealTool = MiningTools.Shovel;
            UVCube = new UVCube(1, 0);
            HUDSpriteName = "IconGround";
        }
    }
}
