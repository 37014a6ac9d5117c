/*
 * Wraps the hot bar and decides whether a block can be picked up and where it goes.
 */
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Players
{
    public class PlayerInventory
    {
        public PlayerHotBar PlayerHotBar { get; set; } = new PlayerHotBar();

        public bool CanPickItem(BlockTypes blockType)
        {
            // A non-full stack of the same type is checked first, then any empty slot, so either
            // one is enough.
            if (PlayerHotBar.CanTake(blockType))
            {
                return true;
            }

            if (PlayerHotBar.AnyEmpty())
            {
                return true;
            }

            return false;
        }

        public void CollectPickItem(BlockTypes blockType)
        {
            PlayerHotBar.AddItem(blockType);
        }

        public void StoreDataLoad(string line)
        {
        }

        public string StoreDataSave()
        {
            return string.Empty;
        }
    }
}
