/*
 * Turns JSON text into a tree of nodes and writes nodes back out as text. Parse walks the string
 * with one shared position passed by ref. ParseValue dispatches on the first non-space character
 * and recurses for each member, while ParseString, Word and Expect each consume their piece. Each
 * node writes itself into one StringBuilder, and containers pass a deeper indent to their
 * children. The base answers container members as an empty leaf would, so the leaf types override
 * only Tag and writing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// Base of the JSON nodes: the members JSONObject overrides, with the plain defaults of a node
	/// that holds no children, the string escaping JSONObject writes keys with, and the parser
	/// behind JSON.Parse.
	/// </summary>
	public abstract class JSONNode
	{
		/// <summary>
		/// Wraps a dictionary enumerator. The value the base GetEnumerator returns is a default one
		/// whose wrapped enumerator was never taken from any dictionary.
		/// </summary>
		public struct Enumerator
		{
			private Dictionary<string, JSONNode>.Enumerator m_Object;

			public Enumerator(Dictionary<string, JSONNode>.Enumerator aDictEnum)
			{
				m_Object = aDictEnum;
			}
		}

		public abstract JSONNodeType Tag { get; }

		public virtual bool Inline
		{
			get { return false; }
			set { }
		}

		public virtual bool IsObject
		{
			get { return false; }
		}

		/// <summary>
		/// A leaf answers any key with null and drops any assignment. A chained read such as
		/// node["a"]["b"] on a leaf therefore throws on the second step.
		/// </summary>
		public virtual JSONNode this[string aKey]
		{
			get { return null; }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return null; }
			set { }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		public virtual JSONNode Remove(string aKey)
		{
			return null;
		}

		public virtual JSONNode Remove(int aIndex)
		{
			return null;
		}

		/// <summary>
		/// Unlike the other Remove overloads, this one returns its argument even though nothing was
		/// removed.
		/// </summary>
		public virtual JSONNode Remove(JSONNode aNode)
		{
			return aNode;
		}

		public virtual IEnumerable<JSONNode> Children
		{
			get { yield break; }
		}

		public virtual Enumerator GetEnumerator()
		{
			return new Enumerator();
		}

		internal abstract void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode);

		/// <summary>
		/// The text of a JSON string body: quote, backslash and control characters escaped.
		/// </summary>
		public static string Escape(string aText)
		{
			StringBuilder sb = new StringBuilder(aText.Length + 8);
			foreach (char c in aText)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int)c).ToString("X4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Parses a JSON text into JSONObject, JSONArray, JSONString, JSONNumber, JSONBool and JSONNull
		/// nodes. Malformed text throws a FormatException.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			int pos = 0;
			JSONNode node = ParseValue(aJSON, ref pos);
			SkipSpace(aJSON, ref pos);
			// Only whitespace may follow the value; for example, "{} x" throws at position 3.
			if (pos != aJSON.Length)
			{
				throw new FormatException("JSON: unexpected text at " + pos);
			}
			return node;
		}

		static void SkipSpace(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
			{
				pos++;
			}
		}

		static JSONNode ParseValue(string s, ref int pos)
		{
			SkipSpace(s, ref pos);
			if (pos >= s.Length)
			{
				throw new FormatException("JSON: unexpected end");
			}
			char c = s[pos];
			if (c == '{' || c == '[')
			{
				// Objects and arrays share one loop, and c tells them apart: an object reads a key
				// and a colon before each value. An empty container returns at once, because the
				// loop always expects a value first.
				JSONNode container = c == '{' ? (JSONNode)new JSONObject() : new JSONArray();
				char close = c == '{' ? '}' : ']';
				pos++;
				SkipSpace(s, ref pos);
				if (pos < s.Length && s[pos] == close)
				{
					pos++;
					return container;
				}
				while (true)
				{
					string key = null;
					if (c == '{')
					{
						SkipSpace(s, ref pos);
						key = ParseString(s, ref pos);
						SkipSpace(s, ref pos);
						Expect(s, ref pos, ':');
					}
					container.Add(key, ParseValue(s, ref pos));
					SkipSpace(s, ref pos);
					// A comma loops back for the next member. A trailing comma, as in "[1,]",
					// therefore reaches ParseValue with ']' and throws there as an unexpected
					// character.
					if (pos < s.Length && s[pos] == ',')
					{
						pos++;
						continue;
					}
					Expect(s, ref pos, close);
					return container;
				}
			}
			if (c == '"')
			{
				return new JSONString(ParseString(s, ref pos));
			}
			// Word checks only a prefix, so "trueX" reads true and leaves X to fail the caller's
			// next check.
			if (Word(s, ref pos, "true"))
			{
				return new JSONBool(true);
			}
			if (Word(s, ref pos, "false"))
			{
				return new JSONBool(false);
			}
			if (Word(s, ref pos, "null"))
			{
				return JSONNull.CreateOrGet();
			}
			int start = pos;
			// The scan collects any run of sign, digit, dot and exponent characters and leaves
			// validity to double.TryParse. Its Float style also accepts forms such as ".5" (read
			// as 0.5), while "1.2.3" fails and throws.
			while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0)
			{
				pos++;
			}
			double number;
			if (pos == start || !double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				throw new FormatException("JSON: unexpected character at " + start);
			}
			return new JSONNumber(number);
		}

		static void Expect(string s, ref int pos, char c)
		{
			if (pos >= s.Length || s[pos] != c)
			{
				throw new FormatException("JSON: '" + c + "' expected at " + pos);
			}
			pos++;
		}

		static bool Word(string s, ref int pos, string word)
		{
			// CompareOrdinal limits the comparison to what remains of s, so a word cut off at the
			// end, such as "tru", simply does not match.
			if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
			{
				return false;
			}
			pos += word.Length;
			return true;
		}

		static string ParseString(string s, ref int pos)
		{
			Expect(s, ref pos, '"');
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				if (pos >= s.Length)
				{
					throw new FormatException("JSON: unterminated string");
				}
				char c = s[pos++];
				if (c == '"')
				{
					return sb.ToString();
				}
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (pos >= s.Length)
				{
					throw new FormatException("JSON: unterminated string");
				}
				char e = s[pos++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (pos + 4 > s.Length)
						{
							throw new FormatException("JSON: bad \\u escape");
						}
						// Each escape yields one UTF-16 unit, so a surrogate pair written as two
						// escapes is rebuilt by appending both in turn.
						sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						pos += 4;
						break;
					// Any other escaped character is kept as it is, which covers the escaped
					// quote, backslash and slash.
					default: sb.Append(e); break;
				}
			}
		}
	}

	public class JSONArray : JSONNode
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNodeType Tag
		{
			get { return JSONNodeType.Array; }
		}

		/// <summary>
		/// Appends the item; an array has no keys.
		/// </summary>
		public override void Add(string aKey, JSONNode aItem)
		{
			// A null item is stored as the shared JSONNull, so writing never meets a null child.
			m_List.Add(aItem == null ? JSONNull.CreateOrGet() : aItem);
		}

		/// <summary>
		/// In Indent mode each item goes on its own line, one step deeper, and the bracket closes
		/// at the outer indent. For example, [1,2] with indent 0 and step 2 gives "[", "  1,", "
		/// 2", "]" on four lines.
		/// </summary>
		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			aSB.Append('[');
			for (int i = 0; i < m_List.Count; i++)
			{
				if (i > 0)
				{
					aSB.Append(',');
				}
				if (aMode == JSONTextMode.Indent)
				{
					aSB.AppendLine().Append(' ', aIndent + aIndentInc);
				}
				m_List[i].WriteToStringBuilder(aSB, aIndent + aIndentInc, aIndentInc, aMode);
			}
			if (aMode == JSONTextMode.Indent)
			{
				aSB.AppendLine().Append(' ', aIndent);
			}
			aSB.Append(']');
		}
	}

	public class JSONString : JSONNode
	{
		private string m_Data;

		public JSONString(string aData)
		{
			m_Data = aData;
		}

		public override JSONNodeType Tag
		{
			get { return JSONNodeType.String; }
		}

		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			aSB.Append('\"').Append(Escape(m_Data)).Append('\"');
		}
	}

	public class JSONNumber : JSONNode
	{
		private double m_Data;

		public JSONNumber(double aData)
		{
			m_Data = aData;
		}

		public override JSONNodeType Tag
		{
			get { return JSONNodeType.Number; }
		}

		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			// "R" writes text that parses back to the same double, with a dot as separator under
			// the invariant culture; 0.1 comes out as 0.1.
			aSB.Append(m_Data.ToString("R", CultureInfo.InvariantCulture));
		}
	}

	public class JSONBool : JSONNode
	{
		private bool m_Data;

		public JSONBool(bool aData)
		{
			m_Data = aData;
		}

		public override JSONNodeType Tag
		{
			get { return JSONNodeType.Boolean; }
		}

		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			aSB.Append(m_Data ? "true" : "false");
		}
	}

	public class JSONNull : JSONNode
	{
		/// <summary>
		/// Every null that Parse produces and every null array item is this one shared object.
		/// </summary>
		static JSONNull m_StaticInstance = new JSONNull();

		public static JSONNull CreateOrGet()
		{
			return m_StaticInstance;
		}

		public override JSONNodeType Tag
		{
			get { return JSONNodeType.NullValue; }
		}

		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			aSB.Append("null");
		}
	}

	/// <summary>
	/// What JSONObject returns for a key it does not hold: a null-valued node that remembers the
	/// object and key it was read from.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private string m_Key;

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		public override JSONNodeType Tag
		{
			// Tag None, not NullValue, separates a key that was missing from the object from a
			// real null, though both write null.
			get { return JSONNodeType.None; }
		}

		internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
		{
			aSB.Append("null");
		}
	}
}
