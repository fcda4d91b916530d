/*
 * Reads values from a tree of Hashtable-based XMLNode and ArrayList-based XMLNodeList objects,
 * using paths whose segments are separated by '>'. GetObject walks the path, while GetValue,
 * GetNode and GetNodeList cast its result and yield null on a type mismatch. The
 * GetXmlChildAttribute methods parse the string value into typed output and return a success flag.
 */
using System;


#pragma warning disable 0168
#pragma warning disable 0414

namespace GLib
{
    public class XMLNode : System.Collections.Hashtable
    {
        public bool GetXmlChildAttributeString(string path, out string szOut, int nLen = 0)
        {
            szOut = "";
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // A missing or non-string value becomes "", so the method returns false with szOut
            // empty.
            szOut = GetValue(path) ?? "";
            if (string.IsNullOrEmpty(szOut))
            {
                return false;
            }
            if (nLen > 0)
            {
                // Only a positive nLen passes the value through Api.GetSubString; 0 keeps it
                // whole.
                szOut = Api.GetSubString(szOut, nLen);
            }
            return true;
        }

        public bool GetXmlChildAttributeInt(string path, out int szOut)
        {
            szOut = 0;
            string szInfo = GetValue(path) ?? "";
            if (string.IsNullOrEmpty(szInfo))
            {
                // A missing or empty value leaves szOut at 0 and still returns true, and only a
                // parse failure returns false; the Double and Float readers below behave the same
                // way.
                return true;
            }

            try
            {
                // int.Parse throws on non-numeric or out-of-range text, which the catch turns into
                // false.
                szOut = int.Parse(szInfo);
            }
            catch (System.Exception e)
            {
                TRACE.WarningLn("XMLNode::GetXmlChildAttributeInt() 找不到xml节点[" + path + "].属性  错误: " + e.ToString());
                return false;
            }
            return true;
        }

        public bool GetXmlChildAttributeDouble(string path, out double szOut)
        {
            szOut = 0;
            string szInfo = GetValue(path) ?? "";
            if (string.IsNullOrEmpty(szInfo))
            {
                return true;
            }

            try
            {
                szOut = double.Parse(szInfo);
            }
            catch (System.Exception e)
            {
                TRACE.WarningLn("XMLNode::GetXmlChildAttributeDouble() 找不到xml节点[" + path + "]  错误: " + e.ToString());
                return false;
            }
            return true;
        }
        public bool GetXmlChildAttributeFloat(string path, out float szOut)
        {
            szOut = 0;
            string szInfo = GetValue(path) ?? "";
            if (string.IsNullOrEmpty(szInfo))
            {
                return true;
            }

            try
            {
                szOut = float.Parse(szInfo);
            }
            catch (System.Exception e)
            {
                TRACE.WarningLn("XMLNode::GetXmlChildAttributeFloat() 找不到xml节点[" + path + "] 错误: " + e.ToString());
                return false;
            }
            return true;
        }


        public XMLNodeList GetNodeList(string path)
        {
            return GetObject(path) as XMLNodeList;
        }

        public XMLNode GetNode(string path)
        {
            return GetObject(path) as XMLNode;
        }
       
        public string GetValue(string path)
        {
            return GetObject(path) as string;
        }

        private object GetObject(string path)
        {
            // Segments alternate between keys and list indexes: a key whose value is a list must
            // be followed by a numeric index, so "item>1>name" takes node["item"], then its
            // element 1, then that node's "name" entry.
            string[] paths = path.Split('>');
            XMLNode node = this;
            XMLNodeList list = null;
            bool isArray = false;
            int i;
            for (i = 0; i < paths.Length; i++)
            {
                if (isArray)
                {
                    // A non-numeric segment or an index past the end of the list throws, and
                    // nothing here catches it.
                    int index = int.Parse(paths[i]);

                    node = (XMLNode)list[index];


                    isArray = false;
                }
                else
                {
                    string key = paths[i];

                    object result = node[key];

                    if (result is System.Collections.ArrayList)
                    {
                        // The cast succeeds only if the stored list is actually an XMLNodeList; a
                        // plain ArrayList throws.
                        list = (XMLNodeList)(result as System.Collections.ArrayList);
                        isArray = true;
                    }
                    else
                    {
                        // Any non-list value ends the walk at once, even if segments remain, so
                        // "a>b" where "a" holds a node returns that node and ignores "b"; a
                        // missing key returns null.
                        return result;
                    }
                }
            }

            // A path ending on a list key yields the list, and a path ending on an index yields
            // that element.
            return isArray ? list : (object)node;
        }
    }





    public class XMLNodeList : System.Collections.ArrayList
    {
        public XMLNode Pop()
        {
            XMLNode node = null;
            // Works as a stack: returns null on an empty list, otherwise takes out the last
            // element.
            if (this.Count >= 1)
            {
                node = (XMLNode)this[this.Count - 1];
                this.Remove(node);
            }
            return node;
        }
        public int Push(XMLNode item)
        {
            this.Add(item);
            // Returns the count after adding, which is the new item's 1-based position.
            return this.Count;
        }
    }
}
