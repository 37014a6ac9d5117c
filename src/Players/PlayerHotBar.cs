/*
 * Keeps a fixed row of item stacks, sized by BlockDefines.HUDTotalHotbarItems, and mirrors changes
 * onto a BlockMinerHUD. Adding an item tops up a matching stack below its limit, or else starts a
 * stack in the first slot with a count of zero. Using an item lowers the count and empties the
 * slot at zero. AddItem and UseItem set Modified so the owner knows to save.
 */
using ixleLin.BlockSystem.Scripts.Configuration;
using System.Linq;
using System.Text;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Players
{
    public class PlayerHotBar
    {
        /// <summary>
        /// A default HUD until SetHUD replaces it, so calls made before then go to this instance.
        /// </summary>
        private BlockMinerHUD _blockMinerHUD = new BlockMinerHUD();
        public ItemsCount[] Items { get; set; } = new ItemsCount[BlockDefines.HUDTotalHotbarItems];
        public PlayerHotBar()
        {
            for (var index = 0; index < BlockDefines.HUDTotalHotbarItems; index++)
            {
                Items[index] = new ItemsCount();
            }
        }

        public bool Modified { get; set; }

        public void AddItem(BlockTypes blockType)
        {
            Modified = true;
            var foundItem = Items.Where(x => x != null
                                          && x.BlockType == blockType
                                          && !x.ReachedLimit);

            // Only the first non-full matching stack grows, and then all HUD counts are refreshed.
            if (foundItem.Any())
            {
                foundItem.First().BlockCount++;
                UpdateHUD();
                return;
            }

            // If no slot has a count of zero, nothing is stored, though Modified is already set;
            // CanTake and AnyEmpty let callers check first.
            for (var index = 0; index < BlockDefines.HUDTotalHotbarItems; index++)
            {
                if (Items[index].BlockCount == 0)
                {
                    var itemsCount = Items[index];
                    itemsCount.BlockType = blockType;
                    itemsCount.BlockCount = 1;
                    _blockMinerHUD.SetBlock(index, itemsCount);
                    break;
                }
            }
        }

        /// <summary>
        /// A slot counts as empty by its count of zero, not by its block type.
        /// </summary>
        public bool AnyEmpty()
        {
            return Items.Any(x => x.BlockCount == 0);
        }

        public bool CanTake(BlockTypes blockType)
        {
            return Items.Any(x => x != null
                                            && x.BlockType == blockType
                                            && !x.ReachedLimit);
        }

        public void SetHUD(BlockMinerHUD blockMinerHUD)
        {
            _blockMinerHUD = blockMinerHUD;

            for (var index = 0; index < BlockDefines.HUDTotalHotbarItems; index++)
            {
                _blockMinerHUD.SetBlock(index, Items[index]);
            }
        }

        public void SetSelectionBlock(int hotBarIndex)
        {
            _blockMinerHUD.SetSelectionBlock(hotBarIndex);
        }

        /// <summary>
        /// Splits on commas and lets each ItemsCount parse its piece and report its own slot; slots
        /// absent from the text keep their current contents.
        /// </summary>
        public void StoreDataLoad(string playerHotBar)
        {
            var items = playerHotBar.Split(',');
            foreach (var item in items)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    var itemsCount = new ItemsCount();
                    var index = itemsCount.StoreDataLoad(item);
                    Items[index] = itemsCount;
                }
            }
        }

        public string StoreDataSave()
        {
            var stringData = new StringBuilder();

            for (var index = 0; index < BlockDefines.HUDTotalHotbarItems; index++)
            {
                // Null slots are skipped, and each stored slot is written with its index.
                if (Items[index] != null)
                {
                    stringData.Append(Items[index].StoreDataSave(index));
                }
            }

            return stringData.ToString();
        }

        public void UseItem(int index)
        {
            Modified = true;
            Items[index].BlockCount -= 1;
            // At zero or below, the slot is reset to Empty and fully redrawn, e.g. a count of 1
            // drops to 0 and the slot clears.
            if (Items[index].BlockCount > 0)
            {
                _blockMinerHUD.UpdateCount(index, Items[index]);
            }
            else
            {
                Items[index].BlockType = BlockTypes.Empty;
                _blockMinerHUD.SetBlock(index, Items[index]);
            }
        }

        private void UpdateHUD()
        {
            if (_blockMinerHUD == null)
            {
                return;
            }

            for (var index = 0; index < BlockDefines.HUDTotalHotbarItems; index++)
            {
                _blockMinerHUD.UpdateCount(index, Items[index]);
            }
        }
    }
}
