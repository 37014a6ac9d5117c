/*
 * Holds the player's current mode and nothing else.
 */
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Players
{
    public class PlayerActions
    {
        public PlayerModes PlayerMode { get; set; }
    }
}
