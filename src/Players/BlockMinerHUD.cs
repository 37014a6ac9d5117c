/*
 * Holds what the hotbar displays as two arrays with one entry per slot,
 * BlockDefines.HUDTotalHotbarItems entries each, plus the selected slot index. SetBlock looks up
 * the slot's icon in the BlockSettings metadata for its block type, then copies the count.
 * UpdateCount changes only the count.
 */
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Players
{
    /// <summary>
    /// What the hotbar shows: each slot's icon and count, and the selected slot
    /// </summary>
    public class BlockMinerHUD
    {
        public int[] Counts { get; } = new int[BlockDefines.HUDTotalHotbarItems];
        public string[] Icons { get; } = new string[BlockDefines.HUDTotalHotbarItems];
        public int SelectedSlot { get; private set; }

        /// <summary>
        /// The index must lie between 0 and HUDTotalHotbarItems - 1, or the array write throws.
        /// </summary>
        public void SetBlock(int index, ItemsCount itemsCount)
        {
            Icons[index] = BlockSettings.Instance.GetBlockMetaData(itemsCount.BlockType).HUDSpriteName;
            UpdateCount(index, itemsCount);
        }

        public void SetSelectionBlock(int index)
        {
            SelectedSlot = index;
        }

        public void UpdateCount(int index, ItemsCount itemsCount)
        {
            Counts[index] = itemsCount.BlockCount;
        }
    }
}
