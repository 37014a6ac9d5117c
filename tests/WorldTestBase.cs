using System;
using System.IO;
using ixleLin.BlockSystem.Example;
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Menu;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ixleLin.BlockSystem.Tests
{
    /// <summary>
    /// Each test starts in an empty scene, with the example's prefabs and scenes and a fresh persistentDataPath
    /// </summary>
    public abstract class WorldTestBase : IDisposable
    {
        private const string EmptyScene = "Empty";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        protected readonly string _dataPath = Directory.CreateTempSubdirectory("BlockSystem").FullName;

        protected WorldTestBase()
        {
            // Set first, so anything a test saves lands in its own folder.
            Application.persistentDataPath = _dataPath;
            Scenes.Register();
            EngineHost.AddScene(EmptyScene, () => { });
            // Loading the empty scene drops every object left by the previous test.
            SceneManager.LoadScene(EmptyScene);
            // A fixed seed makes generated worlds repeat from run to run.
            UnityEngine.Random.InitState(7);
            SavedGame.WorldName = "TestWorld";
        }

        public void Dispose()
        {
            Directory.Delete(_dataPath, true);
        }

        // The menu scene as a user finds it: started, then a name typed
        protected static CreateMenu OpenMenu(string worldName)
        {
            SceneManager.LoadScene(Scenes.Menu);
            // One frame runs the menu's Start before the name is typed.
            EngineHost.RunFrame();
            GameObject.Find("InputField").GetComponent<InputField>().text = worldName;
            return GameObject.Find("Menu").GetComponent<CreateMenu>();
        }

        // Create World clicked with a cube size and one density for every structure; the world is the menu's
        protected static BlockWorld CreateFromMenu(string worldName, int size, float density)
        {
            var menu = OpenMenu(worldName);
            menu.UpdateSizeX(size.ToString());
            menu.UpdateSizeY(size.ToString());
            menu.UpdateSizeZ(size.ToString());
            menu.UpdateCliffNo(density);
            menu.UpdateHillsNo(density);
            menu.UpdateTreeTypeANo(density);
            menu.UpdateTreeTypeBNo(density);
            menu.ButtonCreateWorld();
            // One frame lets the new world start before it is returned.
            RunFrames(1);
            return BlockWorld.GetBlockWorld();
        }

        protected static BlockGroup GroupOf(int x, int y, int z)
        {
            // Groups are named by group index, so any block in a group finds the same object.
            var index = new WorldCoordinates(x, y, z).GroupIndex;
            return GameObject.Find($"Group:{index.x}-{index.y}-{index.z}").GetComponent<BlockGroup>();
        }

        protected static void RunFrames(int count)
        {
            for (var frame = 0; frame < count; frame++)
            {
                EngineHost.RunFrame();
            }
        }
    }
}
