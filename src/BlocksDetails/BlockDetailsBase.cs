/*
 * Holds one block type's settings as properties with defaults: baked into the mesh, visible,
 * placeable on top, GroundCollection material, IconGrass sprite and no direction. Subclasses fill
 * the properties in their constructors, and BlockSettings keeps one instance per type as a
 * prototype to clone.
 */
using System;
using ixleLin.BlockSystem.Scripts.BlockMetrics;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;
using Object = System.Object;

namespace ixleLin.BlockSystem.Scripts.BlocksDetails
{
    public class BlockDetailsBase : IBlockDetails, ICloneable
    {
        public bool BakeInMesh { get; set; } = true;
        public BlockCategories BlockCategory { get; set; }
        public float BlockStrength { get; set; }
        public BlockTypes BlockType { get; set; }
        public bool BlockView { get; set; } = true;
        public Guid DecayObject { get; set; }
        public MiningTools IdealTool { get; set; }
        public GameObject GameObject { get; set; }
        public string MeshObjectName { get; set; }
        public MetricLogicBase MetricLogic { get; set; }
        public bool CanPlaceBlockOnTop { get; set; } = true;
        public string PreFab { get; set; }
        public string MaterialName { get; set; } = "GroundCollection";
        public UVCube UVCube { get; set; }
        public string HUDSpriteName { get; set; } = "IconGrass";
        public BlockDirections BlockDirection { get; set; } = BlockDirections.None;

        public static string EmptySaveData()
        {
            return ",";
        }

        /// <summary>
        /// MemberwiseClone is shallow, so a clone shares its UVCube, MetricLogic and GameObject
        /// objects with the prototype.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Writes the type and direction joined by a bar and ending in a comma, for example
        /// "Fence|North,"; EmptySaveData writes only the comma.
        /// </summary>
        public string SaveData()
        {
            return BlockType + "|" + BlockDirection + ",";
        }
    }
}
