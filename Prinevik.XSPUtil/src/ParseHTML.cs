using System;
using System.Collections;
using System.Text;

namespace HtmlHandlingClasses
{
	// Imported by PrinevikSEOAnalyse; the HTML scanning types live in Prinevik.XSPUtil below.
}

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Walks an HTML string one text character or one whole tag at a time. Parse returns the next
	/// text character, or (char)0 when it has read a tag; the tag's lower-case name (closing tags
	/// as "/a") is then in TagName and its attributes in GetTag().
	/// </summary>
	public sealed class ParseHTML
	{
		private string source = "";
		private int idx = 0;
		private string tagName = "";
		private AttributeList tag = new AttributeList();

		public string Source
		{
			set
			{
				source = value == null ? "" : value;
				idx = 0;
			}
		}

		public string TagName
		{
			get { return tagName; }
		}

		public bool Eof()
		{
			return idx >= source.Length;
		}

		public AttributeList GetTag()
		{
			return tag;
		}

		public char Parse()
		{
			char c = source[idx];
			// A '<' not followed by a name, '/' or '!' is text ("a < b").
			if (c == '<' && idx + 1 < source.Length && (Char.IsLetter(source[idx + 1]) || source[idx + 1] == '/' || source[idx + 1] == '!'))
			{
				readTag();
				return (char)0;
			}
			idx++;
			return c;
		}

		private void readTag()
		{
			tag = new AttributeList();
			if (String.CompareOrdinal(source, idx, "<!--", 0, 4) == 0)
			{
				int end = source.IndexOf("-->", idx + 4);
				idx = end < 0 ? source.Length : end + 3;
				tagName = "!--";
				return;
			}
			idx++;
			int start = idx;
			while (!Eof() && !Char.IsWhiteSpace(source[idx]) && source[idx] != '>' && (source[idx] != '/' || idx == start))
				idx++;
			tagName = source.Substring(start, idx - start).ToLower();
			while (!Eof())
			{
				char c = source[idx];
				if (c == '>')
				{
					idx++;
					return;
				}
				if (Char.IsWhiteSpace(c) || c == '/')
				{
					idx++;
					continue;
				}
				start = idx;
				while (!Eof() && !Char.IsWhiteSpace(source[idx]) && source[idx] != '=' && source[idx] != '>' && source[idx] != '/')
					idx++;
				string name = source.Substring(start, idx - start);
				if (name.Length == 0)
				{
					idx++;
					continue;
				}
				skipWhiteSpace();
				string value = "";
				if (!Eof() && source[idx] == '=')
				{
					idx++;
					skipWhiteSpace();
					value = readValue();
				}
				tag.Add(name, value);
			}
		}

		private void skipWhiteSpace()
		{
			while (!Eof() && Char.IsWhiteSpace(source[idx]))
				idx++;
		}

		private string readValue()
		{
			if (Eof())
				return "";
			char quote = source[idx];
			int start;
			if (quote == '"' || quote == '\'')
			{
				start = ++idx;
				while (!Eof() && source[idx] != quote)
					idx++;
				string quoted = source.Substring(start, idx - start);
				if (!Eof())
					idx++;
				return quoted;
			}
			start = idx;
			while (!Eof() && !Char.IsWhiteSpace(source[idx]) && source[idx] != '>')
				idx++;
			return source.Substring(start, idx - start);
		}
	}

	/// <summary>
	/// The attributes of one tag; the indexer finds one by name, ignoring case, or gives null.
	/// </summary>
	public sealed class AttributeList
	{
		public sealed class Attribute
		{
			public string Name = "";
			public string Value = "";
		}

		private ArrayList list = new ArrayList();

		public void Add(string name, string value)
		{
			Attribute a = new Attribute();
			a.Name = name;
			a.Value = value;
			list.Add(a);
		}

		public Attribute this[string name]
		{
			get
			{
				foreach (Attribute a in list)
					if (String.Compare(a.Name, name, true) == 0)
						return a;
				return null;
			}
		}
	}

	public sealed class HtmlLinkSpec
	{
		public string URL = "";
		public string TEXT = "";
	}

	public sealed class HtmlImageSpec
	{
		public string SRC = "";
		public string ALT = "";
	}

	public sealed class HtmlHeaderSpec
	{
		public string SIZE = "";
		public string TEXT = "";
	}
}
