/*
 * Sets up soil as a Ground block with strength 1, best mined with a shovel; its UVCube(1, 1) uses
 * the same pair that grass gives its bottom face.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class SoilBlock : BlockDetailsBase
    {
        public SoilBlock()
        {
            BlockType = BlockTypes.Soil;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 1f;
            IdealTool = MiningTools.Shovel;
            UVCube = new UVCube(1, 1);
            HUDSpriteName = "IconSoil";
        }
    }
}
