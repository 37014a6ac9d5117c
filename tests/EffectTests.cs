/*
 * Checks behaviours that run over frames: a decay effect's lifetime, the snapshot key and the
 * block icon capture. Every output file is looked for under the per-test _dataPath.
 */
using System;
using System.IO;
using System.Linq;
using ixleLin.BlockSystem.Example;
using ixleLin.BlockSystem.Scripts.BlockHelpers;
using ixleLin.BlockSystem.Scripts.BlocksGroup;
using ixleLin.BlockSystem.Scripts.Configuration;
using ixleLin.BlockSystem.Scripts.Effects;
using ixleLin.BlockSystem.Scripts.System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace ixleLin.BlockSystem.Tests
{
    public class EffectTests : WorldTestBase
    {
        [Fact]
        public void DecayEffectRegistersThenHealsAndRemovesItself()
        {
            var effect = new GameObject(PreFabNames.DecaysEffect).AddComponent<DecayEffect>();
            effect.DecayObjectModifier = 2;
            // Before its first frame the effect is not registered and Clip(1) is false. After one
            // frame it is in ItemHolder and Clip(1.5) is true.
            Assert.False(effect.Clip(1));
            RunFrames(1);
            Assert.Contains(effect.gameObject, ItemHolder.Instance.Values);
            Assert.True(effect.Clip(1.5f));

            // 300 frames are enough for the effect to heal and destroy itself. A destroyed object
            // then compares equal to null.
            RunFrames(300);
            Assert.True(effect == null);
            Assert.DoesNotContain(effect.gameObject, ItemHolder.Instance.Values);
        }

        [Fact]
        public void SnapshotKeyWritesAScreenshotInItsFrameOnly()
        {
            SceneManager.LoadScene(Scenes.Menu);
            RunFrames(1);
            Assert.Empty(Directory.GetFiles(_dataPath, "Snapshot-*.png"));

            EngineHost.PressKey(KeyCode.F12);
            // Two frames run, yet only one file is expected. This is because a pressed key counts
            // as down for the next frame only.
            RunFrames(2);
            Assert.Single(Directory.GetFiles(_dataPath, "Snapshot-*.png"));
        }

        [Fact]
        public void BlockImagesTakeOneScreenshotPerBlockType()
        {
            var folder = Environment.CurrentDirectory;
            // The current directory is moved under _dataPath so the run writes nothing into the
            // real folder. The finally block restores it for the tests that follow.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(_dataPath, "Run")).FullName;
            try
            {
                var world = new GameObject(PreFabNames.BlocksWorld).AddComponent<BlockWorld>();
                world.Menu = true;
                new GameObject("Icons").AddComponent<TakeBlockImages>();
                RunFrames(110);

                // The icons are expected in BlockImages directly under _dataPath, not inside Run.
                // The names are sorted because GetFiles gives no order.
                Assert.Equal(new[] { "IconEmpty.png", "IconNone.png", "IconSoil.png" },
                    Array.ConvertAll(Directory.GetFiles(Path.Combine(_dataPath, "BlockImages")), Path.GetFileName).Order());
                Assert.Equal(BlockTypes.Soil, world.GetBlock(new Vector3()).BlockType);
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
        }
    }
}
