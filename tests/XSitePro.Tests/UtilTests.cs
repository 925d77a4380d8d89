/*
 * Tests of the site-building library's jobs: page and site generation, SEO analysis, to-do and
 * overview reports, tab ordering, page import, database upgrade, token expansion and FTP
 * publishing. Most [Fact] methods only pass a static ...Inside method to Run. Run executes it in a
 * child process through ProgramRunner.RunInStartupFolder, with a fresh start-up folder from
 * DataTests.FreshStartupFolder, so Application.StartupPath and PrinevikData.the's folders belong
 * to that test alone. An exception there fails the test. Those scenarios share the sample site
 * built by MakeSite, and AnswerDialogs lets code that opens modal dialogs run unattended. The
 * tab-order and F3 tests work on forms in the test process itself.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Database;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// Part 006's jobs as the main program calls them, each in a start-up folder of its own holding a
	/// fresh copy of the shipped database.
	/// </summary>
	public class UtilTests
	{
		/// <summary>
		/// The body carries what SeoAnalysisInside counts and finds. "Roses" or "roses" occurs four
		/// times, heading included, which is the expected top count. "need" occurs three times and
		/// the ignored-words file must hide it. There is also an h2, an image with alt text and a
		/// link to Pruning.html. ReportsInside later replaces this body to drop the heading.
		/// </summary>
		const string HomeBody = "<h2>Growing roses</h2><p>Roses need sun. Roses need water. Roses need care.</p>"
			+ "<img src='rose.gif' alt='A red rose'><a href='Pruning.html'>Pruning guide</a>";

		/// <summary>
		/// A site with a home page, a sub-page, a category heading, an external menu link, a pop-up
		/// on the home page and a redirect page; contact, privacy and links pages on the menu.
		/// </summary>
		static PrinevikDBWebSite MakeSite()
		{
			// Every entity here gets assignKeyTable before it is saved. Each save is asserted, so
			// a database failure stops the scenario at this point rather than in a later check.
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = "Garden";
			p.NumberOfWebPagesDB = 0;
			p.NumberOfWebSitesDB = 0;
			p.assignKeyTable();
			Assert.True(p.save());
			PrinevikData.the.addProject(p);

			// The contact, privacy and links pages are put on the left menu. GenerateWebsiteInside
			// reads Contact_Us.html, Privacy_Statement.html and Links.html, and the overview lists
			// these pages. DomainName supplies the host in the sitemap's loc entries.
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = "Roses";
			ws.LinkTitle = "Rose Garden";
			p.addWebsite(ws);
			ws.PageLinkLocation_Contact = EnumPageLinkLocation.LEFT_MENU;
			ws.PageLinkLocation_Privacy = EnumPageLinkLocation.LEFT_MENU;
			ws.PageLinkLocation_Links = EnumPageLinkLocation.LEFT_MENU;
			ws.ContactHtml = "<p>Write to the gardener.</p>";
			ws.PublishingDetail.DomainName = "roses.example";

			// Being the home page makes its file index.html. Only the home page gets keywords and
			// a sitemap description; the sub-page has neither, and the to-do reports are expected
			// to mention both needs.
			PrinevikDBWebPage home = NewPage(ws, "Welcome", null, HomeBody);
			home.IsHomePage = true;
			home.ShowOnMenu = true;
			home.MetaKeywords = "roses, garden";
			home.SitemapDescription = "All about roses";
			// The sub-page's parent is the home page. Its file name is never fixed here; the tests
			// always ask getHtmlFileName for it.
			PrinevikDBWebPage sub = NewPage(ws, "Pruning", home, "<p>Cut the stems in spring.</p>");
			sub.ShowOnMenu = true;

			// The category's menu text is expected to appear in the generated home page.
			PrinevikDBNavBarCategory cat = new PrinevikDBNavBarCategory();
			cat.assignKeyTable();
			cat.setDefaults(ws);
			cat.MenuText = "Flower Beds";
			ws.addNavBarCategory(cat);

			// An external menu link; its URL is expected verbatim in the generated home page.
			PrinevikDBNavBarLink link = new PrinevikDBNavBarLink();
			link.assignKeyTable();
			link.setDefaults(ws);
			link.MenuText = "Seed Shop";
			link.URL = "http://seeds.example/shop";
			ws.addNavBarLink(link);

			// A pop-over attached to the home page through its WebPages list. The home page is
			// then expected to refer to PopUp_Offer.html, and TokensInside looks for a one-day
			// cookie time (24*60*60*1000 ms) in the page's script.
			PrinevikDBPopup popup = new PrinevikDBPopup();
			popup.assignKeyTable();
			popup.setDefaults(ws);
			popup.Name = "Offer";
			popup.Html = "<p>Half price bulbs</p>";
			popup.PopupType = EnumPopupType.Pop_Over;
			popup.ShowOnce = EnumShowOnce.Once_per_day;
			ws.addPopup(popup);
			popup.WebPages.Add(home);

			// WebSite is set before assignKeyTable here, unlike the other entities. With an empty
			// UrlRedirect and a target page, Old_Page.html is expected to name the sub-page's file
			// after "URL=". The space in "Old Page" becomes an underscore in the file name.
			PrinevikDBRedirectPage redirect = new PrinevikDBRedirectPage();
			redirect.WebSite = ws;
			redirect.PageName = "Old Page";
			redirect.UrlRedirect = "";
			redirect.BodyHtml = "";
			redirect.WebPage_Target = sub;
			redirect.assignKeyTable();
			ws.addRedirectpage(redirect);

			// Pages, category, link, pop-up and redirect are saved first and the site last.
			foreach (PrinevikDBEntity e in new PrinevikDBEntity[] { home, sub, cat, link, popup, redirect })
				Assert.True(e.save());
			Assert.True(ws.save());
			return ws;
		}

		/// <summary>
		/// Creates a page with the site's defaults and adds it to ws.WebPages; the caller saves it.
		/// </summary>
		static PrinevikDBWebPage NewPage(PrinevikDBWebSite ws, string title, PrinevikDBWebPage parent, string body)
		{
			PrinevikDBWebPage page = new PrinevikDBWebPage();
			page.assignKeyTable();
			page.setDefaults(ws);
			page.Title = title;
			page.WebPage_Parent = parent;
			page.BodyHtml = body;
			ws.addWebpage(page);
			return page;
		}

		/// <summary>
		/// Exact, case-sensitive title match over ws.WebPages. The exception names the title, so a
		/// page that failed to import shows up by name.
		/// </summary>
		static PrinevikDBWebPage Page(PrinevikDBWebSite ws, string title)
		{
			foreach (PrinevikDBWebPage page in ws.WebPages)
				if (page.Title == title)
					return page;
			throw new InvalidOperationException("no page " + title);
		}

		/// <summary>
		/// The assertion message carries the path, so a file that was never generated is named in
		/// the failure.
		/// </summary>
		static string Read(string path)
		{
			Assert.True(File.Exists(path), path + " is missing");
			return File.ReadAllText(path);
		}

		/// <summary>
		/// The child process finds the scenario again by its declaring type's full name and method
		/// name, so a named static method is passed.
		/// </summary>
		static void Run(string name, Action scenario)
		{
			ProgramRunner.RunInStartupFolder(DataTests.FreshStartupFolder(name), scenario);
		}

		/// <summary>Rebuilds the page previews as the page screen (uc_WebPage) does before a report.</summary>
		sealed class PreviewBuilder : PrinevikPreviewBuilderX
		{
			/// <summary>
			/// Each page is written to PreviewFolder under its own HTML file name. The home page
			/// therefore lands in index.html, the file SeoAnalysisInside analyses.
			/// </summary>
			public void callStaticRebuildPreviews(PrinevikDBWebSite ws)
			{
				foreach (PrinevikDBWebPage wp in ws.WebPages)
					PrinevikPageGeneration.generatePage(wp, PrinevikData.the.PreviewFolder + wp.getHtmlFileName(), true, false, false, true);
			}
		}

		[Fact]
		public void GenerateWebsite()
		{
			Run("util-generate", GenerateWebsiteInside);
		}

		static void GenerateWebsiteInside()
		{
			// The image the home body refers to is put in the site's data folder, and the check at
			// the end expects it copied unchanged to the output. outDir ends in "/" because file
			// names are appended to it with +.
			PrinevikDBWebSite ws = MakeSite();
			Directory.CreateDirectory(ws.DataDir);
			File.WriteAllText(ws.DataDir + "rose.gif", "GIF89a");
			string outDir = Path.Combine(Application.StartupPath, "Published") + "/";
			bool cancelled;

			PrinevikPageGeneration.generateWebsitePages(ws, PrinevikData.the.getProjectList(), true, false, 0, 0, false, out cancelled, outDir, false, "Generating");

			Assert.False(cancelled);
			PrinevikDBWebPage home = Page(ws, "Welcome");
			PrinevikDBWebPage sub = Page(ws, "Pruning");
			// Example: IsHomePage gives "index.html", and the sub-page's link, file and sitemap
			// entries are all checked against its getHtmlFileName.
			Assert.Equal("index.html", home.getHtmlFileName());
			string homeHtml = Read(outDir + "index.html");
			Assert.Contains("Roses need sun.", homeHtml);
			// The title is the site's LinkTitle and the page title joined by "&nbsp;-&nbsp;".
			Assert.Contains("<title>Rose Garden&nbsp;-&nbsp;Welcome</title>", homeHtml);
			// Double quotes are turned into single ones so the link matches whichever quote style
			// the generator writes.
			Assert.Contains("href='" + sub.getHtmlFileName() + "'", homeHtml.Replace("\"", "'"));
			Assert.Contains("http://seeds.example/shop", homeHtml);
			Assert.Contains("Flower Beds", homeHtml);
			Assert.Contains("PopUp_Offer.html", homeHtml);
			Assert.Contains("Contact_Us.html", homeHtml);
			Assert.Contains("Cut the stems in spring.", Read(outDir + sub.getHtmlFileName()));
			Assert.Contains("Half price bulbs", Read(outDir + "PopUp_Offer.html"));
			Assert.Contains("URL=" + sub.getHtmlFileName(), Read(outDir + "Old_Page.html"));
			Assert.Contains(sub.getHtmlFileName(), Read(outDir + "Site_Map.html"));
			Assert.Contains(sub.getHtmlFileName(), Read(outDir + "Alphabetical_Site_Map.html"));
			Assert.Contains("Write to the gardener.", Read(outDir + "Contact_Us.html"));
			Read(outDir + "Privacy_Statement.html");
			Read(outDir + "Links.html");
			// The stylesheet and robots file are checked only for a brace and the "User-agent: *"
			// line.
			Assert.Contains("{", Read(outDir + "xsp_styles.css"));
			Assert.Contains("User-agent: *", Read(outDir + "robots.txt"));
			string sitemap = Read(outDir + "GoogleSitemap.xml");
			Assert.Contains("<loc>http://roses.example/" + sub.getHtmlFileName() + "</loc>", sitemap);
			Assert.Contains("<changefreq>monthly</changefreq>", sitemap);
			Assert.Equal("GIF89a", Read(outDir + "rose.gif"));
		}

		[Fact]
		public void SeoAnalysisOfAGeneratedPage()
		{
			Run("util-seo", SeoAnalysisInside);
		}

		static void SeoAnalysisInside()
		{
			PrinevikDBWebSite ws = MakeSite();
			// The ignored-words file gets a comment line and the word "need". The loop below
			// checks that "need" is absent from the top 50 words, though HomeBody holds it three
			// times.
			File.WriteAllText(PrinevikData.the.IgnoredWordsFilePath, "// common words\nneed\n");
			new PreviewBuilder().callStaticRebuildPreviews(ws);

			// The analyser reads the generated preview, so previews are built just before it.
			PrinevikSEOAnalyse anal = new PrinevikSEOAnalyse(PrinevikData.the.PreviewFolder + "index.html");

			Assert.True(anal.WordCount > 10);
			// getTopWords returns DictionaryEntry items whose key is the word and whose value is
			// its count.
			DictionaryEntry top = (DictionaryEntry)anal.getTopWords(1)[0];
			Assert.Equal("roses", top.Key);
			Assert.Equal(4, top.Value);
			foreach (DictionaryEntry de in anal.getTopWords(50))
				Assert.NotEqual("need", de.Key);
			bool linkFound = false;
			// The finder's link, image and header lists come from the same preview file.
			foreach (HtmlLinkSpec link in anal.find.Links)
				linkFound |= link.URL == "Pruning.html" && link.TEXT == "Pruning guide";
			Assert.True(linkFound);
			HtmlImageSpec image = null;
			foreach (HtmlImageSpec i in anal.find.Images)
				if (i.SRC == "rose.gif")
					image = i;
			Assert.Equal("A red rose", image.ALT);
			bool headerFound = false;
			foreach (HtmlHeaderSpec h in anal.find.Headers)
				headerFound |= h.SIZE == "h2" && h.TEXT == "Growing roses";
			Assert.True(headerFound);
		}

		[Fact]
		public void ToDoListsAndOverview()
		{
			Run("util-reports", ReportsInside);
		}

		static void ReportsInside()
		{
			PrinevikDBWebSite ws = MakeSite();
			PreviewBuilder builder = new PreviewBuilder();

			// Both to-do reports are given the preview builder.
			string todo = PrinevikToDo.getTodoHtml(ws, builder);
			Assert.Contains("Welcome", todo);
			Assert.Contains("Pruning", todo);
			Assert.Contains("Needs a description", todo);
			Assert.Contains("Needs keywords", todo);

			// This first by-task report must not complain about a missing header, because the home
			// body still has its h2.
			string byTask = PrinevikToDoByTask.getTodoHtml(ws, builder);
			Assert.Contains("Page Needs A Description", byTask);
			Assert.Contains("Pruning", byTask);
			Assert.DoesNotContain(" header on the page", byTask);
			// A later report sees the page as it is now: without its heading.
			Page(ws, "Welcome").BodyHtml = "<p>Roses need sun.</p>";
			Assert.Contains(" header on the page", PrinevikToDoByTask.getTodoHtml(ws, builder));

			// The overview counts the two content pages, then lists the extra pages the site
			// generates.
			string overview = PrinevikOverview.getOverviewHtml(ws);
			Assert.Contains("Rose Garden", overview);
			Assert.Contains("Welcome", overview);
			Assert.Contains("Pruning", overview);
			Assert.Contains("2 + Site Map, Contact Page, Privacy Statement, Links Pages", overview);

			// The contents and "Return to Top" links lead to anchors of the report.
			foreach (string report in new string[] { todo, byTask, overview })
				foreach (Match m in Regex.Matches(report, "href=\"#([^\"]+)\""))
					Assert.Contains("name=\"" + m.Groups[1].Value + "\"", report);
		}

		[Fact]
		public void TabOrderFollowsTheScheme()
		{
			// Two rows, each with a label at x 8 and a box at x 100, the name row above the town
			// row. They are added in scrambled order, so only position can produce the expected
			// tab order.
			Form form = new Form();
			TextBox name = new TextBox();
			name.SetBounds(100, 8, 100, 20);
			Label nameLabel = new Label();
			nameLabel.SetBounds(8, 11, 80, 16);
			TextBox town = new TextBox();
			town.SetBounds(100, 40, 100, 20);
			Label townLabel = new Label();
			townLabel.SetBounds(8, 43, 80, 16);
			form.Controls.AddRange(new Control[] { town, name, townLabel, nameLabel });

			// AcrossFirst goes row by row, left to right: name label 0, name box 1, town label 2,
			// town box 3.
			new PrinevikTabOrder(form).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
			Assert.Equal(new int[] { 0, 1, 2, 3 }, new int[] { nameLabel.TabIndex, name.TabIndex, townLabel.TabIndex, town.TabIndex });

			// TopDown goes column by column: both labels first (name 0, town 1), then the boxes
			// (name 2, town 3).
			new PrinevikTabOrder(form).SetTabOrder(PrinevikTabOrder.TabScheme.TopDown);
			Assert.Equal(new int[] { 0, 1, 2, 3 }, new int[] { nameLabel.TabIndex, townLabel.TabIndex, name.TabIndex, town.TabIndex });
		}

		[Fact]
		public void ImportPagesFromAFolder()
		{
			Run("util-import", ImportInside);
		}

		static void ImportInside()
		{
			// The import folder holds an HTML page with a title, a meta description, an image in a
			// sub-folder and a script containing "<", plus a plain text file.
			PrinevikDBWebSite ws = MakeSite();
			string dir = Path.Combine(Application.StartupPath, "import");
			Directory.CreateDirectory(Path.Combine(dir, "img"));
			File.WriteAllText(Path.Combine(dir, "img", "tulip.jpg"), "JPEG");
			File.WriteAllText(Path.Combine(dir, "tulips.html"), "<html><head><title>Tulip Care</title>"
				+ "<meta name=\"description\" content=\"How to grow tulips\"></head>"
				+ "<body><p>Plant bulbs in autumn.</p><img src=\"img/tulip.jpg\"><script>var a = 1 < 2;</script></body></html>");
			File.WriteAllText(Path.Combine(dir, "bulb-notes.txt"), "Keep bulbs dry.");
			PrinevikImportPages im = new PrinevikImportPages(ws, dir, null);
			ArrayList failures = new ArrayList();

			// doImport returns the number of pages imported and adds skipped files to the failures
			// list.
			Assert.Equal(2, im.doImport(failures));

			Assert.Empty(failures);
			// The page title comes from <title> and the sitemap description from the meta tag. The
			// image path is cut down to its file name, and the image is copied into the site's
			// data folder. The script text is kept as written.
			PrinevikDBWebPage tulips = Page(ws, "Tulip Care");
			Assert.Contains("Plant bulbs in autumn.", tulips.BodyHtml);
			Assert.Contains("src=\"tulip.jpg\"", tulips.BodyHtml);
			Assert.Contains("<script>var a = 1 < 2;</script>", tulips.BodyHtml);
			Assert.Equal("How to grow tulips", tulips.SitemapDescription);
			Assert.Equal("tulips.html", tulips.getHtmlFileName());
			// The text file's page is titled from its file name, with the hyphen turned into a
			// space.
			Assert.Contains("Keep bulbs dry.", Page(ws, "bulb notes").BodyHtml);
			Assert.Equal("JPEG", File.ReadAllText(ws.DataDir + "tulip.jpg"));

			// A page that exists already is replaced only when the user says so.
			File.WriteAllText(Path.Combine(dir, "tulips.html"), "<p>Other text</p>");
			File.Delete(Path.Combine(dir, "bulb-notes.txt"));
			int count = -1;
			// "cmdNo" answers the "Page Already Exists" question with No. failures was empty after
			// the first import, so afterwards it holds only the skipped file.
			string asked = AnswerDialogs(delegate { count = im.doImport(failures); }, "cmdNo");
			Assert.Contains("Page Already Exists", asked);
			Assert.Equal(0, count);
			Assert.Equal(new object[] { "tulips.html" }, failures.ToArray());
			Assert.Contains("Plant bulbs in autumn.", tulips.BodyHtml);
		}

		[Fact]
		public void DatabaseUpdate()
		{
			Run("util-dbupdate", DatabaseUpdateInside);
		}

		static void DatabaseUpdateInside()
		{
			// Two columns are dropped and the version is set back to 27 to make the database look
			// older.
			PrinevikServerSql.the.executeNonQuery("ALTER TABLE WebSite DROP COLUMN BottomScript");
			PrinevikServerSql.the.executeNonQuery("ALTER TABLE Settings DROP COLUMN SpellCheckerLanguage");
			PrinevikData.the.DatabaseVersion = 27;

			// Upgrading from 27 is expected to reach version 31 and restore both columns.
			// SpellCheckerLanguage comes back as 3. COUNT of a column skips NULLs, so 0 means
			// BottomScript exists with no values.
			Assert.True(PrinevikUpDateDatabase.DoUpdates(Application.ExecutablePath));

			Assert.Equal(31, PrinevikData.the.DatabaseVersion);
			Assert.Equal(3, PrinevikServerSql.the.selectInt("SELECT SpellCheckerLanguage FROM Settings"));
			Assert.Equal(0, PrinevikServerSql.the.selectInt("SELECT COUNT(BottomScript) FROM WebSite"));

			// With a version above 31, DoUpdates is expected to return false.
			PrinevikData.the.DatabaseVersion = 32;
			Assert.False(PrinevikUpDateDatabase.DoUpdates(Application.ExecutablePath));
		}

		[Fact]
		public void TokensPopupScriptAndTitleCaseInAGeneratedPage()
		{
			Run("util-tokens", TokensInside);
		}

		static void TokensInside()
		{
			PrinevikDBWebSite ws = MakeSite();
			PrinevikDBWebPage home = Page(ws, "Welcome");
			// Each bracket pairs, in order, with the expected text at the second check. For
			// example, {%TCASE…%} becomes "The Care of a Rose You Can't Kill" and {%RS-big red
			// car%} becomes "big-red-car". An unknown token stays as it is.
			home.BodyHtml = "[{%NOSUCH%}] [{%TITLE%}] [{%UCASE{%TITLE%}%}] [{%TCASEthe care of a rose you can't kill%}] [{%RS-big red car%}] [{$TITLE$}] [{%UCASE{%TITLE%}]";
			string path = PrinevikData.the.PreviewFolder + "index.html";

			PrinevikPageGeneration.generatePage(home, path, false, true, false, false);
			// Without the power pack (a full licence) tokens are left as they are.
			Assert.Contains("[{%TITLE%}]", Read(path));

			// A full licence would turn the power pack on: the test sets the flag the licence check sets.
			PrinevikData.the.PowerPackEnabled = true;
			PrinevikPageGeneration.generatePage(home, path, false, true, false, false);
			string html = Read(path);
			Assert.Contains("[{%NOSUCH%}] [Welcome] [WELCOME] [The Care of a Rose You Can't Kill] [big-red-car] [{%TITLE%}] [TITLE]", html);
			Assert.Contains("d.setTime(new Date(d.getTime() + 24*60*60*1000));", html);
			// The pop-over's cookie-check function name embeds the pop-up's KeyTable.
			Assert.Contains("popin" + ((PrinevikDBPopup)ws.Popups[0]).KeyTable + "_CookieCheck", html);

			// a pop-in's body goes into its script's one-line string, whatever its line ends
			PrinevikDBPopup popup = (PrinevikDBPopup)ws.Popups[0];
			popup.PopupType = EnumPopupType.Pop_In;
			popup.Html = "<p>Half price</p>\r\n<p>bulbs</p>";
			PrinevikPageGeneration.generatePage(home, path, false, true, false, false);
			// The pop-in script file is PopIn_<KeyTable>.js in the preview folder. The body's CRLF
			// must not leave any \r in it.
			string popIn = Read(PrinevikData.the.PreviewFolder + "PopIn_" + popup.KeyTable + ".js");
			Assert.Contains("<p>bulbs</p>", popIn);
			Assert.DoesNotContain("\r", popIn);
		}

		/// <summary>
		/// Runs the action, closing each message box it shows (their captions and texts are returned)
		/// and clicking the named button of any other dialog.
		/// </summary>
		static string AnswerDialogs(ThreadStart action, string button)
		{
			// The WinForms timer ticks on this thread's message loop, which the action's modal
			// dialog keeps running. This lets the tick close or answer that dialog while action()
			// is still blocked.
			StringBuilder seen = new StringBuilder();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// Open forms are copied first because closing a form changes Application.OpenForms
				// during the loop.
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					// With button null, only message boxes are handled.
					FieldInfo answer = button == null ? null : f.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
					if (f.GetType().Name == "MessageBoxForm")
					{
						seen.Append(f.Text).Append(": ").Append(text == null ? "" : text.GetValue(f)).Append("\n");
						f.Close();
					}
					else if (answer != null && f.Visible)
					{
						seen.Append(f.Text).Append("\n");
						((Button)answer.GetValue(f)).PerformClick();
					}
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return seen.ToString();
		}

		/// <summary>Starts Debian's pyftpdlib FTP server for user "u" (password "pw") on the folder.</summary>
		internal static Process StartFtpServer(string root, out int port)
		{
			// Listening on port 0 gets a free port from the system. The listener is released so
			// the Python server can bind that port.
			TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
			free.Start();
			port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string script = "import sys\nfrom pyftpdlib.authorizers import DummyAuthorizer\nfrom pyftpdlib.handlers import FTPHandler\n"
				+ "from pyftpdlib.servers import FTPServer\na = DummyAuthorizer()\na.add_user('u', 'pw', sys.argv[2], perm='elradfmwMT')\n"
				+ "FTPHandler.authorizer = a\nFTPServer(('127.0.0.1', int(sys.argv[1])), FTPHandler).serve_forever()\n";
			// The script goes in the parent of root, outside the folder the server exposes.
			string scriptPath = Path.Combine(root, "..", "ftpserver.py");
			File.WriteAllText(scriptPath, script);
			string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
			ProcessStartInfo psi = new ProcessStartInfo(python, "\"" + scriptPath + "\" " + port + " \"" + root + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardError = true;
			Process server = Process.Start(psi);
			// Polls up to 100 times, 100 ms apart (about ten seconds), until a connection
			// succeeds. If none does, the server is killed and its error output is thrown.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return server;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			server.Kill();
			throw new InvalidOperationException("FTP server did not start: " + server.StandardError.ReadToEnd());
		}

		[Fact]
		public void PublishByFtp()
		{
			Run("util-ftp", PublishByFtpInside);
		}

		static void PublishByFtpInside()
		{
			string root = Path.Combine(Application.StartupPath, "ftproot");
			Directory.CreateDirectory(root);
			int port;
			Process server = StartFtpServer(root, out port);
			try
			{
				string host = "127.0.0.1:" + port;
				bool ok = false;
				// With its last argument true, testFtpLogin reports in a message box, which
				// AnswerDialogs closes and returns. A wrong password is expected to show the FTP
				// reply code 530.
				string shown = AnswerDialogs(delegate { ok = PrinevikFtpUpload.testFtpLogin(host, "u", "pw", true); }, null);
				Assert.True(ok);
				Assert.Contains("FTP Connection Success", shown);
				shown = AnswerDialogs(delegate { ok = PrinevikFtpUpload.testFtpLogin(host, "u", "wrong", true); }, null);
				Assert.False(ok);
				Assert.Contains("FTP Connection Error", shown);
				Assert.Contains("530", shown);

				PrinevikDBWebSite ws = MakeSite();
				ws.PublishingDetail.FtpServer = host;
				ws.PublishingDetail.FtpUsername = "u";
				ws.PublishingDetail.FtpPassword = "pw";
				ws.PublishingDetail.FtpDirectory = "www";
				bool cancelled;
				PrinevikPageGeneration.generateWebsitePages(ws, PrinevikData.the.getProjectList(), true, true, 0, 0, true, out cancelled, "Saving");
				// local lists the files that generation left in the site's output folder.
				string[] local = Directory.GetFiles(ws.OutputDir);

				// The first upload must copy every file unchanged into root/www, plus an
				// XSitePro.crc file.
				PrinevikFtpUpload.uploadWebSite(ws, true);
				foreach (string f in local)
					Assert.Equal(File.ReadAllText(f), File.ReadAllText(Path.Combine(root, "www", Path.GetFileName(f))));
				Assert.True(File.Exists(Path.Combine(root, "www", "XSitePro.crc")));

				// The second upload has nothing new. Then index.html changes, and the third upload
				// must carry that change.
				PrinevikFtpUpload.uploadWebSite(ws, true);
				File.AppendAllText(ws.OutputDir + "index.html", "<!-- changed -->");
				PrinevikFtpUpload.uploadWebSite(ws, true);
				Assert.EndsWith("<!-- changed -->", File.ReadAllText(Path.Combine(root, "www", "index.html")));

				ArrayList results = PrinevikDBPublishingResult.retrieve("KeyWebSite = " + ws.KeyTable);
				// Each upload stores a publishing result whose FTP log shows the password masked.
				// The counts are sorted so the check does not depend on retrieval order.
				Assert.Equal(3, results.Count);
				int[] uploaded = new int[3];
				for (int i = 0; i < 3; i++)
				{
					PrinevikDBPublishingResult r = (PrinevikDBPublishingResult)results[i];
					Assert.True(r.Success);
					Assert.Contains("PASS ********", r.FtpLog);
					uploaded[i] = r.FilesUploaded;
				}
				// Nothing the second time; the changed page and the list the third; every file and the list first.
				Array.Sort(uploaded);
				Assert.Equal(new int[] { 0, 2, local.Length + 1 }, uploaded);
			}
			finally
			{
				// The server runs outside this process, so it is killed whether the scenario
				// passes or fails.
				server.Kill();
			}
		}

		[Fact]
		public void F3FindsTheNextMatchAndWrapsRound()
		{
			// In "rose red rose" the matches start at 0 and 9. A third search wraps back to 0.
			// txtFind is a non-public field, so it is reached by reflection.
			RichTextBox box = new RichTextBox();
			box.Text = "rose red rose";
			frmFind frm = new frmFind();
			frm.TheTextBox = box;
			((TextBox)typeof(frmFind).GetField("txtFind", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Text = "rose";
			frm.doF3Search();
			Assert.Equal(0, box.SelectionStart);
			Assert.Equal(4, box.SelectionLength);
			frm.doF3Search();
			Assert.Equal(9, box.SelectionStart);
			frm.doF3Search();
			Assert.Equal(0, box.SelectionStart);
		}
	}
}
