/*
 * Fills the lookup tables a Config holds: texture names map to a folder-prefixed resource path,
 * sound names map to themselves, four load phases group those names, and the gallery's memory
 * events are built with one generated texture key per image. Everything happens in one call to
 * Initialize, which writes into maps and lists declared elsewhere in the class. Texture keys come
 * from fixed name arrays, from Setting.PlaceImg, from a loop over character ids and from the
 * memory event loop. The load phases only name keys, so their lists stay meaningful only while
 * those names remain in the path maps.
 */
using System.Collections.Generic;
using UnityEngine;

namespace config{
    public partial class Config : MonoBehaviour
    {
        /// <summary>
        /// Initialize sets this to a LoadPhase with no texture or sound list assigned, unlike the
        /// other three phases, which each get at least a texture list.
        /// </summary>
        public LoadPhase m_loadPhasePre;

        /// <summary>
        /// Fills the path maps, the load phases, the experience table and the memory event list.
        /// </summary>
        public int Initialize()
        {
            // Textures. ResourceManager.LoadTexture takes the part after '/' as the asset name, so
            // every value is "folder/name" with the name equal to its key.
            string[] uiTextures = {
                "effect", "backlog", "titleAll", "title0", "title1", "title2", "title3", "entry",
                "interface", "loop", "vote", "select_tgt", "menu", "menu_load", "menu_acList",
                "menu_option", "help", "setup", "result", "data_all", "data", "data_engineer",
                "data_doctor", "data_vote", "data_join", "data_log", "cIndex", "move", "info",
                "infoR", "myroom", "paramChange", "gallery", "menu_option_keycon",
                "menu_option_keycon_cursor_1", "menu_option_keycon_cursor_2", "title_exit",
                "title_exit2", "action_cursor", "menu_keyconfig", "credit", "update",
                "help_cont01_05", "help_cont01_09", "help_cont02_01", "help_cont02_02",
                "help_cont02_03", "help_cont02_04", "help_cont02_05", "help_cont02_06",
                "help_cont02_07", "help_cont02_08", "help_cont02_09", "help_cont02_10",
                "help_cont02_11", "help_cont02_12", "help_cont03_01", "help_cont03_02",
                "help_cont04_08", "help_cont05_07", "help_cont05_08"
            };
            foreach (string name in uiTextures)
            {
                // For example, "menu_option" becomes the key for "ui/menu_option".
                m_texturePathMap[name] = "ui/" + name;
            }
            string[] bgTextures = {
                "base_bg", "personalRoom2", "personalRoom2b"
            };
            foreach (string name in bgTextures)
            {
                m_texturePathMap[name] = "bg/" + name;
            }
            // The place backgrounds, named as Setting.PlaceImg holds them.
            foreach (string name in setting.Setting.PlaceImg)
            {
                // Each PlaceImg entry serves as both the key and the file name under bg/, so a
                // place image has to exist in that folder under exactly that name.
                m_texturePathMap[name] = "bg/" + name;
            }
            string[] charaTextures = {
                "p02a", "p02b", "p02c", "p04a", "p05a", "p11a"
            };
            foreach (string name in charaTextures)
            {
                m_texturePathMap[name] = "chara/" + name;
            }
            // Characters 1 to 14: body sheets p01 to p14 (CharaScreen) and the data pages that
            // DataJoinSelScreen loads by character id.
            for (int id = 1; id < 15; id++)
            {
                // D2 pads the id to two digits: id 3 gives key "p03" and path "chara/p03", and id
                // 14 gives "p14".
                m_texturePathMap["p" + id.ToString("D2")] = "chara/p" + id.ToString("D2");
                // The data pages are not padded: id 3 gives "data_chara_3", so "data_chara_03" is
                // never a key.
                m_texturePathMap["data_chara_" + id] = "ui/data_chara_" + id;
                m_texturePathMap["data_talent_" + id] = "ui/data_talent_" + id;
            }
            // This talent page falls outside the numbered 1 to 14 pattern, so it is added on its
            // own.
            m_texturePathMap["data_talent_1b"] = "ui/data_talent_1b";
            string[] eventTextures = {
                "ive000_0", "ive000_0_1", "ive000_0_2", "ive000_0_3", "ive001_0", "ive001_0_2",
                "ive001_1", "ive001_1_1", "ive001_1_2", "ive001_1_4", "ive001_1_5", "ive001_1_6",
                "ive001_2", "ive001_2_1", "ive001_3", "ive004_0", "ive004_1", "ive006_0",
                "ive008_1_99", "ive00_1", "ive00_2", "ivep00_01_00", "ivep00_01_01",
                "ivep00_01_02", "ivep00_01_03", "ivep00_01_04", "ivep00_01_05", "ivep00_01_06",
                "ivep00_01_07", "ivep00_01_08", "ivep00_01_09", "ivep00_01_10", "ivep00_01_11",
                "ivep00_01_12", "ivep00_01_13", "ivep00_04_00", "ivep00_04_00_1", "ivep00_04_00_2",
                "ivep00_04_00_3", "ivep00_04_01", "ivep00_04_02", "ivep00_04_03", "ivep00_04_04",
                "ivep00_04_05", "ivep00_04_06", "ivep00_04_07", "ivep00_04_08", "ivep00_04_09",
                "ivep00_04_10", "ivep00_04_11", "ivep00_04_12", "ivep00_04_13", "ivep00_04_14",
                "ivep00_04_15", "ivep00_04_16", "ivep00_04_16_1", "ivep00_04_16_2", "ivep00_04_17",
                "ivep00_04_18", "ivep00_04_19", "ivep00_04_20", "ivep00_04_21", "ivep02_00_0",
                "ivep02_00_1", "ivep02_00_3", "ivep02_00_4", "ivep02_00_5", "ivep02_02_0",
                "ivep02_02_0_1", "ivep02_02_1", "ivep02_02_2", "ivep02_02_3", "ivep02_02_3_1",
                "ivep02_02_4", "ivep02_02_4_1", "ivep02_02_5", "ivep02_03_0", "ivep02_03_1",
                "ivep02_03_2", "ivep02_03_2_1", "ivep02_03_2_2", "ivep02_03_2_3", "ivep02_03_3",
                "ivep02_03_3_1", "ivep02_03_3_2", "ivep02_03_3_3", "ivep02_03_4", "ivep02_03_4_1",
                "ivep02_03_5", "ivep02_03_6", "ivep02_03_7", "ivep04_00_0", "ivep04_02_0",
                "ivep04_03_00", "ivep04_03_01p", "ivep04_03_02", "ivep04_03_03", "ivep04_03_04",
                "ivep04_03_05", "ivep04_03_06", "ivep04_03_07", "ivep04_03_08", "ivep04_03_09",
                "ivep04_03_10", "ivep05_01_0", "ivep07_01_0", "ivep07_01_1", "ivep07_01_2",
                "ivep07_01_3", "ivep07_01_4", "ivep07_01_4_1", "ivep07_01_5", "ivep07_01_5_1",
                "ivep07_01_6", "ivep07_01_7", "ivep09_02_0", "ivep09_02_0_1", "ivep09_02_0_2",
                "ivep09_02_1", "ivep10_00_0", "ivep10_00_1", "ivep10_00_1_1", "ivep10_00_1_2",
                "ivep10_00_1_3", "ivep10_00_1_4", "ivep10_00_1_5", "ivep10_00_2", "ivep10_01_0",
                "ivep10_01_1", "ivep10_01_2", "ivep10_01_3", "ivep13_00_0", "ivep14_03_2",
                "ivep14_04_0", "ivep14_04_1", "ivep14_04_2", "ivep14_04_3"
            };
            foreach (string name in eventTextures)
            {
                // Event stills go under event/, the same folder the generated memory images use
                // below.
                m_texturePathMap[name] = "event/" + name;
            }

            // Sounds. SoundManager and ResourceManager look the value up as the clip name.
            string[] sounds = {
                "bgm00", "bgm01", "bgm02", "bgm03", "bgm04", "bgm05", "bgm06", "bgm07", "bgm08",
                "bgm09", "bgm10", "bgm12", "bgm13", "bgm14", "bgm15", "bgm16", "bgm17", "bgm18",
                "bgm19", "bgm21", "bgm22", "bgm23", "G_se_switch_door_03", "se_ashioto_01",
                "se_ashioto_02", "se_ashioto_03", "se_ashioto_08", "se_ashioto_09", "se_bell",
                "se_cancel", "se_cursormove", "se_fuku_02", "se_fuku_03", "se_fuku_05",
                "se_fukuwonugu", "se_gatyan", "se_hikaruball", "se_hirate_01", "se_jidoudoa",
                "se_jin_01", "se_jin_04", "se_jin_05", "se_jin_07", "se_jin_08", "se_jin_09",
                "se_jin_10", "se_jin_11", "se_jin_16", "se_jin_19", "se_jin_20", "se_jin_22",
                "se_jin_23", "se_jin_24", "se_Kinzoku_02", "se_kusari_01", "se_noiseA",
                "se_noiseB", "se_noiseB_03", "se_nokku", "se_nokku_h", "se_okiagari", "se_pusyu",
                "se_se_02", "se_se_03", "se_se_04", "se_se_10", "se_select", "se_shigemichi_01",
                "se_square", "se_syu_02", "se_uso"
            };
            foreach (string name in sounds)
            {
                // Unlike textures, sound keys carry no folder: the stored value is the bare name,
                // so "bgm00" maps to "bgm00".
                m_soundPathMap[name] = name;
            }

            // Load phases: All from start-up on, 1 with the menu, 2 with the main game.
            m_loadPhasePre = new LoadPhase();
            // Every name in these phases is a key filled above: textures come from the ui list or
            // the character loop, and sounds come from the sound list.
            m_loadPhaseAll = new LoadPhase {
                textures = new List<string> { "effect", "interface", "action_cursor" },
                sounds = new List<string> { "se_select", "se_cursormove", "se_cancel", "se_square" }
            };
            m_loadPhase1 = new LoadPhase {
                textures = new List<string> { "titleAll", "entry" }
            };
            // p01 to p14 here are the body sheets generated in the character loop, and every
            // se_jin name is also in the sound list.
            m_loadPhase2 = new LoadPhase {
                textures = new List<string> {
                    "backlog", "select_tgt", "menu", "menu_load", "menu_acList", "help", "result",
                    "data_vote", "data_log", "myroom", "p01", "p02", "p03", "p04", "p05", "p06",
                    "p07", "p08", "p09", "p10", "p11", "p12", "p13", "p14"
                },
                sounds = new List<string> {
                    "se_jin_01", "se_jin_04", "se_jin_05", "se_jin_07", "se_jin_08", "se_jin_09",
                    "se_jin_10", "se_jin_11", "se_jin_16", "se_jin_19", "se_jin_20", "se_jin_22",
                    "se_jin_23", "se_jin_24"
                }
            };

            // Nothing in the code fills the experience table; Clear empties it.
            m_needExp = new List<int>();

            // Memory events 0 to 56, one per gallery thumbnail gallery_s00 to gallery_s56. Each array
            // holds, per scene, the number of images (children) GameData.RegMemEvent registers for
            // it. Events not listed have one scene with one image.
            Dictionary<int, int[]> memScenes = new Dictionary<int, int[]> {
                { 0, new int[] { 4, 1, 1 } },
                { 1, new int[] { 2, 5, 3, 1 } },
                { 5, new int[] { 1, 1, 8 } },
                { 12, new int[] { 1, 1, 8 } },
                { 20, new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 } },
                { 25, new int[] { 7, 1, 1, 1, 1, 1 } },
                { 26, new int[] { 2, 1, 1, 2, 2, 1 } },
                { 28, new int[] { 1 } },
                { 30, new int[] { 1, 7, 1, 1, 1, 1, 1, 1, 1, 1, 1 } },
                { 34, new int[] { 1, 1, 1, 1, 1, 2, 2, 1 } },
                { 40, new int[] { 3, 1, 1 } },
                { 41, new int[] { 1, 6, 1, 1, 1, 1 } },
                { 42, new int[] { 1 } },
                { 45, new int[] { 1, 1, 1, 1 } },
                { 49, new int[] { 1, 6 } },
                { 55, new int[] { 7, 3 } },
                { 56, new int[] { 1, 1, 4, 4, 1, 2, 1, 1, 1 } }
            };
            // The bound 57 matches the thumbnails gallery_s00 to gallery_s56, so an id above 56 in
            // memScenes would never be read.
            for (int id = 0; id < 57; id++)
            {
                // An unlisted id falls back to one scene with one image, so id 2 yields only
                // mem02_00_00.
                int[] imageNum = memScenes.ContainsKey(id) ? memScenes[id] : new int[] { 1 };
                List<MemSceneData> scenes = new List<MemSceneData>();
                for (int scene = 0; scene < imageNum.Length; scene++)
                {
                    List<MemImg> images = new List<MemImg>();
                    for (int child = 0; child < imageNum[scene]; child++)
                    {
                        // Trace for event 0 with {4, 1, 1}: scene 0 gives mem00_00_00 to
                        // mem00_00_03, and scenes 1 and 2 give mem00_01_00 and mem00_02_00, five
                        // keys in all.
                        string img = "mem" + id.ToString("D2") + "_" + scene.ToString("D2") + "_" + child.ToString("D2");
                        // Each generated image key is also registered as a texture, so memory
                        // images resolve through the same path map as the other textures.
                        m_texturePathMap[img] = "event/" + img;
                        // The image type is left at the default value of memImgType, and nothing
                        // here varies it per image.
                        images.Add(new MemImg(img, default(memImgType)));
                    }
                    // Every scene gets the default memSceneType and the images of its own index,
                    // in child order.
                    scenes.Add(new MemSceneData(default(memSceneType), images));
                }
                // Events are appended in id order, so when m_eventData starts empty an event's
                // index equals its id and the number in its thumbnail name.
                m_eventData.Add(new MemEventData("gallery_s" + id.ToString("D2"), scenes));
            }

            // This is the method's only return, reached after every table is filled, so no path
            // returns another value.
            return 1;
        }
    }
}
