/*
 * Kinds of block, with None as the zero default, listed separately from Empty.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public enum BlockTypes
    {
        None,
        Empty,
        Soil,
        Grass,
        Ground,
        OldWood,
        CliffLayered,
        Cobblestone,
        Chest,
        StoneBrick,
        RedBrick,
        Door,
        Fence,
        TreeBark,
        Leaves
    }
}
