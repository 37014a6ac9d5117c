/*
 * Shows a single block as a small pickup. SetBlockType stores the block and flags a rebuild, and
 * the next Update builds the mesh once through BuildBlockGroupMesh and shrinks the object to 0.3
 * scale. A block with a PreFab spawns that prefab as a half-scale child instead of adding
 * geometry. A block with a MeshObjectName uses that prepared mesh, and any other block gets all
 * six cube faces. Unlike BlockGroup, no collider is added.
 */
using ixleLin.BlockSystem.Scripts.BlockGroupBuilders;
using ixleLin.BlockSystem.Scripts.Effects;
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroups
{
    public class BlockPickup : MonoBehaviour
    {
        public IBlockDetails Block;

        /// <summary>
        /// Set by SetBlockType and cleared after the rebuild, so the mesh is built once per
        /// assignment.
        /// </summary>
        private bool _updateMesh;

        public void BuildMesh()
        {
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

            var blockGroupMesh = new BuildBlockGroupMesh();
            BuildMeshBlocks(blockGroupMesh);
            meshRenderer.sharedMaterials = blockGroupMesh.GetMaterials();

            var mesh = blockGroupMesh.Create();
            meshFilter.mesh = mesh;

            // The scale also shrinks the cube: x and z from -0.5 to 0.5 become -0.15 to 0.15.
            transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        }

        public void SetBlockType(IBlockDetails block)
        {
            Block = block;
            _updateMesh = true;
        }

        public void Start()
        {
            var layerNumber = LayerMask.NameToLayer("PICKUP");
            gameObject.layer = layerNumber;
        }

        // Update is called once per frame
        public void Update()
        {
            if (_updateMesh)
            {
                BuildMesh();
                _updateMesh = false;
            }
        }

        private void BuildMeshBlocks(BuildBlockGroupMesh blockGroupMesh)
        {
            // The prefab path returns without adding geometry, so BuildMesh assigns a mesh with no
            // vertices.
            if (!string.IsNullOrWhiteSpace(Block.PreFab))
            {
                CreatePickUpSmallPreFab();
                return;
            }
            
            if (!string.IsNullOrWhiteSpace(Block.MeshObjectName))
            {
                blockGroupMesh.Mesh.ApplyMesh(0, 0, 0, Block.MeshObjectName, Block);
            }
            else
            {
                CreateBlockMesh(blockGroupMesh);
            }
        }


        private void CreateBlockMesh(BuildBlockGroupMesh blockGroupMesh)
        {
            // All six faces are added because a lone pickup has no neighbours to hide any. The
            // -0.5 offsets centre the cube on x and z, with its base at y = 0.
            blockGroupMesh.Blocks.AddFloor(-0.5f, -0.00f, -0.5f, Block);
            blockGroupMesh.Blocks.AddRoof(-0.5f, -0.00f, -0.5f, Block);
            blockGroupMesh.Blocks.AddEastSide(-0.5f, -0.00f, -0.5f, Block);
            blockGroupMesh.Blocks.AddWestSide(-0.5f, -0.00f, -0.5f, Block);
            blockGroupMesh.Blocks.AddNorthSide(-0.5f, -0.00f, -0.5f, Block);
            blockGroupMesh.Blocks.AddSouthSide(-0.5f, -0.00f, -0.5f, Block);
        }

        private void CreatePickUpSmallPreFab()
        {
            // Destroys any object already stored on the block, such as one BlockGroup.CreateObject
            // made for it.
            var removeTheLast = Block.GameObject;
            if (removeTheLast != null)
            {
                DestroyImmediate(removeTheLast);
            }
                
            var capsule = CreateEffects.CreatePrefab(gameObject.transform.position,
                Block.PreFab);
            capsule.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            capsule.transform.parent = gameObject.transform;
        }
    }
}
