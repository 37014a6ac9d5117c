// ReSharper disable InconsistentNaming

namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public static class BlockDefines
    {
        public const int BlockGroupSize = 10;
        /// <summary>
        /// Derived from BlockWidth, so 1 / 2 gives 0.5.
        /// </summary>
        public const float BlockHalfWidth = BlockWidth / 2;
        public const float BlockHeight = 1f;

        public const float BlockWidth = 1f;
        public const int GroupsOffSets = 500; //So -500 to +500 in 1000 cube
        public const int GroupsOffSetsY = 32; //So -32 to +32 in 64 cube
        public const int HUDTotalHotbarItems = 10;
        public const string InteractiveTag = "Interactive-";
        public const int MaxPlayers = 1;
        public const float TextureSize = 1024;
        public const float UVSize = 0.125f;
        public const float UVSizeOffSet = 0.124f;
        /// <summary>
        /// Twice the offset, so 500 * 2 gives 1000.
        /// </summary>
        public const int WorldSizeInGroups = GroupsOffSets*2;
        /// <summary>
        /// Twice the Y offset, so 32 * 2 gives 64.
        /// </summary>
        public const int WorldSizeInGroupsY = GroupsOffSetsY*2;
    }
}
