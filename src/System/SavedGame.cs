using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.System
{
    /// <summary>
    /// Saved values on PlayerPrefs: each value belongs to the world named WorldName, the world to load is one for the game
    /// </summary>
    public static class SavedGame
    {
        private const string WorldToLoadKey = "WorldToLoad";

        public static string WorldName { get; set; }

        public static void DeleteValue(string key)
        {
            PlayerPrefs.DeleteKey(WorldKey(key));
        }

        public static string GetValueString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(WorldKey(key), defaultValue);
        }

        public static string GetWorldToLoad()
        {
            return PlayerPrefs.GetString(WorldToLoadKey, string.Empty);
        }

        public static void SetValueString(string key, string value)
        {
            PlayerPrefs.SetString(WorldKey(key), value);
        }

        public static void SetWorldToLoad(string worldName)
        {
            WorldName = worldName;
            PlayerPrefs.SetString(WorldToLoadKey, worldName);
        }

        private static string WorldKey(string key) => $"{WorldName}/{key}";
    }
}
