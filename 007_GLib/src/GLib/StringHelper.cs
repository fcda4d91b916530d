/*
 * Two static helpers: one tests that a string consists of a single repeated character, the other
 * splits a separated list and parses it into ints, logging and skipping bad pieces.
 */
using System;
using System.Collections.Generic;
namespace GLib
{
    public class StringHelper
    {
        static public bool OnlyContain(string text, char character)
        {
            // Null or empty text gives false. With 'a', "aaa" gives true and "aab" gives false.
            if (string.IsNullOrEmpty(text))
                return false;
            int count = text.Length;
            for (int i = 0; i < count; ++i)
            {
                if (text[i] != character)
                    return false;
            }
            return true;
        }

        static public List<int> StringToInt(string strStringSource, char charSepartor)
        {
            List<int> kArray = new List<int>();
            if (strStringSource == "")
            {
                TRACE.WarningLn("StringToInt:strStringSource==null ");
                return kArray;
            }
            string[] kValueT = new string[32];
            try
            {
                kValueT = strStringSource.Split(charSepartor);
            }
            catch (Exception e)
            {
                TRACE.ErrorLn("clsArrayList(" + strStringSource + " , " + charSepartor.ToString() + ")" + e.Message.ToString());
            }
            int i = 0;
            // Each piece that fails int.Parse is logged and skipped, so "1,x,,3" with ',' yields
            // [1, 3].
            while (i < kValueT.Length)
            {
                try
                {
                    kArray.Add(int.Parse(kValueT[i]));
                }
                catch (Exception e)
                {
                    TRACE.ErrorLn(e.Message);
                }
                i++;
            }
            return kArray;
        }
    }
}
