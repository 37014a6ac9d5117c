/*
 * Block facings: four compass directions first, then None, Bottom, Top and Any.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public enum BlockDirections
    {
        North,
        East,
        South,
        West,
        None,
        Bottom,
        Top,
        Any
    }
}
