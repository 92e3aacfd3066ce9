/*
 * Stores the game data's place image number in the public placeNum when the screen starts; the
 * screen makes no sprites or text areas of its own.
 */
using coreSystem;
using resource;
using systemService.trophy;

namespace application
{
    /// <summary>
    /// 場所名（レイヤー50002）。LoadPlaceで読み込んだ場所の番号を持ちます。
    /// 場所名の画像とテキストの表はないため、表示するものはありません。
    /// </summary>
    public class PlaceNameScreen : Screen
    {
        public int placeNum;

        public override int InitializeGlm(ResourceManager resourceManager, ScriptParser scriptParser, GameLogManager gameLogManager)
        {
            Initialize(resourceManager, scriptParser);
            gameObject.SetActive(true);
            // Read once here, so a later change to placeImgNum does not reach placeNum.
            placeNum = gameLogManager.m_saveDataManager.m_gameData.placeImgNum;
            return 1;
        }
    }
}
