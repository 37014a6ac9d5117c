/*
 * Prepares everything the menu and world scripts expect the engine to provide. It registers the
 * two layers and two prefabs, each a named GameObject carrying the needed components, and scenes
 * that are built in code rather than loaded from files. The menu scene holds a BlockWorld flagged
 * as a menu world, along with UI objects that the menu and Program.cs look up by name. Two helpers
 * read back a built world: one counts every block type over the world's full coordinate range, the
 * other lists the block groups under it.
 */
using System.Collections.Generic;
using System.Linq;
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Menu;
using ixleLin.BlockSystem.Scripts.Objects;
using ixleLin.Common.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace ixleLin.BlockSystem.Example
{
    /// <summary>
    /// Unity's part: the prefabs, layers and scenes that hold the scripts
    /// </summary>
    public static class Scenes
    {
        public const string Menu = "Menu";
        public const string World = "BlockWorld";

        public static void Register()
        {
            // Layer numbers 8 and 9 are bound to the names that the block scripts look up.
            EngineHost.AddLayer(BlockDefinesLayers.BlockName, 8);
            EngineHost.AddLayer(BlockDefinesLayers.PickupName, 9);

            // The prefab's object name is the name it is registered under.
            var blockGroup = new GameObject(PreFabNames.BlockGroup);
            blockGroup.AddComponent<BlockGroup>();
            EngineHost.AddPrefab(blockGroup);

            var door = new GameObject(PreFabBlockNames.BlockDoor);
            door.AddComponent<Door>();
            door.AddComponent<Animator>();
            EngineHost.AddPrefab(door);

            EngineHost.AddScene(Menu, BuildMenu);
            EngineHost.AddScene(World, BuildWorld);
        }

        /// <summary>
        /// Visits every cell from -WorldSize to WorldSize-1 on each axis; a world of sizes 2, 1, 2
        /// gives 4 x 2 x 4 = 32 cells, and because a null block counts as Empty, the counts always
        /// add up to that total.
        /// </summary>
        public static Dictionary<BlockTypes, int> CountBlocks(BlockWorld world)
        {
            var counts = new Dictionary<BlockTypes, int>();
            for (var x = -world.WorldSizeX; x < world.WorldSizeX; x++)
            {
                for (var y = -world.WorldSizeY; y < world.WorldSizeY; y++)
                {
                    for (var z = -world.WorldSizeZ; z < world.WorldSizeZ; z++)
                    {
                        var blockType = world.GetBlock(x, y, z)?.BlockType ?? BlockTypes.Empty;
                        // GetValueOrDefault gives 0 the first time a type is seen, so that type
                        // starts at 1.
                        counts[blockType] = counts.GetValueOrDefault(blockType) + 1;
                    }
                }
            }

            return counts;
        }

        /// <summary>
        /// Finds descendants at any depth that carry a BlockGroup; the world's own object is not
        /// searched.
        /// </summary>
        public static List<BlockGroup> Groups(BlockWorld world)
        {
            return ObjectHelper.GetAllChildObjectsRecursive(world.gameObject)
                .Select(o => o.GetComponent<BlockGroup>()).Where(g => g != null).ToList();
        }

        private static void BuildMenu()
        {
            // The Menu flag is set right after AddComponent, before any later frame reads it.
            new GameObject(PreFabNames.BlocksWorld).AddComponent<BlockWorld>().Menu = true;
            new GameObject("Menu").AddComponent<CreateMenu>();
            // These names must match the ones that Program.cs and the menu pass to
            // GameObject.Find, such as SizeX and InputField.
            foreach (var name in new[] { "SliderCliffNo", "SliderHillNo", "SliderTreeTypeANo", "SliderTreeTypeBNo" })
            {
                new GameObject(name).AddComponent<Slider>();
            }

            foreach (var name in new[] { "SizeX", "SizeY", "SizeZ", "InputField" })
            {
                new GameObject(name).AddComponent<InputField>();
            }

            foreach (var name in new[] { "CliffNo", "HillNo", "TreeTypeANo", "TreeTypeBNo" })
            {
                new GameObject(name).AddComponent<Text>();
            }
        }

        // The world that BlockWorld.Start creates when the world to load has no save
        private static void BuildWorld()
        {
            new GameObject(PreFabNames.BlocksWorld).AddComponent<BlockWorld>().WorldDetails.WorldName = "DefaultWorld";
        }
    }
}
