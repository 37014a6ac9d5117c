/*
 * Describes the empty cell: category None, zero strength and no mining tool, yet it still carries
 * UVCube(0, 0) and the IconEmpty sprite like any other entry.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class EmptyBlock : BlockDetailsBase
    {
        public EmptyBlock()
        {
            BlockType = BlockTypes.Empty;
            BlockCategory = BlockCategories.None;
            BlockStrength = 0;
            IdealTool = MiningTools.None;
            UVCube = new UVCube(0, 0);
            HUDSpriteName = "IconEmpty";
        }
    }
}
