/*
 * Drives the world creation menu: sliders and size fields edit the WorldDetails it holds, and the
 * buttons create, load or open the world named in the text field. Start copies those settings into
 * UI objects found by name and then loads the named world at once. Creating saves the settings,
 * marks the world to load, then clears and rebuilds it. Loading hands the world whatever
 * WorldDetails.Load returns.
 */
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ixleLin.BlockSystem.Scripts.Menu
{
    public class CreateMenu : MonoBehaviour
    {
        public WorldDetails WorldDetails = new WorldDetails();

        public void ButtonCreateWorld()
        {
            var blockWorld = BlockWorld.GetBlockWorld();
            // The world shares this object, so the name set on the next line reaches it too.
            blockWorld.WorldDetails = WorldDetails;
            WorldDetails.WorldName = UpdateName();
            WorldDetails.Save();
            SavedGame.SetWorldToLoad(blockWorld.WorldDetails.WorldName);
            blockWorld.DeleteWorldSaveData();
            blockWorld.ClearWorld();
            blockWorld.CreateWorld();
        }

        public void ButtonLoadWorld()
        {
            var blockWorld = BlockWorld.GetBlockWorld();
            // Load returns null for a missing or unreadable file, and that null is passed on; the
            // menu's own WorldDetails and sliders keep their values.
            blockWorld.WorldDetails = WorldDetails.Load(UpdateName());
            blockWorld.ForceLoadWorld();
        }

        public void ButtonTestWorld()
        {
            UpdateName();
            // Loads the scene by name, so it must be in the build's scene list.
            SceneManager.LoadScene("BlockWorld");
        }

        public void Start()
        {
            GameObject.Find("SliderCliffNo").GetComponent<Slider>().value = WorldDetails.CliffsPerBlock;
            GameObject.Find("SliderHillNo").GetComponent<Slider>().value = WorldDetails.HillsPerBlock;
            GameObject.Find("SliderTreeTypeANo").GetComponent<Slider>().value = WorldDetails.TreeTypeAPerBlock;
            GameObject.Find("SliderTreeTypeBNo").GetComponent<Slider>().value = WorldDetails.TreeTypeBPerBlock;
            GameObject.Find("SizeX").GetComponent<InputField>().text = WorldDetails.WorldSize.x.ToString();
            GameObject.Find("SizeY").GetComponent<InputField>().text = WorldDetails.WorldSize.y.ToString();
            GameObject.Find("SizeZ").GetComponent<InputField>().text = WorldDetails.WorldSize.z.ToString();

            ButtonLoadWorld();
        }

        public void UpdateCliffNo(float value)
        {
            GameObject.Find("CliffNo").GetComponent<Text>().text = $"Chance per block {value}";
            WorldDetails.CliffsPerBlock = value;
        }

        public void UpdateHillsNo(float value)
        {
            GameObject.Find("HillNo").GetComponent<Text>().text = $"Chance per block {value}";
            WorldDetails.HillsPerBlock = value;
        }

        public void UpdateSizeX(string value)
        {
            // int.Parse throws on empty or non-numeric text; 10000 is kept but 10001 becomes 9999,
            // and negatives pass unchanged.
            var intValue = int.Parse(value);
            if (intValue > 10000) intValue = 9999;
            WorldDetails.WorldSize.x = intValue;
        }

        public void UpdateSizeY(string value)
        {
            var intValue = int.Parse(value);
            // Same rule with a lower cap: 640 is kept, 641 becomes 639.
            if (intValue > 640) intValue = 639;
            WorldDetails.WorldSize.y = intValue;
        }

        public void UpdateSizeZ(string value)
        {
            var intValue = int.Parse(value);
            if (intValue > 10000) intValue = 9999;
            WorldDetails.WorldSize.z = intValue;
        }

        public void UpdateTreeTypeANo(float value)
        {
            GameObject.Find("TreeTypeANo").GetComponent<Text>().text = $"Chance per block {value}";
            WorldDetails.TreeTypeAPerBlock = value;
        }

        public void UpdateTreeTypeBNo(float value)
        {
            GameObject.Find("TreeTypeBNo").GetComponent<Text>().text = $"Chance per block {value}";
            WorldDetails.TreeTypeBPerBlock = value;
        }

        /// <summary>
        /// Each call also marks the typed name as the world to load, so every button registers it
        /// first.
        /// </summary>
        private string UpdateName()
        {
            var worldName = GameObject.Find("InputField").GetComponent<InputField>().text;
            SavedGame.SetWorldToLoad(worldName);
            return worldName;
        }
    }
}
