/*
 * Sets up grass as a soft Ground block with strength 0.5, best mined with a shovel.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;

namespace ixleLin.BlockSystem.Scripts.Blocks
{
    public class GrassBlock : BlockDetailsBase
    {
        public GrassBlock()
        {
            BlockType = BlockTypes.Grass;
            BlockCategory = BlockCategories.Ground;
            BlockStrength = 0.5f;
            IdealTool = MiningTools.Shovel;
            UVCube = new UVCube(0, 0);
            // Starts from UVCube(0, 0), then overrides the four sides with UVS(0, 1) and the
            // bottom with UVS(1, 1); the top keeps what the constructor set.
            var side = new UVS(0, 1);
            UVCube.West = side;
            UVCube.North = side;
            UVCube.South = side;
            UVCube.East = side;

            var bottom = new UVS(1, 1);
            UVCube.Bottom = bottom;
            HUDSpriteName = "IconGrass";
        }
    }
}
