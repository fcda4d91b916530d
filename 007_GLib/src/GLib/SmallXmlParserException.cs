/*
 * An exception for XML parse errors that records the line and column and appends them to its
 * message.
 */
namespace GLib
{
    internal class SmallXmlParserException : System.SystemException
    {
        int line;
        int column;

        public SmallXmlParserException(string msg, int line, int column)
            : base(string.Format("{0}. At ({1},{2})", msg, line, column))
        {
            this.line = line;
            this.column = column;
        }
        public int Line { get { return this.line; } }
        public int Column { get { return this.column; } }
    }

}
