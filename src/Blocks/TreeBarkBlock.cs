/*
 * Sets up tree bark as a Vegetation block with strength 2, best mined with a pickaxe.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class TreeBarkBlock : BlockDetailsBase
    {
        public TreeBarkBlock()
        {
            BlockType = BlockTypes.TreeBark;
            BlockCategory = BlockCategories.Vegetation;
            BlockStrength = 2f;
            IdealTool = MiningTools.PickAxe;
            UVCube = new UVCube(5, 2);
            // Top and bottom are overridden with one shared UVS(5, 1), while the other four faces
            // keep what UVCube(5, 2) set.
            var endBrick = new UVS(5, 1);
            UVCube.Top = endBrick;
            UVCube.Bottom = endBrick;
            HUDSpriteName = "IconTreeBark";
        }
    }
}
