/*
 * Builds, stores and edits a voxel world made of lazily created block groups held in a fixed
 * three-dimensional array. Every block access turns world coordinates into a WorldCoordinates
 * value and goes through GetBlockGroup, which creates the group prefab on first use and loads its
 * saved blocks unless a new world is being generated. Start either loads the world named in the
 * saved game or generates one (flat ground, hills, cliffs, trees), then rebuilds meshes.
 * CreateWorld relies on _createNewWorld being true while groups are created, so freshly made
 * groups are not filled from old save data.
 */
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Effects;
using ixleLin.BlockSystem.Scripts.Interfaces;
using ixleLin.BlockSystem.Scripts.Structures;
using ixleLin.BlockSystem.Scripts.System;
using ixleLin.Common.Helper;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlocksGroup
{
    public class BlockWorld : MonoBehaviour
    {
        #region variables

        /// <summary>
        /// Cached instance shared by the static accessor; DropRock and DropToGround read sizes
        /// through it, so it must be set (by GetBlockWorld, CreateWorld or ForceLoadWorld) before
        /// they run.
        /// </summary>
        private static BlockWorld _blockWorld;

        /// <summary>
        /// Array dimensions come from BlockDefines constants, not from WorldDetails, and are
        /// indexed by WorldCoordinates.GroupIndex.
        /// </summary>
        private BlockGroup[,,] _blockGroups = new BlockGroup[BlockDefines.WorldSizeInGroups, BlockDefines.WorldSizeInGroupsY, BlockDefines.WorldSizeInGroups];

        /// <summary>
        /// True only during CreateWorld; GetBlockGroup checks it to skip LoadBlocks for groups
        /// created while generating.
        /// </summary>
        private bool _createNewWorld;

        /// <summary>
        /// Replaced in Start by the loaded details when a saved world is found.
        /// </summary>
        public WorldDetails WorldDetails = new WorldDetails();

        /// <summary>
        /// When set, Start returns at once and no world is loaded or built.
        /// </summary>
        public bool Menu;
        /// <summary>
        /// When set, Start records this world's name as the world to load before reading it back.
        /// </summary>
        public bool SetLoadMap;

        #endregion variables

        #region properties

        public int WorldSizeX
        {
            // Half the configured size, using integer division, so coordinates run from
            // -WorldSizeX to WorldSizeX - 1; a size of 100 (or 101) gives 50 and x from -50 to 49.
            get { return WorldDetails.WorldSize.x / 2; }
        }

        public int WorldSizeY
        {
            get { return WorldDetails.WorldSize.y / 2; }
        }

        public int WorldSizeZ
        {
            get { return WorldDetails.WorldSize.z / 2; }
        }

        #endregion properties

        #region publicMethods

        public static BlockWorld GetBlockWorld()
        {
            // Unity's overloaded null check is also true for a destroyed object, so a destroyed
            // world is looked up again by name.
            if (_blockWorld == null)
            {
                _blockWorld = GameObject.Find("BlocksWorld_pf").GetComponent<BlockWorld>();
            }
            return _blockWorld;
        }

        public void BuildWorldMesh()
        {
            // build the mesh
            foreach (BlockGroup blockGroup in _blockGroups)
            {
                if (blockGroup != null)
                {
                    // Only groups flagged as modified are rebuilt and saved; ForceBuildWorldMesh
                    // does every group.
                    if (blockGroup.Modified)
                    {
                        blockGroup.BuildMesh();
                        blockGroup.SavedBlock();
                    }
                }
            }
        }

        public void ClearWorld()
        {
            // Clear blockGroups
            foreach (BlockGroup blockGroup in _blockGroups)
            {
                if (blockGroup != null)
                {
                    blockGroup.Clear();
                }
            }

            // delete any block pfabs
            foreach(GameObject currObject in ObjectHelper.GetAllChildObjectsRecursive(gameObject))
            {
                try
                {
                    DestroyImmediate(currObject);
                }
                catch
                { }
            }
            ObjectHelper.RemoveAllObjectFrom(gameObject);
            // A fresh array drops every group reference, so later lookups create new group
            // prefabs.
            _blockGroups = new BlockGroup[BlockDefines.WorldSizeInGroups, BlockDefines.WorldSizeInGroupsY, BlockDefines.WorldSizeInGroups];
        }

        public void CreateTreeTypeA(float max)
        {
            BuildTreeTypeA buildTreeTypeA = new BuildTreeTypeA(this);
            // Unity's float Random.Range includes both ends, and the loop runs while i is below
            // the float, so a draw of 2.4 builds three trees and a draw of 0 builds none.
            float maxNumber = Random.Range(0, max);
            for (var i = 0; i < maxNumber; i++)
            {
                buildTreeTypeA.Build();
            }
        }

        /// <summary>
        /// Builds exactly one tree, with no random count.
        /// </summary>
        public void CreateTreeTypeA()
        {
            BuildTreeTypeA buildTreeTypeA = new BuildTreeTypeA(this);
            buildTreeTypeA.Build();
        }

        public void CreateTreeTypeB(float max)
        {
            BuildTreeTypeB buildTreeTypeB = new BuildTreeTypeB(this);
            float maxNumber = Random.Range(0, max);
            for (var i = 0; i < maxNumber; i++)
            {
                buildTreeTypeB.Build();
            }
        }

        public void CreateTreeTypeB()
        {
            BuildTreeTypeB buildTreeTypeB = new BuildTreeTypeB(this);
            buildTreeTypeB.Build();
        }

        public void CreateWorld()
        {
            _blockWorld = this;
            // The world name is stored before save data is deleted.
            SavedGame.WorldName = WorldDetails.WorldName;

            // delete save data
            DeleteWorldSaveData();

            // Set before ClearWorld and FlatWorld so the groups they create start empty instead of
            // loading saved blocks.
            _createNewWorld = true;

            // clear down the world
            ClearWorld();

            // add the flat surface
            FlatWorld();

            // calc the number of structures
            float fullSurface = (WorldDetails.WorldSize.x * WorldDetails.WorldSize.y) / 100;
            float numberOfCliffs = fullSurface * WorldDetails.CliffsPerBlock;
            float numberOfHills = fullSurface * WorldDetails.HillsPerBlock;
            float numberOfTreeTypeA = fullSurface * WorldDetails.TreeTypeAPerBlock;
            float numberOfTreeTypeB = fullSurface * WorldDetails.TreeTypeBPerBlock;


            // add the Hills
            CreateHills(numberOfHills);

            // add the cliffs
            CreateCliffs(numberOfCliffs);

            // add trees
            CreateTreeTypeA(numberOfTreeTypeA);
            CreateTreeTypeB(numberOfTreeTypeB);

            // Every group, modified or not, gets its mesh built and SavedBlock called before the
            // flag is cleared.
            ForceBuildWorldMesh();

            _createNewWorld = false;
        }

        public void DeleteBlockSaveGame(int x, int y, int z)
        {
            WorldCoordinates wc = new WorldCoordinates( x,  y,  z);
            DeleteBlockSaveGame(wc);
        }

        public void DeleteWorldSaveData()
        {
            // clear down the world
            ClearWorld();

            // Visits points five apart on each axis, deleting the save key of the group at each
            // point; the key is built from the group index, not the point.
            for (int x = -WorldSizeX; x < WorldSizeX; x += 5)
            {
                for (int z = -WorldSizeZ; z < WorldSizeZ; z += 5)
                {
                    for (int y = -WorldSizeY; y < WorldSizeY; y += 5)
                    {
                        DeleteBlockSaveGame(x, y, z);
                    }
                }
            }
        }

        public void DropRock()
        {
            // The x and z range stays three blocks in from each edge, and the drop starts from the
            // top limit WorldSizeY.
            int x = UnityEngine.Random.Range(-_blockWorld.WorldSizeX + 3, _blockWorld.WorldSizeX -3);
            int z = UnityEngine.Random.Range(-_blockWorld.WorldSizeZ + 3 , _blockWorld.WorldSizeZ - 3);
            int y = _blockWorld.WorldSizeY;

            int dropFrom = DropToGround(x, y, z);

            SetBlock(x, dropFrom, z, BlockTypes.Cobblestone, BlockDirections.Any);
        }

        /// <summary>
        /// Walks down one block at a time from y and returns the cell just above the first block
        /// whose category is Ground; if none is found it stops once y reaches -WorldSizeY and
        /// returns that value. With a Ground block at y = 0 and empty cells above, a start at 5
        /// returns 1.
        /// </summary>
        public int DropToGround(int x, int y, int z)
        {
            bool keepChecking = true;
            while (keepChecking)
            {
                IBlockDetails block = GetBlock(x, y, z);
                if (block != null)
                {
                    if (block.BlockCategory == BlockCategories.Ground)
                    {
                        // drop position found
                        return y + 1;
                    }
                }
                y--;
                if (y <= -_blockWorld.WorldSizeY)
                {
                    keepChecking = false;
                }
            }
            return y;
        }

        public void FlatWorld()
        {
            for (int x = -WorldSizeX; x < WorldSizeX; x++)
            {
                for (int z = -WorldSizeZ; z < WorldSizeZ; z++)
                {
                    // Grass goes in at y = 0 and 1, then the Ground loop below rewrites y = 0,
                    // leaving Grass only at y = 1 over Ground from -10 to 0.
                    for (int y = 0; y < 2; y++)
                    {
                        SetBlock(x, y, z, BlockTypes.Grass, BlockDirections.Any);
                    }
                    for (int y = -10; y < 1; y++)
                    {
                        SetBlock(x, y, z, BlockTypes.Ground, BlockDirections.Any);
                    }
                }
            }
        }

        public void ForceBuildWorldMesh()
        {
            // build the mesh
            foreach (BlockGroup blockGroup in _blockGroups)
            {
                // Unlike BuildWorldMesh, this ignores the Modified flag.
                if (blockGroup != null)
                {
                    blockGroup.BuildMesh();
                    blockGroup.SavedBlock();
                }
            }
        }

        public void ForceLoadWorld()
        {
            _blockWorld = this;

            // clear down the world
            ClearWorld();

            // Touching one block every five units on each axis makes GetBlockGroup create each
            // reached group and call LoadBlocks, because _createNewWorld is false here.
            for (int x = -WorldSizeX; x < WorldSizeX; x += 5)
            {
                for (int z = -WorldSizeZ; z < WorldSizeZ; z += 5)
                {
                    for (int y = -WorldSizeY; y < WorldSizeY; y += 5)
                    {
                        GetBlock(x, y, z);

                    }
                }
            }
        }

        public IBlockDetails GetBlock(Vector3 pos)
        {
            // The int cast truncates toward zero, so -0.5 and 0.5 both map to 0.
            WorldCoordinates wc = new WorldCoordinates((int)pos.x, (int)pos.y, (int)pos.z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            return blockGroup.GetBlock(wc.PositionIngroup);
        }

        public IBlockDetails GetBlock(int x, int y, int z)
        {
            WorldCoordinates wc = new WorldCoordinates(x,y,z);
            // No bounds check here, unlike SetBlock; out-of-range coordinates go straight to
            // GetBlockGroup.
            BlockGroup blockGroup = GetBlockGroup(wc);
            return blockGroup.GetBlock(wc.PositionIngroup);
        }

        public IBlockDetails GetBlockDebug(Vector3 pos)
        {
            WorldCoordinates wc = new WorldCoordinates((int)pos.x, (int)pos.y, (int)pos.z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            return blockGroup.GetBlock(wc.PositionIngroup);
        }

        public IBlockDetails GetBlockWithModified(Vector3 pos)
        {
            WorldCoordinates wc = new WorldCoordinates((int)pos.x, (int)pos.y, (int)pos.z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            // Flags the owning group before the read, so a caller reading through this method
            // marks the group as touched.
            blockGroup.ModifiedCoolDown = true;
            return blockGroup.GetBlock(wc.PositionIngroup);
        }

        public void RemoveBlock(Vector3 pos)
        {
            RemoveBlock((int)pos.x, (int)pos.y, (int)pos.z);
        }

        public void RemoveBlock(int x, int y, int z)
        {
            WorldCoordinates wc = new WorldCoordinates(x,y,z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            blockGroup.RemoveBlock(wc.PositionIngroup);

            // Neighbours are flagged after the removal so that a block on a group edge also marks
            // the adjacent group.
            UpdateSurroundingBlock(x, y, z);
        }

        public void SetBlock(Vector3 pos, BlockTypes blockType, BlockDirections blockDirection = BlockDirections.Any)
        {
            SetBlock((int)pos.x, (int)pos.y, (int)pos.z, blockType, blockDirection);
        }

        public void SetBlock(int x, int y, int z, BlockTypes blockType, BlockDirections blockDirection)
        {
            // Writes outside -WorldSize to WorldSize - 1 on any axis are silently dropped; this
            // keeps generators such as trees and cliffs from reaching past the edges.
            if(x >= WorldSizeX || x < -WorldSizeX || y >= WorldSizeY || y < -WorldSizeY || z >= WorldSizeZ || z < -WorldSizeZ)
            {
                return;
            }
            WorldCoordinates wc = new WorldCoordinates(x, y, z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            blockGroup.SetBlock(wc.PositionIngroup, blockType, blockDirection);
        }

        public void Start()
        {
            if (Menu)
            {
                return;
            }
            if (SetLoadMap)
            {
                SavedGame.SetWorldToLoad(WorldDetails.WorldName);
            }

            string worldToLoad = SavedGame.GetWorldToLoad();
            // With no world to load, this is skipped and the current WorldDetails is used for
            // loading below.
            if (!string.IsNullOrWhiteSpace(worldToLoad))
            {
                var loadLevel = WorldDetails.Load(worldToLoad);
                if (loadLevel == null)
                {
                    Debug.Log("Can't load level " + worldToLoad + " creating new");
                    // A failed load generates a new world and saves its details under the current
                    // WorldDetails name.
                    CreateWorld();
                    WorldDetails.Save();
                }
                else
                {
                    WorldDetails = loadLevel;
                }
            }

            // Child objects are removed before ForceLoadWorld, which itself calls ClearWorld
            // again.
            ObjectHelper.RemoveAllObjectFrom(gameObject);

            ForceLoadWorld();
            // Runs after loading so only groups left marked as modified are meshed and saved.
            BuildWorldMesh();
        }

        public void Update()
        {
            // Called every frame.
            SceneHelpers.UpdateSnapshot();
        }

        #endregion publicMethods

        #region privateMethods

        private void CreateCliffs(float max)
        {
            BuildCliffs buildCliffs = new BuildCliffs(this);
            float maxNumber = Random.Range(0, max);
            for (var i = 0; i < maxNumber; i++)
            {
                buildCliffs.Build();
            }
        }

        private void CreateHills(float max)
        {
            BuildHills buildHills = new BuildHills(this);
            float maxNumber = Random.Range(0, max);
            for (var i = 0; i < maxNumber; i++)
            {
                buildHills.Build();
            }
        }

        private void DeleteBlockSaveGame(WorldCoordinates wc)
        {
            // Uses the same "Group:x-y-z" format as the group object names in GetBlockGroup.
            SavedGame.DeleteValue(string.Format("Group:{0}-{1}-{2}", wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z));
        }

        private BlockGroup GetBlockGroup(WorldCoordinates wc)
        {
            BlockGroup blockGroup = null;

            // Any exception in lookup or creation, such as a group index outside the array, is
            // logged and the method returns null.
            try
            {
                if (_blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z] == null)
                {
                    // The prefab is placed at the group's world position and parented to this
                    // world, so ClearWorld's child sweep reaches it.
                    GameObject newObject = CreateEffects.CreatePrefab(wc.WorldGroupPosition, "BlockGroup_pf");

                    // Set the parent as this world
                    newObject.transform.parent = transform;

                    newObject.name = string.Format("Group:{0}-{1}-{2}", wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z);

                    // add the group to the list
                    blockGroup = newObject.GetComponent<BlockGroup>();
                    blockGroup.WorldGroupPosition = wc.WorldGroupPosition;

                    // Groups created during CreateWorld stay empty; all others load their saved
                    // blocks on first access.
                    if (!_createNewWorld)
                    {
                        // load up the blocks
                        blockGroup.LoadBlocks();
                    }

                    // Stored only after setup, so the next lookup of the same index returns this
                    // instance instead of creating another.
                    _blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z] = blockGroup;
                }
                else
                {
                    blockGroup = _blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z];
                }
            }
            catch
            {
                Debug.Log(string.Format("failed to get block at {0}, {1}, {2}", wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z));
            }
            return blockGroup;
        }

        private BlockGroup GetBlockGroupDebug(WorldCoordinates wc)
        {
            // Same as GetBlockGroup but without the try/catch, and it always calls LoadBlocks
            // whatever the value of _createNewWorld.
            BlockGroup blockGroup = null;

            if (_blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z] == null)
            {
                GameObject newObject = CreateEffects.CreatePrefab(wc.WorldGroupPosition, "BlockGroup_pf");

                // Set the parent as this world
                newObject.transform.parent = transform;

                newObject.name = string.Format("Group:{0}-{1}-{2}", wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z);

                // add the group to the list
                blockGroup = newObject.GetComponent<BlockGroup>();
                blockGroup.WorldGroupPosition = wc.WorldGroupPosition;

                // load up the blocks
                blockGroup.LoadBlocks();

                _blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z] = blockGroup;
            }
            else
            {
                blockGroup = _blockGroups[wc.GroupIndex.x, wc.GroupIndex.y, wc.GroupIndex.z];
            }

            return blockGroup;
        }

        private void UpdateSurroundingBlock(int x, int y, int z)
        {
            // Each of the six face neighbours resolves to its own group; when a neighbour falls in
            // the same group, that group is simply flagged again.
            WorldCoordinates wc = new WorldCoordinates(x +1, y, z);
            BlockGroup blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;

            wc = new WorldCoordinates(x - 1, y, z);
            blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;

            wc = new WorldCoordinates(x, y, z - 1);
            blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;

            wc = new WorldCoordinates(x, y, z + 1);
            blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;

            wc = new WorldCoordinates(x, y - 1, z);
            blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;

            wc = new WorldCoordinates(x, y + 1, z);
            blockGroup = GetBlockGroup(wc);
            blockGroup.ModifiedCoolDown = true;
        }

        #endregion privateMethods
    }
}
