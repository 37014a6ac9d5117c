/*
 * Maps material names to list indices, loading each material from Resources on its first request
 * and appending it, so an index keeps pointing at the same material while the holder lives.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockGroupBuilders
{
    public class MaterialHolder
    {
        public int GetMaterialIndex(string materialName)
        {
            if (Materials.Any(x => x.name == materialName))
            {
                return Materials.IndexOf(Materials.Where(x => x.name == materialName).First());
            }

            var material = Resources.Load(materialName, typeof(Material)) as Material;
            Materials.Add(material);

            return Materials.Count - 1;
        }

        public List<Material> Materials { get; set; } = new List<Material>();
    }
}
