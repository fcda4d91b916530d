using System.Xml;

namespace GLib
{
    /// <summary>
    /// Builds the XMLNode tree from XML text. Each element is an XMLNode whose attributes are
    /// string values under their own names, whose text is under "#text", and whose child
    /// elements are XMLNodeLists under their tag names. The returned node holds the root element
    /// the same way, so "root&gt;0&gt;item&gt;1&gt;name" reads the name attribute of the second
    /// item.
    /// </summary>
    public class XmlParser
    {
        public const string TEXT_KEY = "#text";

        /// <summary>
        /// Returns null, with an error in the trace, when the text is not well-formed XML.
        /// </summary>
        public XMLNode Parse(string content)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(content);
            }
            catch (XmlException e)
            {
                TRACE.ErrorLn("XmlParser::Parse " + e.Message);
                return null;
            }
            XMLNode root = new XMLNode();
            AddChild(root, doc.DocumentElement);
            return root;
        }

        private static void AddChild(XMLNode parent, XmlElement element)
        {
            XMLNode node = new XMLNode();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                node[attribute.Name] = attribute.Value;
            }
            string text = string.Empty;
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    AddChild(node, (XmlElement)child);
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    text += child.Value;
                }
            }
            if (text.Length > 0)
            {
                node[TEXT_KEY] = text;
            }
            XMLNodeList list = parent[element.Name] as XMLNodeList;
            if (list == null)
            {
                list = new XMLNodeList();
                parent[element.Name] = list;
            }
            list.Push(node);
        }
    }
}
