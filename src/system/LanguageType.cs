namespace system
{
    // Setting.languageの値 (0:日本語)
    public enum LanguageType
    {
        /// <summary>
        /// The number is the stored Setting.language value, so it must not change.
        /// </summary>
        Japanese = 0,
    }
}
