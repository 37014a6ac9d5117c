// Stands in for Unity: Mesh, Material and the components that hold them, and Animator. No rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Mesh : Object
    {
        private readonly List<int[]> _subMeshes = new List<int[]>();
        private Vector3[] _normals = new Vector3[0];
        private Vector2[] _uv = new Vector2[0];
        private Vector3[] _vertices = new Vector3[0];

        public Vector3[] normals
        {
            get => (Vector3[])_normals.Clone();
            set => _normals = (Vector3[])value.Clone();
        }

        public int subMeshCount
        {
            get => _subMeshes.Count;
            set
            {
                while (_subMeshes.Count < value) _subMeshes.Add(new int[0]);
                while (_subMeshes.Count > value) _subMeshes.RemoveAt(_subMeshes.Count - 1);
            }
        }

        public int[] triangles => _subMeshes.SelectMany(t => t).ToArray();

        public Vector2[] uv
        {
            get => (Vector2[])_uv.Clone();
            set => _uv = (Vector2[])value.Clone();
        }

        public Vector3[] vertices
        {
            get => (Vector3[])_vertices.Clone();
            set => _vertices = (Vector3[])value.Clone();
        }

        public void Optimize()
        {
        }

        /// <summary>
        /// Does nothing here, so normals stay as last assigned; Unity computes them from the
        /// triangles.
        /// </summary>
        public void RecalculateNormals()
        {
        }

        public void SetTriangles(int[] triangles, int submesh) => _subMeshes[submesh] = (int[])triangles.Clone();
    }

    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        public Material[] sharedMaterials { get; set; }
    }

    public class MeshFilter : Component
    {
        /// <summary>
        /// A plain property here; Unity's getter returns an instanced copy of a shared mesh.
        /// </summary>
        public Mesh mesh { get; set; }
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => _bools.TryGetValue(name, out var value) && value;

        public void SetBool(string name, bool value) => _bools[name] = value;
    }
}
