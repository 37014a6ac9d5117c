/*
 * Steps through block types to make icon screenshots: every cycle it resets the world to one block
 * at the origin, then saves a screenshot named after the current type and moves to the next type.
 */
using System;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.BlockHelpers
{
    public class TakeBlockImages : MonoBehaviour
    {
        private int _delay = 50;
        private BlockTypes blockType;

        private void ClearWorld()
        {
            var world = BlockWorld.GetBlockWorld();
            world.ClearWorld();
            world.SetBlock(new Vector3(), blockType);
        }

        private void Update()
        {
            if (_delay == 45)
            {
                var name = Enum.GetName(typeof(BlockTypes), blockType);

                ScreenCapture.CaptureScreenshot($"..//BlockImages//Icon{name}.png");

                blockType = blockType + 1;
            }

            // Post-decrement means the reset runs only when _delay is already 0, so each cycle is
            // 51 calls and the screenshot comes on the sixth.
            if (_delay-- > 0)
                return;
            _delay = 50;
            ClearWorld();
        }
    }
}
