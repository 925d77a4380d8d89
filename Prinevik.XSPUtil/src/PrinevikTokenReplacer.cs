/*
 * Expands "{%name%}" tokens in HTML into values taken from a page definition, its parent, site or
 * project, the current date, random choices and a folder of images. replaceTokens walks the
 * markers, resolves nested tokens inside-out, and hands each token name to getReplacement, which
 * dispatches on a case-insensitive prefix. A casing modifier found by getCasing or getCasingEnd is
 * applied by calling getReplacement again with that modifier as a prefix. Keyword lists and the
 * chosen image folder are kept per instance, while one Random is shared by all instances.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Token handling
	/// </summary>
	public class PrinevikTokenReplacer
	{
		public PrinevikTokenReplacer()
		{
		}

		/// <summary>
		/// One generator for every instance, used for random keywords, random text, random links
		/// and random images.
		/// </summary>
		private static Random	random = new Random();

		/// <summary>
		/// Backs RandomImageDirectory. It is the folder the picker dialog opens in, and it is also
		/// set when the first folder is picked.
		/// </summary>
		private string			randomImageDirectory = "";

		/// <summary>
		/// Keyed by WebPageDefinition reference, so a list is reused only when the same definition
		/// object is passed again, as happens during one replaceTokens call with its nested passes.
		/// </summary>
		private Hashtable		cachedKeywords = null;
		/// <summary>
		/// Filled on first use and then returned for every later call, whatever site is passed, so
		/// an instance keeps the keywords of the first site it was asked about;
		/// cachedProjectKeywords behaves the same way.
		/// </summary>
		private ArrayList		cachedSiteKeywords = null;
		private ArrayList		cachedProjectKeywords = null;

		public const string		REPLACE_DURING_IMPORT = "{%";
		public const string		REPLACE_DURING_IMPORT_END = "%}";
		/// <summary>
		/// Escaped markers are not expanded in a pass; at its end they become "{%" and "%}", ready
		/// for a later pass.
		/// </summary>
		private const string	REPLACE_DURING_PUBLISH = "{$";
		private const string	REPLACE_DURING_PUBLISH_END = "$}";

		/// <summary>
		/// An empty value means no folder has been chosen yet; "XXXXX" marks a cancelled picker and
		/// stops getImage from prompting again.
		/// </summary>
		private string			ImageDirectory = "";

		public sealed class ImageAddedEventArgs : EventArgs
		{
			public readonly string			ImagePath;
			public readonly PrinevikDBWebSite	WebSite;

			public ImageAddedEventArgs(string imagePath, PrinevikDBWebSite website)
			{
				this.ImagePath = imagePath;
				this.WebSite = website;
			}
		}

		public delegate void ImageAddedEventHandler(object sender, ImageAddedEventArgs e);
		/// <summary>
		/// Raised for each RANDOMPICTURE hit with the full image path, while the page text itself
		/// receives only the file name.
		/// </summary>
		public event ImageAddedEventHandler	ImageAdded;


		/// <summary>
		/// A snapshot of page fields. The site-level constructor leaves ActualPage null, and
		/// BREADCRUMB and RANDOMLINK read that null as a page that is not in the database.
		/// </summary>
		public class WebPageDefinition
		{
			public readonly PrinevikDBWebSite	WebSite = null;
			public readonly PrinevikDBWebPage	WebPage_Parent = null;
			public readonly string			MetaKeywords = null;
			public readonly string			Title = null;
			public readonly string			SitemapDescription = null;
			public readonly string			FileName = null;
			public readonly string			LinkText = null;
			public readonly PrinevikDBWebPage	ActualPage = null;
			public readonly bool			AllowAdSense = true;

			public WebPageDefinition(PrinevikDBWebPage wp)
			{
				this.WebSite = wp.WebSite;
				this.WebPage_Parent = wp.WebPage_Parent;
				this.MetaKeywords = wp.MetaKeywords;
				this.Title = wp.Title;
				this.SitemapDescription = wp.SitemapDescription;
				this.FileName = wp.getHtmlFileName();
				this.LinkText = wp.getMenuText();
				this.ActualPage = wp;
				this.AllowAdSense = true;
			}

			/// <summary>
			/// For pnum above 1, " Part n" is appended to both Title and LinkText; pnum 3 turns
			/// "Guide" into "Guide Part 3", while pnum 1 or less leaves them unchanged.
			/// </summary>
			public WebPageDefinition(PrinevikDBWebPage wp, int pnum , string filename)
			{
				this.WebSite = wp.WebSite;
				this.WebPage_Parent = wp.WebPage_Parent;
				this.MetaKeywords = wp.MetaKeywords;
				this.Title = wp.Title;
				this.LinkText = wp.getMenuText();
				this.SitemapDescription = wp.SitemapDescription;
				this.FileName = filename;
				this.ActualPage = wp;

				if (pnum > 1)
				{
					this.Title += " Part " + pnum;
					this.LinkText +=  " Part " + pnum;
				}
				this.AllowAdSense = true;
			}

			public WebPageDefinition(PrinevikDBWebSite ws, string title, string filename, string linktext)
			{
				this.WebSite = ws;
				this.WebPage_Parent = null;
				this.MetaKeywords = ws.MetaKeywords;
				this.Title = title;
				this.SitemapDescription = ws.Description;
				this.FileName = filename;
				this.LinkText = linktext;
				this.AllowAdSense = true;
			}
		}

		/// <summary>
		/// Replace all the tokens in the html passed in.
		/// </summary>
		public string replaceTokens(PrinevikDBWebPage wp, string html)
		{
			return this.replaceTokens(new WebPageDefinition(wp), html);
		}

		/// <summary>
		/// Scans for "{%" ... "%}" pairs and substitutes each token. A token whose getReplacement
		/// result is null is kept as written and the scan resumes just after its opening marker.
		/// Any "{$" and "$}" left after the scan become "{%" and "%}", so an escaped token survives
		/// this pass and is filled on a later one.
		/// </summary>
		public string replaceTokens(WebPageDefinition wp, string html)
		{
			// With PowerPackEnabled off, the HTML is returned untouched, escaped markers included.
			if (!PrinevikData.the.PowerPackEnabled)
				return html;

			string result = "";

			int last = 0;
			int REPLACE_LEN = REPLACE_DURING_IMPORT.Length;
			int match = html.IndexOf(REPLACE_DURING_IMPORT, last);

			while (match > -1)
			{
				// Copies the literal text that lies between the previous position and this opening
				// marker.
				result += html.Substring(last, match - last);
				last = match + REPLACE_LEN;

				int match2 = html.IndexOf(REPLACE_DURING_IMPORT_END, last);

				// An opener with no closer ends the scan, and the text after the opener is
				// appended below.
				if (match2 == -1)
				{
					// We have found a match with no end.
					break;
				}
				else
				{
					string token = html.Substring(match + REPLACE_LEN, match2 - match - REPLACE_LEN);

					// An opener inside the token means the first closer belongs to an inner token,
					// so the end is pushed out one closer per inner opener. For
					// "{%UCASE{%TITLE%}%}" the first token is "UCASE{%TITLE", which is widened to
					// "UCASE{%TITLE%}"; after that no further opener is found.
					int found = token.IndexOf(REPLACE_DURING_IMPORT);
					bool nested = false;

					while (found > -1)
					{
						nested = true;
						// REPLACE_LEN doubles as the closer's length because both markers are two
						// characters long.
						int nextEnd = html.IndexOf(REPLACE_DURING_IMPORT_END, match2 + REPLACE_LEN);

						if (nextEnd == -1)
							break;
						
						match2 = nextEnd;

						try
						{
							token = html.Substring(match + REPLACE_LEN, match2 - match - REPLACE_LEN);
						}
						catch (Exception)
						{
							Console.WriteLine("Problem with " + Environment.NewLine + html);
						}

						found = token.IndexOf(REPLACE_DURING_IMPORT, found + REPLACE_LEN);
					}

					// Inner tokens are expanded first, and the expanded text becomes the outer
					// token name, e.g. "UCASE" plus the page title, which is then uppercased.
					if (nested)
						token = replaceTokens(wp, token);

					string replacement = this.getReplacement(token, wp);

					// null means getReplacement knows no such name. Setting last back to the
					// opener makes the unknown token get copied literally, and the search restarts
					// two characters in, so an opener inside it can still match.
					if (replacement == null)
					{
						// This was just a token legend: it stays as written, markers included,
						// and the scan looks again just after its opening marker.
						last = match;
						match = html.IndexOf(REPLACE_DURING_IMPORT, match + REPLACE_LEN);
						continue;
					}
					else
					{
						result += replacement;
					}

					// Skips past the closer, so any inner tokens already used for a nested token
					// are not scanned again.
					last = match2 + REPLACE_LEN;
					match = html.IndexOf(REPLACE_DURING_IMPORT, last);
				}
			}

			if (last < html.Length)
				result += html.Substring(last);

			// Runs after all substitution, so a replacement value that contains "{$" or "$}" is
			// converted as well.
			result = result.Replace(REPLACE_DURING_PUBLISH, REPLACE_DURING_IMPORT);
			result = result.Replace(REPLACE_DURING_PUBLISH_END, REPLACE_DURING_IMPORT_END);

			return result;
		}



		/// <summary>
		/// Reads a modifier at the start of the remaining text. ":U", ":L", ":C" or ":T", and ":S"
		/// map to UCASE, LCASE, TCASE and SCASE and are stripped. ":RS" plus one separator
		/// character is returned as it stands, e.g. ":RS-abc" returns "RS-" and leaves "abc".
		/// Returns null when no modifier is present.
		/// </summary>
		private string getCasing(ref string token)
		{
			string ttemp = token.ToUpper();
			if (ttemp.StartsWith(":U"))
			{
				token = token.Substring(2);
				return "UCASE";
			}
			else if (ttemp.StartsWith(":L"))
			{
				token = token.Substring(2);
				return "LCASE";
			}
			else if (ttemp.StartsWith(":C"))
			{
				token = token.Substring(2);
				return "TCASE";
			}
			else if (ttemp.StartsWith(":T"))
			{
				token = token.Substring(2);
				return "TCASE";
			}
			else if (ttemp.StartsWith(":S"))
			{
				token = token.Substring(2);
				return "SCASE";
			}
			else if (ttemp.StartsWith(":RS"))
			{
				string temp2 = token.Substring(1, 3);
				token = token.Substring(4);
				return temp2;
			}
			else
				return null;
		}

		/// <summary>
		/// Reads the same modifiers at the end of a value token, e.g. "TITLE:U". Failing those,
		/// text after the first ':' that begins with RS is returned as the modifier and cut off, so
		/// "TITLE:RS_" gives "RS_".
		/// </summary>
		private string getCasingEnd(ref string token)
		{
			string ttemp = token.ToUpper();
			if (ttemp.EndsWith(":U"))
			{
				token = token.Substring(0, token.Length - 2);
				return "UCASE";
			}
			else if (ttemp.EndsWith(":L"))
			{
				token = token.Substring(0, token.Length - 2);
				return "LCASE";
			}
			else if (ttemp.EndsWith(":C"))
			{
				token = token.Substring(0, token.Length - 2);
				return "TCASE";
			}
			else if (ttemp.EndsWith(":T"))
			{
				token = token.Substring(0, token.Length - 2);
				return "TCASE";
			}
			else if (ttemp.EndsWith(":S"))
			{
				token = token.Substring(0, token.Length - 2);
				return "SCASE";
			}
			else
			{
				try
				{
					int lastindex = token.IndexOf(":");

					if (lastindex > -1)
					{
						string temp2 = token.Substring(lastindex + 1, token.Length - lastindex - 1);

						if (temp2.ToUpper().StartsWith("RS"))
						{
							token = token.Substring(0, lastindex);
							return temp2;
						}
					}
				}
				catch (Exception)
				{
				}

				return null;
			}
		}

		/// <summary>
		/// Get the replacement value for the token.
		/// </summary>
		/// <returns>The interpreted value or NULL if we did not find the token.</returns>
		private string getReplacement(string token, WebPageDefinition wp)
		{
			string result = null;
			string casing = null;

			string utoken = token.ToUpper();

			if (utoken.StartsWith("RANDOMTEXT"))
			{
				// "RANDOMTEXT:Ured|green" yields "RED" or "GREEN": the modifier comes first, then
				// the choices.
				token = token.Substring(10);
				casing = this.getCasing(ref token);

				result = this.getRandomText(token);
			} 
			else if (utoken.StartsWith("RS"))
			{
				// The first character after RS is the separator that replaces every space, so
				// "RS-hello world" gives "hello-world". Suffixes like ":RS-" reach this branch
				// through the re-entry at the end.
				token = token.Substring(2);
				string sep = token.Substring(0, 1);
				token = token.Substring(1);

				result = token.Replace(" ", sep);
			}
			else if (utoken.StartsWith("UCASE"))
			{
				// In UCASE, LCASE, SCASE, TCASE and their long-name forms, the rest of the token
				// is the text to transform, usually produced by a nested token.
				token = token.Substring(5);
				casing = this.getCasing(ref token);

				result = token.ToUpper();
			} 
			else if (utoken.StartsWith("LCASE"))
			{
				token = token.Substring(5);
				casing = this.getCasing(ref token);
				result = token.ToLower();
			} 
			else if (utoken.StartsWith("SCASE"))
			{
				token = token.Substring(5);
				casing = this.getCasing(ref token);
				result = PrinevikTitleCase.ToSentenceCase(token);
			} 
			else if (utoken.StartsWith("TCASE"))
			{
				token = token.Substring(5);
				casing = this.getCasing(ref token);
				result = PrinevikTitleCase.ToTitleCase(token);
			} 
			else if (utoken.StartsWith("UPPER"))
			{
				token = token.Substring(5);
				casing = this.getCasing(ref token);
				result = token.ToUpper();
			} 
			else if (utoken.StartsWith("LOWER"))
			{
				token = token.Substring(5);
				casing = this.getCasing(ref token);
				result = token.ToLower();
			} 
			else if (utoken.StartsWith("SENTENCE"))
			{
				token = token.Substring(8);
				casing = this.getCasing(ref token);
				result = PrinevikTitleCase.ToSentenceCase(token);
			} 
			else if (utoken.StartsWith("CAPITAL"))
			{
				token = token.Substring(7);
				casing = this.getCasing(ref token);
				result = PrinevikTitleCase.ToTitleCase(token);
			} 
			else if (utoken.StartsWith("PARENTPAGE"))
			{
				token = token.Substring(10);
				casing = this.getCasing(ref token);

				// Resolves the remaining name against the parent page. Without a parent it uses
				// the site's home page, and without either it uses the same page.
				if (wp != null && wp.WebPage_Parent != null)
					result = this.getReplacement(token, new WebPageDefinition(wp.WebPage_Parent));
				else if (wp.WebSite.getHomePage() != null)
					result = this.getReplacement(token, new WebPageDefinition(wp.WebSite.getHomePage()));
				else
					result = this.getReplacement(token, wp);
			} 
			else if (utoken.StartsWith("FILENAME") && !utoken.StartsWith("FILENAME_NO_EXT"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.FileName;
			} 
			else if (utoken.StartsWith("FILENAME_NO_EXT"))
			{
				casing = this.getCasingEnd(ref token);
				// "about.html" gives "about".
				result = System.IO.Path.GetFileNameWithoutExtension(wp.FileName);
			} 
			else if (utoken.StartsWith("TITLE"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.Title;
			} 
			else if (utoken.StartsWith("DESCRIPTION"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.SitemapDescription;
			} 
			else if (utoken.StartsWith("DATE"))
			{
				token = token.Substring(4);
				casing = this.getCasing(ref token);

				// The remainder is a DateTime format string for today's date; with no remainder,
				// "MMM dd yyyy" is used.
				if (token.Length == 0)
					result = DateTime.Today.ToString("MMM dd yyyy");
				else
					result = DateTime.Today.ToString(token);
			} 
			else if (utoken.StartsWith("KEYWORD"))
			{
				// The suffix is stripped before the index is read, so "KEYWORD2:U" leaves "2".
				// Indexes are 1-based, 0 also selects the first, and values past the end clamp: 5
				// with three keywords gives the third. "RANDOM" must be upper case; other
				// non-numbers leave null and the token stays.
				casing = this.getCasingEnd(ref token);
				ArrayList a = this.getKeywords(wp);

				if (a.Count == 0)
				{
					// An empty list gives "", not null, so the token disappears from the output
					// rather than staying as a legend.
					result = "";
				}
				else
				{
					token = token.Substring(7);
					if (token == "RANDOM")
					{
						int i = random.Next(a.Count);
						result = (string)a[i];
					}
					else
					{
						try
						{
							int i = int.Parse(token);

							if (i > 0)		// They would be 1 based..
								i--;
							
							if (i >= a.Count)
								result = (string)a[a.Count - 1];
							else
								result = (string)a[i];
						}
						catch (Exception)
						{
						}
					}
				}
			} 
			else if (utoken.StartsWith("WEBSITEKEYWORD"))
			{
				casing = this.getCasingEnd(ref token);
				ArrayList a = this.getSiteKeywords(wp.WebSite);
				
				if (a.Count == 0)
				{
					result = "";
				}
				else
				{
					// 14 is the length of "WEBSITEKEYWORD", and of "PROJECTKEYWORD" below.
					token = token.Substring(14);
					if (token == "RANDOM")
					{
						int i = random.Next(a.Count);
						result = (string)a[i];
					}
					else
					{
						try
						{
							int i = int.Parse(token);

							if (i > 0)		// They would be 1 based..
								i--;
							
							if (i >= a.Count)
								result = (string)a[a.Count - 1];
							else
								result = (string)a[i];
						}
						catch (Exception)
						{
						}
					}
				}
			} 
			else if (utoken.StartsWith("PROJECTKEYWORD"))
			{
				casing = this.getCasingEnd(ref token);
				ArrayList a = this.getProjectKeywords(wp.WebSite.Project);

				if (a.Count == 0)
				{
					result = "";
				}
				else
				{
					token = token.Substring(14);
					if (token == "RANDOM")
					{
						int i = random.Next(a.Count);
						result = (string)a[i];
					}
					else
					{
						try
						{
							int i = int.Parse(token);

							if (i > 0)		// They would be 1 based..
								i--;
							
							if (i >= a.Count)
								result = (string)a[a.Count - 1];
							else
								result = (string)a[i];
						}
						catch (Exception)
						{
						}
					}
				}
			} 
			else if (utoken.StartsWith("DOMAINNAME"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.WebSite.PublishingDetail.DomainName;
			} 
			else if (utoken.StartsWith("PROJECTDESCRIPTION"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.WebSite.Project.Description;
			} 
			else if (utoken.StartsWith("PROJECTNAME"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.WebSite.Project.Name;
			} 
			else if (utoken.StartsWith("WEBSITEDESCRIPTION"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.WebSite.LinkDescription;
			} 
			else if (utoken.StartsWith("WEBSITETITLE"))
			{
				casing = this.getCasingEnd(ref token);
				result = wp.WebSite.LinkTitle;
			} 
			else if (utoken.StartsWith("BREADCRUMB"))
			{
				casing = this.getCasingEnd(ref token);

				// A null ActualPage comes from the site-level definition, so the breadcrumb is
				// built from its fields.
				if (wp.ActualPage == null)
					result = wp.WebSite.Breadcrumb.build(wp.Title, wp.LinkText,
					wp.FileName, wp.WebPage_Parent);
				else
					result = wp.WebSite.Breadcrumb.build(wp.ActualPage);
			} 
			else if (utoken.StartsWith("RANDOMPICTURE"))
			{
				// 13 is the length of "RANDOMPICTURE". After any modifier, the rest is an optional
				// image folder for getImage.
				if (token.Length == 13)
					token = "";
				else
					token = token.Substring(13);

				casing = this.getCasing(ref token);

				string picturePath = this.getImage(token);
				if (picturePath.Length == 0)
					result = "";
				else
				{
					try
					{
						this.ImageAdded(this, new ImageAddedEventArgs(picturePath, wp.WebSite));
					}
					catch (Exception)
					{
					}

					result = Path.GetFileName(picturePath);
				}
			} 
			else if (utoken.StartsWith("RANDOMLINK-LINKTEXT"))
			{
				if (token.Length == 19)
					token = "";
				else
					token = token.Substring(19);

				casing = this.getCasing(ref token);

				// Returns at once so the modifier is applied inside getRandomFileLink to the link
				// text only, not to the surrounding anchor markup.
				return this.getRandomFileLink(wp, RANDOM_LINK_TYPE.LINKTEXT, casing);
			} 
			else if (utoken.StartsWith("RANDOMLINK-TITLE"))
			{
				if (token.Length == 16)
					token = "";
				else
					token = token.Substring(16);

				casing = this.getCasing(ref token);

				return this.getRandomFileLink(wp, RANDOM_LINK_TYPE.TITLE, casing);
			} 
			else if (utoken.StartsWith("RANDOMLINK-FILENAME"))
			{
				if (token.Length == 19)
					token = "";
				else
					token = token.Substring(19);
				
				casing = this.getCasing(ref token);
				
				return this.getRandomFileLink(wp, RANDOM_LINK_TYPE.FILENAME, casing);
			} 
			
			// Applies the modifier by re-entry: for "TITLE:U" with title "My Page", this calls
			// getReplacement("UCASEMy Page"), which gives "MY PAGE".
			if (casing != null)
				result = this.getReplacement(casing + result, wp);

			return result;
		}

		private enum RANDOM_LINK_TYPE {TITLE, FILENAME, LINKTEXT}

		private string getRandomFileLink(WebPageDefinition wp, RANDOM_LINK_TYPE type, string casing)
		{
			// Works on a copy so that removing the current page leaves the site's own list
			// untouched.
			ArrayList wps = (ArrayList)wp.WebSite.WebPages.Clone();

			if (wps.Count == 0)
				return "<a href=\"./\">HOME</a>";

			PrinevikDBWebPage selected = wp.ActualPage;

			wps.Remove(selected);

			// When the current page is the only page, removal leaves nothing, selected stays the
			// current page, and the link points back to itself.
			if (wps.Count == 1)
				selected = (PrinevikDBWebPage)wps[0];
			else if (wps.Count > 1)
			{
				int i = random.Next(wps.Count);
				selected = (PrinevikDBWebPage)wps[i];
			}

			if (selected == null)
				return "<a href=\"./\">HOME</a>";

			string fileName = selected.getHtmlFileName();

			string linkText = selected.getMenuText();
			// Menu text is the default link text; TITLE and FILENAME swap in the page title or the
			// file name.
			if (type == RANDOM_LINK_TYPE.TITLE)
				linkText = selected.Title;

			if (type == RANDOM_LINK_TYPE.FILENAME)
				linkText = fileName;

			if (casing != null)
				linkText = this.getReplacement(casing + linkText, wp);

			return "<a href=\"" + fileName + "\">" +
				linkText + "</a>";
		}

		private string getRandomText(string token)
		{
			// Choices are split on '|', trimmed, and blank ones dropped; "a| |b" gives "a" or "b",
			// and all-blank input gives "".
			string[] opts = token.Split(new char[]{'|'});

			if (opts.Length == 0)
				return "";

			ArrayList actual = new ArrayList();

			foreach(string s in opts)
				if (s.Trim().Length > 0)
					actual.Add(s.Trim());

			if (actual.Count == 0)
				return "";

			int j = random.Next(actual.Count);

			return (string)actual[j];
		}

		/// <summary>
		/// Get a random image from the directory
		/// </summary>
		private string getImage(string token)
		{
			string picdir = "";
			
			if (token.Length > 0 && Directory.Exists(token))
				picdir = token;
			
			if (picdir.Length == 0 && this.ImageDirectory.Length > 0)
				picdir = this.ImageDirectory;

			if (picdir.Length > 0 && !Directory.Exists(picdir))
				picdir = "";

			if (picdir.Length == 0)
			{
				if (this.ImageDirectory == "XXXXX")
					return "";

				FolderBrowserDialog fbd = new FolderBrowserDialog();
				
				if (this.RandomImageDirectory.Length > 0 && Directory.Exists(
					this.RandomImageDirectory))
				{
					fbd.SelectedPath = this.RandomImageDirectory;
				}
				else
				{
					fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				}
				
				fbd.Description = "Please select the directory for the random images";
				fbd.ShowNewFolderButton = false;
				
				if (fbd.ShowDialog() == DialogResult.OK)
				{
					picdir = fbd.SelectedPath;

					if (this.ImageDirectory.Length == 0)
						this.RandomImageDirectory = this.ImageDirectory = picdir;
				}
				else
				{
					this.ImageDirectory = "XXXXX";
					return "";
				}
			}

			// Only .gif, .jpg and .jpeg files count, with the extension compared
			// case-insensitively; a folder without them gives "".
			string[] fi = Directory.GetFiles(picdir);

			ArrayList whichOnes = new ArrayList();

			foreach(string s in fi)
			{
				string lowE = Path.GetExtension(s).ToLower();

				if (lowE == ".gif" || lowE == ".jpg" || lowE == ".jpeg")
					whichOnes.Add(s);
			}

			if (whichOnes.Count > 0)
			{
				int i = random.Next(whichOnes.Count);
				return (string)whichOnes[i];
			}
			else 
				return "";
		}

		private ArrayList getKeywords(WebPageDefinition wp)
		{
			if (this.cachedKeywords == null)
				this.cachedKeywords = new Hashtable();
			else if (this.cachedKeywords.ContainsKey(wp))
				return (ArrayList)this.cachedKeywords[wp];

			// Splits on commas and on each character of Environment.NewLine, then trims and drops
			// blanks, so "a, b,,c" gives a, b and c.
			string[] splits = wp.MetaKeywords.Split(("," + Environment.NewLine).ToCharArray());

			ArrayList keyWords = new ArrayList();

			if (splits.Length > 0)
			{
				foreach(string s in splits)
					if (s.Trim().Length > 0)
						keyWords.Add(s.Trim());
			}

			this.cachedKeywords[wp] = keyWords;

			return keyWords;
		}

		private ArrayList getSiteKeywords(PrinevikDBWebSite ws)
		{
			if (this.cachedSiteKeywords != null)
				return cachedSiteKeywords;

			string[] splits = ws.MetaKeywords.Split(("," + Environment.NewLine).ToCharArray());

			this.cachedSiteKeywords = new ArrayList();

			if (splits.Length > 0)
			{
				foreach(string s in splits)
					if (s.Trim().Length > 0)
						this.cachedSiteKeywords.Add(s.Trim());
			}

			return this.cachedSiteKeywords;
		}

		private ArrayList getProjectKeywords(PrinevikDBProject p)
		{
			if (this.cachedProjectKeywords != null)
				return this.cachedProjectKeywords;

			string[] splits = p.MetaKeyWords.Split(("," + Environment.NewLine).ToCharArray());

			this.cachedProjectKeywords = new ArrayList();

			if (splits.Length > 0)
			{
				foreach(string s in splits)
					if (s.Trim().Length > 0)
						this.cachedProjectKeywords.Add(s.Trim());
			}

			return this.cachedProjectKeywords;
		}

		/// <summary>
		/// A host can set this before a pick so that the picker dialog opens in that folder.
		/// </summary>
		public string RandomImageDirectory
		{
			get
			{
				return this.randomImageDirectory;
			}
			set
			{
				this.randomImageDirectory = value;
			}
		}
	}
}
