/*
 * Broad block groups, with None as the zero default.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public enum BlockCategories
    {
        None,
        Ground,
        Object,
        Vegetation
    }
}
