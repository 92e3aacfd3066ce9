namespace system
{
    // GameData.pf_uiModeの値 (0:キーボード)
    public enum UIType
    {
        /// <summary>
        /// The number is the stored pf_uiMode value, so keep it fixed.
        /// </summary>
        Keyboard = 0,
    }
}
