/*
 * Connects the game's trophy events to Steam achievements. Initialize must run first: it
 * initialises the save data manager, reads the Steam user name and app ID, and registers the
 * overlay and achievement-stored callbacks. CheckTrophy maps a trophy number to an achievement
 * name and asks Steam to set and store it. The result is reported later through
 * OnAchievementStored.
 */
using UnityEngine;

using systemService.saveData;
using resource;
using Steamworks;

namespace systemService.trophy {
	public class GameLogManager : MonoBehaviour {
		[SerializeField] public SaveDataManager m_saveDataManager;

		public ResourceManager m_resourceManager;
		protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
		protected Callback<UserAchievementStored_t> m_UserAchievementStored;
		private CGameID m_GameID;

		/// <summary>
		/// Indexed by trophy number with slot 0 empty, so number n is element n. For example,
		/// TROPHY_ID_GNOSIA0 (15) selects "ACHI_GNOSIA_0".
		/// </summary>
		private string[] achievementID = new string[]{
			"",//↑Dummer↑

			"ACHI_GINA",
			"ACHI_SQ",
			"ACHI_RAQIO",
			"ACHI_STELLA",
			"ACHI_SHIGEMICHI",
			"ACHI_CIPI",
			"ACHI_REMNANT",
			"ACHI_COMMET",
			"ACHI_YURIKO",
			"ACHI_JONAS",
			"ACHI_SETSU",
			"ACHI_OTOME",
			"ACHI_SHAMIN",
			"ACHI_KUKUL",

			"ACHI_GNOSIA_0",
			"ACHI_NOMALEND",
			"ACHI_TRUEEND",
			"ACHI_ALLPEOPLE",
			"ACHI_TUTOLIALEND",
			"ACHI_ALLSKILL",

			"ACHI_HUMANPLAY",
			"ACHI_SHUGOPLAY",
			"ACHI_ENGINEERPLAY",
			"ACHI_ACPLAY",
			"ACHI_GNOSIAPLAY",
			"ACHI_BUGPLAY",
		};//TrophyIDのID順。0を開けると分かりづらいので補填。

		public static int TROPHY_ID_GNOSIA0 = 15;
		public static int TROPHY_ID_NOMALEND = 16;
		public static int TROPHY_ID_TRUEEND = 17;
		public static int TROPHY_ID_ALLPEOPLE = 18;
		public static int TROPHY_ID_TUTOLIALEND = 19;
		public static int TROPHY_ID_ALLSKILL = 20;
		public static int TROPHY_ID_HUMANPLAY = 21;
		public static int TROPHY_ID_SHUGOPLAY = 22;
		public static int TROPHY_ID_ENGINEERPLAY = 23;
		public static int TROPHY_ID_ACPLAY = 24;
		public static int TROPHY_ID_GNOSIAPLAY = 25;
		public static int TROPHY_ID_BUGPLAY = 26;
		public static int TROPHY_ID_ALLCLEAR = 27;

		public int Initialize(ResourceManager resourceManager) {
			m_resourceManager = resourceManager;
			m_saveDataManager.Initialize();


			SteamInit();

			return 1;
		}
		public int MyFinalize() {
			m_saveDataManager.MyFinalize();
			return 1;
		}
		public int UnloadData() {
			return 1;
		}

		public void CheckTrophy(int tid) {
			UnlockSteamAchievement(achievementID[tid]);
		}


		private void SteamInit() {
	
			string userName = SteamFriends.GetPersonaName();
			m_GameID = new CGameID(SteamUtils.GetAppID());

			Debug.Log("Steam:Login User " + userName);
			// The callback handles are kept in fields so the registrations stay referenced for as
			// long as this object exists.
			m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
			m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

		}

		private void OnGameOverlayActivated(GameOverlayActivated_t pCallback) {
			// A nonzero m_bActive means the overlay opened. Game time then stops at timeScale 0
			// and is set to 1 when the overlay closes.
			if (pCallback.m_bActive != 0) {
				Debug.Log("Steam Overlay has been activated");
				Time.timeScale = 0;
			}
			else {
				Debug.Log("Steam Overlay has been closed");
				Time.timeScale = 1;
			}
		}

		private void UnlockSteamAchievement(string achievementID) {
			// SetAchievement marks the achievement locally and StoreStats sends it. The outcome
			// arrives asynchronously in OnAchievementStored.
			SteamUserStats.SetAchievement(achievementID);
			SteamUserStats.StoreStats();
		}

		private void OnAchievementStored(UserAchievementStored_t pCallback) {
			// Notifications for other game IDs are ignored. A max progress of 0 marks a full
			// unlock; otherwise the current and max progress are logged.
			if ((ulong)m_GameID == pCallback.m_nGameID) {
				if (pCallback.m_nMaxProgress == 0) {
					Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
				}
				else {
					Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
				}
			}
		}
	}
}
