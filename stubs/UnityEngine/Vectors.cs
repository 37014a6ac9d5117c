// Stands in for Unity: Vector2, Vector3, Vector3Int and Quaternion; System.Numerics does the rotations.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector3Int
    {
        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public int x { get; set; }
        public int y { get; set; }
        public int z { get; set; }

        public static Vector3Int operator +(Vector3Int a, Vector3Int b) => new Vector3Int(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3Int operator -(Vector3Int a, Vector3Int b) => new Vector3Int(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3Int operator *(Vector3Int a, int b) => new Vector3Int(a.x * b, a.y * b, a.z * b);

        public static Vector3Int operator /(Vector3Int a, int b) => new Vector3Int(a.x / b, a.y / b, a.z / b);

        public static implicit operator Vector3(Vector3Int v) => new Vector3(v.x, v.y, v.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        private const float DegreesToRadians = 3.14159265f / 180f;
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };

        // Unity's order: z degrees about Z, then x about X, then y about Y
        public Vector3 eulerAngles
        {
            // Set-only here; Unity's eulerAngles can also be read back.
            set => this = From(System.Numerics.Quaternion.CreateFromYawPitchRoll(
                value.y * DegreesToRadians, value.x * DegreesToRadians, value.z * DegreesToRadians));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var rotated = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.ToNumerics());
            return new Vector3(rotated.X, rotated.Y, rotated.Z);
        }

        private static Quaternion From(System.Numerics.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

        private System.Numerics.Quaternion ToNumerics() => new System.Numerics.Quaternion(x, y, z, w);
    }
}
