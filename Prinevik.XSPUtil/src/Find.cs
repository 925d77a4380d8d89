/*
 * Walks an HTML string once with ParseHTML and fills three public lists. Links get the href plus
 * their inner text, images get src and decoded alt, and headers h1–h9 get their level name and
 * text. Link and header text is collected character by character. Runs of whitespace or control
 * characters collapse to one space, and the result is trimmed and HTML-decoded. A null input
 * leaves all lists empty. A parse exception is written to the console, and the lists keep whatever
 * was collected before it.
 */
using System;
using System.Collections;
using System.Web;

using Prinevik.XSPUtil;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Summary description for Find.
	/// </summary>
	public sealed class Find
	{
		public ArrayList Links = new ArrayList ();
		public ArrayList Images = new ArrayList ();
		public ArrayList Headers = new ArrayList ();

		public Find (string html)
		{
			if (html == null)
				return;

			try
			{
				ParseHTML p = new ParseHTML ();
				p.Source = html;

				while (!p.Eof ())
				{
					char character = p.Parse ();

					// A zero character means a tag was read, and GetTag and TagName then describe
					// that tag.
					if (character == 0)
					{
						AttributeList tag = p.GetTag ();

						if (p.TagName == "a" && tag["href"] != null)
						{
							string endTag = "/a";
							HtmlLinkSpec link = new HtmlLinkSpec ();
							link.URL = tag["href"].Value;

							// Reads until the closing tag. Inner tags also come back as zero,
							// which counts as a control character, so any tag other than img turns
							// into one space in the text.
							while (p.TagName != endTag)
							{
								// If the element is never closed, the method returns without
								// adding this link.
								if (p.Eof ())
									return;

								char c = p.Parse ();
								if (c == 0 && p.TagName == "img")
								{
									AttributeList attrs = p.GetTag ();
									HtmlImageSpec image = new HtmlImageSpec ();

									if (attrs["src"] != null)
										image.SRC = attrs["src"].Value;
									if (attrs["alt"] != null)
										image.ALT = HttpUtility.HtmlDecode (attrs["alt"].Value);

									Images.Add (image);
									link.TEXT += "<img src='" + image.SRC + "' alt='" + image.ALT + "'>";
								}
								else if (char.IsControl (c) || char.IsWhiteSpace (c))
								{
									if (!link.TEXT.EndsWith (" "))
										link.TEXT += " ";
								}
								else
									link.TEXT += c;
							}

							link.TEXT = HttpUtility.HtmlDecode (link.TEXT.Trim ());
							Links.Add (link);
						}

						// After the link loop, TagName is "/a", so this check and the header check
						// only match tags found outside a link.
						if (p.TagName == "img")
						{
							HtmlImageSpec image = new HtmlImageSpec ();
							if (tag["src"] != null)
								image.SRC = tag["src"].Value;
							if (tag["alt"] != null)
								image.ALT = HttpUtility.HtmlDecode (tag["alt"].Value);
							Images.Add (image);
						}

						// Matches "h" followed by a digit, so "h2" gives the end tag "/h2", while
						// "hr" and "head" fail the check.
						if (p.TagName.Length == 2 && p.TagName.StartsWith ("h") && Char.IsDigit (p.TagName, 1))
						{
							string endTag = "/" + p.TagName;
							HtmlHeaderSpec header = new HtmlHeaderSpec ();
							header.SIZE = p.TagName;

							while (p.TagName != endTag)
							{
								if (p.Eof ())
									return;

								char c = p.Parse ();

								if (char.IsControl (c) || char.IsWhiteSpace (c))
								{
									if (!header.TEXT.EndsWith (" "))
										header.TEXT += " ";
								}
								else
									header.TEXT += c;
							}

							header.TEXT = HttpUtility.HtmlDecode (header.TEXT.Trim ());
							Headers.Add (header);
						}
					}
				}
			}
			// html not in proper format so can't parse.
			catch (Exception e)
			{
				Console.WriteLine (e.Message);
				Console.WriteLine (e.StackTrace);
			}
		}
	}
}
