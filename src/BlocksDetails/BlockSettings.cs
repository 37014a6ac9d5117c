/*
 * Keeps a lazily created, process-wide catalogue of block prototypes found by reflection and hands
 * out copies of them. Callers ask by type or by a saved "Type|Direction" string and get a clone
 * with the requested direction set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Interfaces;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlocksDetails
{
    public class BlockSettings
    {
        private static BlockSettings _blockSettings;

        public BlockSettings()
        {
            Blocks.Clear();

            var blocks = GetAllBlocks();
            Blocks.AddRange(blocks);
        }

        public List<IBlockDetails> Blocks { get; set; } = new List<IBlockDetails>();

        public static BlockSettings Instance
        {
            get
            {
                if (_blockSettings == null) _blockSettings = new BlockSettings();

                return _blockSettings;
            }
        }

        public static float GetAngleFromDirection(BlockDirections blockDirection)
        {
            // South maps to 90, North to 270 and East to 180; any other value, such as None or
            // Any, gives 0.
            if (blockDirection == BlockDirections.South)
                return 90;

            if (blockDirection == BlockDirections.North)
                return 270;

            if (blockDirection == BlockDirections.East)
                return 180;

            return 0;
        }

        public IBlockDetails CreateBlockMetaData(string blockName)
        {
            // Expects "Type|Direction", so "Fence|North" gives a Fence facing North. A direction
            // that fails to parse leaves the enum's default value, a string with no bar throws
            // IndexOutOfRangeException, and an unknown type name makes Enum.Parse throw.
            var nameAndDirection = blockName.Split('|');
            Enum.TryParse(nameAndDirection[1], out BlockDirections direction);
            var name = nameAndDirection[0];

            var blockType = (BlockTypes) Enum.Parse(typeof(BlockTypes), name);

            return GetBlockMetaData(blockType, direction);
        }

        public IBlockDetails GetBlockMetaData(BlockTypes blockType,
            BlockDirections blockDirection = BlockDirections.Any)
        {
            try
            {
                // First throws when no prototype has this type; the catch logs that and returns
                // null, so callers must handle null.
                var result = (IBlockDetails) Blocks.Where(x => x.BlockType == blockType).First().Clone();
                result.BlockDirection = blockDirection;
                return result;
            }
            catch
            {
                Debug.LogError($"Can't find block type {blockType}");
                return null;
            }
        }

        private List<IBlockDetails> GetAllBlocks()
        {
            var interfaceType = typeof(IBlockDetails);
            // Takes every type in this assembly that implements IBlockDetails and has a public
            // parameterless constructor, so each such class becomes an entry without being listed
            // anywhere.
            var types = global::System.Reflection.Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => t.GetInterfaces().Contains(interfaceType) && t.GetConstructor(Type.EmptyTypes) != null);

            return types.Select(t => Activator.CreateInstance(t) as IBlockDetails).ToList();
        }
    }
}
