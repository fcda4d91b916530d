/*
 * Turns a script line of calls such as id(a, "b");id2(c) into a map from each function name to its
 * argument list. It does this by walking the text once, character by character. Two flags switch
 * between reading a name and reading arguments. QuoteNum, startSin and IsKuohao track quoted
 * arguments so that commas and brackets inside quotes stay part of the text. Each argument is
 * trimmed and pushed to the CLuaParam of the call being read.
 */
using System.Collections.Generic;

namespace GLib.Lua
{
    using Common;

    public class CLuaCmdParser
    {
        /// <summary>
        /// id(param1, param2)
        /// id(param1, "param2")
        /// id("param1", "param2")
        /// id("param1", param2)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public Dictionary<string, CLuaParam> ParseParam(string text)
        {
            Dictionary<string, CLuaParam> lstParams = new Dictionary<string, CLuaParam>();
            CLuaParam cParam = new CLuaParam();
            if (string.IsNullOrEmpty(text))
            {
                return lstParams;
            }

            string strText = text.Trim();
            char LT = '('; char GT = ')'; char COMMA = ',';
            char SPACE = ' '; char QUOTE = '"'; char QUOTE2 = '\'';
            char SEMICOLON = ';';

            // Remembers which quote character, double or single, opened the current argument.
            char startSin = '~';

            string strFun = "";
            string strParam = "";

            bool IsFunName = true;
            bool IsParam = false;
            // Set once a closing quote is seen, so the next comma or ')' ends the quoted argument.
            bool IsKuohao = false;
            // Number of quote characters seen in the current argument; zero means the parser is
            // outside quotes.
            int QuoteNum = 0;

            int Length = strText.Length;
            for (int i = 0; i < Length; i++)
            {
                char ch = strText[i];
                char nextCh = '~';  char afterNextCh = '~';  char prevCh = '~';

                if (i + 1 < Length)
                    nextCh = strText[i + 1];
                if (i + 2 < Length)
                    afterNextCh = strText[i + 2];
                if (i > 0)
                    prevCh = text[i - 1];

                if (IsFunName)
                {
                    // Semicolons between calls are skipped while reading a name.
                    if (ch == (SEMICOLON))
                    {
                        continue;
                    }
                    else if (ch == (LT))
                    {
                        // Each '(' opens an entry keyed by the trimmed name; a repeated name in
                        // one line makes Dictionary.Add throw.
                        cParam = new CLuaParam();
                        strFun = strFun.Trim();
                        lstParams.Add(strFun, cParam);
                        IsFunName = false;
                        IsParam = true;
                    }
                    else
                    {
                        strFun += ch.ToString();
                    }
                }
                else if (IsParam)
                {
                    // Outside quotes, a comma ends an argument and ')' ends the call; an empty
                    // last argument, as in f(), is not pushed.
                    if (QuoteNum < 1)
                    {
                        if (ch == COMMA)
                        {
                            cParam = lstParams[strFun];
                            strParam = strParam.Trim();
                            cParam.Push(strParam);
                            strParam = "";
                            continue;
                        }
                        else if (ch == GT)
                        {
                            cParam = lstParams[strFun];
                            strParam = strParam.Trim();
                            if (string.IsNullOrEmpty(strParam) && i == Length)
                            {
                                cParam = null;
                            }
                            else if (!string.IsNullOrEmpty(strParam))
                            {
                                cParam.Push(strParam);
                            }
                            strParam = "";
                            strFun = "";
                            IsFunName = true;
                            IsParam = false;
                            continue;
                        }
                        else if (ch == QUOTE || ch == QUOTE2)
                        {
                            // The opening quote itself is not added to the argument text.
                            startSin = ch;
                            QuoteNum++;
                            continue;
                        }
                    }
                    else
                    {
                        if (IsKuohao && ch == SPACE)
                        {
                            continue;
                        }
                        else if (ch == QUOTE || ch == QUOTE2)
                        {
                            QuoteNum++;

                            // Trace for f("a", "b"): the closing quote after a has ',' next, so
                            // only IsKuohao is set, and the following comma pushes "a".
                            if (startSin == ch && (nextCh == SPACE || nextCh == COMMA))
                            {
                                IsKuohao = true;
                                continue;
                            }
                            else if ((IsKuohao && (nextCh == COMMA || nextCh == GT)) || (nextCh == GT || afterNextCh == SEMICOLON))
                            {
                                cParam = lstParams[strFun];
                                strParam = strParam.Trim();
                                cParam.Push(strParam);
                                strParam = "";
                                QuoteNum = 0;
                                i++;
                                IsKuohao = false;

                                if (nextCh == GT)
                                {
                                    strFun = "";
                                    IsFunName = true;
                                    IsParam = false;
                                }
                                continue;
                            }
                            else if (!IsKuohao && (ch == QUOTE || ch == QUOTE2) && startSin != ch && nextCh == SPACE)
                            {
                                IsKuohao = true;
                                continue;
                            }
                        }
                        else if (ch == COMMA || ch == GT)
                        {
                            // Inside quotes, a comma or ')' is plain text unless a closing quote
                            // came first or it is the last character.
                            if (IsKuohao || i == Length - 1)
                            {
                                cParam = lstParams[strFun];
                                strParam = strParam.Trim();
                                cParam.Push(strParam);
                                strParam = "";
                                QuoteNum = 0;
                                IsKuohao = false;
                                if (ch == GT || nextCh == GT)
                                {
                                    strFun = "";
                                    IsFunName = true;
                                    IsParam = false;
                                }
                                continue;
                            }
                        }
                    }
                    // Every character not consumed above is appended to the current argument,
                    // including a quote that matches no branch.
                    strParam += ch.ToString();
                }
            }

            // A name with no following '(' is never added, so text without any call yields an
            // empty map.
            return lstParams;
        }

        public static readonly CLuaCmdParser Instance = new CLuaCmdParser();
    }
}
