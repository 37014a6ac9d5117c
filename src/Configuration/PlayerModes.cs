/*
 * Player modes, where Normal comes first and so is the zero default.
 */
namespace ixleLin.BlockSystem.Scripts.Configuration
{
    public enum PlayerModes
    {
        Normal,
        Creative,
        Adventure
    }
}
