/*
 * Spawns a Resources prefab by name at a position, unrotated; any failure, such as a missing
 * resource, is logged and returns null.
 */
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Effects
{
    public static class CreateEffects
    {
        public static GameObject CreatePrefab(Vector3 position, string prefabName)
        {
            try
            {
                return (GameObject)Object.Instantiate(Resources.Load(prefabName), position, Quaternion.identity);
            }
            catch
            {
                Debug.LogError($"Fail To find prefab - {prefabName}");
                return null;
            }
        }
    }
}
