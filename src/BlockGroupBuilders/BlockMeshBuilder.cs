/*
 * Appends single unit-cube faces to a shared BuildBlockGroupMesh. Each Add method takes a cell's
 * minimum corner and pushes four corner vertices onto the shared Vertices list. It then hands the
 * six indices of two triangles to AddTriangles under the block's material, and adds four normals
 * and UVs for the atlas tile that the block's UVCube picks for that face. Each method appends four
 * vertices and four UVs, so the lists stay aligned quad by quad. Callers choose which faces to
 * add, and nothing here looks at neighbours.
 */
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroupBuilders
{
    public class BlockMeshBuilder
    {
        private readonly BuildBlockGroupMesh _meshBuilderBase;

        public BlockMeshBuilder(BuildBlockGroupMesh meshBuilderBase)
        {
            _meshBuilderBase = meshBuilderBase;
        }

        public void AddEastSide(float x, float y, float z, IBlockDetails blockDetails)
        {
            // Taken before the vertices are appended, so the indices below point at the four new
            // ones. With 8 vertices already present, the quad uses 8 to 11 and the triangles are
            // {8, 10, 9, 10, 11, 9}.
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // Quad on the low-z plane of the cell, spanning x to x + 1 and y to y + 1. The vertex
            // order is bottom-left, bottom-right, top-left, top-right, which matches the UV order
            // that AddNormalsAndUVs writes.
            var vertices = new[]
            {
                new Vector3(x, y, z),
                new Vector3(x + 1, y, z),
                new Vector3(x, y + 1, z),
                new Vector3(x + 1, y + 1, z)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            // Both triangles are clockwise when seen from the low-z side, so the face shows from
            // outside the cell. The opposite face, AddWestSide, uses the reversed order.
            var tris = new[] { vertIndex, vertIndex + 2, vertIndex + 1, vertIndex + 2, vertIndex + 3, vertIndex + 1 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            // Side faces pass the block's facing to the UV cube to pick their tile, while floor
            // and roof pass none.
            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.EastFromFacing(blockDetails.BlockDirection));
        }

        public void AddFloor(float x, float y, float z, IBlockDetails blockDetails)
        {
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // Horizontal quad at height y spanning x to x + 1 and z to z + 1; AddRoof builds the
            // same quad at y + 1.
            var vertices = new[]
            {
                new Vector3(x, y, z),
                new Vector3(x + 1, y, z),
                new Vector3(x, y, z + 1),
                new Vector3(x + 1, y, z + 1)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            // Reversed winding compared with AddRoof, so this quad faces downward.
            var tris = new[] { vertIndex + 1, vertIndex + 2, vertIndex, vertIndex + 1, vertIndex + 3, vertIndex + 2 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.BottomFromFacing());
        }

        public void AddNorthSide(float x, float y, float z, IBlockDetails blockDetails)
        {
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // Quad on the low-x plane of the cell, spanning z to z + 1 and y to y + 1.
            var vertices = new[]
            {
                new Vector3(x, y, z),
                new Vector3(x, y, z + 1),
                new Vector3(x, y + 1, z),
                new Vector3(x, y + 1, z + 1)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            var tris = new[] { vertIndex + 1, vertIndex + 2, vertIndex, vertIndex + 1, vertIndex + 3, vertIndex + 2 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.NorthFromFacing(blockDetails.BlockDirection));
        }

        public void AddRoof(float x, float y, float z, IBlockDetails blockDetails)
        {
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // For the cell at (2, 3, 4) the roof corners are (2, 4, 4), (3, 4, 4), (2, 4, 5) and
            // (3, 4, 5).
            var vertices = new[]
            {
                new Vector3(x, y + 1, z),
                new Vector3(x + 1, y + 1, z),
                new Vector3(x, y + 1, z + 1),
                new Vector3(x + 1, y + 1, z + 1)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            var tris = new[] { vertIndex, vertIndex + 2, vertIndex + 1, vertIndex + 2, vertIndex + 3, vertIndex + 1 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.TopFromFacing());
        }

        public void AddSouthSide(float x, float y, float z, IBlockDetails blockDetails)
        {
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // Same shape as AddNorthSide but at x + 1, with reversed winding so it faces +x.
            var vertices = new[]
            {
                new Vector3(x + 1, y, z),
                new Vector3(x + 1, y, z + 1),
                new Vector3(x + 1, y + 1, z),
                new Vector3(x + 1, y + 1, z + 1)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            var tris = new[] { vertIndex, vertIndex + 2, vertIndex + 1, vertIndex + 2, vertIndex + 3, vertIndex + 1 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.SouthFromFacing(blockDetails.BlockDirection));
        }

        public void AddWestSide(float x, float y, float z, IBlockDetails blockDetails)
        {
            var vertIndex = _meshBuilderBase.Vertices.Count;

            // Quad on the high-z plane z + 1, the counterpart of AddEastSide.
            var vertices = new[]
            {
                new Vector3(x, y, z + 1),
                new Vector3(x + 1, y, z + 1),
                new Vector3(x, y + 1, z + 1),
                new Vector3(x + 1, y + 1, z + 1)
            };
            _meshBuilderBase.Vertices.AddRange(vertices);

            var tris = new[] { vertIndex + 1, vertIndex + 2, vertIndex, vertIndex + 1, vertIndex + 3, vertIndex + 2 };
            _meshBuilderBase.AddTriangles(tris, blockDetails);

            _meshBuilderBase.AddNormalsAndUVs(blockDetails.UVCube.WestFromFacing(blockDetails.BlockDirection));
        }
    }
}
