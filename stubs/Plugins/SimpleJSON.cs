// Stand-in for the SimpleJSON plug-in (namespace SimpleJSON): JSON nodes (object JSONClass, array JSONArray, value
// JSONData), reading JSON text into them and writing them back as JSON text. Written for this project from the game's
// calls; not SimpleJSON's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// A JSON value. Every value reads as text through Value; a key or index that is not there gives an empty node
	/// (Value "", Count 0, empty AsObject/AsArray) that compares equal to null.
	/// </summary>
	public abstract class JSONNode
	{
		public virtual JSONNode this[string key] { get { return new JSONMissing(); } }
		public virtual JSONNode this[int index] { get { return new JSONMissing(); } }
		public virtual string Value { get { return ""; } }
		public virtual int Count { get { return 0; } }
		public virtual JSONClass AsObject { get { return this as JSONClass; } }
		public virtual JSONArray AsArray { get { return this as JSONArray; } }

		public int AsInt
		{
			get
			{
				int v;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
			}
		}
		public float AsFloat
		{
			get
			{
				float v;
				return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
			}
		}

		/// <summary>JSON text of this node.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}
		internal abstract void Write(StringBuilder sb);

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a is JSONMissing;
			bool bNull = ReferenceEquals(b, null) || b is JSONMissing;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Reads a JSON document (an object or an array at the root). Returns null when the text is not one: empty,
		/// malformed, or anything after the root value.
		/// </summary>
		public static JSONNode Parse(string text)
		{
			if (text == null) return null;
			Reader r = new Reader(text);
			try
			{
				r.SkipSpace();
				if (r.AtEnd || (r.Peek != '{' && r.Peek != '[')) return null;
				JSONNode root = r.ReadValue();
				r.SkipSpace();
				return r.AtEnd ? root : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		// Recursive-descent reader over the text; throws FormatException where the text stops being JSON.
		class Reader
		{
			readonly string s;
			int i;
			public Reader(string text) { s = text; }
			public bool AtEnd { get { return i >= s.Length; } }
			public char Peek { get { return s[i]; } }

			public void SkipSpace()
			{
				while (i < s.Length && (s[i] == ' ' || s[i] == '\t' || s[i] == '\n' || s[i] == '\r')) i++;
			}

			void Expect(char c)
			{
				SkipSpace();
				if (AtEnd || s[i] != c) throw Error("'" + c + "' expected");
				i++;
			}

			FormatException Error(string what) { return new FormatException("JSON: " + what + " at " + i); }

			public JSONNode ReadValue()
			{
				SkipSpace();
				if (AtEnd) throw Error("value expected");
				char c = s[i];
				if (c == '{') return ReadObject();
				if (c == '[') return ReadArray();
				if (c == '"') return new JSONData(ReadString());
				return ReadLiteral();
			}

			JSONClass ReadObject()
			{
				JSONClass obj = new JSONClass();
				Expect('{');
				SkipSpace();
				if (!AtEnd && s[i] == '}') { i++; return obj; }
				while (true)
				{
					SkipSpace();
					if (AtEnd || s[i] != '"') throw Error("key expected");
					string key = ReadString();
					Expect(':');
					obj.Add(key, ReadValue());
					SkipSpace();
					if (AtEnd) throw Error("'}' expected");
					if (s[i] == ',') { i++; continue; }
					if (s[i] == '}') { i++; return obj; }
					throw Error("',' or '}' expected");
				}
			}

			JSONArray ReadArray()
			{
				JSONArray arr = new JSONArray();
				Expect('[');
				SkipSpace();
				if (!AtEnd && s[i] == ']') { i++; return arr; }
				while (true)
				{
					arr.Add(ReadValue());
					SkipSpace();
					if (AtEnd) throw Error("']' expected");
					if (s[i] == ',') { i++; continue; }
					if (s[i] == ']') { i++; return arr; }
					throw Error("',' or ']' expected");
				}
			}

			string ReadString()
			{
				i++; // opening quote
				StringBuilder sb = new StringBuilder();
				while (true)
				{
					if (AtEnd) throw Error("unterminated string");
					char c = s[i++];
					if (c == '"') return sb.ToString();
					if (c != '\\') { sb.Append(c); continue; }
					if (AtEnd) throw Error("unterminated string");
					char e = s[i++];
					switch (e)
					{
						case '"': sb.Append('"'); break;
						case '\\': sb.Append('\\'); break;
						case '/': sb.Append('/'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'u':
							int code;
							if (i + 4 > s.Length || !int.TryParse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
								throw Error("bad \\u escape");
							sb.Append((char)code);
							i += 4;
							break;
						default: throw Error("bad escape");
					}
				}
			}

			// A number, true, false or null: kept as its text.
			JSONNode ReadLiteral()
			{
				int start = i;
				while (i < s.Length && s[i] != ',' && s[i] != '}' && s[i] != ']' && s[i] != ' ' && s[i] != '\t' && s[i] != '\n' && s[i] != '\r') i++;
				string word = s.Substring(start, i - start);
				double number;
				bool isNumber = word.Length > 0 && (word[0] == '-' || char.IsDigit(word[0]))
					&& double.TryParse(word, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out number);
				if (!isNumber && word != "true" && word != "false" && word != "null") throw Error("value expected");
				return new JSONData(word, false);
			}
		}
	}

	/// <summary>A JSON object: members in the order they were added.</summary>
	public class JSONClass : JSONNode
	{
		readonly List<string> keys = new List<string>();
		readonly Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();

		public override JSONNode this[string key]
		{
			get
			{
				JSONNode node;
				return members.TryGetValue(key, out node) ? node : new JSONMissing();
			}
		}
		/// <summary>The value of the member at that position.</summary>
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < keys.Count ? members[keys[index]] : new JSONMissing(); }
		}
		public override int Count { get { return keys.Count; } }
		public IEnumerable<string> Keys { get { return keys; } }

		/// <summary>Adds a member, or replaces the value of the member with that key.</summary>
		public void Add(string key, JSONNode value)
		{
			if (!members.ContainsKey(key)) keys.Add(key);
			members[key] = value;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int k = 0; k < keys.Count; k++)
			{
				if (k > 0) sb.Append(',');
				WriteString(sb, keys[k]);
				sb.Append(':');
				members[keys[k]].Write(sb);
			}
			sb.Append('}');
		}
	}

	/// <summary>A JSON array.</summary>
	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index] : new JSONMissing(); }
		}
		public override int Count { get { return items.Count; } }

		public void Add(JSONNode value) { items.Add(value); }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int k = 0; k < items.Count; k++)
			{
				if (k > 0) sb.Append(',');
				items[k].Write(sb);
			}
			sb.Append(']');
		}
	}

	/// <summary>A string, number, true, false or null, read as its text.</summary>
	public class JSONData : JSONNode
	{
		readonly string text;
		readonly bool quoted;

		public JSONData(string value) : this(value ?? "", true) { }
		public JSONData(int value) : this(value.ToString(CultureInfo.InvariantCulture), false) { }
		public JSONData(float value) : this(value.ToString("R", CultureInfo.InvariantCulture), false) { }
		internal JSONData(string text, bool quoted)
		{
			this.text = text;
			this.quoted = quoted;
		}

		public override string Value { get { return text; } }

		internal override void Write(StringBuilder sb)
		{
			if (quoted) WriteString(sb, text);
			else sb.Append(text);
		}
	}

	// What a key or index that is not there gives: empty, and equal to null.
	class JSONMissing : JSONNode
	{
		public override JSONClass AsObject { get { return new JSONClass(); } }
		public override JSONArray AsArray { get { return new JSONArray(); } }
		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}
}
