/*
 * Sets up cobblestone as a Ground block with strength 4, four times the layered cliff's, best
 * mined with a shovel and textured through UVCube(3, 0).
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class CobblestoneBlock : BlockDetailsBase
    {
        public CobblestoneBlock()
        {
            BlockType = BlockTypes.Cobblestone;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 4f;
            IdealTool = MiningTools.Shovel;
            UVCube = new UVCube(3, 0);
            HUDSpriteName = "IconCobblestone";
        }
    }
}
