using System;
using ixleLin.BlockSystem.Scripts.Configuration;

namespace ixleLin.BlockSystem.Scripts.Players
{
    /// <summary>
    /// One hotbar slot: a stack of blocks of one type
    /// </summary>
    public class ItemsCount
    {
        private const int MaxStack = 64;

        public ItemsCount() : this(BlockTypes.Empty, 0)
        {
        }

        public ItemsCount(BlockTypes blockType, int blockCount)
        {
            BlockType = blockType;
            BlockCount = blockCount;
        }

        public int BlockCount { get; set; }
        public BlockTypes BlockType { get; set; }
        public bool ReachedLimit => BlockCount >= MaxStack;

        /// <summary>
        /// Reads a slot saved by StoreDataSave, returns its index
        /// </summary>
        public int StoreDataLoad(string data)
        {
            var values = data.Split('|');
            BlockType = (BlockTypes) Enum.Parse(typeof(BlockTypes), values[1]);
            BlockCount = int.Parse(values[2]);
            return int.Parse(values[0]);
        }

        public string StoreDataSave(int index)
        {
            return $"{index}|{BlockType}|{BlockCount},";
        }
    }
}
