using System.Collections;
using System.Collections.Generic;
using coreSystem;
using setting;

namespace gnosia
{
    public partial class TutorialLoop1Scenario : ScenarioContents
    {
        private void DoAfter66(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
        }

        /// <summary>
        /// Ends the game after the closing scene: the clear and save type are set before
        /// AutoSave(55000), then every screen is dropped, the menu set is loaded and the title
        /// fades in through layer 300, and only then is the true-end trophy checked.
        /// </summary>
        private void FinAtHere66(ref GameData.scenarioData sd, ref GameData.actionData ad)
        {
            Data.sp.CheckNoRelease();
            Data.gd.stopScenario = true;
            Data.gd.pf_cleared = true;
            Data.gd.saveType = 2;
            Data.sp.AutoSave(55000U);
            Data.sp.WaitSec(0.5f, false);
            // The queued delegates run later, so they use this captured parser.
            ScriptParser scr = Data.sp;
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
            {
                scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_All, "none");
                IEnumerator work = ScriptParser.LoaderThreadEntry(scr.resourceLoader);
                scr.loaderThread.MyStart(work);
                return true;
            }, (float e) => true, false));
            Data.sp.WaitLoad();
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
            {
                scr.RemoveAllScreen();
                scr.m_rs.UnloadAllData(false, false);
                scr.m_rs.SetAndClearCache();
                scr.SetScreen(Setting.Screen.s_LightBall, 500U, false, false, -1);
                scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_Menu, "none");
                IEnumerator work = ScriptParser.LoaderThreadEntry(scr.resourceLoader);
                scr.loaderThread.MyStart(work);
                return true;
            }, (float e) => true, false));
            Data.sp.WaitLoad();
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
            {
                scr.SetScreen(Setting.Screen.s_Title, 0U, true, false, -1);
                scr.SetColorScreen(255U, 100U, -1);
                return true;
            }, (float e) => true, false));
            Data.sp.SetFadeScreen(new List<uint> { 100U }, 300U, 1.2f, 0, false, true, true);
            Data.sp.WaitFade(new List<uint> { 300U }, true, true);
            Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
            {
                Data.sp.m_glm.CheckTrophy(systemService.trophy.GameLogManager.TROPHY_ID_TRUEEND);
                return true;
            }, (float e) => true, false));
        }
    }
}
