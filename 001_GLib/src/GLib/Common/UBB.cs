/*
 * Converts bracket markup such as [b]text[/b] into rich-text tags and link anchors, and offers
 * helpers to strip voice links and to pull hrefs out of anchors. UBBStr fills UBB_COMMANDS through
 * Init on first use. It then replaces line-break and space entities and applies regex r
 * repeatedly, with UBBReplace mapping each match to a handler by tag name. Because r's content
 * excludes "[", each pass rewrites only innermost tags, and nesting unwinds over later passes.
 * SetMsg swaps a shared static flag that the money handler reads. UBBAnalysisClick collects anchor
 * hrefs and sends reg_ links on to GHelp.HtmlItemClick immediately.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
namespace GLib.Common
{
    public class UBB
    {
        private static MatchEvaluator m_MatchEvaluator;
        private static string[] gItemColor = new string[] { "c0", "c0", "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "c8" };


        private delegate string UBBDelegate(string str);
        /// <summary>
        /// Keys are lowercase tag names in an ordinal, case-sensitive dictionary. Regex r matches
        /// ignoring case, but "[B]" captures "B", finds no key and is removed.
        /// </summary>
        private static Dictionary<string, UBBDelegate> UBB_COMMANDS = new Dictionary<string, UBBDelegate>();
        private static bool m_bMsg = false;
        /// <summary>
        /// SetMsg returns the previous value, so a caller can restore the flag after a conversion.
        /// </summary>
        public static bool SetMsg(bool bMsg)
        {
            bool prev = m_bMsg;
            m_bMsg = bMsg;
            return prev;
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so Init must run only once; UBBStr calls it
        /// only while the table is empty.
        /// </summary>
        public static void Init()
        {
            // Basic Command
            UBB_COMMANDS.Add("b", UBBCommand_Bold);
            UBB_COMMANDS.Add("i", UBBCommand_Incline);
            UBB_COMMANDS.Add("u", UBBCommand_Underline);
            UBB_COMMANDS.Add("red", UBBCommand_Red);
            UBB_COMMANDS.Add("blue", UBBCommand_Blue);
            UBB_COMMANDS.Add("yellow", UBBCommand_Yellow);
            UBB_COMMANDS.Add("green", UBBCommand_Green);
            UBB_COMMANDS.Add("orange", UBBCommand_Orange);
            UBB_COMMANDS.Add("purple", UBBCommand_Purple);
            UBB_COMMANDS.Add("white", UBBCommand_White);

            UBB_COMMANDS.Add("codese", UBBCommand_Codese);
            UBB_COMMANDS.Add("building", UBBCommand_Building);
            UBB_COMMANDS.Add("move", UBBCommand_Move);
            UBB_COMMANDS.Add("video", UBBCommand_Video);

            UBB_COMMANDS.Add("face", UBBCommand_Face);
            UBB_COMMANDS.Add("function", UBBCommand_Function);

            UBB_COMMANDS.Add("colour", UBBCommand_Colour);
            UBB_COMMANDS.Add("img", UBBCommand_Image);
            UBB_COMMANDS.Add("url", UBBCommand_Url);
            UBB_COMMANDS.Add("size", UBBCommand_Size);
            UBB_COMMANDS.Add("regFunction", UBBCommand_regFunction);
            

            // UBBReplace is wrapped once here and reused for every Regex.Replace pass.
            m_MatchEvaluator = new MatchEvaluator(UBBReplace);
        }

        public static string UBBStr(string str)
        {
            if (UBB_COMMANDS.Count <= 0)
            {
                Init();
            }

            // Only the empty string returns early; any other input goes through the replacements
            // below.
            if (str == string.Empty)
            {
                return "";
            }

            string destStr = str;

            if (destStr.Contains("<br>"))
            {
                // Both "<br>" and "</br>" become newlines before tag parsing, so r's own "<br>"
                // alternative has nothing left to match.
                destStr = destStr.Replace("<br>", "\n");
            }

            if (destStr.Contains("</br>"))
            {
                destStr = destStr.Replace("</br>", "\n");
            }

            if (destStr.Contains("&nbsp;"))
            {
                // "&nbsp;" becomes the U+2005 space held in spacestr.
                destStr = destStr.Replace("&nbsp;", spacestr);
            }

            // Tag parsing is attempted only when both bracket characters are present; otherwise
            // the text is returned after the entity replacements.
            if (destStr.Contains("[") && destStr.Contains("]"))
            {

                // Example: "[b][red]x[/red][/b]". This first pass can match only "[red]x[/red]",
                // because r's content cannot contain "[", giving
                // "[b]<color=#FF0000>x</color>[/b]". The loop's next pass then wraps that in <b>.
                destStr = r.Replace(destStr, m_MatchEvaluator);
             
                bool bContainTag = false;
                if (destStr.IndexOf("[") > -1)
                {
                    bContainTag = true;
                }
                int iCount = 0;
                // Passes repeat until no "[/" remains. iCount stops the loop after 51 extra
                // passes, so a "[/" that never matches cannot loop forever.
                while (bContainTag)
                {
                    destStr = r.Replace(destStr, m_MatchEvaluator);
                    if (destStr.IndexOf("[/") <= -1)
                    {
                        bContainTag = false;
                    }

                    iCount++;
                    if (iCount > 50)
                    {
                        bContainTag = false;
                    }

                }
                    return destStr;
                
            }
            else
            {
                return destStr;
            }

        }

        public static string Textr2Replace(string chatContext)
        {
            if (chatContext == null)
            {
                // A null input is returned unchanged.
                return chatContext;
            }
            if (chatContext.Contains("<a href='client::VoiceLink"))
                chatContext = r2.Replace(chatContext, "");
            
            return chatContext;
        }

        private static string UBBReplace(Match match)
        {
            
            // Group 1 is the opening tag name and group 2 the text between the tags; the closing
            // tag name is not compared with the opening one.
            string strCommand = match.Groups[1].Value;
            if (strCommand.StartsWith("funciton_"))
            {
                strCommand = "funciton_";
            }
            string strContent = match.Groups[2].Value;

            // An unregistered tag, or the empty name from r's "&nbsp" alternative, makes the whole
            // match, content included, vanish from the output.
            if (!UBB_COMMANDS.ContainsKey(strCommand))
            {
                return "";
            }

            // A registered key with a null handler is logged and likewise replaced by an empty
            // string.
            if (UBB_COMMANDS[strCommand] == null)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + strCommand);
                return "";
            }
            

            return UBB_COMMANDS[strCommand](strContent);
        }

        private static string UBBCommand_Bold(string str)
        {
            // The content cannot contain "[", so this nested UBBStr call only applies the break
            // and space replacements; nested tags are handled by the outer loop.
            return string.Format("<b>{0}</b>", UBBStr(str));
        }

        private static string UBBCommand_Incline(string str)
        {
            return string.Format("<i>{0}</i>", UBBStr(str));
        }

        private static string UBBCommand_Underline(string str)
        {
            // The underline tag emits its content with no surrounding tag.
            return string.Format("{0}", UBBStr(str));
        }

        private static string UBBCommand_Red(string str)
        {
            // Both branches produce the same markup, so the color handlers give the same output
            // whatever the message flag is.
            if (m_bMsg)
            {
                return string.Format("<color=#FF0000>{0}</color>", UBBStr(str));
            }
            else
            {
                return string.Format("<color=#FF0000>{0}</color>", UBBStr(str));
            }

            
        }

        private static string UBBCommand_Blue(string str)
        {
            
                if (m_bMsg)
                {
                    return string.Format("<color=#0000FF>{0}</color>", UBBStr(str));
                }
                else
                {
                    return string.Format("<color=#0000FF>{0}</color>", UBBStr(str));
                }
            
        }

        private static string UBBCommand_Yellow(string str)
        {
            
            if (m_bMsg)
            {
                return string.Format("<color=#FFFF00>{0}</color>", UBBStr(str));
            }
            else
            {
                return string.Format("<color=#FFFF00>{0}</color>", UBBStr(str));
            }
        }

        private static string UBBCommand_Green(string str)
        {
            if (m_bMsg)
            {
                return string.Format("<color=#008000>{0}</color>", UBBStr(str));
            }
            else
            {
                return string.Format("<color=#008000>{0}</color>", UBBStr(str));
            }

            
        }


        private static string UBBCommand_Orange(string str)
        {

            
                if (m_bMsg)
                {
                    return string.Format("<color=#FFA500>{0}</color>", UBBStr(str));
                }
                else
                {

                    return string.Format("<color=#FFA500>{0}</color>", UBBStr(str));


                }
        }


        private static string UBBCommand_Purple(string str)
        {

            if (m_bMsg)
            {
                return string.Format("<color=#800080>{0}</color>", UBBStr(str));
            }
            else
            {
                return string.Format("<color=#800080>{0}</color>", UBBStr(str));
            }
        }


        private static string UBBCommand_White(string str)
        {
            // White has no branch on the message flag.
            return string.Format("<color=#FFFFFF>{0}</color>", UBBStr(str));
        }

        public static string UBBCommand_Colour(string str)
        {
            // Full-width commas are normalised first. The body must look like "(RRGGBB)text", for
            // example "(FF8800)Hi" becomes "<color=#FF8800>Hi</color>", and the shown text is not
            // expanded again.
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            string strColor = str.Substring(1, index - 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<color=#{0}>{1}</color>", strColor, strShowContent);
        }

        private static string UBBCommand_Image(string str)
        {
            // Images close with "/>", unlike the face handler, which emits the same tag without
            // the slash.
            return string.Format("<img=1,{0}/>", str);
        }

        private static string UBBCommand_Url(string str) 
        {
            // Example: "(page)Open" becomes "<a href='page'>Open</a>"; input with no ")" is logged
            // and dropped.
            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            // The href starts at index 1, skipping the '(', and runs for index-1 characters, up to
            // the ')'.
            return string.Format("<a href='{0}'>{1}</a>", str.Substring(1, index - 1), str.Substring(index + 1, str.Length - index - 1));
        }

        // 富文本 设置字体大小
        private static string UBBCommand_Size(string str)
        {
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            // Example: "(24)Title" gives size "24", producing "<size=24>Title</size>".
            string strSize = str.Substring(1, index - 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<size={0}>{1}</size>", strSize, strShowContent);
        }

        private static string UBBCommand_Move(string str)
        {
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            // Unlike colour and size, the parentheses stay in the href. For example, "(10，20)Go"
            // first has its full-width comma normalised and then becomes "<a
            // href='client::move(10,20)'>Go</a>".
            string strMove = str.Substring(0, index + 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<a href='client::move{0}'>{1}</a>", strMove, strShowContent);
        }

        private static string UBBCommand_Codese(string str)
        {
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            // Same shape as the move handler, with the "client::codese" prefix.
            string strMove = str.Substring(0, index + 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<a href='client::codese{0}'>{1}</a>", strMove, strShowContent);
        }

        public static string UBBCommand_Building(string str)
        {
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            // Same shape as the move handler, with the "client::building" prefix.
            string strMove = str.Substring(0, index + 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<a href='client::building{0}'>{1}</a>", strMove, strShowContent);
        }

        public static string UBBCommand_Video(string str)
        {
            
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
         
            // Same shape as the move handler, with the "client::playVideo" prefix.
            string strMove = str.Substring(0, index + 1);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);

            return string.Format("<a href='client::playVideo{0}'>{1}</a>", strMove, strShowContent);
        }

        

        public static string UBBCommand_Function(string str)
        {
            // The body looks like "name:(args)text", and full-width colons and commas are
            // normalised first. Input without a colon is rejected.
            str = str.Replace('：', ':');
            str = str.Replace('，', ',');
            string[] strParames = str.Split(':');
            if (strParames.Length < 2)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            int index = strParames[1].IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + strParames[1]);
                return "";
            }
            // Example: "open:(3)Shop" splits into "open" and "(3)Shop", producing "<a
            // href='client::open(3)'>Shop</a>". Text after a second colon is a third split piece
            // and is dropped.
            string strMove = strParames[1].Substring(0, index + 1);
            string strShowContent = strParames[1].Substring(index + 1, strParames[1].Length - index - 1);
            return string.Format("<a href='client::{0}{1}'>{2}</a>", strParames[0], strMove, strShowContent);
        }

        public static string UBBCommand_regFunction(string str)
        {
            str = str.Replace('：', ':');
            str = str.Replace('，', ',');
            string[] strParames = str.Split(':');
            if (strParames.Length < 2)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + str);
                return "";
            }
            int index = strParames[1].IndexOf(")");
            if (index < 0)
            {
                TRACE.ErrorLn("invalid UBB syntax!" + strParames[1]);
                return "";
            }
            string strMove = strParames[1].Substring(0, index + 1);
            string strShowContent = strParames[1].Substring(index + 1, strParames[1].Length - index - 1);
            // This is identical to the function handler except for the "reg_client::" prefix,
            // which UBBAnalysisClick recognises through "reg_" and dispatches at once.
            return string.Format("<a href='reg_client::{0}{1}'>{2}</a>", strParames[0], strMove, strShowContent);
        }
        public static string UBBCommand_Face(string str)
        {
            return string.Format("<img=1,{0}>", str);
        }

        private static string UBBCommand_Money(string str)
        {
            // The amount is parsed as an integer and retried with commas removed, so "1,200" gives
            // 1200; anything still unparsable is logged and dropped.
            int index = 0;
            if (!int.TryParse(str, out index))
            {
                str = str.Replace(",", "");
                if (!int.TryParse(str, out index))
                {
                    TRACE.ErrorLn("invalid UBB syntax!" + str);
                    return "";
                }
            }
            // The message flag chooses between an anchor with localised text and a quad tag with
            // the money_gold class.
            if(m_bMsg)
            {
                return string.Format(Api.NTR("{0}<a href='' class=\"c8\">元宝</a>"), (int)Mathf.Floor(index));
            }
            else
            {
                return string.Format("{0}<quad class=\"money_gold\">", (int)Mathf.Floor(index));
            }
        }

        private static string UBBCommand_MoveToCollect(string str)
        {
            str = str.Replace('，', ',');

            int index = str.IndexOf(")");
            if (index < 0)
            {
                // Bad input here is logged as a warning instead of an error.
                TRACE.WarningLn("invalid UBB syntax!" + str);
                return "";
            }
            string strMove = str.Substring(1, index);
            string strShowContent = str.Substring(index + 1, str.Length - index - 1);
            return string.Format("<a href='client::movetoAutoCollect{0}'>{1}</a>", strMove, strShowContent);
        }

        public static List<string> UBBAnalysisClick(string strContent)
        {
            List<string> listStr = new List<string>(); 
            // Each "</a>" becomes a "|" separator, so every segment holds at most one anchor
            // start; a literal "|" in the text also splits a segment.
            string strTemp = strContent.Replace("</a>", "|");
            string[] segments = strTemp.Split('|');
            if (segments != null && segments.Length > 0)
            {
                foreach (var segment in segments)
                {
                    if (!string.IsNullOrEmpty(segment))
                    {
                        int hrefStart = segment.IndexOf("href='");
                        // Example: "<a href='client::move(1,2)'>Go</a>" gives the segment "<a
                        // href='client::move(1,2)'>Go". Here hrefStart is 3, and the six
                        // characters of "href='" are skipped to yield "client::move(1,2)".
                        if (hrefStart > 0)
                        {
                            string strHref = string.Empty;
                            int hrefEnd = segment.IndexOf("'>");
                            // A segment whose "'>" comes before "href='" yields nothing.
                            if (hrefStart < hrefEnd)
                            {
                                strHref = segment.Substring(hrefStart + 6, hrefEnd - hrefStart - 6);
                                // Hrefs containing "reg_" are dispatched immediately and left out
                                // of the returned list; all others are returned in order of
                                // appearance.
                                if (strHref.IndexOf("reg_") > -1)
                                {
                                    GHelp.HtmlItemClick(strHref);
                                }
                                else
                                {
                                    listStr.Add(strHref);
                                }
                            }
                            
                        }
                    }
                }
            }
            return listStr;
        }

        /// <summary>
        /// The first alternative matches a letters-only tag, content with no "[", and any
        /// letters-only closing tag; the "&lt;br&gt;" and "&amp;nbsp" alternatives leave group 1
        /// empty.
        /// </summary>
        static Regex r = new Regex(@"\[([a-zA-Z]+)\]([^\[]+)\[\/[a-zA-Z]+\]|(<br>)|(&nbsp)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// This matches a voice-link anchor from its opening through the first "&lt;/a&gt;".
        /// </summary>
        static Regex r2 = new Regex(@"<a href='client::VoiceLink(.*?)>(.*?)<\/a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        static Regex r3 = new Regex(@"\[([a-zA-Z]+_+[a-zA-Z]+)\]([^\[]+)\[\/([a-zA-Z]+_+[a-zA-Z]+)\]", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// U+2005 is the four-per-em space that stands in for "&amp;nbsp;".
        /// </summary>
        static string spacestr = '\u2005'.ToString();

        /// <summary>
        /// Example: "[EMO12]" matches, since one to three digits, underscores or hyphens follow
        /// "EMO".
        /// </summary>
        static readonly Regex s_EmojiRegex = new Regex(@"\[EMO[0-9_-]{1,3}\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    }
}
