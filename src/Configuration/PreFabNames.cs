// ReSharper disable InconsistentNaming
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    //Keep in sync with the blocks factory and also see ManagerPrefabs in Inspector
    public static class PreFabNames //Keep in sync with Worlds.cs class GetPreFab()
    {
        /// <summary>
        /// Values are matched as strings, so renaming one means renaming the matching prefab and
        /// lookup too.
        /// </summary>
        public const string BlockGroup = "BlockGroup_pf";
        public const string BlocksWorld = "BlocksWorld_pf";
        public const string DecaysEffect = "Decays_pf";
        public const string PickUpBlock = "PickUpBlock_pf";
    }
}
