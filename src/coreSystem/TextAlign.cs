/*
 * Lists three choices, left, right and centre, for placing text against a position.
 */
namespace coreSystem
{
    // 表示位置から文字を出す方向
    public enum TextAlign
    {
        k_text_Left,
        k_text_Right,
        k_text_Center,
    }
}
