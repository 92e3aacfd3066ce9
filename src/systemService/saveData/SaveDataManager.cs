using System.IO;
using System.Collections.Generic;
using UnityEngine;

using gnosia;

namespace systemService.saveData {
	/// <summary>
	/// Owns the live GameData and its one save slot. The slot file holds the SaveDataFileImage,
	/// player settings included, as BinarySerializer -> GZipCompressor -> Encryptor bytes; the
	/// backup file holds the previous save, or the same one after a saveType 2 save.
	/// </summary>
	public class SaveDataManager : MonoBehaviour {
		[System.Serializable]
		public class UIntArray {
			public uint[] data;
			public UIntArray(int size) {
				data = new uint[size];
			}
		}

		[System.Serializable]
		public class IntArray {
			public int[] data;
			public IntArray(int size) {
				data = new int[size];
			}
		}

		[System.Serializable]
		public class UIntArray2 {
			public UIntArray[] array;
			public UIntArray2(int size, int dataSize) {
				array = new UIntArray[size];
				for (int i = 0; i < size; i++) {
					array[i] = new UIntArray(dataSize);
				}
			}
		}

		[System.Serializable]
		public class MemEvent {
			public uint sceneList;
			public uint[] childImg = new uint[16];
		}

		/// <summary>
		/// Flat image of one run. Per-seat and per-id tables hold 15 entries (ids 0..14).
		/// </summary>
		[System.Serializable]
		public class SaveDataFileImage {
			// プレイヤー設定
			public float pf_bgmVolume;
			public float pf_seVolume;
			public uint pf_msgSpeed;
			public bool pf_skipStopAtEvent;
			public bool pf_skipStopAtJinro;
			public bool pf_cleared;
			public bool pf_clearType;
			public bool pf_clearGnos0;
			public bool pf_clearNormal;
			public string clearName;
			public int pf_windowSize;
			public int pf_windowMode;
			public int pf_uiMode;
			public bool pf_loadDialogChecked;

			//プレイヤー情報
			public string takashiName;
			public byte takashiSex;
			public byte takashiColor;
			public int[] takashiAbil;
			public int takashiLv;

			//ループ
			public int loop;
			public byte day;
			public byte state;
			public int phase;
			public byte phaseMax;
			public int totalNum;
			public byte[] yakuNum;
			public byte[] yakuStart;
			public byte place;
			public int autoMode;
			public uint gainExp;

			//シナリオフラグ
			public ulong sce_all_flg;
			public ulong sce_flg;
			public ulong[] sce_ind_flg;
			public ushort[] sce_ind_charaFlg;
			public ushort[] sce_ind_harapeko;
			public ushort[] s_sceon_id;
			public ushort[] s_sceon_flg;
			public byte[] s_sceon_Ptgt;
			public byte[] s_sceon_Pmain;
			public byte[] s_sceon_Pcounter;
			public ushort[] s_sceon_Ptuizui;
			public ushort[] s_sceon_Pctuizui;
			public ushort[] s_sceon_power;

			//席ごと
			public ushort[] s_knowTable;
			public byte[] s_id;
			public byte[] s_doa;
			public byte[] s_place;
			public byte[] s_inside_yaku;
			public byte[] s_persona_yaku;
			public byte[] s_chara_scenario_flg;
			public ushort[] s_hate;
			public byte[] s_nerau;
			public byte[] deadList;
			public byte[] shokeiList;

			//キャラIDごと
			public byte[] s_chara_resource;
			public ushort[] s_gnosList;
			public ulong[] s_chara_all_flg;
			public UIntArray[] s_loveList;

			public IntArray[] s_knowledge;
			public UIntArray[] s_inside_trust;
			public UIntArray[] s_inside_knowTable;
			public UIntArray[] s_inside_rate;
			public UIntArray[] s_persona_trust;
			public UIntArray[] s_persona_knowTable;
			public UIntArray[] s_persona_rate;
			public UIntArray[] s_friend;
			public UIntArray[] s_yaku_bias;
			public UIntArray[] s_buf;

			//履歴
			public UIntArray2[] s_yaku_rireki;
			public UIntArray2[] s_tohyo_rireki;
			public byte[] kami_rireki;
			public ushort houkokuID;
			public ushort whiteID;
			public ushort humanID;
			public ushort blackID;

			//航海日誌
			public ushort[] s_koukai_scenario_id;
			public byte[] s_koukai_nissi_id;
			public byte[] s_koukai_date;
			public byte[] s_koukai_Ptalk;
			public byte[] s_koukai_Pmain;
			public byte[] s_koukai_Ptgt;

			//イベント回想
			public MemEvent[] memEventList;
			public byte[] memEventRedistedList;

			/// <summary>
			/// An empty image: no scenario or journal entries (65535 ends those lists), no
			/// recollection registered (255), every love value at the neutral 32767, and the
			/// player's abilities at the minimum of 1 that TakashiSetScreen keeps.
			/// </summary>
			public SaveDataFileImage() {
				takashiAbil = new int[6];
				for (int i = 0; i < 6; i++) {
					takashiAbil[i] = 1;
				}
				yakuNum = new byte[9];
				yakuStart = new byte[9];

				sce_ind_flg = new ulong[200];
				sce_ind_charaFlg = new ushort[200];
				sce_ind_harapeko = new ushort[200];
				s_sceon_id = new ushort[128];
				s_sceon_flg = new ushort[128];
				s_sceon_Ptgt = new byte[128];
				s_sceon_Pmain = new byte[128];
				s_sceon_Pcounter = new byte[128];
				s_sceon_Ptuizui = new ushort[128];
				s_sceon_Pctuizui = new ushort[128];
				s_sceon_power = new ushort[128];
				for (int i = 0; i < 128; i++) {
					s_sceon_id[i] = 65535;
				}

				s_knowTable = new ushort[15];
				s_id = new byte[15];
				s_doa = new byte[15];
				s_place = new byte[15];
				s_inside_yaku = new byte[15];
				s_persona_yaku = new byte[15];
				s_chara_scenario_flg = new byte[15];
				s_hate = new ushort[15];
				s_nerau = new byte[15];
				deadList = new byte[15];
				shokeiList = new byte[15];

				s_chara_resource = new byte[15];
				s_gnosList = new ushort[15];
				s_chara_all_flg = new ulong[15];
				s_loveList = new UIntArray[15];
				s_knowledge = new IntArray[15];
				s_inside_trust = new UIntArray[15];
				s_inside_knowTable = new UIntArray[15];
				s_inside_rate = new UIntArray[15];
				s_persona_trust = new UIntArray[15];
				s_persona_knowTable = new UIntArray[15];
				s_persona_rate = new UIntArray[15];
				s_friend = new UIntArray[15];
				s_yaku_bias = new UIntArray[15];
				for (int i = 0; i < 15; i++) {
					s_loveList[i] = new UIntArray(15);
					for (int j = 0; j < 15; j++) {
						s_loveList[i].data[j] = 32767;
					}
					s_knowledge[i] = new IntArray(15);
					s_inside_trust[i] = new UIntArray(15);
					s_inside_knowTable[i] = new UIntArray(15);
					s_inside_rate[i] = new UIntArray(15);
					s_persona_trust[i] = new UIntArray(15);
					s_persona_knowTable[i] = new UIntArray(15);
					s_persona_rate[i] = new UIntArray(15);
					s_friend[i] = new UIntArray(15);
					s_yaku_bias[i] = new UIntArray(15);
				}
				s_buf = new UIntArray[32];
				for (int i = 0; i < 32; i++) {
					s_buf[i] = new UIntArray(15);
				}

				s_yaku_rireki = new UIntArray2[10];
				s_tohyo_rireki = new UIntArray2[10];
				for (int i = 0; i < 10; i++) {
					s_yaku_rireki[i] = new UIntArray2(15, 16);
					s_tohyo_rireki[i] = new UIntArray2(15, 16);
				}
				kami_rireki = new byte[16];

				s_koukai_scenario_id = new ushort[1024];
				s_koukai_nissi_id = new byte[1024];
				s_koukai_date = new byte[1024];
				s_koukai_Ptalk = new byte[1024];
				s_koukai_Pmain = new byte[1024];
				s_koukai_Ptgt = new byte[1024];
				for (int i = 0; i < 1024; i++) {
					s_koukai_scenario_id[i] = 65535;
					s_koukai_Ptalk[i] = 255;
					s_koukai_Pmain[i] = 255;
					s_koukai_Ptgt[i] = 255;
				}

				memEventList = new MemEvent[90];
				memEventRedistedList = new byte[90];
				for (int i = 0; i < 90; i++) {
					memEventList[i] = new MemEvent();
					memEventRedistedList[i] = 255;
				}
			}
		}

		private const string SlotFileName = "savedata.dat";
		private const string BackupFileName = "savedata.bak";

		public GameData m_gameData;

		/// <summary>
		/// What the title reports at start-up: 0 no slot file, 1 the slot loaded (or saved since),
		/// 2 neither the slot nor its backup could be decoded so play starts from an empty image,
		/// 3 the slot was damaged and its backup was loaded (the title then saves with saveType
		/// 2), 4 the slot file exists but could not be read at all.
		/// </summary>
		public int initialState;
		public bool isSaving;
		private bool m_haveSlot;

		public int Initialize() {
			isSaving = false;
			m_haveSlot = false;
			initialState = 0;

			// The manager's GameData is the one the scenarios work on.
			m_gameData = gameObject.AddComponent<GameData>();
			m_gameData.Initialize(new SaveDataFileImage());
			Jinro.SetData(m_gameData);
			Data.gd = m_gameData;

			if (!File.Exists(GetPath(SlotFileName))) {
				return 1;
			}

			byte[] bytes;
			try {
				bytes = File.ReadAllBytes(GetPath(SlotFileName));
			}
			catch (System.Exception e) {
				Debug.Log("SaveData: cannot read " + SlotFileName + " " + e.Message);
				initialState = 4;
				return 1;
			}

			initialState = 1;
			SaveDataFileImage image = Decode(bytes);
			if (image == null && File.Exists(GetPath(BackupFileName))) {
				initialState = 3;
				try {
					image = Decode(File.ReadAllBytes(GetPath(BackupFileName)));
				}
				catch (System.Exception) {
					image = null;
				}
			}
			if (image == null) {
				initialState = 2;
				return 1;
			}

			// Settings first, so GetFromBaseData syncs pf_loadDialogChecked with the saved flag.
			m_gameData.pf_bgmVolume = image.pf_bgmVolume;
			m_gameData.pf_seVolume = image.pf_seVolume;
			m_gameData.pf_msgSpeed = image.pf_msgSpeed;
			m_gameData.pf_skipStopAtEvent = image.pf_skipStopAtEvent;
			m_gameData.pf_skipStopAtJinro = image.pf_skipStopAtJinro;
			m_gameData.pf_cleared = image.pf_cleared;
			m_gameData.pf_clearType = image.pf_clearType;
			m_gameData.pf_clearGnos0 = image.pf_clearGnos0;
			m_gameData.pf_clearNormal = image.pf_clearNormal;
			m_gameData.clearName = image.clearName;
			m_gameData.pf_windowSize = image.pf_windowSize;
			m_gameData.pf_windowMode = image.pf_windowMode;
			m_gameData.pf_uiMode = image.pf_uiMode;
			m_gameData.pf_loadDialogChecked = image.pf_loadDialogChecked;

			m_gameData.GetFromBaseData(ref image);
			m_haveSlot = true;
			return 1;
		}

		public int MyFinalize() {
			Destroy(m_gameData);
			return 1;
		}

		public bool HaveSlot() {
			return m_haveSlot;
		}

		/// <summary>
		/// Writes the run to the slot file. saveType 2 (after a clear, or after a restore from the
		/// backup) writes the backup with the same data; any other type first moves the previous
		/// slot file into the backup.
		/// </summary>
		public bool SaveData(int saveType) {
			bool result = false;
			isSaving = true;
			try {
				m_gameData.SetToBaseData();
				SaveDataFileImage image = m_gameData.baseData;
				image.pf_bgmVolume = m_gameData.pf_bgmVolume;
				image.pf_seVolume = m_gameData.pf_seVolume;
				image.pf_msgSpeed = m_gameData.pf_msgSpeed;
				image.pf_skipStopAtEvent = m_gameData.pf_skipStopAtEvent;
				image.pf_skipStopAtJinro = m_gameData.pf_skipStopAtJinro;
				image.pf_cleared = m_gameData.pf_cleared;
				image.pf_clearType = m_gameData.pf_clearType;
				image.pf_clearGnos0 = m_gameData.pf_clearGnos0;
				image.pf_clearNormal = m_gameData.pf_clearNormal;
				image.clearName = m_gameData.clearName;
				image.pf_windowSize = m_gameData.pf_windowSize;
				image.pf_windowMode = m_gameData.pf_windowMode;
				image.pf_uiMode = m_gameData.pf_uiMode;
				image.pf_loadDialogChecked = m_gameData.pf_loadDialogChecked;

				byte[] bytes = Encryptor.Encrypt(GZipCompressor.Compress(BinarySerializer.Serialize(image)));

				if (saveType == 2) {
					File.WriteAllBytes(GetPath(BackupFileName), bytes);
				}
				else if (File.Exists(GetPath(SlotFileName))) {
					File.Copy(GetPath(SlotFileName), GetPath(BackupFileName), true);
				}
				File.WriteAllBytes(GetPath(SlotFileName), bytes);

				m_haveSlot = true;
				initialState = 1;
				result = true;
			}
			catch (System.Exception e) {
				Debug.Log("SaveData: " + e.Message);
			}
			finally {
				isSaving = false;
			}
			return result;
		}

		private static string GetPath(string fileName) {
			return Path.Combine(UnityEngine.Application.persistentDataPath, fileName);
		}

		private static SaveDataFileImage Decode(byte[] bytes) {
			try {
				return BinarySerializer.Deserialize<SaveDataFileImage>(GZipCompressor.Decompress(Encryptor.Decrypt(bytes)));
			}
			catch (System.Exception) {
				return null;
			}
		}
	}
}
