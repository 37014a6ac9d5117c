/*
 * Holds one cube of blocks, BlockDefines.BlockGroupSize per side, and keeps its rendered mesh,
 * collider and saved data in step with them. SetBlock, RemoveBlock, Clear, LoadBlocks and the
 * grass check set Modified. The next Update then rebuilds the mesh through BuildBlockGroupMesh and
 * writes the group to SavedGame under the GameObject's name. Cube faces are built only where the
 * neighbour, looked up through BlockWorld at world coordinates, is empty or not BlockView. Blocks
 * that are not BakeInMesh become child prefab objects instead of geometry.
 */
using System;
using ixleLin.BlockSystem.Scripts.BlockGroupBuilders;
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Effects;
using ixleLin.BlockSystem.Scripts.Interfaces;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroups
{
    public class BlockGroup : MonoBehaviour
    {
        private const int NumBlocks = BlockDefines.BlockGroupSize;

        /// <summary>
        /// Indexed [x, vertical, depth]. The loops in this class call the vertical index z and the
        /// depth index y, which is why they pass (x, z, y).
        /// </summary>
        private IBlockDetails[,,] _blockTypes = new IBlockDetails[NumBlocks, NumBlocks, NumBlocks];

        /// <summary>
        /// World position of cell (0, 0, 0), added to local indices before any lookup through
        /// BlockWorld.
        /// </summary>
        public Vector3 WorldGroupPosition;
        /// <summary>
        /// Frames left until the next grass check; SetBlock and RemoveBlock push it back to 20.
        /// </summary>
        private int _delay;

        /// <summary>
        /// Frames left after ModifiedCoolDown was set; while it is above zero, further sets are
        /// ignored.
        /// </summary>
        private int _modifiedCoolDown;
        public bool Modified { get; set; }

        /// <summary>
        /// Reading returns Modified. Assigning ignores the value: when the counter is zero it sets
        /// Modified and starts a five-frame countdown, which Update decrements only on frames where
        /// Modified is false.
        /// </summary>
        public bool ModifiedCoolDown
        {
            get { return Modified; }
            set
            {
                if (_modifiedCoolDown != 0)
                {
                    return;
                }

                _modifiedCoolDown = 5;
                Modified = true;
            }
        }

        public void BuildMesh()
        {
            // Renderer, filter and collider are added on the first build and reused after that.
            var meshRenderer = gameObject.GetComponent<MeshRenderer>();
            if (meshRenderer == null)
            {
                meshRenderer = gameObject.AddComponent<MeshRenderer>();
            }

            var meshFilter = gameObject.GetComponent<MeshFilter>();
            if (meshFilter == null)
            {
                meshFilter = gameObject.AddComponent<MeshFilter>();
            }

            var meshCollider = gameObject.GetComponent<MeshCollider>();
            if (meshCollider == null)
            {
                meshCollider = gameObject.AddComponent<MeshCollider>();
            }

            var buildBlockGroupMesh = new BuildBlockGroupMesh();
            BuildMeshBlocks(buildBlockGroupMesh);
            // Materials are read after BuildMeshBlocks because they are loaded as faces are added;
            // reading them earlier would return an empty array.
            meshRenderer.sharedMaterials = buildBlockGroupMesh.GetMaterials();

            var mesh = buildBlockGroupMesh.Create();
            meshFilter.mesh = mesh;
            // The collider shares the render mesh, so blocks drawn as prefab objects add nothing
            // to it.
            meshCollider.sharedMesh = mesh;
            Modified = false;
        }

        public void Clear()
        {
            // Clear _blocks
            _blockTypes = new IBlockDetails[NumBlocks, NumBlocks, NumBlocks];
            // The new empty array is rebuilt and saved on the next Update.
            Modified = true;
        }

        public IBlockDetails GetBlock(Vector3Int posOffInGroup)
        {
            // No range check here: unlike the int overload, an index outside 0 to NumBlocks - 1
            // throws.
            return _blockTypes[posOffInGroup.x, posOffInGroup.y, posOffInGroup.z];
        }

        public IBlockDetails GetBlock(int x, int y, int z)
        {
            // Out-of-range coordinates return null, so callers can probe across the group edge,
            // such as the cell above the top layer.
            if (x >= NumBlocks || (x < 0) || y >= NumBlocks || (y < 0) || z >= NumBlocks || (z < 0))
            {
                return null;
            }

            try
            {
                if (_blockTypes[x, y, z] == null)
                {
                    return null;
                }

                return _blockTypes[x, y, z];
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                Debug.LogError($"x:{x} Y:{y} z:{z}");
            }

            return null;
        }

        public BlockTypes GetBlockType(int x, int y, int z)
        {
            if (x >= NumBlocks || (x < 0) || y >= NumBlocks || (y < 0) || z >= NumBlocks || (z < 0))
            {
                return BlockTypes.Empty;
            }

            try
            {
                if (_blockTypes[x, y, z] == null)
                {
                    return BlockTypes.Empty;
                }

                // Blocks not baked into the mesh report Empty, which sends BuildMeshBlocks to
                // CreateObject for them.
                if (!_blockTypes[x, y, z].BakeInMesh)
                {
                    return BlockTypes.Empty;
                }

                return _blockTypes[x, y, z].BlockType;
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                Debug.LogError($"x:{x} Y:{y} z:{z}");
            }

            return BlockTypes.Empty;
        }

        public BlockTypes GetWorldBlockTypeWithModified(int x, int y, int z)
        {
            var pos = new WorldCoordinates(WorldGroupPosition.x + x, WorldGroupPosition.y + y, WorldGroupPosition.z + z);
            // Unlike GetWorldBlockTypeView, this returns the type of any block that
            // GetBlockWithModified reports, whether or not it is BlockView.
            var block = BlockWorld.GetBlockWorld().GetBlockWithModified(pos.WorldPosition);

            if (block != null)
            {
                return block.BlockType;
            }

            return BlockTypes.Empty;
        }

        public void LoadBlocks()
        {
            // Reads the string SavedBlock wrote under this GameObject's name. An empty result
            // splits into one empty entry, so the first cell is cleared and the loop stops at the
            // second.
            var data = SavedGame.GetValueString(name, string.Empty);

            var pos = 0;
            Modified = true;
            var values = data.Split(',');

            // Same loop order as SavedBlock, so each value maps back to the cell it came from.
            for (var y = 0; y < NumBlocks; y++)
            {
                for (var x = 0; x < NumBlocks; x++)
                {
                    for (var z = 0; z < NumBlocks; z++)
                    {
                        // When there are fewer values than cells, the load ends early and cells
                        // not reached keep their old contents.
                        if (pos > values.Length - 1)
                        {
                            return;
                        }

                        // Both an empty entry and "|Any" leave the cell with no block.
                        if (values[pos] != string.Empty && values[pos] != "|Any")
                        {
                            _blockTypes[x, z, y] = BlockSettings.Instance.CreateBlockMetaData(values[pos]);
                        }
                        else
                        {
                            _blockTypes[x, z, y] = null;
                        }

                        pos++;
                    }
                }
            }
        }

        public void PlaceWorldBlockType(int x, int y, int z)
        {
            var pos = new WorldCoordinates(WorldGroupPosition.x + x, WorldGroupPosition.y + y, WorldGroupPosition.z + z);
            // Always places red brick with direction Any, through BlockWorld at the world position
            // rather than in this array.
            BlockWorld.GetBlockWorld().SetBlock(pos.WorldPosition, BlockTypes.RedBrick,
                BlockDirections.Any);
        }

        // Remove block at a position in group
        public void RemoveBlock(Vector3Int posOffInGroup)
        {
            try
            {
                // Set before the write, so a failed write still triggers a rebuild.
                Modified = true;

                _blockTypes[posOffInGroup.x, posOffInGroup.y, posOffInGroup.z] = null;
            }
            catch
            {
                Debug.LogError(string.Format("Failed to set block index: {0} {1} {2}", posOffInGroup.x,
                    posOffInGroup.y, posOffInGroup.z));
            }

            // Postpones the next grass check.
            _delay = 20; // 1 Second (20 fps) 
        }

        // Save the block data to a value
        public void SavedBlock()
        {
            var data = new global::System.Text.StringBuilder();

            // Outer y, then x, then z, matching LoadBlocks. Each cell appends its own SaveData, or
            // EmptySaveData when it is null.
            for (var y = 0; y < NumBlocks; y++)
            {
                for (var x = 0; x < NumBlocks; x++)
                {
                    for (var z = 0; z < NumBlocks; z++)
                    {
                        var block = GetBlock(x, z, y) ;
                        string blockData;
                        if (block == null)
                        {
                            blockData = BlockDetailsBase.EmptySaveData();
                        }
                        else
                        {
                            blockData = block.SaveData();
                        }

                        data.Append(blockData);
                    }
                }
            }

            // Stored under the GameObject's name, the key that LoadBlocks reads.
            SavedGame.SetValueString(name, data.ToString());
        }

        // Set the block types in group
        public void SetBlock(Vector3Int posOffInGroup, BlockTypes blockType, BlockDirections blockDirection)
        {
            try
            {
                Modified = true;
                // Details come from BlockSettings for the type and direction. An index out of
                // range is caught and logged rather than thrown.
                _blockTypes[posOffInGroup.x, posOffInGroup.y, posOffInGroup.z] =
                    BlockSettings.Instance.GetBlockMetaData(blockType, blockDirection);
            }
            catch
            {
                Debug.LogError(string.Format("Failed to set block index: {0} {1} {2}", posOffInGroup.x,
                    posOffInGroup.y, posOffInGroup.z));
            }

            _delay = 20; // 1 Second (20 fps) 
        }

        public void Start()
        {
            var layerNumber = LayerMask.NameToLayer("BLOCK");
            gameObject.layer = layerNumber;
        }

        // Update is called once per frame
        public void Update()
        {
            // The getter returns Modified, so any number of changes flagged before this frame lead
            // to one rebuild and save.
            if (ModifiedCoolDown)
            {
                BuildMesh();
                SavedBlock();
                Modified = false;
            }
            else if (_modifiedCoolDown > 0)
            {
                // Counts down only on frames with no pending change.
                _modifiedCoolDown--;
            }


            // Post-decrement: starting from 20, the method returns for 20 frames and runs
            // CheckGrass on the 21st. On that frame _delay drops from 0 to -1 and is then reset.
            if (_delay-- > 0)
            {
                return;
            }

            _delay = 20; // 1 Second (20 fps) 
            CheckGrass();
        }

        private void BuildMeshBlocks(BuildBlockGroupMesh blockGroupMesh)
        {
            for (var y = 0; y < NumBlocks; y++)
            {
                for (var x = 0; x < NumBlocks; x++)
                {
                    for (var z = 0; z < NumBlocks; z++)
                    {
                        // Visible baked blocks get geometry. A block with a MeshObjectName uses a
                        // prepared mesh, and the others get cube faces.
                        var blockType = GetBlockType(x, z, y);
                        if (blockType != BlockTypes.Empty)
                        {
                            var block = GetBlock(x, z, y);
                            if (!string.IsNullOrWhiteSpace(block.MeshObjectName))
                            {
                                // Passed as (loop y, x, loop z); the callee's parameters (z, x, y)
                                // turn these back into horizontal x, vertical y and depth z.
                                CreateBlockExistingMesh(blockGroupMesh, y, x, z, block);
                            }
                            else
                            {
                                CreateBlockMesh(blockGroupMesh, y, x, z, block);
                            }
                        }
                        else
                        {
                            // Objects on top of block to view
                            var block = GetBlock(x, z, y);
                            // Non-baked blocks are drawn by a prefab object, and null cells add
                            // nothing.
                            if (block != null && !block.BakeInMesh)
                            {
                                CreateObject(block, x, z, y);
                            }
                        }
                    }
                }
            }
            
        }

        private void CheckGrass()
        {
            for (var y = 0; y < NumBlocks; y++)
            {
                for (var x = 0; x < NumBlocks; x++)
                {
                    for (var z = 0; z < NumBlocks; z++)
                    {
                        if (_blockTypes[x, z, y] == null)
                        {
                            continue;
                        }

                        // Grass with a BlockView block directly above turns to soil, and the
                        // continue skips the soil test for that cell.
                        if (_blockTypes[x, z, y].BlockType == BlockTypes.Grass)
                        {
                            var test = GetBlock(x, z + 1, y);
                            if (test == null)
                            {
                                // No block above, which includes the cell above the top layer,
                                // leaves grass unchanged.
                                continue;
                            }

                            if (test.BlockView)
                            {
                                _blockTypes[x, z, y] =
                                    BlockSettings.Instance.GetBlockMetaData(BlockTypes.Soil,
                                        BlockDirections.Any);
                                // Modified makes the next Update rebuild and save the changed
                                // cells.
                                Modified = true;
                                continue;
                            }
                        }

                        // Soil with nothing above, or with a block above that is not BlockView,
                        // turns back into grass.
                        if (_blockTypes[x, z, y].BlockType == BlockTypes.Soil)
                        {
                            var test = GetBlock(x, z + 1, y);
                            if (test == null)
                            {
                                _blockTypes[x, z, y] =
                                    BlockSettings.Instance.GetBlockMetaData(BlockTypes.Grass,
                                        BlockDirections.Any);
                                Modified = true;
                                continue;
                            }

                            if (!test.BlockView)
                            {
                                _blockTypes[x, z, y] =
                                    BlockSettings.Instance.GetBlockMetaData(BlockTypes.Grass,
                                        BlockDirections.Any);
                                Modified = true;
                            }
                        }
                    }
                }
            }
        }

        private void CreateBlockExistingMesh(BuildBlockGroupMesh blockGroupMesh, int z, int x, int y,
            IBlockDetails block)
        {
            // Without MetricLogic the block's own mesh is used unrotated. With it, MetricLogic
            // picks the mesh name and rotation angle from the cell and this group.
            if (block.MetricLogic == null)
            {
                blockGroupMesh.Mesh.ApplyMesh(x, y, z, block.MeshObjectName, block);
            }
            else
            {
                var (blockMeshName, angle) = block.MetricLogic.GetMeshName(x, y, z, this, block);
                blockGroupMesh.Mesh.ApplyMesh(x, y, z, blockMeshName, block, angle);
            }
        }

        private void CreateBlockMesh(BuildBlockGroupMesh blockGroupMesh, int z, int x, int y, IBlockDetails block)
        {
            // Each face is added only when the neighbour on that side is Empty or not BlockView.
            // The sides map as y - 1 floor, y + 1 roof, z - 1 east, z + 1 west, x - 1 north and x
            // + 1 south. For example, a cell with air above and solid blocks on every other side
            // adds only its roof.
            if (GetWorldBlockTypeView(x, y - 1, z) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddFloor(x, y, z, block);
            }

            if (GetWorldBlockTypeView(x, y + 1, z) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddRoof(x, y, z, block);
            }

            if (GetWorldBlockTypeView(x, y, z - 1) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddEastSide(x, y, z, block);
            }

            if (GetWorldBlockTypeView(x, y, z + 1) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddWestSide(x, y, z, block);
            }

            if (GetWorldBlockTypeView(x - 1, y, z) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddNorthSide(x, y, z, block);
            }

            if (GetWorldBlockTypeView(x + 1, y, z) == BlockTypes.Empty)
            {
                blockGroupMesh.Blocks.AddSouthSide(x, y, z, block);
            }
        }

        private void CreateObject(IBlockDetails block, int x, int y, int z)
        {
            // The block keeps the created object in GameObject, so later rebuilds skip it instead
            // of spawning another.
            if (block.GameObject == null)
            {
                // Placed at the centre of the cell's base, at x + 0.5 and z + 0.5 and height y,
                // offset by the group's position. It is then parented to the group and turned
                // about the vertical axis by the angle for the block's direction.
                var capsule = CreateEffects.CreatePrefab(
                    new Vector3(x + 0.5f, y, z + 0.5f) + transform.position,
                    block.PreFab);
                capsule.name = "Interactive-" + capsule.name;
                capsule.transform.parent = transform;
                var angle = BlockSettings.GetAngleFromDirection(block.BlockDirection);
                capsule.transform.Rotate(new Vector3(0, angle, 0));
                block.GameObject = capsule;
            }
        }

        /// <summary>
        /// Same range and null handling as GetBlockType, but it filters on BlockView instead of
        /// BakeInMesh.
        /// </summary>
        private BlockTypes GetBlockTypeView(int x, int y, int z)
        {
            if (x >= NumBlocks || (x < 0) || y >= NumBlocks || (y < 0) || z >= NumBlocks || (z < 0))
            {
                return BlockTypes.Empty;
            }

            try
            {
                if (_blockTypes[x, y, z] == null)
                {
                    return BlockTypes.Empty;
                }

                if (!_blockTypes[x, y, z].BlockView)
                {
                    return BlockTypes.Empty;
                }

                return _blockTypes[x, y, z].BlockType;
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                Debug.LogError($"x:{x} Y:{y} z:{z}");
            }

            return BlockTypes.Empty;
        }

        private BlockTypes GetWorldBlockTypeView(int x, int y, int z)
        {
            var pos = new WorldCoordinates(WorldGroupPosition.x + x, WorldGroupPosition.y + y, WorldGroupPosition.z + z);
            // Looks up through BlockWorld at world coordinates, so neighbours are not limited to
            // this group's array.
            var block = BlockWorld.GetBlockWorld().GetBlock(pos.WorldPosition);

            if (block == null)
            {
                return BlockTypes.Empty;
            }

            if (!block.BlockView)
            {
                return BlockTypes.Empty;
            }

            return block.BlockType;
        }        
    }
}
