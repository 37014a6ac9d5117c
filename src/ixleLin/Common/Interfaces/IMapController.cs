/*
 * Contract for a map that parents a given MonoBehaviour to a room.
 */
using UnityEngine;

namespace ixleLin.Common.Interfaces
{
    public interface IMapController
    {
        void ParentObjectToRoom(MonoBehaviour objectInRoom);
    }
}
