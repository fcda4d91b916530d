/*
 * Pairs a question id with an option id and an isAdd flag.
 */
namespace GLib.Common
{
    public class QuetionItem
    {
        public int questionID;
        public int OptionId;
        public bool isAdd;
    }
}
