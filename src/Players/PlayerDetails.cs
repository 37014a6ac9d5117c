/*
 * Holds one player's hit range, actions and inventory, and keeps the hot bar and inventory as
 * strings in SavedGame under keys built from the player index. The constructor loads saved data;
 * when neither string is present, it fills the first six hot bar slots with starter stacks and
 * saves them. Update writes the data again whenever the hot bar reports a change, and saving
 * clears that flag.
 */
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Players
{
    public class PlayerDetails
    {
        private int _playerIndex;
        public float HitRange { get; set; } = 5;
        public PlayerActions PlayerActions { get; set; } = new PlayerActions();
        public bool PlayerActive { get; set; } = true;
        public PlayerInventory PlayerInventory { get; set; } = new PlayerInventory();

        public PlayerDetails(int playerIndex)
        {
            _playerIndex = playerIndex;
            PlayerActions.PlayerMode = PlayerModes.Normal;
            HitRange = 5;

            // Needs at least six hot bar slots, since the defaults write indexes 0 to 5.
            if (!LoadPlayerDetails())
            {
                //Defaults
                PlayerInventory.PlayerHotBar.Items[0] = new ItemsCount(BlockTypes.Grass, 30);
                PlayerInventory.PlayerHotBar.Items[1] = new ItemsCount(BlockTypes.Chest, 20);
                PlayerInventory.PlayerHotBar.Items[2] = new ItemsCount(BlockTypes.Door, 20);
                PlayerInventory.PlayerHotBar.Items[3] = new ItemsCount(BlockTypes.Fence, 45);
                PlayerInventory.PlayerHotBar.Items[4] = new ItemsCount(BlockTypes.RedBrick, 45);
                PlayerInventory.PlayerHotBar.Items[5] = new ItemsCount(BlockTypes.Cobblestone, 45);
                SavePlayerDetails();
            }
        }

        /// <summary>
        /// Returns true when either saved string is non-blank, so a saved hot bar alone counts as
        /// loaded; a missing key comes back as the empty default.
        /// </summary>
        public bool LoadPlayerDetails()
        {
            var retval = false;
            var playerHotBarData = SavedGame.GetValueString($"{PlayerSaveName()}_HotBar", string.Empty);
            var playerInventoryData = SavedGame.GetValueString($"{PlayerSaveName()}_Inventory", string.Empty);

            if (!string.IsNullOrWhiteSpace(playerHotBarData))
            {
                PlayerInventory.PlayerHotBar.StoreDataLoad(playerHotBarData);
                retval = true;
            }

            if (!string.IsNullOrWhiteSpace(playerInventoryData))
            {
                PlayerInventory.StoreDataLoad(playerInventoryData);
                retval = true;
            }
            return retval;
        }

        public void SavePlayerDetails()
        {
            SavedGame.SetValueString($"{PlayerSaveName()}_HotBar", PlayerInventory.PlayerHotBar.StoreDataSave());
            // Clearing the flag here keeps Update from saving again until the hot bar changes.
            PlayerInventory.PlayerHotBar.Modified = false;
            SavedGame.SetValueString($"{PlayerSaveName()}_Inventory", PlayerInventory.StoreDataSave());
        }

        public void Update()
        {
            if (PlayerInventory.PlayerHotBar.Modified)
            {
                SavePlayerDetails();
            }
        }

        /// <summary>
        /// Key prefix, e.g. player 2 gives PlayerData_2_HotBar and PlayerData_2_Inventory.
        /// </summary>
        private string PlayerSaveName() => $"PlayerData_{_playerIndex}";
    }
}
