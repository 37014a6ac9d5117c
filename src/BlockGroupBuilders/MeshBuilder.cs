/*
 * Adds one block's model, loaded from Resources by name, to a mesh that BuildBlockGroupMesh is
 * building. The vertices are turned and moved into the block's cell, and the triangle indices are
 * shifted past the vertices already gathered. Repeated calls can pack many blocks into one mesh.
 */
using System.Linq;
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroupBuilders
{
    public class MeshBuilder
    {
        private BuildBlockGroupMesh _meshBuilderBase;

        public MeshBuilder(BuildBlockGroupMesh meshBuilderBase)
        {
            _meshBuilderBase = meshBuilderBase;
        }

        /// <summary>
        /// The angle comes from the block's facing through BlockSettings.
        /// </summary>
        public void ApplyMesh(int x, int y, int z, string meshObjectName, IBlockDetails blockDetails)
        {
            var rotation = BlockSettings.GetAngleFromDirection(blockDetails.BlockDirection);
            ApplyMesh(x, y, z, meshObjectName, blockDetails, rotation);
        }


        public void ApplyMesh(int x, int y, int z, string meshObjectName, IBlockDetails blockDetails, float rotation)
        {
            var baseObject = (Mesh) Resources.Load(meshObjectName, typeof(Mesh));

            // This is read before this block's vertices are appended, so it is the index of this
            // block's first vertex. For example, with 24 vertices already present, local index 0
            // becomes 24.
            var vertexOffSet = _meshBuilderBase.Vertices.Count;

            // X and Z move to the middle of the unit cell, and Y stays at the cell value. For
            // example, cell (2,3,4) gives (2.5,3,4.5).
            var offset = new Vector3(x + 0.5f, y, z + 0.5f);

            //Need to transform vertices To OffSet
            var vertices = baseObject.vertices;

            var pivot = new Vector3(0, 0, 0);
            // Rotating about the origin before the offset is added turns the model in place.
            var pitchRollRotation = new Quaternion {eulerAngles = new Vector3(-90, rotation, 0)};

            for (var i = 0; i < vertices.Count(); i++)
            {
                vertices[i] = pitchRollRotation * (vertices[i] - pivot) + pivot;
            }

            for (var i = 0; i < vertices.Count(); i++)
            {
                vertices[i] += offset;
            }

            var triangles = baseObject.triangles.ToArray();

            for (var i = 0; i < triangles.Length; i++)
            {
                triangles[i] += vertexOffSet;
            }

            _meshBuilderBase.Vertices.AddRange(vertices);
            _meshBuilderBase.Normals.AddRange(baseObject.normals);
            _meshBuilderBase.Uvs.AddRange(baseObject.uv);
            _meshBuilderBase.AddTriangles(triangles, blockDetails);
        }
    }
}
