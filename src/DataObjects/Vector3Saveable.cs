/*
 * A serializable triple of integer coordinates, kept as public fields so that a field-based
 * serializer writes x, y and z.
 */
using System;

namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    [Serializable]
    public class Vector3Saveable
    {
        public int x;
        public int y;
        public int z;

        public Vector3Saveable(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
