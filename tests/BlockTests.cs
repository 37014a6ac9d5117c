/*
 * Checks block editing on worlds built through the menu with zero structure density. Each test
 * sets or removes blocks, runs frames so groups can rebuild or save, then reads meshes, saved
 * strings or spawned objects. Because a group's mesh is built from quads of 4 vertices, face
 * counts are checked as vertex deltas that are multiples of 4.
 */
using System.Linq;
using ixleLin.BlockSystem.Example;
using ixleLin.BlockSystem.Scripts.BlockGroups;
using ixleLin.BlockSystem.Scripts.BlocksDetails;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.DataObjects;
using ixleLin.BlockSystem.Scripts.Objects;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;
using Xunit;

namespace ixleLin.BlockSystem.Tests
{
    public class BlockTests : WorldTestBase
    {
        [Fact]
        public void BlocksSetAndRemovedAreRebuiltAndSavedWithTheirNeighbours()
        {
            var world = CreateFromMenu("Blocks", 20, 0);
            world.SetBlock(0, 2, 0, BlockTypes.RedBrick, BlockDirections.Any);
            // After DropRock, exactly one Cobblestone is expected anywhere in the world, beside
            // the RedBrick that was set.
            world.DropRock();
            Assert.Equal(BlockTypes.RedBrick, world.GetBlock(0, 2, 0).BlockType);
            Assert.Equal(1, Scenes.CountBlocks(world)[BlockTypes.Cobblestone]);

            // The group's save is read only after a frame has run. The stored string holds the
            // type and direction pair, here "RedBrick|Any".
            RunFrames(1);
            Assert.Contains("RedBrick|Any", SavedGame.GetValueString(GroupOf(0, 2, 0).name, string.Empty));

            // (-1, 1, 0) and (0, 1, 0) are in two groups: the block beside the hole shows one more face
            var neighbour = GroupOf(0, 1, 0);
            // The count is taken before the removal because the expected result is relative:
            // opening the hole shows one quad on the neighbour, so +4 vertices. The rebuild can be
            // seen only after RunFrames(1).
            var vertices = neighbour.GetComponent<MeshFilter>().mesh.vertices.Length;
            world.RemoveBlock(-1, 1, 0);
            Assert.Null(world.GetBlock(-1, 1, 0));
            RunFrames(1);
            Assert.Equal(vertices + 4, neighbour.GetComponent<MeshFilter>().mesh.vertices.Length);
        }

        [Fact]
        public void GroupMeshShowsOnlyTheFacesThatTouchAir()
        {
            // The 20-wide flat world has its grass at y = 1, so a block set at y = 5 has air on
            // all six sides.
            var world = CreateFromMenu("Mesh", 20, 0);
            var group = GroupOf(0, 5, 2);
            var vertices = group.GetComponent<MeshFilter>().mesh.vertices.Length;

            world.SetBlock(0, 5, 2, BlockTypes.Cobblestone, BlockDirections.Any);
            RunFrames(1);
            // A lone cube shows all 6 faces: 6 * 4 = 24 more vertices.
            Assert.Equal(vertices + 6 * 4, group.GetComponent<MeshFilter>().mesh.vertices.Length);

            world.SetBlock(1, 5, 2, BlockTypes.Cobblestone, BlockDirections.Any);
            world.SetBlock(2, 5, 2, BlockTypes.Leaves, BlockDirections.Any);
            RunFrames(1);
            // Three blocks in a row would show 18 faces if none touched. The expected 15 means
            // three faces are hidden where they touch: two between the cobblestones and one at the
            // cobblestone-leaves contact. That gives 60 vertices on top of the 24 above.
            Assert.Equal(vertices + 10 * 4 + 5 * 4, group.GetComponent<MeshFilter>().mesh.vertices.Length);
        }

        [Fact]
        public void FencesJoinTheFencesBesideThem()
        {
            var world = CreateFromMenu("Fences", 20, 0);
            world.SetBlock(0, 2, 2, BlockTypes.Fence, BlockDirections.Any);
            world.SetBlock(1, 2, 2, BlockTypes.Fence, BlockDirections.Any);
            world.SetBlock(0, 2, 3, BlockTypes.Fence, BlockDirections.Any);

            // (0,2,2) has fences at +x and +z, so it takes the corner mesh at 180 degrees. (1,2,2)
            // has only -x, which gives a straight piece at 0 degrees. (0,2,3) has only -z, which
            // gives a straight piece turned 90 degrees.
            Assert.Equal(("Fence-Corner", 180f), FenceMesh(world, 0, 2, 2));
            Assert.Equal(("Fence", 0f), FenceMesh(world, 1, 2, 2));
            Assert.Equal(("Fence", 90f), FenceMesh(world, 0, 2, 3));

            // (5, 2, -1) and (5, 2, 0) are in two groups
            world.SetBlock(5, 2, -1, BlockTypes.Fence, BlockDirections.Any);
            world.SetBlock(5, 2, 0, BlockTypes.Fence, BlockDirections.Any);
            // Joining reads a neighbour in another group, and the result matches the same-group
            // case along z.
            Assert.Equal(("Fence", 90f), FenceMesh(world, 5, 2, -1));
        }

        [Fact]
        public void GrassTurnsToSoilUnderASolidBlockAndBack()
        {
            var world = CreateFromMenu("Grass", 20, 0);
            world.SetBlock(0, 2, 0, BlockTypes.RedBrick, BlockDirections.Any);
            world.SetBlock(2, 2, 2, BlockTypes.Leaves, BlockDirections.Any);
            // Grass changes over time rather than at once, so 25 frames are run before checking. A
            // RedBrick above turns the grass to Soil, while Leaves above leave it as Grass.
            RunFrames(25);
            Assert.Equal(BlockTypes.Soil, world.GetBlock(0, 1, 0).BlockType);
            Assert.Equal(BlockTypes.Grass, world.GetBlock(2, 1, 2).BlockType);

            // Removing the covering block lets the soil turn back after further frames.
            world.RemoveBlock(0, 2, 0);
            RunFrames(25);
            Assert.Equal(BlockTypes.Grass, world.GetBlock(0, 1, 0).BlockType);
        }

        [Fact]
        public void DoorBlockSpawnsAnInteractiveDoorThatOpensAndClosesOnClick()
        {
            var world = CreateFromMenu("Doors", 20, 0);
            world.SetBlock(0, 2, 2, BlockTypes.Door, BlockDirections.East);
            // The door object is expected only after two frames.
            RunFrames(2);

            var door = GameObject.Find("Interactive-Door_pf(Clone)");
            Assert.Equal(GroupOf(0, 2, 2).transform, door.transform.parent);
            // The door sits at the block's x and z plus 0.5 and at the block's y.
            Assert.Equal(new Vector3(0.5f, 2, 2.5f), door.transform.position);
            // East rotates the local +x axis to -x, checked to 3 decimal places.
            Assert.Equal(-1, (door.transform.rotation * new Vector3(1, 0, 0)).x, 3);
            door.GetComponent<Door>().LeftClick();
            // Each LeftClick flips the Animator bool "Open".
            Assert.True(door.GetComponent<Animator>().GetBool("Open"));
            door.GetComponent<Door>().LeftClick();
            Assert.False(door.GetComponent<Animator>().GetBool("Open"));
        }

        [Fact]
        public void PickupShowsASmallBlockOrItsPrefab()
        {
            var block = new GameObject("Pickup").AddComponent<BlockPickup>();
            block.SetBlockType(BlockSettings.Instance.GetBlockMetaData(BlockTypes.Grass));
            RunFrames(1);
            // A cube pickup has 24 vertices (6 faces * 4) and a scale of 0.3, and it sits on the
            // pickup layer.
            Assert.Equal(24, block.GetComponent<MeshFilter>().mesh.vertices.Length);
            Assert.Equal(0.3f, block.transform.localScale.x);
            Assert.Equal(LayerMask.NameToLayer(BlockDefinesLayers.PickupName), block.gameObject.layer);

            var door = new GameObject("Pickup").AddComponent<BlockPickup>();
            door.SetBlockType(BlockSettings.Instance.GetBlockMetaData(BlockTypes.Door));
            RunFrames(1);
            // A type with a prefab gets the prefab as its first child, at a scale of 0.5, instead
            // of a cube mesh.
            var model = door.transform.GetChild(0);
            Assert.Equal("Door_pf(Clone)", model.name);
            Assert.Equal(0.5f, model.localScale.x);
        }

        private static (string, float) FenceMesh(BlockWorld world, int x, int y, int z)
        {
            // The mesh logic is given the block's position inside its group and that group. It
            // returns the mesh name and the angle as a pair.
            var position = new WorldCoordinates(x, y, z).PositionIngroup;
            var fence = world.GetBlock(x, y, z);
            return fence.MetricLogic.GetMeshName(position.x, position.y, position.z, GroupOf(x, y, z), fence);
        }
    }
}
