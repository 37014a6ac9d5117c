/*
 * Sets up the layered cliff as a Ground block with strength 1, best mined with a shovel, textured
 * through UVCube(2, 0) and shown in the HUD as IconCliffLayered.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class CliffLayeredBlock : BlockDetailsBase
    {
        public CliffLayeredBlock()
        {
            BlockType = BlockTypes.CliffLayered;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 1f;
            IdealTool = MiningTools.Shovel;
            UVCube = new UVCube(2, 0);
            HUDSpriteName = "IconCliffLayered";
        }
    }
}
