/*
 * Serializable world generation settings, saved as JSON in a per-world file under Unity's
 * persistent data path. Load returns null when that file is missing, when its JSON is rejected or
 * when it parses to null. On success, Load also records the world name in SavedGame.
 */
using System;
using System.IO;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    [Serializable]
    public class WorldDetails
    {
        public static WorldDetails Load(string worldName)
        {
            if (File.Exists(Path.Combine(Application.persistentDataPath, $"WorldData_{worldName}.dat")))
            {
                WorldDetails returnValue;
                try
                {
                    // Unity's JsonUtility throws ArgumentException for malformed JSON; file read
                    // errors are not caught and reach the caller.
                    returnValue = JsonUtility.FromJson<WorldDetails>(File.ReadAllText(Path.Combine(Application.persistentDataPath, $"WorldData_{worldName}.dat")));
                }
                catch (ArgumentException)
                {
                    return null;
                }

                if (returnValue == null)
                {
                    return null;
                }

                System.SavedGame.WorldName = returnValue.WorldName;
                return returnValue;
            }

            return null;
        }

        public void Save()
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, $"WorldData_{WorldName}.dat"), JsonUtility.ToJson(this));
        }

        public string WorldName = "DemoWorld";
        public Vector3Saveable WorldSize = new Vector3Saveable(50, 32, 50);
        public float CliffsPerBlock = 0.5f;
        public float HillsPerBlock = 1f;
        public float TreeTypeAPerBlock = 2f;
        public float TreeTypeBPerBlock = 0.05f;
    }
}
