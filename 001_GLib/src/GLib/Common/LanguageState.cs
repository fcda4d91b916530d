namespace GLib.Common
{
    public enum LanguageState
    {
        /// <summary>
        /// Zero means no language has been selected.
        /// </summary>
        none = 0,
        Chinese = 1,
        English = 2,
        // IntroduceWindow switches on English and English1 as two different states.
        English1 = 3,
    }
}
