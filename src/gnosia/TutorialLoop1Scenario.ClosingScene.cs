/*
 * Plays the closing scene of the first tutorial loop by issuing a fixed sequence of dialogue,
 * picture, sound and fade calls on the shared parser Data.sp. Dialogue comes from
 * GetScenarioTutorialText and is split on '|'; some lines have a name put into the first piece
 * before SetNormalSerifu receives them. Most picture changes follow one order: load and wait, copy
 * or fade the current screens onto screen 30, unload the old texture, enqueue a step that sets the
 * new texture, then run SetFadeScreen on 30 with 31. Every texture and the sound se_se_10 loaded
 * here are unloaded again before the method returns.
 */
using setting;
using System.Collections.Generic;
using UnityEngine;
using util;
using coreSystem;

namespace gnosia
{
	public partial class TutorialLoop1Scenario : ScenarioContents
	{
		private sealed partial class ScenarioSteps
		{
			/// <summary>
			/// The ref parameters are never reassigned; ad only supplies the speaker and character
			/// indices mainP and targetP. The delegates handed to scriptQueue run later, when the
			/// parser takes their entry off the queue, so the screen and texture changes inside
			/// them happen in queue order between the neighbouring calls, not while this method is
			/// running.
			/// </summary>
			internal void PlayClosingScene(ref GameData.scenarioData sd , ref GameData.actionData ad )
			{
				 // 4294967296UL equals 1UL << 32, so the OR sets bit 32 of the 64-bit sce_flg and
				 // leaves every other bit unchanged; running it again has no further effect.
				 Data.gd.baseData.sce_flg |= 4294967296UL;
				 // GetScenarioTutorialText returns one string whose pieces are separated by '|',
				 // and Util.Split turns it into the List<string> that SetNormalSerifu takes; the
				 // same split is used for every line in this method.
				 List<string> list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 405u, 6u),
					 new char[]{'|'});
				// Only list[0] is searched for "{2}", so a placeholder in a later piece stays
				// literal: "a {2}|b" becomes ["a " + clearName, "b"]. Indexing list[0] requires
				// the split to return at least one piece, and because Util.Replace works on s by
				// ref, the result must be written back into the list.
				string s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 406u, 1u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				 // Text 407 is passed on as loaded, with no name substitution.
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 407u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 408u, 7u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, false, true);
				 // Screen 50 is removed here and set up again as s_Interface inside the first
				 // enqueued step, before the next dialogue call is issued.
				 Data.sp.RemoveScreenInScript(50u);
				 Data.sp.WaitSec(0.2f, true);
				 Data.sp.FadeBgmInScript(-1f, 0f, 3f, true, -1);
				ScriptParser parser2 = Data.sp;
				 List<uint> list2 = new  List<uint>();
				list2.Add(0u);
				list2.Add(20u);
				// Screens 0 and 20 fade into 30 over 1.2 s; the sound se_ashioto_02, the place
				// unload and the p11a unload are issued after this fade starts and before WaitFade
				// on 30, so the old scene is released while the fade is in progress.
				parser2.SetFadeScreen(list2, 30u, 1.2f, 0, false, true, true);
				 Data.sp.PlaySeInScript("se_ashioto_02", 0.7f);
				 Data.sp.UnloadPlace();
				 Data.sp.UnloadTexture("p11a");
				ScriptParser parser3 = Data.sp;
				 List<uint> list3 = new  List<uint>();
				list3.Add(30u);
				parser3.WaitFade(list3, true, true);
				 // Three pictures used by the following steps are loaded up front, each followed
				 // by WaitSec and WaitLoad; ivep00_04_06 and ivep00_04_07 then stay loaded through
				 // several shots because later steps swap back and forth between them.
				 Data.sp.LoadTexture("ivep00_04_05");
				 Data.sp.WaitSec(1f, true);
				 Data.sp.WaitLoad();
				 // All sound effects, including se_ashioto_02, are stopped before se_se_10 is
				 // loaded and played.
				 Data.sp.StopAllSeInScript();
				 Data.sp.LoadTexture("ivep00_04_06");
				 Data.sp.WaitSec(1f, true);
				 Data.sp.WaitLoad();
				 // The WaitLoad after LoadSound comes before the PlaySeInScript that uses
				 // se_se_10; the sound stays loaded until after the picture sequence, where it is
				 // stopped and then unloaded.
				 Data.sp.LoadSound("se_se_10");
				 Data.sp.WaitLoad();
				 Data.sp.LoadTexture("ivep00_04_07");
				 Data.sp.WaitSec(0.4f, true);
				 Data.sp.WaitLoad();
				 Data.sp.PlaySeInScript("se_se_10", 1f);
				 Data.sp.WaitSec(0.2f, true);
				 // First picture step: screen 0 is set to s_none, gets ivep00_04_05 in sprite slot
				 // 0 and is made visible, screen 50 is set back to s_Interface, and screen 60 is
				 // filled with SetColorScreen(255u, 60u). The second delegate returns true
				 // unconditionally, unlike the one that polls the text area further down, so this
				 // entry holds on no condition.
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_05", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					 Data.sp.SetColorScreen(255u, 60u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser4 = Data.sp;
				 List<uint> list4 = new  List<uint>();
				list4.Add(60u);
				// Screen 60, just filled with colour, is faded with 61 over 0.6 s; this matches
				// the 60 passed to SetColorScreen, the same way later steps pair SetColorScreen(…,
				// 30u) with a fade of 30 into 31.
				parser4.SetFadeScreen(list4, 61u, 0.6f, 1, true, true, true);
				 // bgm21 starts only after the earlier BGM fade and after the first picture step
				 // has been queued.
				 Data.sp.PlayBgmInScript("bgm21", 2f, 0.5f, -1, true);
				 Data.sp.LoadTexture("ivep00_04_20");
				 Data.sp.WaitSec(2f, true);
				 Data.sp.WaitLoad();
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 409u, 1u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, true, true, true, true);
				ScriptParser parser5 = Data.sp;
				 List<uint> list5 = new  List<uint>();
				list5.Add(0u);
				// Screen 0 is copied to 30 before its texture changes, and ivep00_04_05 is
				// unloaded only after this copy call; the enqueued step then puts ivep00_04_06 on
				// screen 0.
				parser5.SetCopyScreen(list5, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_05");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_06", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 // Screen 20 is reset to s_none and receives ivep00_04_20 through
					 // SetCharaSingleTexture rather than ShowChara; the literal 10000 is passed as
					 // given, and this texture is unloaded right after the next copy of screens 0
					 // and 20.
					 Data.sp.SetScreen(Setting.Screen.s_none, 20u, false, false, -1);
					 Data.sp.SetCharaSingleTexture(10000, "ivep00_04_20", 1u,
						 -40f, 20u);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser6 = Data.sp;
				 List<uint> list6 = new  List<uint>();
				list6.Add(20u);
				// The last two values, 480 and 270, are half of the 960 by 540 rectangle used by
				// the full-frame clip further on and keep its 16:9 ratio. The same rectangle is
				// reused by every clip on screen 20 until the scene returns to the place.
				parser6.SetClipAnim(list6, new Vector4(240f, 80f, 480f, 270f), 0f, 1f,
					true, default(Vector4?), true);
				ScriptParser parser7 = Data.sp;
				 List<uint> list7 = new  List<uint>();
				list7.Add(30u);
				// Each shot in this run ends with a fade of 30 into 31 followed by a 0.2 s WaitSec
				// before its dialogue line. The fourth argument of the fade changes from shot to
				// shot and is passed as written.
				parser7.SetFadeScreen(list7, 31u, 0.4f, 0, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 410u, 1u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, true, true, true, true);
				ScriptParser parser8 = Data.sp;
				 List<uint> list8 = new  List<uint>();
				list8.Add(0u);
				list8.Add(20u);
				// Both screens 0 and 20 are copied because 20 now shows ivep00_04_20; that texture
				// is unloaded after the copy.
				parser8.SetCopyScreen(list8, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_20");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_07", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 // ShowChara targets screen 20 and is issued after the Enqueue whose step resets
				 // screen 20 to s_Chara.
				 Data.sp.ShowChara(ad.mainP, 5, 1, 20u, false);
				ScriptParser parser9 = Data.sp;
				 List<uint> list9 = new  List<uint>();
				list9.Add(20u);
				parser9.SetClipAnim(list9, new Vector4(240f, 80f, 480f, 270f), 0f, 1f,
					true, default(Vector4?), true);
				ScriptParser parser10 = Data.sp;
				 List<uint> list10 = new  List<uint>();
				list10.Add(30u);
				parser10.SetFadeScreen(list10, 31u, 0.25f, 4, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 411u, 1u),
					 new char[]{'|'});
				 // From here the speaker and listener swap between ad.mainP and ad.targetP, while
				 // screen 0 alternates between ivep00_04_07 and ivep00_04_06.
				 Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true,
					 true);
				ScriptParser parser11 = Data.sp;
				 List<uint> list11 = new  List<uint>();
				list11.Add(0u);
				list11.Add(20u);
				parser11.SetCopyScreen(list11, 30u, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_06", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 // Character index 14 is passed as a literal instead of coming from ad, and its
				 // last argument is true where the ad.mainP calls pass false.
				 Data.sp.ShowChara(14, 2, 1, 20u, true);
				ScriptParser parser12 = Data.sp;
				 List<uint> list12 = new  List<uint>();
				list12.Add(20u);
				parser12.SetClipAnim(list12, new Vector4(240f, 80f, 480f, 270f), 0f, 1f,
					true, default(Vector4?), true);
				ScriptParser parser13 = Data.sp;
				 List<uint> list13 = new  List<uint>();
				list13.Add(30u);
				parser13.SetFadeScreen(list13, 31u, 0.25f, 2, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 412u, 1u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.targetP, ad.mainP, 1, list, true, true, true,
					 true);
				ScriptParser parser14 = Data.sp;
				 List<uint> list14 = new  List<uint>();
				list14.Add(0u);
				list14.Add(20u);
				parser14.SetCopyScreen(list14, 30u, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_07", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 Data.sp.ShowChara(ad.mainP, 0, 1, 20u, false);
				ScriptParser parser15 = Data.sp;
				 List<uint> list15 = new  List<uint>();
				list15.Add(20u);
				parser15.SetClipAnim(list15, new Vector4(240f, 80f, 480f, 270f), 0f, 1f,
					true, default(Vector4?), true);
				ScriptParser parser16 = Data.sp;
				 List<uint> list16 = new  List<uint>();
				list16.Add(30u);
				parser16.SetFadeScreen(list16, 31u, 0.25f, 4, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 413u, 1u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, true,
					 true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 414u, 5u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, true, true, false,
					 true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 415u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, ad.targetP, 1, list, false, true, false,
					 true);
				 // This entry does nothing when it starts. Its second delegate returns false while
				 // nowLine of text area "test" on screen 50 is 0 and true once it reaches 1, so
				 // the fade and character change queued after it are held back until then.
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					return true;
				}, delegate(float e)
				{
					if (Data.sp.m_sb[50u].m_textAreaMap["test"].nowLine >= 1)
					{
						return true;
					}
					return false;
				}, false));
				ScriptParser parser17 = Data.sp;
				 List<uint> list17 = new  List<uint>();
				list17.Add(0u);
				list17.Add(20u);
				// Screens 0 and 20 fade into 30 while every character on 20 is hidden and ad.mainP
				// is shown again; WaitFade on 30 comes before WaitText, so the fade is waited on
				// before the text.
				parser17.SetFadeScreen(list17, 30u, 0.25f, 0, false, false, true);
				 Data.sp.UnvisibleAllChara(20u, -1);
				 Data.sp.ShowChara(ad.mainP, 1, 1, 20u, false);
				ScriptParser parser18 = Data.sp;
				 List<uint> list18 = new  List<uint>();
				list18.Add(30u);
				parser18.WaitFade(list18, true, true);
				 // From here the pattern is WaitText on "test" of screen 50, then HideInterface on
				 // 50, before the picture changes. Where a LoadTexture and WaitLoad sit between a
				 // dialogue call and WaitText, the next picture is requested before the text is
				 // waited on.
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser19 = Data.sp;
				 List<uint> list19 = new  List<uint>();
				list19.Add(0u);
				list19.Add(20u);
				parser19.SetCopyScreen(list19, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_07");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_06", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 Data.sp.ShowChara(14, 5, 1, 20u, true);
				ScriptParser parser20 = Data.sp;
				 List<uint> list20 = new  List<uint>();
				list20.Add(20u);
				parser20.SetClipAnim(list20, new Vector4(240f, 80f, 480f, 270f), 0f, 1f,
					true, default(Vector4?), true);
				ScriptParser parser21 = Data.sp;
				 List<uint> list21 = new  List<uint>();
				list21.Add(30u);
				parser21.SetFadeScreen(list21, 31u, 0.25f, 2, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 416u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, true, true, true);
				 // ivep00_04_08 is loaded while text 416 is still pending, so the step after the
				 // copy can use it at once.
				 Data.sp.LoadTexture("ivep00_04_08");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser22 = Data.sp;
				 List<uint> list22 = new  List<uint>();
				list22.Add(0u);
				list22.Add(20u);
				parser22.SetCopyScreen(list22, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_06");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_08", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				// This step sets only screen 0 and does not reset screen 20 to s_Chara, unlike the
				// shots before it.
				ScriptParser parser23 = Data.sp;
				 List<uint> list23 = new  List<uint>();
				list23.Add(30u);
				parser23.SetFadeScreen(list23, 31u, 0.6f, 0, true, true, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 417u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.targetP, -1, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_09");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				 Data.sp.WaitSec(0.2f, true);
				ScriptParser parser24 = Data.sp;
				 List<uint> list24 = new  List<uint>();
				list24.Add(0u);
				list24.Add(50u);
				// Screens 0 and 50 fade into 30 over 0.8 s; a 1.2 s WaitSec then passes, and
				// StopAllSeInScript is issued before UnloadSound, so se_se_10 is stopped before it
				// is released.
				parser24.SetFadeScreen(list24, 30u, 0.8f, 0, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_08");
				 Data.sp.WaitSec(1.2f, true);
				 Data.sp.StopAllSeInScript();
				 Data.sp.UnloadSound("se_se_10");
				 Data.sp.FadeBgmInScript(-1f, 1f, 0.6f, false, -1);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_09", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser25 = Data.sp;
				 List<uint> list25 = new  List<uint>();
				list25.Add(30u);
				parser25.SetFadeScreen(list25, 31u, 0.6f, 0, true, true, true);
				 // Three matching rounds follow for ivep00_04_10, ivep00_04_11 and ivep00_04_12:
				 // load the next picture during a 3 s WaitSec, WaitLoad, copy screen 0 to 30,
				 // unload the previous picture, enqueue the new one on screen 0, and fade 30 into
				 // 31 over 0.8 s. Each unload names the picture the round before put on screen 0,
				 // so adding or removing a round means keeping that chain intact.
				 Data.sp.LoadTexture("ivep00_04_10");
				 Data.sp.WaitSec(3f, true);
				 Data.sp.WaitLoad();
				ScriptParser parser26 = Data.sp;
				 List<uint> list26 = new  List<uint>();
				list26.Add(0u);
				parser26.SetCopyScreen(list26, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_09");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_10", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser27 = Data.sp;
				 List<uint> list27 = new  List<uint>();
				list27.Add(30u);
				parser27.SetFadeScreen(list27, 31u, 0.8f, 0, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_11");
				 Data.sp.WaitSec(3f, true);
				 Data.sp.WaitLoad();
				ScriptParser parser28 = Data.sp;
				 List<uint> list28 = new  List<uint>();
				list28.Add(0u);
				parser28.SetCopyScreen(list28, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_10");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_11", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser29 = Data.sp;
				 List<uint> list29 = new  List<uint>();
				list29.Add(30u);
				parser29.SetFadeScreen(list29, 31u, 0.8f, 0, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_12");
				 Data.sp.WaitSec(3f, true);
				 Data.sp.WaitLoad();
				ScriptParser parser30 = Data.sp;
				 List<uint> list30 = new  List<uint>();
				list30.Add(0u);
				parser30.SetCopyScreen(list30, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_11");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_12", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 // The BGM fade of 4 s starts with the last picture of the run, before the place
				 // is loaded again.
				 Data.sp.FadeBgmInScript(-1f, 0f, 4f, true, -1);
				ScriptParser parser31 = Data.sp;
				 List<uint> list31 = new  List<uint>();
				list31.Add(30u);
				parser31.SetFadeScreen(list31, 31u, 0.8f, 0, true, true, true);
				 // LoadPlace(12, true) loads a place again after the UnloadPlace near the start;
				 // the 3.2 s WaitSec and WaitLoad come before screen 0 fades to 30 over 1.6 s.
				 Data.sp.LoadPlace(12, true);
				 Data.sp.WaitSec(3.2f, true);
				 Data.sp.WaitLoad();
				ScriptParser parser32 = Data.sp;
				 List<uint> list32 = new  List<uint>();
				list32.Add(0u);
				parser32.SetFadeScreen(list32, 30u, 1.6f, 0, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_12");
				 // p11a was unloaded near the start and is loaded again here; the step below
				 // assigns it with ChangeCharaTexture(11u, "p11a", …) after screens 0, 20 and 50
				 // are set back to s_BG, s_Chara and s_Interface.
				 Data.sp.LoadTexture("p11a");
				 Data.sp.WaitSec(1.6f, true);
				 Data.sp.WaitLoad();
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_BG, 0u, true, false, -1);
					 Data.sp.SetScreen(Setting.Screen.s_Chara, 20u, true, false, -1);
					 Data.sp.SetScreen(Setting.Screen.s_Interface, 50u, true, false, -1);
					 Data.sp.ChangeCharaTexture(11u, "p11a", 10u, 20u, true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 Data.sp.ShowChara(ad.mainP, 2, 1, 20u, false);
				ScriptParser parser33 = Data.sp;
				 List<uint> list33 = new  List<uint>();
				list33.Add(0u);
				list33.Add(20u);
				// This clip covers both 0 and 20 with a rectangle whose 720 by 405 size is three
				// quarters of 960 by 540.
				parser33.SetClipAnim(list33, new Vector4(120f, 40f, 720f, 405f), 0f,
					1f, true, default(Vector4?), true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 // Screen 35 is set to s_LeviMes; it is later faded together with 0 and 20,
					 // set again for a second use, and finally removed with
					 // RemoveScreenInScript(35u).
					 Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser34 = Data.sp;
				 List<uint> list34 = new  List<uint>();
				list34.Add(30u);
				parser34.SetFadeScreen(list34, 31u, 0.6f, 0, true, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 418u, 0u),
					 new char[]{'|'});
				// This line uses the placeholder "{0}", filled with Data.Chara[0].name, not "{2}"
				// with clearName; again only list[0] is changed, and Data.Chara must have an
				// element 0.
				s = list[0];
				Util.Replace(ref s,"{0}", Data.Chara[0].name);
				list[0] = s;
				 // Through the exchange that follows, the speaker alternates between -2 and
				 // ad.mainP, and the values are passed through unchanged.
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 419u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, -2, 1, list, true, false, false,
					 true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 420u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, ad.mainP, 1, list, true, false, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 421u, 1u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, -2, 1, list, true, false, false,
					 true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 422u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, ad.mainP, 1, list, true, false, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 423u, 7u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, -2, 1, list, true, false, false,
					 true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 424u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, -1, 1, list, false, true, false, true);
				 // bgm08 starts after the last line of the exchange has been issued and before the
				 // next picture is loaded.
				 Data.sp.PlayBgmInScript("bgm08", 6f, 0.8f, -1, true);
				 Data.sp.LoadTexture("ivep00_04_13");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser35 = Data.sp;
				 List<uint> list35 = new  List<uint>();
				list35.Add(0u);
				list35.Add(20u);
				list35.Add(35u);
				// Screens 0, 20 and 35 fade together because 35 still holds s_LeviMes; p11a and
				// the place are unloaded before WaitFade on 30.
				parser35.SetFadeScreen(list35, 30u, 0.4f, 0, false, true, true);
				 Data.sp.UnloadTexture("p11a");
				 Data.sp.UnloadPlace();
				ScriptParser parser36 = Data.sp;
				 List<uint> list36 = new  List<uint>();
				list36.Add(30u);
				parser36.WaitFade(list36, true, true);
				 Data.sp.WaitSec(0.4f, true);
				 // ivep00_04_13 goes on screen 10 rather than 0, so screen 0 can later take
				 // ivep00_04_14 while 10 still shows ivep00_04_13 until its own fade has run.
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
					 Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform,
						 0u, "ivep00_04_13", default(Vector2?), null);
					 Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser37 = Data.sp;
				 List<uint> list37 = new  List<uint>();
				list37.Add(10u);
				// Unlike the other clip calls, this one starts from the full 960 by 540 rectangle,
				// passes 5f as its third argument and false as its fifth, and gives the second
				// rectangle (0, 374, 960, 540) instead of the null default.
				parser37.SetClipAnim(list37, new Vector4(0f, 0f, 960f, 540f), 5f, 1f,
					false, new Vector4?(new Vector4(0f, 374f, 960f, 540f)), true);
				ScriptParser parser38 = Data.sp;
				 List<uint> list38 = new  List<uint>();
				list38.Add(30u);
				parser38.SetFadeScreen(list38, 31u, 0.6f, 0, true, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 425u, 6u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_14");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_14", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 // Screen 10 is faded by calling SetFade on m_sb[10u] directly instead of
					 // through SetFadeScreen; the WaitFade on 10 below comes before the unload of
					 // ivep00_04_13, which screen 10 still holds.
					 Data.sp.m_sb[10u].SetFade(0.6f, 0f, 0, -1f, -1, false);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser39 = Data.sp;
				 List<uint> list39 = new  List<uint>();
				list39.Add(10u);
				parser39.WaitFade(list39, true, true);
				 Data.sp.UnloadTexture("ivep00_04_13");
				 Data.sp.WaitSec(0.25f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 426u, 6u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_15");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 427u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				ScriptParser parser40 = Data.sp;
				 List<uint> list40 = new  List<uint>();
				list40.Add(0u);
				// Here only screen 0 fades into 30, over 0.2 s, with a 0.2 s WaitSec before the
				// step that shows ivep00_04_15 and fills 30 with colour.
				parser40.SetFadeScreen(list40, 30u, 0.2f, 0, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_14");
				 Data.sp.WaitSec(0.2f, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_15", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser41 = Data.sp;
				 List<uint> list41 = new  List<uint>();
				list41.Add(30u);
				parser41.SetFadeScreen(list41, 31u, 0.4f, 0, true, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 428u, 6u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_16");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser42 = Data.sp;
				 List<uint> list42 = new  List<uint>();
				list42.Add(0u);
				parser42.SetCopyScreen(list42, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_15");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_16", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser43 = Data.sp;
				 List<uint> list43 = new  List<uint>();
				list43.Add(30u);
				parser43.SetFadeScreen(list43, 31u, 0.6f, 0, true, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 429u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_16_1");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser44 = Data.sp;
				 List<uint> list44 = new  List<uint>();
				list44.Add(0u);
				// Screen 0 keeps ivep00_04_16; only screen 10 is given ivep00_04_16_1, placed at
				// the explicit Vector2 (372, 62.25) instead of the default.
				parser44.SetFadeScreen(list44, 30u, 0.4f, 0, false, false, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
					 Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform,
						 0u, "ivep00_04_16_1", new Vector2?(new Vector2(372f, 62.25f)), null);
					 Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser45 = Data.sp;
				 List<uint> list45 = new  List<uint>();
				list45.Add(30u);
				parser45.WaitFade(list45, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 430u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_16_2");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser46 = Data.sp;
				 List<uint> list46 = new  List<uint>();
				list46.Add(0u);
				list46.Add(10u);
				parser46.SetFadeScreen(list46, 30u, 0.4f, 0, false, false, true);
				 // Screen 10 is removed after the fade of 0 and 10, then set again with
				 // ivep00_04_16_2 at the same position. ivep00_04_16_1 is unloaded after the next
				 // dialogue call, and ivep00_04_16 and ivep00_04_16_2 after the copy of 0 and 10
				 // that follows.
				 Data.sp.RemoveScreenInScript(10u);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 10u, false, false, -1);
					 Data.sp.m_sb[10u].SetTexture(0, Data.sp.m_sb[10u].gameObject.transform,
						 0u, "ivep00_04_16_2", new Vector2?(new Vector2(372f, 62.25f)), null);
					 Data.sp.m_sb[10u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser47 = Data.sp;
				 List<uint> list47 = new  List<uint>();
				list47.Add(30u);
				parser47.WaitFade(list47, true, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 431u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_16_1");
				 Data.sp.LoadTexture("ivep00_04_17");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser48 = Data.sp;
				 List<uint> list48 = new  List<uint>();
				list48.Add(0u);
				list48.Add(10u);
				// Both 0 and 10 are copied because 10 still shows ivep00_04_16_2 at this point.
				parser48.SetCopyScreen(list48, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_16");
				 Data.sp.UnloadTexture("ivep00_04_16_2");
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_17", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser49 = Data.sp;
				 List<uint> list49 = new  List<uint>();
				list49.Add(30u);
				parser49.SetFadeScreen(list49, 31u, 0.6f, 0, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 432u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, false, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_18");
				 Data.sp.WaitLoad();
				 Data.sp.WaitText(50u, "test", true);
				 Data.sp.HideInterface(50u, true);
				ScriptParser parser50 = Data.sp;
				 List<uint> list50 = new  List<uint>();
				list50.Add(0u);
				parser50.SetCopyScreen(list50, 30u, true);
				 Data.sp.UnloadTexture("ivep00_04_17");
				 // Screen 35 is set to s_LeviMes again before the next line from speaker -2, as it
				 // was for the earlier -2 lines.
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_LeviMes, 35u, true, false, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 Data.sp.WaitSec(0.2f, true);
				ScriptParser parser51 = Data.sp;
				 List<uint> list51 = new  List<uint>();
				list51.Add(30u);
				parser51.SetFadeScreen(list51, 31u, 0.6f, 0, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 433u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_18", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser52 = Data.sp;
				 List<uint> list52 = new  List<uint>();
				list52.Add(30u);
				parser52.SetFadeScreen(list52, 31u, 0.6f, 0, true, true, true);
				 Data.sp.WaitSec(0.2f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 434u, 6u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				 Data.sp.PlaySeInScript("se_fukuwonugu", 0.7f);
				ScriptParser parser53 = Data.sp;
				 List<uint> list53 = new  List<uint>();
				list53.Add(0u);
				// Screen 0 fades into 30 over 0.6 s; ivep00_04_18 is unloaded and ivep00_04_19
				// loaded while a 3 s WaitSec and a 5 s BGM fade run, and screen 35 is removed
				// before WaitLoad.
				parser53.SetFadeScreen(list53, 30u, 0.6f, 0, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_18");
				 Data.sp.LoadTexture("ivep00_04_19");
				 Data.sp.FadeBgmInScript(-1f, 0.6f, 5f, false, -1);
				 Data.sp.WaitSec(3f, true);
				 Data.sp.RemoveScreenInScript(35u);
				 Data.sp.WaitLoad();
				 // Lines from speaker -2 and ad.mainP alternate, with a 0.6 s WaitSec after each
				 // -2 line and 0.8 s after each ad.mainP line; only the first ad.mainP line in
				 // this run puts clearName in place of "{2}".
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 435u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 436u, 6u),
					 new char[]{'|'});
				s = list[0];
				Util.Replace(ref s,"{2}", Data.gd.clearName);
				list[0] = s;
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.8f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 437u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 438u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.8f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 439u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 440u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				 Data.sp.WaitSec(0.8f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 441u, 0u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(-2, -1, 1, list, true, true, true, true);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_19", default(Vector2?), null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				 Data.sp.FadeBgmInScript(-1f, 1f, 0.8f, false, -1);
				ScriptParser parser54 = Data.sp;
				 List<uint> list54 = new  List<uint>();
				list54.Add(30u);
				parser54.SetFadeScreen(list54, 31u, 0.2f, 0, true, true, true);
				 Data.sp.WaitSec(0.6f, true);
				 list = Util.Split(Data.sp.m_rs.GetScenarioTutorialText(1u, 442u, 6u),
					 new char[]{'|'});
				 Data.sp.SetNormalSerifu(ad.mainP, 0, 1, list, true, true, true, true);
				 Data.sp.LoadTexture("ivep00_04_21");
				 // This WaitSec and the 2.6 s one below pass false where every other WaitSec here
				 // passes true, and the fade of 0 and 50 into 60 over 6.4 s passes false as its
				 // last argument where every other SetFadeScreen passes true.
				 Data.sp.WaitSec(0.4f, false);
				 Data.sp.WaitLoad();
				ScriptParser parser55 = Data.sp;
				 List<uint> list55 = new  List<uint>();
				list55.Add(0u);
				list55.Add(50u);
				parser55.SetFadeScreen(list55, 60u, 6.4f, 0, true, true, false);
				 Data.sp.UnloadTexture("ivep00_04_19");
				 Data.sp.WaitSec(2.6f, false);
				 Data.sp.scriptQueue.Enqueue(new ScriptParser.Script(delegate(float e)
				{
					 Data.sp.SetScreen(Setting.Screen.s_none, 0u, false, false, -1);
					 // ivep00_04_21 is placed at (241, 245) rather than the default position.
					 Data.sp.m_sb[0u].SetTexture(0, Data.sp.m_sb[0u].gameObject.transform,
						 0u, "ivep00_04_21", new Vector2?(new Vector2(241f, 245f)),
						 null);
					 Data.sp.m_sb[0u].m_spriteMap[0u].SetVisible(true);
					 Data.sp.SetColorScreen(255u, 30u, -1);
					return true;
				}, delegate(float e)
				{
					return true;
				}, true));
				ScriptParser parser56 = Data.sp;
				 List<uint> list56 = new  List<uint>();
				list56.Add(30u);
				parser56.SetFadeScreen(list56, 31u, 1.2f, 0, true, true, true);
				 // The final picture is held for a 10 s WaitSec before screen 0 fades into 30 over
				 // 1.2 s and its texture is unloaded.
				 Data.sp.WaitSec(10f, true);
				ScriptParser parser57 = Data.sp;
				 List<uint> list57 = new  List<uint>();
				list57.Add(0u);
				parser57.SetFadeScreen(list57, 30u, 1.2f, 0, true, true, true);
				 Data.sp.UnloadTexture("ivep00_04_21");
				// forwardNext is set as the last statement, after every call above has been
				// issued; nothing in this method reads it.
				Data.gd.forwardNext = true;
			}
		}
	}
}
