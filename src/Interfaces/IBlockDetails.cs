/*
 * Describes what a block carries: its category, type, facing, strength, placement rule, mesh and
 * material names, prefab, sprite, UV layout, metric logic, linked GameObject and decay Guid. A
 * block can be cloned, and SaveData turns it into a string. MeshBuilder hands it on along with the
 * triangles.
 */
using System;
using ixleLin.BlockSystem.Scripts.BlockMetrics;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Interfaces
{
    public interface IBlockDetails : ICloneable
    {
        bool BakeInMesh { get; }
        BlockCategories BlockCategory { get; set; }
        BlockDirections BlockDirection { get; set; }
        float BlockStrength { get; set; }
        BlockTypes BlockType { get; set; }
        bool BlockView { get; set; }
        bool CanPlaceBlockOnTop { get; set; }
        Guid DecayObject { get; set; }
        GameObject GameObject { get; set; }
        string HUDSpriteName { get; set; }
        MiningTools IdealTool { get; set; }
        string MaterialName { get; set; }
        string MeshObjectName { get; set; }
        MetricLogicBase MetricLogic { get; set; }
        string PreFab { get; set; }
        UVCube UVCube { get; set; }
        string SaveData();
    }
}
