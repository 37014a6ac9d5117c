// ReSharper disable InconsistentNaming
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    //Keep in sync with the blocks factory and also see ManagerPrefabs in Inspector
    public static class PreFabBlockNames
    {
        //Inspector
        public const string BlockDoor = "Door_pf";
    }
}
