/*
 * Collects the geometry for one Unity Mesh. BlockMeshBuilder and MeshBuilder are created in the
 * constructor with a reference back to this object. They append vertices, normals and UVs to the
 * shared lists and pass triangle indices to AddTriangles, which files them by material. Create
 * turns the lists into a mesh with one sub-mesh per material. GetMaterials returns the materials
 * in the same order, so it gives the full set only after all geometry has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroupBuilders
{
    public class BuildBlockGroupMesh
    {
        private readonly MaterialHolder _materialHolder = new MaterialHolder();
        /// <summary>
        /// Maps a material index to its triangle indices; the key is also the sub-mesh index used
        /// in Create.
        /// </summary>
        private readonly Dictionary<int, List<int>> _triangleMaterials = new Dictionary<int, List<int>>();

        public BuildBlockGroupMesh()
        {
            Blocks = new BlockMeshBuilder(this);
            Mesh = new MeshBuilder(this);
        }

        public BlockMeshBuilder Blocks { get; private set; }

        public MeshBuilder Mesh { get; private set; }

        public List<Vector3> Normals { get; private set; } = new List<Vector3>();


        public List<Vector2> Uvs { get; private set; } = new List<Vector2>();

        public List<Vector3> Vertices { get; private set; } = new List<Vector3>();

        public void AddTriangles(int[] tris, IBlockDetails blockDetails)
        {
            // Is there already a sub-mesh for this material?
            var materialIndex = _materialHolder.GetMaterialIndex(blockDetails.MaterialName);
            // Indices go to the list of the material the block names. A material seen for the
            // first time is loaded by MaterialHolder and gets the next index, so a new sub-mesh
            // starts here.
            if (_triangleMaterials.TryGetValue(materialIndex, out var localTris))
            {
                localTris.AddRange(tris.ToList());
            }
            else
            {
                //create new submesh
                _triangleMaterials.Add(materialIndex, tris.ToList());
            }
        }

        public void AddNormalsAndUVs(UVS uvs)
        {
            // Four identical normals, one per quad vertex, keep Normals the same length as
            // Vertices. Create recomputes the normals from the triangles afterwards.
            var faceNormal = new[]
            {
                -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward
            };

            Normals.AddRange(faceNormal);

            var u = uvs.U;
            var v = uvs.V;

            // Corners of atlas tile (u, v). Tile column u steps right by UVSize, and v is
            // subtracted from 1, so tile rows count down from the top of the texture. The order
            // bottom-left, bottom-right, top-left, top-right pairs each UV with the matching quad
            // vertex.
            var uvwslocal = new[]
            {
                new Vector2((u * BlockDefines.UVSize) + 0.000f, 1.0f - ((v * BlockDefines.UVSize) + BlockDefines.UVSizeOffSet)),
                new Vector2((u * BlockDefines.UVSize) + BlockDefines.UVSizeOffSet, 1.0f - ((v * BlockDefines.UVSize) + BlockDefines.UVSizeOffSet)),
                new Vector2((u * BlockDefines.UVSize) + 0.000f, 1.0f - ((v * BlockDefines.UVSize) + 0.000f)),
                new Vector2((u * BlockDefines.UVSize) + BlockDefines.UVSizeOffSet, 1.0f - ((v * BlockDefines.UVSize) + 0.000f))
            };
            Uvs.AddRange(uvwslocal);
        }

        public Mesh Create()
        {
            var mesh = new Mesh
            {
                vertices = Vertices.ToArray(),
                normals = Normals.ToArray(),
                uv = Uvs.ToArray()
            };

            // The sub-mesh count equals the number of loaded materials, so every material index
            // handed out by AddTriangles is a valid sub-mesh.
            mesh.subMeshCount = _materialHolder.Materials.Count();

            mesh.name = string.Format("mesh-{0}", DateTime.Now);
            foreach (var kvp in _triangleMaterials)
            {
                mesh.SetTriangles(kvp.Value.ToArray(), kvp.Key);
            }

            mesh.Optimize();
            // RecalculateNormals overwrites the per-face normals written by AddNormalsAndUVs.
            mesh.RecalculateNormals();
            mesh.Optimize();
            mesh.RecalculateNormals();

            return mesh;
        }

        public Material[] GetMaterials()
        {
            return _materialHolder.Materials.ToArray();
        }
    }
}
