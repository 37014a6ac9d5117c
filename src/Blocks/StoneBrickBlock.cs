/*
 * Sets up stone brick like red brick, a Ground block of strength 4 best mined with a pickaxe; it
 * differs only in its texture, UVCube(4, 0), and its HUD sprite.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class StoneBrickBlock : BlockDetailsBase
    {
        public StoneBrickBlock()
        {
            BlockType = BlockTypes.StoneBrick;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 4f;
            IdealTool = MiningTools.PickAxe;
            UVCube = new UVCube(4, 0);
            HUDSpriteName = "IconStoneBrick";
        }
    }
}
