/*
 * Base for the world-generation structures: the public Build picks a random ground point and hands
 * it to the subclass's Build, which places blocks relative to it. SetDisc and SetColumn are shared
 * helpers that write blocks to the world one by one.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Structures
{
    /// <summary>
    /// One structure a build, standing on the ground at a random place 3 blocks inside the world's edge
    /// </summary>
    public abstract class BuildStructure
    {
        protected readonly BlockWorld _blockWorld;

        protected BuildStructure(BlockWorld blockWorld)
        {
            _blockWorld = blockWorld;
        }

        public void Build()
        {
            // Int Range excludes its maximum, so with WorldSizeX 10, x runs from -7 to 6, keeping
            // the origin at least 3 cells inside the -10..9 range that CountBlocks visits.
            var x = UnityEngine.Random.Range(-_blockWorld.WorldSizeX + 3, _blockWorld.WorldSizeX - 3);
            var z = UnityEngine.Random.Range(-_blockWorld.WorldSizeZ + 3, _blockWorld.WorldSizeZ - 3);
            // The y used is whatever DropToGround returns for a drop from the world's top height
            // at (x, z).
            var y = _blockWorld.DropToGround(x, _blockWorld.WorldSizeY, z);

            Build(x, y, z);
        }

        protected abstract void Build(int x, int y, int z);

        // Blocks within the radius of (x, z) at height y
        protected void SetDisc(int x, int y, int z, int radiusSquared, BlockTypes blockType)
        {
            // The loop bound is the truncated square root; with radiusSquared 8 the radius is 2,
            // and corner (2,2) passes because 4+4 <= 8.
            var radius = (int) global::System.Math.Sqrt(radiusSquared);
            for (var dx = -radius; dx <= radius; dx++)
            {
                for (var dz = -radius; dz <= radius; dz++)
                {
                    if (dx * dx + dz * dz <= radiusSquared)
                    {
                        _blockWorld.SetBlock(x + dx, y, z + dz, blockType, BlockDirections.Any);
                    }
                }
            }
        }

        // Blocks from y upwards
        protected void SetColumn(int x, int y, int z, int height, BlockTypes blockType)
        {
            // A height of 0 or less sets no blocks.
            for (var dy = 0; dy < height; dy++)
            {
                _blockWorld.SetBlock(x, y + dy, z, blockType, BlockDirections.Any);
            }
        }
    }
}
