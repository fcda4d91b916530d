/*
 * Checks text for sensitive words and replaces them, masking with '*' by default.
 */
namespace GLib.Common
{
    public interface ISensitiveWordCenter
    {
        bool JudgeHaveSensitiveWord(string word);

        string ReplaceSensitiveWord(string word, char resChar = '*');
    }
}
