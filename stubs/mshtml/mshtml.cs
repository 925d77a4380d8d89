// Stand-in for Internet Explorer's DOM interop library (Microsoft.mshtml), with only the members the
// program calls. A document is parsed and kept by HtmlAgilityPack. Nothing is rendered and no script
// engine runs: parentWindow.execScript keeps the scripts it is handed (Scripts), and carries out only
// the editor page's content functions (editLoad, editWrite, editGet*: see editor/pinEdit.html) on the
// frame they work on. A frame named "pinEdit" in a page is reached late-bound as
// document.pinEdit.document, a document of its own.
using System;
using System.Collections;
using System.Text;
using HtmlAgilityPack;

namespace mshtml
{
	public interface IHTMLWindow2
	{
		object execScript(string code, string language);
	}

	public interface IHTMLStyle
	{
		object backgroundColor { get; set; }
		string backgroundImage { get; set; }
	}

	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		string outerHTML { get; }
		IHTMLStyle style { get; }
		object all { get; }
		object getAttribute(string strAttributeName, int lFlags);
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
	}

	public interface IHTMLImgElement
	{
		string src { get; set; }
		string alt { get; set; }
	}

	public interface IHTMLTxtRange
	{
		string text { get; set; }
		int move(string Unit, int Count);
		int moveStart(string Unit, int Count);
		int moveEnd(string Unit, int Count);
		void select();
		bool findText(string String, int count, int Flags);
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
		void empty();
	}

	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLElementCollection images { get; }
		string title { get; set; }
		IHTMLSelectionObject selection { get; }
		IHTMLWindow2 parentWindow { get; }
		bool execCommand(string cmdID, bool showUI, object value);
		void write(params object[] psarray);
		void close();
	}

	public interface IHTMLDocument3
	{
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface DispHTMLDocument
	{
		IHTMLElement body { get; }
		IHTMLElementCollection images { get; }
		string title { get; set; }
		IHTMLSelectionObject selection { get; }
		IHTMLWindow2 parentWindow { get; }
		bool execCommand(string cmdID, bool showUI, object value);
		IHTMLElement getElementById(string v);
	}

	public interface HTMLDocument : DispHTMLDocument
	{
	}

	public class HTMLDocumentClass : HTMLDocument, IHTMLDocument2, IHTMLDocument3
	{
		internal HtmlDocument doc = new HtmlDocument();
		private StringBuilder written = new StringBuilder();
		private HTMLWindow2Class window;
		private HTMLSelectionObjectClass sel;
		private HTMLWindow2Class frame;
		private bool isEditorFrame;

		public HTMLDocumentClass()
		{
			window = new HTMLWindow2Class(this);
			sel = new HTMLSelectionObjectClass(this);
			close();
		}

		public void write(params object[] psarray)
		{
			foreach (object o in psarray)
				written.Append(o);
		}

		/// <summary>Parses what was written; a page without a body gets one around its content.</summary>
		public void close()
		{
			string html = written.ToString();
			written.Length = 0;
			doc = new HtmlDocument();
			// The editor's frame gives tag names back as they were written, as the editor expects
			// of its marker SPANs; the program's <<TOKEN>> markers are elements the browser does not
			// know, which it keeps empty.
			doc.OptionOutputOriginalCase = isEditorFrame;
			if (isEditorFrame)
				KeepTokensEmpty(html);
			doc.LoadHtml(html);
			if (doc.DocumentNode.SelectSingleNode("//body") == null)
				doc.LoadHtml("<html><head><title></title></head><body>" + html + "</body></html>");
			sel.empty();
			frame = null;
		}

		internal static void KeepTokensEmpty(string html)
		{
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "<<([A-Z0-9_]+)>>"))
				HtmlNode.ElementsFlags[m.Groups[1].Value.ToLower()] = HtmlElementFlag.Empty;
		}

		public IHTMLElement body
		{
			get { return HTMLElementCollectionClass.Wrap(doc.DocumentNode.SelectSingleNode("//body")); }
		}

		public IHTMLElementCollection images
		{
			get { return getElementsByTagName("img"); }
		}

		public string title
		{
			get
			{
				HtmlNode t = doc.DocumentNode.SelectSingleNode("//title");
				return t == null ? "" : System.Net.WebUtility.HtmlDecode(t.InnerText);
			}
			set
			{
				HtmlNode t = doc.DocumentNode.SelectSingleNode("//title");
				if (t != null)
					t.InnerHtml = System.Net.WebUtility.HtmlEncode(value);
			}
		}

		public IHTMLSelectionObject selection
		{
			get { return sel; }
		}

		public IHTMLWindow2 parentWindow
		{
			get { return window; }
		}

		/// <summary>Editing and printing commands need a renderer: none is carried out.</summary>
		public bool execCommand(string cmdID, bool showUI, object value)
		{
			// MSHTML returns true for a command it carries out. Here every command returns false,
			// so a caller that checks the result sees every command as not done.
			return false;
		}

		public IHTMLElement getElementById(string v)
		{
			return HTMLElementCollectionClass.Wrap(doc.GetElementbyId(v));
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			return new HTMLElementCollectionClass(doc.DocumentNode.SelectNodes("//" + v.ToLower()));
		}

		/// <summary>The window of the page's frame named or with the id "pinEdit" (null without one).</summary>
		public object pinEdit
		{
			get
			{
				if (frame == null && doc.DocumentNode.SelectSingleNode("//*[@id='pinEdit' or @name='pinEdit']") != null)
				{
					HTMLDocumentClass ed = new HTMLDocumentClass();
					ed.isEditorFrame = true;
					ed.close();
					frame = ed.window;
				}
				return frame;
			}
		}
	}

	public class HTMLWindow2Class : IHTMLWindow2
	{
		private HTMLDocumentClass owner;
		/// <summary>The scripts handed to execScript, in order; none of them is run.</summary>
		public ArrayList Scripts = new ArrayList();

		internal HTMLWindow2Class(HTMLDocumentClass owner)
		{
			this.owner = owner;
		}

		public HTMLDocumentClass document
		{
			get { return owner; }
		}

		public object execScript(string code, string language)
		{
			Scripts.Add(code);
			HTMLWindow2Class frame = (HTMLWindow2Class)owner.pinEdit;
			HTMLGenericElementClass data = (HTMLGenericElementClass)owner.getElementById("__editData");
			if (frame == null || data == null)
				return null;
			HTMLDocumentClass ed = frame.owner;
			const string load = "editLoad('file://";
			const string get = "document.getElementById('__editData').value = ";
			if (code.StartsWith(load) && code.EndsWith("')"))
			{
				ed.write(System.IO.File.ReadAllText(code.Substring(load.Length, code.Length - load.Length - 2).Replace("\\'", "'")));
				ed.close();
			}
			else if (code == "editWrite(document.getElementById('__editData').value)")
				ed.body.innerHTML = data.value;
			else if (code == get + "editGetBodyHtml()")
				data.value = ed.body.innerHTML;
			else if (code == get + "editGetHtml()" || code == get + "editGetXHtml()")
				data.value = ed.doc.DocumentNode.SelectSingleNode("//html").OuterHtml;
			else if (code == get + "editGetText()")
				data.value = System.Net.WebUtility.HtmlDecode(((HTMLGenericElementClass)ed.body).node.InnerText);
			return null;
		}
	}

	public class HTMLGenericElementClass : IHTMLElement
	{
		internal HtmlNode node;

		internal HTMLGenericElementClass(HtmlNode node)
		{
			this.node = node;
		}

		public string innerHTML
		{
			get { return node.InnerHtml; }
			set
			{
				// Parsed as the element's own document parses (tag case and tokens in the editor's frame).
				HtmlDocument d = new HtmlDocument();
				d.OptionOutputOriginalCase = node.OwnerDocument.OptionOutputOriginalCase;
				if (d.OptionOutputOriginalCase)
					HTMLDocumentClass.KeepTokensEmpty(value);
				d.LoadHtml(value);
				node.RemoveAllChildren();
				node.AppendChildren(d.DocumentNode.ChildNodes);
			}
		}

		public string outerHTML
		{
			get { return node.OuterHtml; }
		}

		public IHTMLStyle style
		{
			get { return new HTMLStyleClass(this); }
		}

		public object all
		{
			get { return new HTMLElementCollectionClass(node.SelectNodes(".//*")); }
		}

		/// <summary>A form field's value (kept in its value attribute).</summary>
		public string value
		{
			get { return Attribute("value"); }
			set { setAttribute("value", value, 0); }
		}

		public object getAttribute(string strAttributeName, int lFlags)
		{
			if (node.Attributes[strAttributeName] == null)
				return null;
			return Attribute(strAttributeName);
		}

		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
		{
			// lFlags is ignored, so the name is matched as HtmlAgilityPack matches it. In MSHTML,
			// flag 1 makes the attribute name case-sensitive.
			node.SetAttributeValue(strAttributeName, System.Net.WebUtility.HtmlEncode(Convert.ToString(AttributeValue)));
		}

		/// <summary>The attribute's text, "" when it is missing.</summary>
		internal string Attribute(string name)
		{
			return System.Net.WebUtility.HtmlDecode(node.GetAttributeValue(name, ""));
		}
	}

	public class HTMLImgClass : HTMLGenericElementClass, IHTMLImgElement
	{
		internal HTMLImgClass(HtmlNode node) : base(node)
		{
		}

		public string src
		{
			get { return Attribute("src"); }
			set { setAttribute("src", value, 0); }
		}

		public string alt
		{
			get { return Attribute("alt"); }
			set { setAttribute("alt", value, 0); }
		}

		public string title
		{
			get { return Attribute("title"); }
			set { setAttribute("title", value, 0); }
		}
	}

	/// <summary>An element's inline style attribute, one CSS property at a time.</summary>
	public class HTMLStyleClass : IHTMLStyle
	{
		private HTMLGenericElementClass element;

		internal HTMLStyleClass(HTMLGenericElementClass element)
		{
			this.element = element;
		}

		public object backgroundColor
		{
			get { return Get("background-color"); }
			set { Set("background-color", Convert.ToString(value)); }
		}

		public string backgroundImage
		{
			get { return Get("background-image"); }
			set { Set("background-image", value); }
		}

		private string Get(string name)
		{
			foreach (string part in element.Attribute("style").Split(';'))
			{
				int colon = part.IndexOf(':');
				if (colon > 0 && part.Substring(0, colon).Trim().ToLower() == name)
					return part.Substring(colon + 1).Trim();
			}
			return "";
		}

		private void Set(string name, string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string part in element.Attribute("style").Split(';'))
			{
				int colon = part.IndexOf(':');
				if (part.Trim().Length > 0 && !(colon > 0 && part.Substring(0, colon).Trim().ToLower() == name))
					sb.Append(part.Trim()).Append("; ");
			}
			if (value != null && value.Length > 0)
				sb.Append(name).Append(": ").Append(value);
			element.setAttribute("style", sb.ToString().TrimEnd(' ', ';'), 0);
		}
	}

	public class HTMLElementCollectionClass : IHTMLElementCollection
	{
		private ArrayList items = new ArrayList();

		internal HTMLElementCollectionClass(HtmlNodeCollection nodes)
		{
			if (nodes != null)
				foreach (HtmlNode n in nodes)
					items.Add(Wrap(n));
		}

		internal static HTMLGenericElementClass Wrap(HtmlNode node)
		{
			if (node == null)
				return null;
			if (node.Name == "img")
				return new HTMLImgClass(node);
			return new HTMLGenericElementClass(node);
		}

		public int length
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class HTMLSelectionObjectClass : IHTMLSelectionObject
	{
		private HTMLDocumentClass owner;
		internal int start;
		internal int end;

		internal HTMLSelectionObjectClass(HTMLDocumentClass owner)
		{
			this.owner = owner;
		}

		public object createRange()
		{
			return new HTMLTxtRangeClass(owner, start, end);
		}

		public void empty()
		{
			start = end = 0;
		}
	}

	/// <summary>A stretch of the body's text, by character offsets over its text nodes.</summary>
	public class HTMLTxtRangeClass : IHTMLTxtRange
	{
		private HTMLDocumentClass owner;
		private int start;
		private int end;

		internal HTMLTxtRangeClass(HTMLDocumentClass owner, int start, int end)
		{
			this.owner = owner;
			this.start = start;
			this.end = end;
		}

		private ArrayList TextNodes()
		{
			ArrayList list = new ArrayList();
			HtmlNodeCollection nodes = owner.doc.DocumentNode.SelectNodes("//body//text()");
			if (nodes != null)
				foreach (HtmlNode n in nodes)
					list.Add(n);
			return list;
		}

		private string BodyText()
		{
			StringBuilder sb = new StringBuilder();
			foreach (HtmlTextNode t in TextNodes())
				sb.Append(t.Text);
			return sb.ToString();
		}

		private int Clamp(int i)
		{
			return Math.Max(0, Math.Min(i, BodyText().Length));
		}

		public string text
		{
			get { return BodyText().Substring(start, end - start); }
			set
			{
				// The new text goes into the text node where the range starts; the rest of the
				// range is cut from the nodes it covers. The range then ends after the new text.
				int offset = 0;
				bool placed = false;
				foreach (HtmlTextNode t in TextNodes())
				{
					int len = t.Text.Length;
					if (!placed && start >= offset && (start < offset + len || (start == end && start == offset + len)))
					{
						t.Text = t.Text.Substring(0, start - offset) + value + t.Text.Substring(Math.Min(end, offset + len) - offset);
						placed = true;
					}
					else if (placed && end > offset)
						t.Text = t.Text.Substring(Math.Min(end, offset + len) - offset);
					offset += len;
				}
				if (!placed)
					owner.doc.DocumentNode.SelectSingleNode("//body").AppendChild(owner.doc.CreateTextNode(value));
				start = end = start + value.Length;
			}
		}

		public int move(string Unit, int Count)
		{
			// Unit is ignored, so Count always counts characters here, in move, moveStart and
			// moveEnd alike. MSHTML also takes units such as "word", "sentence" and "textedit". A
			// call with those units moves by words or sentences there, but by Count characters in
			// this stub.
			int was = start;
			start = end = Clamp(start + Count);
			return start - was;
		}

		public int moveStart(string Unit, int Count)
		{
			int was = start;
			start = Clamp(start + Count);
			end = Math.Max(start, end);
			return start - was;
		}

		public int moveEnd(string Unit, int Count)
		{
			int was = end;
			end = Math.Max(start, Clamp(end + Count));
			return end - was;
		}

		public void select()
		{
			HTMLSelectionObjectClass sel = (HTMLSelectionObjectClass)owner.selection;
			sel.start = start;
			sel.end = end;
		}

		/// <summary>Finds the text from the range's start; flag 2 matches whole words only.</summary>
		public bool findText(string String, int count, int Flags)
		{
			string all = BodyText();
			// The search always runs forward and ignores case: count is ignored, and so is flag 4.
			// In MSHTML a negative count searches backward, and flag 4 makes the match
			// case-sensitive.
			int i = all.IndexOf(String, start, StringComparison.OrdinalIgnoreCase);
			while (i >= 0 && (Flags & 2) != 0 && ((i > 0 && char.IsLetterOrDigit(all[i - 1]))
				|| (i + String.Length < all.Length && char.IsLetterOrDigit(all[i + String.Length]))))
				i = all.IndexOf(String, i + 1, StringComparison.OrdinalIgnoreCase);
			if (i < 0 || String.Length == 0)
				return false;
			start = i;
			end = i + String.Length;
			return true;
		}
	}
}
