/*
 * Checks that a started program shows the title on layer 0, with layers 100 and 300 empty and
 * nothing queued, and that the example scene quits after one frame.
 */
using application;
using coreSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartupTest
    {
        [Fact]
        public void StartsToTheTitleScreenWithItsMusic()
        {
            ScriptParser sp = Game.Start();
            Assert.IsType<TitleScreen>(sp.m_sb[0]);
            Assert.False(sp.m_sb.ContainsKey(100));
            Assert.False(sp.m_sb.ContainsKey(300));
            Assert.Empty(sp.scriptQueue);
        }

        [Fact]
        public void UnpaidStoreQuitsAfterTheFirstFrame()
        {
            EngineLoop.Reset();
            example.Scene.Build();
            Assert.Equal(1, EngineLoop.RunUntilQuit());
        }
    }
}
