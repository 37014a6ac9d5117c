/*
 * Holds texture coordinates for a block's faces in an eight-slot array and returns them with the
 * block's facing taken into account. The write-only side properties store into fixed slots. The
 * side getters pass the block's direction through WrapValue, so a turned block reads the
 * coordinates of a different side slot. Top and bottom ignore facing and read slots 6 and 5.
 */
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    public class UVCube
    {
        /// <summary>
        /// Slots 0 to 3 are North, East, South and West, 5 is Bottom and 6 is Top; slots 4 and 7
        /// are filled only by the constructors.
        /// </summary>
        private UVS[] UVSides = new UVS[8];

        public UVCube()
        {
            for (var index = 0; index < 8; index++)
            {
                UVSides[index] = new UVS(0, 0);
            }
        }

        /// <summary>
        /// Every slot, including 4 and 7, gets its own UVS instance, so editing one face's U or V
        /// leaves the others unchanged.
        /// </summary>
        public UVCube(int u, int v)
        {
            for (var index = 0; index < 8; index++)
            {
                UVSides[index] = new UVS(u, v);
            }

            Top = new UVS(u, v);
            North = new UVS(u, v);
            West = new UVS(u, v);
            East = new UVS(u, v);
            South = new UVS(u, v);
            Bottom = new UVS(u, v);
        }

        public UVS Bottom
        {
            set => UVSides[5] = value;
        }

        public UVS East
        {
            set => UVSides[1] = value;
        }

        public UVS North
        {
            set => UVSides[0] = value;
        }

        public UVS South
        {
            set => UVSides[2] = value;
        }

        public UVS Top
        {
            set => UVSides[6] = value;
        }

        public UVS West
        {
            set => UVSides[3] = value;
        }

        public UVS BottomFromFacing() => UVSides[5];

        public UVS EastFromFacing(BlockDirections blockDirection)
        {
            var index = WrapValue(blockDirection, BlockDirections.East);
            return UVSides[index];
        }

        public UVS NorthFromFacing(BlockDirections blockDirection)
        {
            var index = WrapValue(blockDirection, BlockDirections.North);
            return UVSides[index];
        }

        public UVS SouthFromFacing(BlockDirections blockDirection)
        {
            var index = WrapValue(blockDirection, BlockDirections.South);
            return UVSides[index];
        }

        public UVS TopFromFacing() => UVSides[6];

        public UVS WestFromFacing(BlockDirections blockDirection)
        {
            var index = WrapValue(blockDirection, BlockDirections.West);
            return UVSides[index];
        }

        /// <summary>
        /// Subtracts the facing's enum value from the side's and wraps below zero by adding 4, e.g.
        /// side 1 with facing 3 gives -2 and then slot 2. The second pair of checks repeats the
        /// first, so differences down to -8 still end at zero or above.
        /// </summary>
        private int WrapValue(BlockDirections blockDirection, BlockDirections UVDirection)
        {
            var direction = (int)blockDirection;
            var uv = (int)UVDirection;
            uv = uv - direction;
            if (uv < 0) uv += 4;
            if (uv > 4) uv -= 4;
            if (uv < 0) uv += 4;
            if (uv > 4) uv -= 4;
            return uv;
        }
    }
}
