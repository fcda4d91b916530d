/*
 * Holds a JSON object as a string-keyed dictionary of child nodes and writes it out as text. Reads
 * of a missing key return a JSONLazyCreator bound to this object and key, not null. Null values
 * are stored as JSONNull. Integer indexing, index removal and output all follow the dictionary's
 * enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SimpleJSON
{
	public class JSONObject:JSONNode
    {
		private Dictionary<string,JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        #region Inline
        /** 是否进行空格换行格式化 */
        private bool inline = false;
        /** 设置json输出格式 正常输出格式为换行格式化 */
		public override bool Inline
        {
            get
            {
                return inline;
            }
            set
            {
                inline = value;
            }
        }
        #endregion

        #region Tag
		public override JSONNodeType Tag 
		{ 
			get 
			{ 
				return JSONNodeType.Object;
			}
		}
		public override bool IsObject 
		{
			get 
			{
				return true;
			}
		}
		#endregion	

		public override Enumerator GetEnumerator()
        {
		    return new Enumerator(m_Dict.GetEnumerator());
		}		


		public override JSONNode this[string aKey]
        {
		    get
            {
				if (m_Dict.ContainsKey (aKey))
					return m_Dict[aKey];
				else
					return new JSONLazyCreator (this, aKey);
			}
		    set
            {
                if (value == null)
                    value = JSONNull.CreateOrGet();
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value;
				else
					m_Dict.Add(aKey, value);
			}
		}

		public override JSONNode this[int aIndex] 
		{ 
			get 
			{
				// An index out of range returns null. Lookup walks the dictionary with ElementAt,
				// so cost grows with the number of keys.
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return null;
			    return m_Dict.ElementAt(aIndex).Value;
			} 
			set 
			{
                if (value == null)
                    value = JSONNull.CreateOrGet();
			    // Setting an out-of-range index is ignored; it never adds a new key.
			    if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
			    var key = m_Dict.ElementAt(aIndex).Key;
			    m_Dict[key] = value;
			}
		}


		public override int Count {
		    get { return m_Dict.Count; }
		}
				
		public override void Add(string aKey, JSONNode aItem)
        {
            if (aItem == null)
                aItem = JSONNull.CreateOrGet();

            // A null or empty key gets a fresh GUID as its key, so the item is still kept, under a
            // name no caller knows.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}

		public override JSONNode Remove (int aIndex)
        {
		    if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
		    var item = m_Dict.ElementAt (aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}
			
		public override JSONNode Remove (JSONNode aNode)
        {
		    try
            {
		        // Uses the == operator to match values. First throws when nothing matches, and the
		        // catch turns that into a null return.
		        var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
            }
		    catch
            {
                return null;
            }
		}

		public override IEnumerable<JSONNode> Children
        {
		    get
		    {
                foreach(KeyValuePair<string,JSONNode> N in m_Dict)
                    yield return N.Value;
		    }
		}
				
		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
            aSB.Append('{');
			bool first = true;
            // The indent/compact choice is decided per object, so an inline object stays compact
            // inside an indented parent.
            if (inline)
                aMode = JSONTextMode.Compact;
			foreach (var k in m_Dict )
			{
                if (!first)
                    aSB.Append(',');
				first = false;
                if (aMode == JSONTextMode.Indent)
                    aSB.AppendLine();
                if (aMode == JSONTextMode.Indent)
                    aSB.Append(' ', aIndent+aIndentInc);
                aSB.Append('\"').Append(JSONNode.Escape(k.Key)).Append('\"');
                if (aMode == JSONTextMode.Compact)
                    aSB.Append(':');
				else
				    aSB.Append(" : ");
                // The child is indented one step deeper than this object's braces.
                k.Value.WriteToStringBuilder(aSB, aIndent + aIndentInc, aIndentInc, aMode);
			}
            if (aMode == JSONTextMode.Indent)
                aSB.AppendLine().Append(' ', aIndent);
            aSB.Append('}');
		}

	} // End of JSONObject
}
