using coreSystem;
using gnosia;
using systemService.trophy;

namespace application
{
	/// <summary>
	/// "Now loading" after the protagonist setup (layer 50001, over the colour screen on 50000):
	/// the title music fades, the main game's resources load, and the first loop starts through
	/// the scenario engine from state 0 with the loop's lists cleared. The screen then fades out
	/// and removes itself; the colour screen is left to the first scenario.
	/// </summary>
	public class FirstLoadScreen : TitleLoadScreen
	{
		public override int InitializeGlm(resource.ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
		{
			Initialize(resourceManager, scriptParser);
			ScriptParser scr = m_scriptParser;
			GameData gd = gameLogManager.m_saveDataManager.m_gameData;

			scr.FadeBgmInScript(-1.0f, 0.0f, 0.5f, true);
			scr.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				scr.resourceLoader.Initialize(ResourceLoader.LoadState.ls_Game, "none");
				scr.loaderThread.MyStart(ScriptParser.LoaderThreadEntry(scr.resourceLoader));
				return true;
			}, (float e) => true, false));
			scr.WaitLoad();
			scr.scriptQueue.Enqueue(new ScriptParser.Script(delegate (float e)
			{
				gd.ClearLoop();
				gd.SetState(0);
				gd.loadFlg = false;
				ScenarioEngine.MyStart();
				NotifyFinish(0.5f, 0, false);
				return true;
			}, delegate (float e)
			{
				if (IsFinished())
				{
					scr.RemoveScreen(50001u);
					return true;
				}
				return false;
			}, false));
			return 1;
		}
	}
}
