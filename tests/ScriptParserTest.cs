/*
 * Runs ScriptParser frame by frame through EngineLoop after Game.Start. The tests check its script
 * queue, its single interrupt slot, the waitNext flag and the screens it keeps by layer in m_sb.
 * Each script that Step builds adds its name to the shared log when it starts, so the log after a
 * given number of frames shows which scripts have begun and in what order.
 */
using System.Collections.Generic;
using application;
using coreSystem;
using setting;
using UnityEngine;
using Xunit;
using Screen = application.Screen;

namespace Tests
{
    public class ScriptParserTest
    {
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The script's start logs the name and returns true, and its end calls end, or holds at
        /// once when no end is given; next is passed on as the third flag.
        /// </summary>
        private ScriptParser.Script Step(string name, System.Func<bool> end = null, bool next = false)
        {
            return new ScriptParser.Script(e => { log.Add(name); return true; }, e => end == null || end(), next);
        }

        // A step's end is polled every frame until true; the next step starts a frame later unless
        // the finished step's third flag lets it start in the same frame.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void QueueRunsOneStepAtATimeUntilItsEndHolds(bool third)
        {
            ScriptParser sp = Game.Start();
            bool done = false;
            int polls = 0;
            sp.scriptQueue.Enqueue(Step("A", () => { polls++; return done; }));
            sp.scriptQueue.Enqueue(Step("B", null, third));
            sp.scriptQueue.Enqueue(Step("C"));

            // Over three frames A starts and its end is polled once in each frame, which gives
            // polls 3, while B waits behind it.
            EngineLoop.Run(3);
            Assert.Equal(new[] { "A" }, log);
            Assert.Equal(3, polls);

            done = true;
            // In frame 4, A's end holds and A is dropped, but B does not start until the next
            // frame.
            EngineLoop.Step();
            Assert.Equal(new[] { "A" }, log);
            // In frame 5, B starts and its null end holds at once; with third set, C starts in
            // this same frame, and otherwise it waits for frame 6.
            EngineLoop.Step();
            Assert.Equal(third ? new[] { "A", "B", "C" } : new[] { "A", "B" }, log);
            EngineLoop.Step();
            Assert.Equal(new[] { "A", "B", "C" }, log);
            Assert.Empty(sp.scriptQueue);
        }

        [Fact]
        public void InterruptScriptRunsBeforeTheQueueAndHoldsIt()
        {
            ScriptParser sp = Game.Start();
            bool done = false;
            sp.scriptQueue.Enqueue(Step("queued"));
            sp.scriptWarikomi = Step("interrupt", () => done);

            EngineLoop.Run(3);
            Assert.Equal(new[] { "interrupt" }, log);
            done = true;
            // The frame in which the interrupt's end holds both clears the slot and starts the
            // queued step, one frame sooner than a queued step would follow another.
            EngineLoop.Step();
            Assert.Equal(new[] { "interrupt", "queued" }, log);
            Assert.Null(sp.scriptWarikomi);
        }

        [Fact]
        public void WaitNextPausesTheQueueButNotTheInterrupt()
        {
            ScriptParser sp = Game.Start();
            // It is set before any frame runs, so the queue never gets a chance to start while it
            // holds.
            sp.waitNext = true;
            sp.scriptQueue.Enqueue(Step("queued"));
            sp.scriptWarikomi = Step("interrupt");

            EngineLoop.Run(3);
            Assert.Equal(new[] { "interrupt" }, log);
            sp.waitNext = false;
            EngineLoop.Step();
            Assert.Equal(new[] { "interrupt", "queued" }, log);
        }

        [Fact]
        public void ScreensAreSetReplacedAndRemovedByLayer()
        {
            ScriptParser sp = Game.Start();
            sp.SetScreen(Setting.Screen.s_none, 700);
            Screen first = sp.m_sb[700];
            Assert.Equal(700, first.GetComponent<Canvas>().sortingOrder);
            // Setting a second screen on a taken layer replaces the entry, and the first object is
            // destroyed by the next frame, which Unity's overloaded == shows as null.
            sp.SetScreen(Setting.Screen.s_Title, 700);
            Assert.IsType<TitleScreen>(sp.m_sb[700]);
            EngineLoop.Step();
            Assert.True(first == null);

            sp.RemoveScreen(700);
            Assert.False(sp.m_sb.ContainsKey(700));
            sp.RemoveScreen(700);

            // The test reads 0xFF0000FF as red, green, blue and alpha bytes, which gives opaque
            // red; layer 60000 is above the largest sorting order, so the Canvas is clamped to
            // 32767.
            sp.SetColorScreen(0xFF0000FF, 60000);
            Assert.Equal(32767, sp.m_sb[60000].GetComponent<Canvas>().sortingOrder);
            Assert.Equal(new Color(1f, 0f, 0f, 1f), ((ColorScreen)sp.m_sb[60000]).color.color);
        }

        [Fact]
        public void RemoveScreenInScriptWaitsForItsTurnInTheQueue()
        {
            ScriptParser sp = Game.Start();
            sp.SetScreen(Setting.Screen.s_none, 700);
            bool done = false;
            sp.scriptQueue.Enqueue(Step("A", () => done));
            sp.RemoveScreenInScript(700);

            EngineLoop.Run(3);
            Assert.True(sp.m_sb.ContainsKey(700));
            done = true;
            // It takes one frame for A to end and one more for the queued removal to run.
            EngineLoop.Run(2);
            Assert.False(sp.m_sb.ContainsKey(700));
        }

        [Fact]
        public void WaitSecHoldsTheQueueForItsTime()
        {
            ScriptParser sp = Game.Start();
            // After 28 frames nothing behind the wait has started, and by 31 frames the half
            // second is over and "after" has run.
            sp.WaitSec(0.5f, true);
            sp.scriptQueue.Enqueue(Step("after"));

            EngineLoop.Run(28);
            Assert.Empty(log);
            EngineLoop.Run(3);
            Assert.Equal(new[] { "after" }, log);
        }

        // The fade screen takes a copy of layer 700 (which goes), fades it out over its time, and
        // WaitFade holds the queue until it is gone.
        [Fact]
        public void FadeScreenFadesOutAndWaitFadeHoldsTheQueueUntilItEnds()
        {
            ScriptParser sp = Game.Start();
            sp.SetScreen(Setting.Screen.s_none, 700);
            string name = sp.m_sb[700].gameObject.name;
            // Layer 700 is handed to a fade screen on layer 710 that fades over half a second.
            sp.SetFadeScreen(new List<uint> { 700 }, 710, 0.5f);
            sp.WaitFade(new List<uint> { 710 });
            sp.scriptQueue.Enqueue(Step("after"));

            EngineLoop.Run(2);
            Assert.False(sp.m_sb.ContainsKey(700));
            Screen fade = sp.m_sb[710];
            Assert.Equal(name + "Copy", fade.transform.GetChild(0).gameObject.name);
            // After 22 frames the fade is part-way, with alpha between 0.1 and 0.9, and the queue
            // is still waiting.
            EngineLoop.Run(20);
            Assert.InRange(fade.GetAlphaCoeff(), 0.1f, 0.9f);
            Assert.Empty(log);
            // By 40 frames the fade screen has removed itself, which releases WaitFade and lets
            // "after" start.
            EngineLoop.Run(18);
            Assert.False(sp.m_sb.ContainsKey(710));
            Assert.Equal(new[] { "after" }, log);
        }

        // A dialog step clears an earlier answer and holds the queue until GetSelect has one.
        [Fact]
        public void DialogStepHoldsTheQueueUntilAnswered()
        {
            ScriptParser sp = Game.Start();
            // A stale answer is set first, so the test can see the dialog step reset it to -1.
            sp.select[0] = 1;
            sp.SetDialogScreen(600, "message");
            sp.scriptQueue.Enqueue(Step("after"));

            EngineLoop.Run(10);
            YesNoDialogScreen dialog = Assert.IsType<YesNoDialogScreen>(sp.m_sb[600]);
            Assert.Equal(new[] { "message" }, dialog.m_textAreaMap["mes"].strList);
            Assert.Equal(-1, sp.GetSelect(0));
            Assert.Empty(log);

            // Submit with the dialog's starting cursor gives the answer 1, and within two frames
            // the dialog's layer is removed and the queue goes on.
            Game.Press("Submit", 2);
            Assert.Equal(1, sp.GetSelect(0));
            Assert.False(sp.m_sb.ContainsKey(600));
            Assert.Equal(new[] { "after" }, log);
        }
    }
}
