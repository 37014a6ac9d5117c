using System;
using System.IO;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.System
{
    public static class SceneHelpers
    {
        private const KeyCode SnapshotKey = KeyCode.F12;

        /// <summary>
        /// Saves a screenshot named by the date and time in a frame where the snapshot key is pressed
        /// </summary>
        public static void UpdateSnapshot()
        {
            if (Input.GetKeyDown(SnapshotKey))
            {
                ScreenCapture.CaptureScreenshot(Path.Combine(Application.persistentDataPath,
                    $"Snapshot-{DateTime.Now:yyyy-MM-dd-HH-mm-ss-fff}.png"));
            }
        }
    }
}
