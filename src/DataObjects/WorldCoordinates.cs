/*
 * Splits a world position into the index of its block group and its offset inside that group,
 * after shifting by the group offsets from BlockDefines. From those two parts it rebuilds the
 * block's integer world position and the world position of the group's first block. The integer
 * constructor adds 0.5 before truncating, while the float constructor truncates directly;
 * otherwise both follow the same steps.
 */
using ixleLin.BlockSystem.Scripts.Configuration;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    public class WorldCoordinates
    {
        /// <summary>
        /// World position of block
        /// </summary>
        public WorldCoordinates(int x, int y, int z)
        {
            const int MaxBlocksInGroup = BlockDefines.BlockGroupSize;

            GamePosition = new Vector3(x, y, z);
            // The sum is already whole, so the cast drops the added 0.5f when the sum is zero or
            // above, e.g. 7.5 becomes 7; a negative sum such as -3 becomes -2.5 and then -2,
            // because the cast truncates toward zero.
            var fullPosition = new Vector3Int
            {
                x = (int)(x + BlockDefines.GroupsOffSets + 0.5f),
                y = (int)(y + BlockDefines.GroupsOffSetsY + 0.5f),
                z = (int)(z + BlockDefines.GroupsOffSets + 0.5f)
            };

            // Integer division truncates toward zero: with a group size of 16, a shifted 37 gives
            // group 2 and in-group 5, while -3 gives group 0 and in-group -3.
            var groupIndex = fullPosition / MaxBlocksInGroup;
            var positionInGroup = fullPosition - groupIndex * MaxBlocksInGroup;

            GroupIndex = groupIndex;
            PositionIngroup = positionInGroup;

            // Group times size plus in-group offset equals the shifted position again, so
            // WorldPosition is the truncated input with the offsets taken back off.
            var worldPos = groupIndex * MaxBlocksInGroup + positionInGroup;
            var worldPosition = new Vector3Int
            {
                x = worldPos.x - BlockDefines.GroupsOffSets,
                y = worldPos.y - BlockDefines.GroupsOffSetsY,
                z = worldPos.z - BlockDefines.GroupsOffSets
            };

            WorldPosition = worldPosition;

            // Dropping the in-group part leaves the group's first block, e.g. group 2 with size 16
            // and zero offsets gives 32.
            var worldGroupPos = groupIndex * MaxBlocksInGroup;
            worldPosition = new Vector3Int
            {
                x = worldGroupPos.x - BlockDefines.GroupsOffSets,
                y = worldGroupPos.y - BlockDefines.GroupsOffSetsY,
                z = worldGroupPos.z - BlockDefines.GroupsOffSets
            };

            WorldGroupPosition = worldPosition;
        }

        /// <summary>
        /// Mouse Position each sound will start and end at x.5
        ///  Eg -1.5.2.5,8.5
        /// </summary>        
        public WorldCoordinates(float x, float y, float z)
        {
            const int MaxBlocksInGroup = BlockDefines.BlockGroupSize;

            GamePosition = new Vector3(x, y, z);
            // The cast truncates toward zero after the offset is added, so a shifted 2.5 becomes
            // 2.
            var fullPosition = new Vector3Int
            {
                x = (int)(x + BlockDefines.GroupsOffSets),
                y = (int)(y + BlockDefines.GroupsOffSetsY),
                z = (int)(z + BlockDefines.GroupsOffSets)
            };

            var groupIndex = fullPosition / MaxBlocksInGroup;
            var positionInGroup = fullPosition - groupIndex * MaxBlocksInGroup;

            GroupIndex = groupIndex;
            PositionIngroup = positionInGroup;

            var worldPos = groupIndex * MaxBlocksInGroup + positionInGroup;
            var worldPosition = new Vector3Int
            {
                x = worldPos.x - BlockDefines.GroupsOffSets,
                y = worldPos.y - BlockDefines.GroupsOffSetsY,
                z = worldPos.z - BlockDefines.GroupsOffSets
            };

            WorldPosition = worldPosition;

            var worldGroupPos = groupIndex * MaxBlocksInGroup;
            worldPosition = new Vector3Int
            {
                x = worldGroupPos.x - BlockDefines.GroupsOffSets,
                y = worldGroupPos.y - BlockDefines.GroupsOffSetsY,
                z = worldGroupPos.z - BlockDefines.GroupsOffSets
            };

            WorldGroupPosition = worldPosition;
        }

        public Vector3 GamePosition { get; set; }
        public Vector3Int GroupIndex { get; set; }
        public Vector3Int PositionIngroup { get; set; }
        public Vector3 WorldGroupPosition { get; set; }

        public Vector3Int WorldPosition { get; set; }

        /// <summary>
        /// Writes three of the five properties to the Unity console; the world positions are not
        /// logged.
        /// </summary>
        public void DebugLog()
        {
            Debug.Log($"GamePosition = {GamePosition}");
            Debug.Log($"GroupIndex = {GroupIndex}");
            Debug.Log($"PositionIngroup = {PositionIngroup}");
        }

        public void DebugLogY()
        {
            Debug.Log($"GamePositionY = {GamePosition.y}");
            Debug.Log($"GroupIndexY = {GroupIndex.y}");
            Debug.Log($"PositionIngroupY = {PositionIngroup.y}");
        }
    }
}
