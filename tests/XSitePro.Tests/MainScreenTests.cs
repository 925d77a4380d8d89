using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Prinevik.XSitePro;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// The main program's screens behind the licence check: uc_ProjectTree and uc_Website on a
	/// host form standing in for frmMain, in a start-up folder of their own, the dialogs filled as
	/// a user fills them.
	/// </summary>
	public class MainScreenTests
	{
		/// <summary>Stands in for frmMain: shows the website designer when a view asks for it.</summary>
		internal sealed class Host : Form, PrinevikMainForm
		{
			public uc_ProjectTree Tree;
			public uc_Website Site;

			public Host()
			{
				Size = new System.Drawing.Size(1000, 700);
				PrinevikData.the.TheMainForm = this;
				Show();
			}

			public uc_ProjectTree ShowTree()
			{
				Tree = new uc_ProjectTree();
				Tree.Dock = DockStyle.Fill;
				Controls.Add(Tree);
				Application.DoEvents();
				return Tree;
			}

			public bool closeCurrent() { return true; }
			public bool closeCurrent(bool askToSave) { return true; }
			public void showProject(PrinevikDBProject proj) { }
			public void showWebsite(PrinevikDBWebSite ws)
			{
				if (Site == null)
				{
					Site = new uc_Website();
					Site.Dock = DockStyle.Fill;
					Controls.Add(Site);
					Site.BringToFront();
				}
				Site.setWebSite(ws);
				Application.DoEvents();
			}
			public void justPurchased() { }
			public void ShowHelp(string topicID) { }
			public void setStatusBar(PrinevikDBProject p) { }
			public void setStatusBar(PrinevikDBWebSite ws) { }
			public void setStatusBarBlank() { }
			public void ShowPreview(string url) { }
			public void ExportWebSite(PrinevikDBWebSite ws) { }
		}

		/// <summary>
		/// Runs an action that opens modal dialogs, answering each dialog that opens with the next
		/// step (which clicks its OK, or what the user would click). A step's failure fails the test.
		/// </summary>
		internal static void Answer(Action action, params Action<Form>[] steps)
		{
			Queue queue = new Queue(steps);
			ArrayList seen = new ArrayList();
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Modal || seen.Contains(f) || !f.Visible)
						continue;
					seen.Add(f);
					Console.Error.WriteLine("DIALOG " + f.GetType().Name + " " + Text(f));
					if (queue.Count == 0)
					{
						failure = failure ?? new Exception("Unexpected dialog: " + f.Text + " " + Text(f));
						f.DialogResult = DialogResult.Cancel;
						return;
					}
					Action<Form> step = (Action<Form>)queue.Dequeue();
					// run after this tick: a step that opens the next dialog must not block the timer
					f.BeginInvoke((MethodInvoker)delegate
					{
						try { step(f); }
						catch (Exception ex)
						{
							failure = failure ?? new Exception("In dialog " + f.Text + ": " + ex, ex);
							f.DialogResult = DialogResult.Cancel;
						}
					});
					return;
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			if (failure != null) throw failure;
			Assert.True(queue.Count == 0, queue.Count + " dialog(s) did not open");
		}

		/// <summary>All the texts a dialog shows (for a message box: its message).</summary>
		static string Text(Control c)
		{
			string s = c.Text + "|";
			FieldInfo message = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			if (message != null) s += message.GetValue(c) + "|";
			foreach (Control child in c.Controls) s += Text(child);
			return s;
		}

		internal static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		internal static void Call(object o, string method, params object[] args)
		{
			foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (m.Name == method && m.GetParameters().Length == args.Length)
				{
					m.Invoke(o, args);
					return;
				}
			throw new MissingMethodException(method);
		}

		/// <summary>Types into the dialog's text control and clicks its button.</summary>
		internal static Action<Form> Type(string field, string text, string button)
		{
			return delegate(Form f) { Field<Control>(f, field).Text = text; Field<Button>(f, button).PerformClick(); };
		}

		internal static Action<Form> Click(string button)
		{
			return delegate(Form f) { Field<Button>(f, button).PerformClick(); };
		}

		/// <summary>Answers a message box (Yes, OK ...), checking its message.</summary>
		internal static Action<Form> Message(string contains, DialogResult answer)
		{
			return delegate(Form f) { Assert.Contains(contains, Text(f)); f.DialogResult = answer; };
		}

		/// <summary>A start-up folder with a fresh database, the shipped site templates and the HTML editor's page.</summary>
		public static string Folder(string name)
		{
			string dir = DataTests.FreshStartupFolder(name);
			CopyDir(Path.Combine(ProgramRunner.TestFolder, "Data", "Templates"), Path.Combine(dir, "Data", "Templates"));
			CopyDir(Path.Combine(ProgramRunner.TestFolder, "editor"), Path.Combine(dir, "editor"));
			return dir;
		}

		static void CopyDir(string from, string to)
		{
			if (!Directory.Exists(from)) return;
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
		}

		static PrinevikDBProject Project(string name)
		{
			foreach (PrinevikDBProject p in PrinevikData.the.getProjectList())
				if (p.Name == name) return p;
			return null;
		}

		[Fact]
		public void ProjectTreeAddsRenamesMovesCopiesAndDeletes()
		{
			ProgramRunner.RunInStartupFolder(Folder("tree"), ProjectTreeInside);
		}

		static void ProjectTreeInside()
		{
			Host host = new Host();
			uc_ProjectTree tree = host.ShowTree();
			Answer(tree.AddProject, Type("textBox1", "Alpha", "cmdOk"));
			Answer(tree.AddProject, Type("textBox1", "Beta", "cmdOk"));
			PrinevikDBProject alpha = Project("Alpha"), beta = Project("Beta");
			tree.updateTree(alpha);
			Answer(tree.AddWebSite, Click("cmdBlank"), Type("textBox1", "Blank Site", "cmdOk"));
			Assert.Same(alpha.WebSites[0], host.Site.WebSite);
			// one site from each kind of template: the kind's button, the template, the name
			string[] kinds = { "cmdSales_Click", "cmdSalesWithHeader_Click", "cmdAffiliate_Click", "button1_Click" };
			for (int i = 0; i < kinds.Length; i++)
			{
				tree.updateTree(alpha);
				string kind = kinds[i];
				Answer(tree.AddWebSite, delegate(Form f) { Call(f, kind, null, EventArgs.Empty); },
					Click("cmdOk"), Type("textBox1", "From template " + i, "cmdOk"), Message("Import Successful", DialogResult.OK));
				Assert.True(host.Site.WebSite.WebPages.Count > 0, kind);
				Assert.Equal("From template " + i, host.Site.WebSite.Name);
			}
			Assert.Equal(5, alpha.WebSites.Count);

			PrinevikDBWebSite ws = host.Site.WebSite;
			tree.updateTree(ws);
			Answer(delegate { Call(tree, "cmdRename_Click", null, EventArgs.Empty); }, Type("textBox1", "Renamed", "cmdOk"));
			Assert.Equal("Renamed", ws.Name);
			Field<TextBox>(tree, "txtWebSiteNotes").Text = "my notes";
			Call(tree, "txtWebSiteNotes_Leave", null, EventArgs.Empty);
			Assert.Equal("my notes", ws.Notes);
			Assert.False(ws.needsSaving());

			// move to the only other project, copy under a new name, delete the copy
			Answer(delegate { tree.MoveWebsite(ws); }, Click("cmdOk"));
			Assert.Same(beta, ws.Project);
			Assert.True(beta.WebSites.Contains(ws));
			tree.updateTree(ws);
			Answer(delegate { Call(tree, "cmdCopyWebsite_Click", null, EventArgs.Empty); },
				delegate(Form f) { Field<ListBox>(f, "lstProjects").SelectedItem = beta; Type("txtNewName", "Copied", "cmdOk")(f); },
				Message("Successfully copied Renamed to Copied in Beta", DialogResult.OK));
			PrinevikDBWebSite copy = (PrinevikDBWebSite)beta.WebSites[1];
			Assert.Equal("Copied", copy.Name);
			Assert.Equal(ws.WebPages.Count, copy.WebPages.Count);
			tree.updateTree(copy);
			Answer(delegate { Call(tree, "cmdDelete_Click", null, EventArgs.Empty); }, Message("delete the website Copied", DialogResult.Yes));
			Assert.False(beta.WebSites.Contains(copy));

			// export to .xse and import it back into Alpha
			string file = Path.Combine(PrinevikData.the.StartupFolder, "site.xse");
			Answer(delegate { PrinevikImportExport.ExportWebsite(file, ws); },
				Message("Publishing", DialogResult.No), Message("successfuly exported", DialogResult.OK));
			tree.updateTree(alpha);
			Answer(tree.ImportWebSite, FileDialog(file), Message("Import Successful", DialogResult.OK));
			PrinevikDBWebSite back = (PrinevikDBWebSite)alpha.WebSites[alpha.WebSites.Count - 1];
			Assert.Equal("Renamed", back.Name);
			Assert.Equal(ws.WebPages.Count, back.WebPages.Count);
		}

		/// <summary>A project with one site, shown in the website designer.</summary>
		internal static uc_Website OpenSite(Host host, string name)
		{
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = "Project";
			p.NumberOfWebPagesDB = 0;
			p.NumberOfWebSitesDB = 0;
			p.assignKeyTable();
			p.save();
			PrinevikData.the.addProject(p);
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = name;
			p.addWebsite(ws);
			ws.save();
			host.showWebsite(ws);
			return host.Site;
		}

		static PrinevikINavBarItem Item(PrinevikDBWebSite ws, string text)
		{
			foreach (PrinevikINavBarItem i in ws.NavBarItems)
				if (i.getMenuText() == text || (i is PrinevikDBNavBarCategory && ((PrinevikDBNavBarCategory)i).MenuText == text)) return i;
			return null;
		}

		/// <summary>Picks an entry of the page-adding strip's menu (as the Add button's drop-down does).</summary>
		static void AddFromMenu(uc_Website site, int entry, params Action<Form>[] steps)
		{
			ContextMenu menu = Field<ContextMenu>(Field<object>(site, "uc_PageAdding1"), "ctxTemplatePages");
			Answer(delegate { menu.MenuItems[entry].PerformClick(); }, steps);
		}

		/// <summary>The row the page list shows for a page.</summary>
		static ListViewItem Row(ListView list, PrinevikINavBarItem page)
		{
			foreach (ListViewItem row in list.Items)
				if (row.Tag == page) return row;
			return null;
		}

		[Fact]
		public void WebsiteDesignerEditsPagesAndSavesTheSite()
		{
			ProgramRunner.RunInStartupFolder(Folder("designer"), DesignerInside);
		}

		static void DesignerInside()
		{
			Host host = new Host();
			uc_Website site = OpenSite(host, "Shop");
			PrinevikDBWebSite ws = site.WebSite;
			Field<TextBox>(site, "txtWebsiteLinkTitle").Text = "Widgets for all";
			Call(site, "dataChanged", null, EventArgs.Empty);
			Assert.Equal("Widgets for all", ws.LinkTitle);
			// the WEB PAGES tab
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			Application.DoEvents();

			AddFromMenu(site, 0, Type("textBox1", "Home", "cmdOk"));
			AddFromMenu(site, 1, delegate(Form f) { Field<TextBox>(f, "txtProductName").Text = "Blue Widget"; Type("txtPageName", "Widget", "cmdOk")(f); });
			AddFromMenu(site, 2, delegate(Form f) { Field<TextBox>(f, "txtTitle").Text = "Choosing"; Type("txtPageName", "Guide", "cmdOk")(f); });
			AddFromMenu(site, 4, Type("textBox1", "More", "cmdOk"));
			AddFromMenu(site, 5, Type("textBox1", "Elsewhere", "cmdOk"));
			PrinevikDBWebPage home = (PrinevikDBWebPage)Item(ws, "Home"), widget = (PrinevikDBWebPage)Item(ws, "Widget"), guide = (PrinevikDBWebPage)Item(ws, "Guide");
			Assert.Contains("Blue Widget", widget.BodyHtml);
			Assert.Contains("Choosing", guide.BodyHtml);
			Assert.IsType<PrinevikDBNavBarCategory>(Item(ws, "More"));
			Assert.IsType<PrinevikDBNavBarLink>(Item(ws, "Elsewhere"));
			site.updateWebPageListX(home, true);
			Answer(delegate { Call(site, "ctxAddBlank_Click", null, EventArgs.Empty); }, Type("textBox1", "Sub", "cmdOk"));
			Assert.Same(home, Item(ws, "Sub").WebPage_Parent);
			// the page list shows a row under its columns for each page, a sub-page's row indented under its page
			ListView list = Field<ListView>(site, "lstWebPages");
			ListViewItem homeRow = Row(list, home), subRow = Row(list, Item(ws, "Sub"));
			Assert.Equal(homeRow.Bounds.Bottom, subRow.Bounds.Top);
			Assert.Equal(list.Columns[0].Width, homeRow.SubItems[1].Bounds.Left);
			Assert.True(subRow.GetBounds(ItemBoundsPortion.Label).Left > homeRow.GetBounds(ItemBoundsPortion.Label).Left);

			// up, make and unmake a sub-page, settings from the context menu
			site.updateWebPageListX(guide, true);
			int at = ws.NavBarItems.IndexOf(guide);
			Call(site, "cmdPageUp_Click", null, EventArgs.Empty);
			Assert.Equal(at - 1, ws.NavBarItems.IndexOf(guide));
			Call(site, "cmdMakeSubpage_Click", null, EventArgs.Empty);
			Assert.NotNull(guide.WebPage_Parent);
			Call(site, "cmdUnMakeSubpage_Click", null, EventArgs.Empty);
			Assert.Null(guide.WebPage_Parent);
			bool finished = guide.Finished, onMenu = guide.ShowOnMenu;
			Call(site, "ctxPublish_Click", null, EventArgs.Empty);
			Call(site, "ctxIncOnNavBar_Click", null, EventArgs.Empty);
			Assert.Equal(!finished, guide.Finished);
			Assert.Equal(!onMenu, guide.ShowOnMenu);

			// the multi-page wizard: a typed list, then one imported from a file, as sub-pages of Home
			site.updateWebPageListX(home, true);
			AddFromMenu(site, 7, delegate(Form f)
			{
				Field<TextBox>(f, "txtKeywords").Text = "red widget\r\nblue widget";
				Field<CheckBox>(f, "chkSubPages").Checked = true;
				Click("cmdOk")(f);
			});
			Assert.Same(home, Item(ws, "red widget").WebPage_Parent);
			Assert.Contains("blue widget", ((PrinevikDBWebPage)Item(ws, "blue widget")).BodyHtml);
			string keywords = Path.Combine(Application.StartupPath, "keywords.csv");
			File.WriteAllText(keywords, "green widget,\"yellow widget\"\r\n");
			site.updateWebPageListX(home, true);
			AddFromMenu(site, 7, delegate(Form f) { Click("cmdImport")(f); Click("cmdOk")(f); },
				delegate(Form f) { Click("cmdCSV")(f); Click("cmdOK")(f); },
				FileDialog(keywords));
			Assert.NotNull(Item(ws, "green widget"));
			Assert.NotNull(Item(ws, "yellow widget"));

			// the page editor: title and body; Save writes the site
			site.updateWebPageListX(widget, true);
			object editor = Field<object>(site, "uc_WebPage1");
			Field<TextBox>(editor, "txtPageTitle").Text = "Widget Page";
			Call(editor, "txtPageTitle_Leave", null, EventArgs.Empty);
			Field<TabControl>(editor, "tabControl1").SelectedIndex = 2;
			RichTextBox source = Field<RichTextBox>(editor, "txtHtml");
			source.Focus();
			Application.DoEvents();
			source.Text = "<p>Hand made widgets</p>";
			site.Save(false);
			Assert.Equal("Widget Page", widget.Title);
			string file = ws.OutputDir + widget.getHtmlFileName();
			Assert.Contains("Hand made widgets", File.ReadAllText(file));
			Assert.StartsWith(PrinevikData.the.SiteFolder, ws.OutputDir);
			Assert.False(widget.needsSaving());

			// Cancel undoes what was not saved
			Field<TextBox>(editor, "txtPageTitle").Text = "Changed";
			Call(editor, "txtPageTitle_Leave", null, EventArgs.Empty);
			AddFromMenu(site, 0, Type("textBox1", "Unsaved", "cmdOk"));
			site.Cancel();
			Assert.Equal("Widget Page", widget.Title);
			Assert.Null(Item(ws, "Unsaved"));
		}

		[Fact]
		public void PageAndPopupLinkWizardsStayOpenForAMissingField()
		{
			ProgramRunner.RunInStartupFolder(Folder("missing"), MissingFieldInside);
		}

		static void MissingFieldInside()
		{
			Host host = new Host();
			uc_Website site = OpenSite(host, "Shop");
			PrinevikDBWebSite ws = site.WebSite;
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			Application.DoEvents();
			AddFromMenu(site, 1, OkWithout("Please enter a name for the page", "txtPageName", "Widget", "txtProductName", "Blue Widget"));
			AddFromMenu(site, 2, OkWithout("Please enter a name for the page", "txtPageName", "Guide", "txtTitle", "Choosing"));
			PrinevikDBWebPage widget = Assert.IsType<PrinevikDBWebPage>(Item(ws, "Widget"));
			Assert.Contains("Blue Widget", widget.BodyHtml);
			Assert.Contains("Choosing", Assert.IsType<PrinevikDBWebPage>(Item(ws, "Guide")).BodyHtml);
			// the page editor's Script Wizard > popup link, as its context menu offers it
			site.updateWebPageListX(widget, true);
			object editor = Field<object>(Field<object>(site, "uc_WebPage1"), "uc_PinEdit1");
			Call(editor, "setContextMenus", "BODY:");
			MenuItem popup = Field<MenuItem>(editor, "ctxScriptTemplates").MenuItems[2];
			Answer(delegate { popup.PerformClick(); }, OkWithout("Please enter the link url", "txtTitle", "http://shop.example/offer.html",
				"txtLinkText", "See offer", "numHeight", "300", "numWidth", "400"));
			PrinevikDBScript script = (PrinevikDBScript)Assert.Single(ws.Scripts);
			Assert.Contains("See offer", script.ScriptText);
			Assert.Contains("http://shop.example/offer.html", script.ScriptText);
		}

		/// <summary>
		/// Fills the pairs and clicks OK without the field; answers the message that asks for it, then
		/// types the field into the dialog kept open and clicks OK again.
		/// </summary>
		static Action<Form>[] OkWithout(string message, string field, string value, params string[] pairs)
		{
			Form dialog = null;
			return new Action<Form>[] {
				delegate(Form f)
				{
					dialog = f;
					for (int i = 0; i < pairs.Length; i += 2)
						Field<Control>(f, pairs[i]).Text = pairs[i + 1];
					Click("cmdOk")(f);
				},
				delegate(Form box)
				{
					Message(message, DialogResult.OK)(box);
					// typed once the message is gone and the dialog has handled its OK
					Timer again = new Timer();
					again.Interval = 200;
					again.Tick += delegate { again.Dispose(); Type(field, value, "cmdOk")(dialog); };
					again.Start();
				} };
		}

		[Fact]
		public void PageLayoutChangesAreInTheRewrittenPreview()
		{
			ProgramRunner.RunInStartupFolder(Folder("layout"), PageLayoutInside);
		}

		static void PageLayoutInside()
		{
			Host host = new Host();
			uc_Website site = OpenSite(host, "Styled");
			Field<TabControl>(site, "tabControl1").SelectedIndex = 1;
			string preview = PrinevikData.the.PreviewFolder + site.WebSite.KeyTable + "_style.html";
			Field<Prinevik.XSitePro.Sylavel.uc_ColorPicker>(site, "colorMain").ColorName = "#CC3300";
			ComboBox font = Field<ComboBox>(site, "fntComboMain");
			font.SelectedIndex = font.FindStringExact("Georgia") >= 0 ? font.FindStringExact("Georgia") : 1;
			string fontName = font.Text;
			Assert.Equal("#CC3300", site.WebSite.SiteDesign.BodyBgColor);
			Assert.Equal(fontName, site.WebSite.SiteDesign.MainFont);
			// the preview page and its stylesheet, rewritten with the new colour and font
			string css = WaitFor(PrinevikData.the.PreviewFolder + "xsp_styles.css", fontName);
			Assert.Contains("CC3300", css.ToUpper());
			WaitFor(preview, "xsp_styles.css");
		}

		static Action<Form> Fill(string button, params object[] pairs)
		{
			return delegate(Form f)
			{
				for (int i = 0; i < pairs.Length; i += 2)
				{
					Control c = Field<Control>(f, (string)pairs[i]);
					if (pairs[i + 1] is bool) ((CheckBox)c).Checked = (bool)pairs[i + 1];
					else c.Text = (string)pairs[i + 1];
				}
				Field<Button>(f, button).PerformClick();
			};
		}

		static void Tile(uc_Website site, string tile, params Action<Form>[] steps)
		{
			Answer(delegate { Call(site, "otherTabPanel" + tile + "_Click", null, EventArgs.Empty); }, steps);
		}

		[Fact]
		public void EachOtherTileChangesWhatTheGeneratedSiteShows()
		{
			ProgramRunner.RunInStartupFolder(Folder("other"), OtherTilesInside);
		}

		static void OtherTilesInside()
		{
			Host host = new Host();
			uc_Website site = OpenSite(host, "Other");
			PrinevikDBWebSite ws = site.WebSite;
			Field<TextBox>(site, "txtWebsiteLinkTitle").Text = "Acme";
			Call(site, "dataChanged", null, EventArgs.Empty);
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			Application.DoEvents();
			AddFromMenu(site, 0, Type("textBox1", "Home", "cmdOk"));
			AddFromMenu(site, 0, Type("textBox1", "About Us", "cmdOk"));
			PrinevikDBWebPage about = (PrinevikDBWebPage)Item(ws, "About Us");
			Field<TabControl>(site, "tabControl1").SelectedIndex = 3;
			string upload = Path.Combine(Directory.CreateDirectory(Path.Combine(Application.StartupPath, "upload")).FullName, "logo.gif");
			File.WriteAllText(upload, "GIF89a");

			Tile(site, "FileNaming", Fill("cmdOk", "txtExtension", "htm", "chkLowerCase", true));
			Tile(site, "PageNaming", delegate(Form f) { Field<RadioButton>(f, "rdoWebSiteTitleInPageTitleEnd").Checked = true; Fill("button1", "txtSeparator", " - ")(f); });
			Tile(site, "BreadCrumbs", Fill("cmdOk", "chkTop", true, "txtTextBefore", "You are here:"));
			// the dialog's preview (the site's preview page) shows the trail
			WaitFor(PrinevikData.the.PreviewFolder + ws.KeyTable + "_style.html", "You are here:");
			Tile(site, "Navigation", Fill("cmdOk", "chkNavBarBold", true));
			Tile(site, "Scripts", Fill("cmdOk", "txtExtraHeaderData", "<meta name=\"x-test\" content=\"1\">"));
			Tile(site, "Contact", Fill("cmdOk", "chkIncludeContactDetailsLeft", true, "txtContactDetailsFilename", "contact.htm"));
			Tile(site, "Privacy", Fill("cmdOk", "chkIncludePrivacyLeft", true));
			Tile(site, "SiteMap", Fill("cmdOk", "chkIncludeSiteMapLeft", true));
			Tile(site, "Links", delegate(Form f) { Click("cmdAddExternalSite")(f); Fill("cmdOk", "chkIncludeLinksLeft", true)(f); },
				Fill("cmdOk", "txtTitle", "Partner", "txtUrl", "partner.example/home"));
			Tile(site, "Redirects", delegate(Form f) { Click("cmdAddRedirect")(f); Click("cmdOk")(f); },
				delegate(Form f) { Field<RadioButton>(f, "rdoUrl").Checked = true; Fill("cmdOk", "txtPageName", "go", "txtUrl", "shop.example/buy")(f); });
			Tile(site, "PopUps", delegate(Form f) { Click("cmdAddPopup")(f); Click("cmdOk")(f); }, Type("textBox1", "Offer", "cmdOk"));
			// the Open dialog starts where it shows no image: Mono's dialog can deadlock when Open is
			// clicked while it still draws a thumbnail
			Tile(site, "Files", delegate(Form f)
			{
				Field<OpenFileDialog>(f, "openFileDialog1").InitialDirectory = Application.StartupPath;
				Click("cmdAddFile")(f);
				Click("cmdOk")(f);
			}, FileDialog(upload));
			// the Power Pack tiles (disabled without it) open their dialogs all the same
			Tile(site, "GoogleSitemap", delegate(Form f)
			{
				Field<CheckBox>(f, "chkCreate").Checked = true;
				Field<ComboBox>(f, "cboFrequency").SelectedItem = "Weekly";
				Click("cmdPageFrequencies")(f);
				Click("cmdPagePriorities")(f);
				Click("cmdOk")(f);
			}, delegate(Form f) { Click("cmdSetAllDaily")(f); Click("cmdOk")(f); },
				delegate(Form f)
				{
					Click("cmdResetToMedium")(f);
					// each page's row: About Us high, Home left out
					foreach (Control row in Field<Panel>(f, "panel8").Controls)
					{
						if (row.GetType().Name != "PagePanel") continue;
						string choice = Field<PrinevikDBWebPage>(row, "wp") == about ? "chkGoogleHigh" : "chkGoogleExclude";
						Field<RadioButton>(row, choice).Checked = true;
					}
					Click("cmdOk")(f);
				});
			Tile(site, "RobotsTxt", delegate(Form f)
			{
				CheckedListBox pages = Field<CheckedListBox>(f, "lstDisallow");
				pages.SetItemChecked(pages.Items.IndexOf(about), true);
				Fill("cmdOk", "chkCreateRobots", true, "chkCreateMetaTags", true, "chkIndex", true, "chkFollow", false)(f);
			});
			Tile(site, "ImportPages", Click("cmdOk"));

			site.Save(false);
			string dir = ws.OutputDir;
			Assert.Equal("about_us.htm", about.getHtmlFileName());
			string page = File.ReadAllText(dir + "about_us.htm");
			Assert.Contains("About Us&nbsp;-&nbsp;Acme</title>", page);
			Assert.Contains("You are here:", page);
			Assert.Contains("<meta name=\"x-test\" content=\"1\">", page);
			Assert.Contains("<meta name=\"robots\" content=\"index,nofollow\">", page);
			Assert.Contains("contact.htm", page);
			Assert.True(ws.SiteDesign.NavBarBold);
			Assert.Contains("partner.example/home", File.ReadAllText(dir + ws.LinksPageFileName));
			Assert.Contains("http://shop.example/buy", File.ReadAllText(dir + "go.htm"));
			Assert.Single(ws.Popups);
			Assert.True(File.Exists(dir + "logo.gif"));
			Assert.Contains("Disallow: about_us.htm", File.ReadAllText(dir + "robots.txt"));
			string sitemap = File.ReadAllText(dir + ws.PublishingDetail.CreateGoogleSiteMapFileName);
			Assert.Contains("<changefreq>daily</changefreq>", sitemap);
			Assert.Contains("about_us.htm</loc>", sitemap);
			Assert.Contains("<priority>0.7</priority>", sitemap);
			Assert.DoesNotContain("home.htm", sitemap);
			Assert.True(File.Exists(dir + ws.SiteMapPageFileName));
			Assert.True(File.Exists(dir + ws.PrivacyPageFileName));
		}

		/// <summary>A site with two pages about widgets, on the WEB PAGES tab.</summary>
		static uc_Website WidgetSite(Host host)
		{
			uc_Website site = OpenSite(host, "Widgets");
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			Application.DoEvents();
			AddFromMenu(site, 0, Type("textBox1", "Home", "cmdOk"));
			AddFromMenu(site, 0, Type("textBox1", "Widget Guide", "cmdOk"));
			foreach (PrinevikDBWebPage wp in new ArrayList(site.WebSite.WebPages))
				Edit(site, wp, "widget", "<h1>Widget facts</h1><p>A widget is small. Every widget helps.</p><img src=\"w.gif\">");
			return site;
		}

		/// <summary>Types a page's keywords on its INFO tab and its body on its SOURCE tab.</summary>
		static void Edit(uc_Website site, PrinevikDBWebPage wp, string keywords, string body)
		{
			site.updateWebPageListX(wp, true);
			object editor = Field<object>(site, "uc_WebPage1");
			Field<TabControl>(editor, "tabControl1").SelectedIndex = 0;
			Field<TextBox>(editor, "txtPageKeywords").Text = keywords;
			Field<TabControl>(editor, "tabControl1").SelectedIndex = 2;
			RichTextBox source = Field<RichTextBox>(editor, "txtHtml");
			source.Focus();
			Application.DoEvents();
			source.Text = body;
			Call(editor, "SaveChanges");
			Assert.Equal(body, wp.BodyHtml);
		}

		[Fact]
		public void SeoAnalysisReportsAndFindReplaceAcrossPages()
		{
			ProgramRunner.RunInStartupFolder(Folder("seo"), SeoInside);
		}

		static void SeoInside()
		{
			Host host = new Host();
			uc_Website site = WidgetSite(host);
			PrinevikDBWebSite ws = site.WebSite;
			PrinevikDBWebPage guide = (PrinevikDBWebPage)Item(ws, "Widget Guide");
			site.updateWebPageListX(guide, true);
			object editor = Field<object>(site, "uc_WebPage1");
			Field<TabControl>(editor, "tabControl1").SelectedIndex = 3;
			Application.DoEvents();
			Field<ComboBox>(editor, "cboSEOPhrase").Text = "widget";
			Call(editor, "cmdAnalyse_Click", null, EventArgs.Empty);
			Assert.NotEqual(0, Field<ListView>(editor, "lstImages").Items.Count);
			Assert.NotEqual(0, Field<ListBox>(editor, "lstBoxSEOSuggestions").Items.Count);

			// the reports write Previews\TODO.html; the publishing report lists the site's publishings
			string todo = PrinevikData.the.PreviewFolder + "TODO.html";
			site.ShowTodoForm(false);
			Assert.Contains("Widget Guide", File.ReadAllText(todo));
			File.Delete(todo);
			site.ShowTodoByTaskForm(false);
			Assert.Contains("Widget Guide", File.ReadAllText(todo));
			File.Delete(todo);
			site.ShowOverviewReport(false);
			Assert.Contains("Widgets", File.ReadAllText(todo));
			PrinevikDBPublishingResult pr = new PrinevikDBPublishingResult();
			pr.assignKeyTable();
			pr.KeyWebSite = ws.KeyTable;
			pr.DtPublished = DateTime.Now;
			pr.Success = true;
			pr.FtpServer = "ftp.widgets.example";
			pr.Results = "2 files uploaded";
			pr.save();
			Answer(site.ShowPublishingReport, delegate(Form f)
			{
				Assert.Equal("ftp.widgets.example", Field<ListView>(f, "lstResults").Items[0].SubItems[4].Text);
				Assert.Contains("2 files uploaded", Field<TextBox>(f, "txtLog").Text);
				Click("cmdOk")(f);
			});

			// Tools > Find and Replace on All Pages, as frmMain opens it
			frmGlobalFindReplace find = new frmGlobalFindReplace(true);
			find.Uc_WebSite = site;
			find.ShowSearchAllPages = false;
			find.DoSearchAllPages = true;
			Answer(delegate { find.ShowDialog(site); }, delegate(Form f)
			{
				Field<TextBox>(f, "txtFind").Text = "widget";
				Field<TextBox>(f, "txtReplace").Text = "gadget";
				Click("cmdReplaceAll")(f);
				Click("cmdClose")(f);
			}, Message("Replaced 6 instances", DialogResult.OK));
			foreach (PrinevikDBWebPage wp in ws.WebPages)
			{
				Assert.DoesNotContain("widget", wp.BodyHtml.ToLower());
				Assert.False(wp.needsSaving());
			}
			// a replacement that holds what is found, at the very end of each page, is made once
			find = new frmGlobalFindReplace(true);
			find.Uc_WebSite = site;
			find.DoSearchAllPages = true;
			Answer(delegate { find.ShowDialog(site); }, delegate(Form f)
			{
				Field<TextBox>(f, "txtFind").Text = "\">";
				Field<TextBox>(f, "txtReplace").Text = "\"><br>";
				Click("cmdReplaceAll")(f);
				Click("cmdClose")(f);
			}, Message("Replaced 2 instances", DialogResult.OK));
			foreach (PrinevikDBWebPage wp in ws.WebPages)
				Assert.EndsWith("w.gif\"><br>", wp.BodyHtml);
		}

		/// <summary>Chooses a folder in Mono's folder browser and presses OK.</summary>
		static Action<Form> FolderDialog(string path)
		{
			return delegate(Form f)
			{
				object dialog = Field<object>(f, "owner");
				dialog.GetType().GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
				f.DialogResult = DialogResult.OK;
			};
		}

		[Fact]
		public void PublishLocallyAndExportForFrontPageWriteTheSiteIntoAFolder()
		{
			ProgramRunner.RunInStartupFolder(Folder("publish"), PublishInside);
		}

		static void PublishInside()
		{
			Host host = new Host();
			uc_Website site = WidgetSite(host);
			string local = Path.Combine(Application.StartupPath, "local"), frontPage = Path.Combine(Application.StartupPath, "frontpage");
			Answer(site.PublishLocally, FolderDialog(local), Message("successfully published to", DialogResult.OK));
			Answer(site.ExportToFrontPage, FolderDialog(frontPage), Message("successfully exported to", DialogResult.OK));
			foreach (string dir in new string[] { local, frontPage })
			{
				Assert.Contains("Widget facts", File.ReadAllText(Path.Combine(dir, ((PrinevikDBWebPage)Item(site.WebSite, "Widget Guide")).getHtmlFileName())));
				Assert.True(File.Exists(Path.Combine(dir, "xsp_styles.css")));
			}
			// a folder holding files is used only when the user agrees
			File.Delete(Path.Combine(local, "xsp_styles.css"));
			Answer(site.PublishLocally, FolderDialog(local), Message("is not empty", DialogResult.No));
			Assert.False(File.Exists(Path.Combine(local, "xsp_styles.css")));
		}

		[Fact]
		public void AffiliatesAndAdSenseChannelsAreAddedAndEdited()
		{
			ProgramRunner.RunInStartupFolder(Folder("affiliates"), AffiliatesInside);
		}

		static void AffiliatesInside()
		{
			Host host = new Host();
			Answer(delegate { new frmAffiliateList().ShowDialog(host); }, delegate(Form f)
			{
				Click("cmdAdd")(f);
				Field<ListView>(f, "lstAffiliates").Items[0].Selected = true;
				Click("cmdEdit")(f);
				Click("cmdOk")(f);
			}, Fill("cmdOk", "txtName", "Widget Shop", "txtLinkUrl", "shop.example/?ref=1", "txtUsername", "me"),
				Fill("cmdOk", "txtName", "Widget Store"));
			PrinevikDBAffiliate aff = (PrinevikDBAffiliate)PrinevikDBAffiliate.Affiliates[0];
			Assert.Equal("Widget Store", aff.Name);
			Assert.Equal("http://shop.example/?ref=1", aff.getFullyQualifiedUrl());
			Assert.False(aff.needsSaving());

			PrinevikDBAdSenseAccount account = new PrinevikDBAdSenseAccount();
			account.assignKeyTable();
			account.AccountName = "Main";
			account.save();
			PrinevikDBAdSenseAccount.addAdSenseAccount(account);
			Answer(delegate { frmAdSenseChannelList.displayAdSenseChannels(host, account); }, delegate(Form f)
			{
				Click("cmdAdd")(f);
				Click("cmdAdd")(f);
				Field<ListView>(f, "lstAdSenseChannels").Items[0].Selected = true;
				Click("cmdEdit")(f);
				Click("cmdOk")(f);
			}, Fill("cmdOk", "txtName", "Blog", "txtCode", "111", "chkDefault", true),
				Fill("cmdOk", "txtName", "Shop", "txtCode", "222", "chkDefault", true),
				Fill("cmdOk", "txtCode", "333"));
			Assert.Equal(2, account.AdSenseChannels.Count);
			PrinevikDBAdSenseChannel blog = (PrinevikDBAdSenseChannel)account.AdSenseChannels[0];
			Assert.Equal("333", blog.ChannelCode);
			// one default channel: the one made default last
			Assert.False(blog.IsDefaultChannel);
			Assert.Equal("Shop", account.DefaultChannel.ChannelName);
		}

		[Fact]
		public void BackupItsSettingsAndARestoreHandedToTheRestoreTool()
		{
			string dir = Folder("backup");
			ProgramRunner.CopyProgram("Prinevik.XSiteRestore.exe", dir);
			// the default backup folder is under My Documents, that is $HOME: the test's folder;
			// the backup folder setting goes to a registry of the test's own
			string home = Environment.GetEnvironmentVariable("HOME");
			Environment.SetEnvironmentVariable("HOME", dir);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
			try { ProgramRunner.RunInStartupFolder(dir, BackupInside); }
			finally
			{
				Environment.SetEnvironmentVariable("HOME", home);
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", null);
			}
			// the backup made after the settings' OK landed in the folder chosen
			string backup = Assert.Single(Directory.GetDirectories(Path.Combine(dir, "moved"), "XSiteBackup_*"));
			Assert.Equal("before", File.ReadAllText(Path.Combine(backup, "notes.txt")));
			// the restore tool, started as the program ended, put the data aside and the backup in
			for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "DataBeforeRestore", "notes.txt")); i++)
				System.Threading.Thread.Sleep(200);
			Assert.Equal("after", File.ReadAllText(Path.Combine(dir, "DataBeforeRestore", "notes.txt")));
			Assert.Equal("before", File.ReadAllText(Path.Combine(dir, "Data", "notes.txt")));
		}

		/// <summary>A main window under Application.Run opens Backup as frmMain.mnuBackup_Click does.</summary>
		static void BackupInside()
		{
			Host host = new Host();
			File.WriteAllText(PrinevikData.the.DataFolder + "notes.txt", "before");
			string moved = Path.Combine(Application.StartupPath, "moved");
			// the backups below fall in one minute, as their folders' names need
			while (DateTime.Now.Second > 40) System.Threading.Thread.Sleep(500);
			Exception failure = null;
			host.BeginInvoke((MethodInvoker)delegate
			{
				try
				{
					Answer(delegate { frmBackup form = new frmBackup(); form.ShowDialog(); form.Dispose(); }, delegate(Form f)
					{
						Click("cmdBackup")(f);
						Click("cmdSettings")(f);
						Assert.Equal(moved, PrinevikData.the.BackupPath);
						// a second backup in the same minute finds its folder taken, and says so
						Click("cmdBackup")(f);
						// the backup copied there is deleted, so the next one (the same minute) can take its name
						Field<ListView>(f, "lstBackups").Items[0].Selected = true;
						Click("cmdDelete")(f);
						Click("cmdBackup")(f);
						// the same folder with a trailing separator copies nothing onto itself
						Click("cmdSettings")(f);
						File.WriteAllText(PrinevikData.the.DataFolder + "notes.txt", "after");
						Field<ListView>(f, "lstBackups").Items[0].Selected = true;
						Click("cmdRestore")(f);
					}, Message("This will create a backup", DialogResult.Yes), Message("Backup Complete", DialogResult.OK),
						Fill("cmdOK", "txtBackupPath", moved), Message("Backups copied to " + moved, DialogResult.OK),
						Message("This will create a backup in " + moved, DialogResult.Yes), Message("Backup failed", DialogResult.OK),
						Message("Are you sure you want to delete the backup", DialogResult.Yes),
						Message("This will create a backup in " + moved, DialogResult.Yes), Message("Backup Complete", DialogResult.OK),
						Fill("cmdOK", "txtBackupPath", moved + "/"), Message("restore the data files", DialogResult.OK));
				}
				catch (Exception ex) { failure = ex; host.Close(); }
			});
			// Do Full Restore ends this run; its ApplicationExit hands the backup to the restore tool.
			Application.Run(host);
			if (failure != null) throw failure;
		}

		[Fact]
		public void PageEditorKeepsTheBodyAcrossItsTabs()
		{
			ProgramRunner.RunInStartupFolder(Folder("tabs"), TabsInside);
		}

		static void TabsInside()
		{
			Host host = new Host();
			uc_Website site = OpenSite(host, "Keep");
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			Application.DoEvents();
			PrinevikDBWebPage wp = new PrinevikDBWebPage();
			wp.assignKeyTable();
			wp.setDefaults(site.WebSite);
			wp.Title = "Home";
			wp.BodyHtml = "<p>Keep me</p><<PAGE_BREAK>><p>and me</p>";
			site.WebSite.addWebpage(wp);
			wp.save();
			site.updateWebPageListX(wp, true);
			// DESIGN: the editor loads its page and the body.
			TabControl tabs = Field<TabControl>(Field<object>(site, "uc_WebPage1"), "tabControl1");
			tabs.SelectedIndex = 1;
			for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
			// SOURCE, SEO, DESIGN and INFO: each tab reads the body from the one before.
			foreach (int tab in new int[] { 2, 3, 1, 0 })
			{
				tabs.SelectedIndex = tab;
				Application.DoEvents();
				Assert.Equal("<p>Keep me</p><<PAGE_BREAK>><p>and me</p>", wp.BodyHtml);
			}
			// Find (Ctrl+F) in SOURCE: the page editor's Dispose disposes its Find window
			Control page = Field<Control>(site, "uc_WebPage1");
			tabs.SelectedIndex = 2;
			Call(page, "txtHtml_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.F));
			Form find = Field<Form>(page, "frm");
			Assert.True(find.Visible);
			page.Dispose();
			Assert.True(find.IsDisposed);
		}

		[Fact]
		public void PageTreeMenusAndDialogsKeepTheirRules()
		{
			ProgramRunner.RunInStartupFolder(Folder("rules"), RulesInside);
		}

		static void RulesInside()
		{
			Host host = new Host();
			uc_Website site = WidgetSite(host);
			PrinevikDBWebSite ws = site.WebSite;
			PrinevikDBWebPage home = (PrinevikDBWebPage)Item(ws, "Home"), guide = (PrinevikDBWebPage)Item(ws, "Widget Guide");
			// Add Sub-Page > External Link makes a child, Ignore Page Layout toggles the layout only
			site.updateWebPageListX(home, true);
			Answer(delegate { Call(site, "ctxAddExtLink_Click", null, EventArgs.Empty); }, Type("textBox1", "Partner", "cmdOk"));
			Assert.Same(home, Item(ws, "Partner").WebPage_Parent);
			site.updateWebPageListX(guide, true);
			bool onSiteMap = guide.ShowOnSiteMap;
			Call(site, "ctxIgnorePageLayout_Click", null, EventArgs.Empty);
			Assert.False(guide.UseTemplate);
			Assert.Equal(onSiteMap, guide.ShowOnSiteMap);
			// a setting ticked on the INFO tab reaches the page through the data-change worker
			object editor = Field<object>(site, "uc_WebPage1");
			Field<TabControl>(editor, "tabControl1").SelectedIndex = 0;
			bool onMenu = guide.ShowOnMenu;
			Field<CheckBox>(editor, "chkIncludeOnLeftMenu").Checked = !onMenu;
			for (int i = 0; i < 60 && guide.ShowOnMenu == onMenu; i++)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
			Assert.Equal(!onMenu, guide.ShowOnMenu);

			// Delete All Subpages asks, then removes the sub-pages and theirs; a redirect to one goes to the page
			site.updateWebPageListX(home, true);
			Answer(delegate { Call(site, "ctxAddBlank_Click", null, EventArgs.Empty); }, Type("textBox1", "Child", "cmdOk"));
			PrinevikDBWebPage child = (PrinevikDBWebPage)Item(ws, "Child");
			site.updateWebPageListX(child, true);
			Answer(delegate { Call(site, "ctxAddBlank_Click", null, EventArgs.Empty); }, Type("textBox1", "Grandchild", "cmdOk"));
			PrinevikDBRedirectPage rp = new PrinevikDBRedirectPage();
			rp.WebSite = ws;
			rp.PageName = "old";
			rp.WebPage_Target = (PrinevikDBWebPage)Item(ws, "Grandchild");
			ws.addRedirectpage(rp);
			site.updateWebPageListX(home, true);
			Answer(delegate { Call(site, "ctxDeleteAllSubpages_Click", null, EventArgs.Empty); }, Message("Delete all the sub-pages of 'Home'", DialogResult.No));
			Assert.NotNull(Item(ws, "Grandchild"));
			Answer(delegate { Call(site, "ctxDeleteAllSubpages_Click", null, EventArgs.Empty); }, Message("Delete all the sub-pages", DialogResult.Yes));
			Assert.Null(Item(ws, "Child"));
			Assert.Null(Item(ws, "Grandchild"));
			Assert.Null(Item(ws, "Partner"));
			Assert.Same(home, rp.WebPage_Target);
			Assert.NotNull(Item(ws, "Widget Guide"));

			// File Naming refuses a character files cannot hold, and renames the links to renamed pages
			Edit(site, home, "widget", "<a href=\"" + guide.getHtmlFileName() + "\">Guide</a>");
			Assert.Equal("Widget_Guide.html", guide.getHtmlFileName());
			Field<TabControl>(site, "tabControl1").SelectedIndex = 3;
			Tile(site, "FileNaming", delegate(Form f)
			{
				Fill("cmdOk", "txtSpaceCharacter", "/")(f);
				Fill("cmdOk", "txtSpaceCharacter", "-", "txtExtension", ".htm")(f);
			}, Message("cannot be used in a file name", DialogResult.OK));
			Assert.Equal("Widget-Guide.htm", guide.getHtmlFileName());
			Assert.Equal("<a href=\"Widget-Guide.htm\">Guide</a>", home.BodyHtml);

			// the multi-page wizard makes no second page of a title and says so when nothing is left
			Field<TabControl>(site, "tabControl1").SelectedIndex = 2;
			AddFromMenu(site, 7, Fill("cmdOk", "txtKeywords", "Widget Guide, Widget Care"));
			Assert.Equal(3, ws.WebPages.Count);
			AddFromMenu(site, 7, delegate(Form f) { Fill("cmdOk", "txtKeywords", "Widget Care")(f); Click("cmdCancel")(f); },
				Message("not already page titles", DialogResult.OK));
			Assert.Equal(3, ws.WebPages.Count);
		}

		/// <summary>The file's text once it holds the given text (the preview is written by a worker).</summary>
		internal static string WaitFor(string file, string text)
		{
			for (int i = 0; i < 100; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
				try
				{
					string html = File.ReadAllText(file);
					if (html.Contains(text)) return html;
				}
				catch (IOException) { }
			}
			throw new Exception(file + (File.Exists(file) ? " does not hold " + text : " was not written"));
		}

		/// <summary>Types the file name into Mono's file dialog and opens or saves it.</summary>
		internal static Action<Form> FileDialog(string path)
		{
			return delegate(Form f)
			{
				ArrayList boxes = new ArrayList();
				Collect(f, typeof(ComboBox), null, boxes);
				foreach (ComboBox box in boxes)
					if (box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = path;
				((Button)Find(f, typeof(Button), "Open", 0) ?? (Button)Find(f, typeof(Button), "Save", 0)).PerformClick();
			};
		}

		/// <summary>The n-th control of a type (whose text holds the given text) in the dialog.</summary>
		static Control Find(Control c, Type type, string text, int n)
		{
			ArrayList all = new ArrayList();
			Collect(c, type, text, all);
			return all.Count > n ? (Control)all[n] : null;
		}

		static void Collect(Control c, Type type, string text, ArrayList all)
		{
			foreach (Control child in c.Controls)
			{
				if (type.IsInstanceOfType(child) && (text == null || child.Text.Replace("&", "").Contains(text)))
					all.Add(child);
				Collect(child, type, text, all);
			}
		}
	}
}
