/*
 * Checks hotbar contents: the defaults a new player gets, their save per world, the stacking of
 * pickups, and how the HUD follows slot changes.
 */
using System.Linq;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Players;
using ixleLin.BlockSystem.Scripts.System;
using Xunit;

namespace ixleLin.BlockSystem.Tests
{
    public class PlayerTests : WorldTestBase
    {
        [Fact]
        public void NewPlayerGetsTheDefaultHotbarThatItsWorldKeeps()
        {
            var player = new PlayerDetails(0);
            Assert.Equal(BlockTypes.Grass, player.PlayerInventory.PlayerHotBar.Items[0].BlockType);
            Assert.Equal(30, player.PlayerInventory.PlayerHotBar.Items[0].BlockCount);
            player.PlayerInventory.PlayerHotBar.UseItem(5);
            // The player's Update stores the hotbar, so the next PlayerDetails(0) reads the
            // changed counts.
            player.Update();

            var again = new PlayerDetails(0).PlayerInventory.PlayerHotBar.Items;
            // Ten slots. Slot 5 drops from the default 45 to 44 after one UseItem.
            Assert.Equal(new[] { 30, 20, 20, 45, 45, 44, 0, 0, 0, 0 }, again.Select(i => i.BlockCount));
            Assert.Equal(BlockTypes.Cobblestone, again[5].BlockType);

            SavedGame.WorldName = "OtherWorld";
            // Saves are keyed by world name, so another world still sees the default 45.
            Assert.Equal(45, new PlayerDetails(0).PlayerInventory.PlayerHotBar.Items[5].BlockCount);
        }

        [Fact]
        public void PickupsFillAMatchingSlotUntilFullThenAnEmptyOne()
        {
            var inventory = new PlayerInventory();
            var items = inventory.PlayerHotBar.Items;
            // 65 picks with a stack limit of 64: 64 land in slot 0 and the 65th starts slot 1.
            for (var pick = 0; pick < 65; pick++)
            {
                inventory.CollectPickItem(BlockTypes.RedBrick);
            }

            Assert.Equal(64, items[0].BlockCount);
            Assert.True(items[0].ReachedLimit);
            Assert.Equal(BlockTypes.RedBrick, items[1].BlockType);
            Assert.Equal(1, items[1].BlockCount);

            // These 8 types fill slots 2 to 9, leaving no empty slot.
            var others = new[] { BlockTypes.Soil, BlockTypes.Grass, BlockTypes.Ground, BlockTypes.CliffLayered, BlockTypes.Cobblestone, BlockTypes.Chest, BlockTypes.StoneBrick, BlockTypes.Door };
            foreach (var blockType in others)
            {
                Assert.True(inventory.CanPickItem(blockType));
                inventory.CollectPickItem(blockType);
            }

            // With every slot taken, a new type (Leaves) cannot be picked. RedBrick and Soil still
            // can, because their slots are not full.
            Assert.False(inventory.CanPickItem(BlockTypes.Leaves));
            Assert.True(inventory.CanPickItem(BlockTypes.RedBrick));
            Assert.True(inventory.CanPickItem(BlockTypes.Soil));
        }

        [Fact]
        public void UsingTheLastBlockOfASlotEmptiesItOnTheHUD()
        {
            var hotBar = new PlayerHotBar();
            hotBar.Items[3] = new ItemsCount(BlockTypes.Fence, 2);
            var hud = new BlockMinerHUD();
            hotBar.SetHUD(hud);
            Assert.Equal("IconFence", hud.Icons[3]);

            // Each UseItem updates the HUD count at once. Using the last block turns the slot into
            // Empty, with icon "IconEmpty" and a count of 0.
            hotBar.UseItem(3);
            Assert.Equal(1, hud.Counts[3]);
            hotBar.UseItem(3);

            Assert.Equal(BlockTypes.Empty, hotBar.Items[3].BlockType);
            Assert.Equal("IconEmpty", hud.Icons[3]);
            Assert.Equal(0, hud.Counts[3]);
        }
    }
}
