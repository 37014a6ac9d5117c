/*
 * String names used to label block and pickup objects.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    //Also see Project manager
    public static class BlockDefinesLayers
    {
        public const string BlockName = "BLOCK";
        public const string PickupName = "PICKUP";
    }
}
