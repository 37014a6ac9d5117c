/*
 * Tools a block can name as the ideal one for mining it, or None.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public enum MiningTools
    {
        None,
        PickAxe,
        Axe,
        Shovel,
        Hoe
    }
}
