/*
 * Background screen: on setup it shows one sprite whose image is chosen from Setting.PlaceImg by
 * the saved placeImgNum, and on finalize it hides and destroys its own game object.
 */
using UnityEngine;
using UnityEngine.UI;
using sce.SampleUtil.Input;
using UnityEngine.EventSystems;
using UnityEngine.TextCore;
using systemService.trophy;
using coreSystem;
using resource;
using setting;
using gnosia;

namespace application {
    class BgScreen : Screen { 
        public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager) {
            Initialize(resourceManager, scriptParser);

            gameObject.SetActive(true);
            // placeImgNum indexes PlaceImg directly, so it must lie within that table's range.
            SetTexture(0, transform, 0, Setting.PlaceImg[gameLogManager.m_saveDataManager.m_gameData.placeImgNum]);
            m_spriteMap[0].SetVisible(true);
            return 1;
        }

        public override int MyFinalize() {
            gameObject.SetActive(false);
            base.MyFinalize();
            GameObject.Destroy(gameObject);
            return 1;
        }
    }
}
