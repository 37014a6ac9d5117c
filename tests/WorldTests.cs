/*
 * Checks world generation, saving and loading through the menu, and the world scene. It also
 * covers the per-world keys in SavedGame, WorldDetails.Load on bad input, and the menu's size
 * caps. Worlds are 20 blocks wide, so x and z run from -10 to 9.
 */
using System.IO;
using System.Linq;
using ixleLin.BlockSystem.Example;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ixleLin.BlockSystem.Tests
{
    public class WorldTests : WorldTestBase
    {
        [Fact]
        public void NewWorldHoldsHillsCliffsAndTrees()
        {
            var world = CreateFromMenu("Wild", 20, 1);

            var counts = Scenes.CountBlocks(world);
            Assert.True(counts.ContainsKey(BlockTypes.TreeBark) && counts.ContainsKey(BlockTypes.Leaves));
            Assert.True(counts.ContainsKey(BlockTypes.CliffLayered));
            // With density 1, hills put Ground or Grass at y = 2, one above the flat surface.
            var aboveFlat = Enumerable.Range(-10, 20).SelectMany(x => Enumerable.Range(-10, 20).Select(z => world.GetBlock(x, 2, z)));
            Assert.Contains(aboveFlat, b => b?.BlockType == BlockTypes.Ground || b?.BlockType == BlockTypes.Grass);
        }

        [Fact]
        public void WorldWithoutStructuresIsFlatGrassOverGround()
        {
            var world = CreateFromMenu("Flat", 20, 0);

            var counts = Scenes.CountBlocks(world);
            // Three block types are expected. The 20 * 20 Grass is one layer at y = 1. The Ground
            // is 11 layers, y = -10 to 0: 20 * 20 * 11 = 4400.
            Assert.Equal(3, counts.Count);
            Assert.Equal(20 * 20, counts[BlockTypes.Grass]);
            Assert.Equal(20 * 20 * 11, counts[BlockTypes.Ground]);
            // Range(-10, 12) is y = -10 to 1, twelve blocks in a full column with Grass on top.
            Assert.All(Enumerable.Range(-10, 12), y => Assert.NotNull(world.GetBlock(3, y, -4)));
            Assert.Equal(BlockTypes.Grass, world.GetBlock(3, 1, -4).BlockType);
        }

        [Fact]
        public void SavedWorldLoadsBackFromMenuAndWorldScene()
        {
            var created = Scenes.CountBlocks(CreateFromMenu("Saved", 20, 1));
            var menu = OpenMenu("Saved");

            // Loading the world saved by CreateFromMenu must give back the same count for each
            // type.
            menu.ButtonLoadWorld();
            Assert.Equal(created, Scenes.CountBlocks(BlockWorld.GetBlockWorld()));

            // Creating another world in the same menu leaves the loaded world's saves alone
            var nameField = GameObject.Find("InputField").GetComponent<InputField>();
            nameField.text = "Other";
            // Creating "Other" must not touch the saves of "Saved", which the test world then
            // opens with equal counts.
            menu.ButtonCreateWorld();
            nameField.text = "Saved";
            menu.ButtonTestWorld();
            RunFrames(1);
            var world = BlockWorld.GetBlockWorld();
            Assert.False(world.Menu);
            Assert.Equal(created, Scenes.CountBlocks(world));
            Assert.NotNull(GroupOf(0, 1, 0).GetComponent<MeshFilter>());
        }

        [Fact]
        public void WorldNeverSavedOpensAsTheSceneDefaultWorld()
        {
            // A name with no save makes the world scene fall back to "DefaultWorld", 50 wide.
            OpenMenu("Never").ButtonTestWorld();
            RunFrames(1);

            var world = BlockWorld.GetBlockWorld();
            Assert.Equal("DefaultWorld", world.WorldDetails.WorldName);
            Assert.Equal(50, world.WorldDetails.WorldSize.x);
            Assert.Equal("DefaultWorld", WorldDetails.Load("DefaultWorld").WorldName);
            // In a 50-wide world, x runs from -25 to 24. The bottom layer at y = -10 is Ground.
            Assert.Equal(BlockTypes.Ground, world.GetBlock(-25, -10, 24).BlockType);
        }

        [Fact]
        public void WorldsKeepTheirOwnSavedValuesAndShareTheWorldToLoad()
        {
            SavedGame.WorldName = "First";
            // The key is stored as "First/Group:50-3-50", so it is invisible under "Second" while
            // the world to load stays shared.
            SavedGame.SetValueString("Group:50-3-50", "Grass|Any,");
            SavedGame.SetWorldToLoad("First");

            SavedGame.WorldName = "Second";
            Assert.Equal("none", SavedGame.GetValueString("Group:50-3-50", "none"));
            Assert.Equal("First", SavedGame.GetWorldToLoad());
            // Deleting under "Second" removes only "Second/..."; the value for "First" remains.
            SavedGame.DeleteValue("Group:50-3-50");

            SavedGame.WorldName = "First";
            Assert.Equal("Grass|Any,", SavedGame.GetValueString("Group:50-3-50", "none"));
        }

        [Fact]
        public void WorldFileThatIsNotJsonLoadsAsNull()
        {
            // The world file name is WorldData_ plus the world name plus .dat. Both text that is
            // not JSON and a missing file load as null.
            File.WriteAllText(Path.Combine(_dataPath, "WorldData_Broken.dat"), "not json");

            Assert.Null(WorldDetails.Load("Broken"));
            Assert.Null(WorldDetails.Load("Missing"));
        }

        [Fact]
        public void MenuShowsItsSettingsAndCapsTheWorldSize()
        {
            var menu = OpenMenu("Settings");
            // Defaults shown on opening: the hills slider at 1 and SizeY at "32".
            Assert.Equal(1, GameObject.Find("SliderHillNo").GetComponent<Slider>().value);
            Assert.Equal("32", GameObject.Find("SizeY").GetComponent<InputField>().text);

            menu.UpdateTreeTypeBNo(0.25f);
            // Sizes are capped per axis. 12000 becomes 9999 on x, 700 becomes 639 on y, and 40
            // stays 40 on z.
            menu.UpdateSizeX("12000");
            menu.UpdateSizeY("700");
            menu.UpdateSizeZ("40");

            Assert.Equal("Chance per block 0.25", GameObject.Find("TreeTypeBNo").GetComponent<Text>().text);
            Assert.Equal(0.25f, menu.WorldDetails.TreeTypeBPerBlock);
            Assert.Equal(9999, menu.WorldDetails.WorldSize.x);
            Assert.Equal(639, menu.WorldDetails.WorldSize.y);
            Assert.Equal(40, menu.WorldDetails.WorldSize.z);
        }
    }
}
