/*
 * Runs the program's data layer end to end on real database files. Each Fact builds a fresh
 * start-up folder with FreshStartupFolder and hands one or two static steps to
 * ProgramRunner.RunInStartupFolder. Where two steps share a folder, the first writes and the
 * second reads back only what the database kept. NewProject, NewSite and NewPage create, key,
 * attach and save the entities the steps work on. The import tests set a do-nothing main window
 * and an idle handler that closes message boxes, keeping their texts in the shared messages list
 * so a step can check what the user was told.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// The data layer (004) as the program uses it, each job on a fresh copy of the shipped database in a
	/// start-up folder of its own. A step after "fresh load" runs in a new process, with empty caches.
	/// </summary>
	public class DataTests
	{
		/// <summary>A new start-up folder whose Data/ is a fresh copy of the shipped data (DataTemplate/: empty database, privacy.txt, ...).</summary>
		public static string FreshStartupFolder(string name)
		{
			// The folder comes back without Data/, and the copy below fills it.
			string dir = ProgramRunner.NewStartupFolder(name);
			// File.Copy without overwrite throws if a file is already there, so this relies on the
			// folder being new.
			CopyTree(Path.Combine(ProgramRunner.TestFolder, "DataTemplate"), Path.Combine(dir, "Data"));
			return dir;
		}

		/// <summary>
		/// Copies files first, then recurses into each subfolder, so nested folders of the template
		/// keep their layout.
		/// </summary>
		static void CopyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string folder in Directory.GetDirectories(from))
				CopyTree(folder, Path.Combine(to, Path.GetFileName(folder)));
		}

		/// <summary>
		/// The page text carries forms that JetSql.ToSqlite rewrites outside quotes: TOP n, a #...#
		/// date and an apostrophe. A round trip that gives it back unchanged shows those forms were
		/// treated as data.
		/// </summary>
		const string Body = "<p class='x'>Deal #1 [TOP 10] \"it's\" #05 Mar 2024 14:03:22# SELECT TOP 3</p>";
		/// <summary>
		/// The same moment that Body writes in Jet's #...# form.
		/// </summary>
		static readonly DateTime Modified = new DateTime(2024, 3, 5, 14, 3, 22);

		static PrinevikDBProject NewProject(string name)
		{
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = name;
			// Both counts are set before the first save, together with the name.
			p.NumberOfWebPagesDB = 0;
			p.NumberOfWebSitesDB = 0;
			p.assignKeyTable();
			Assert.True(p.save());
			PrinevikData.the.addProject(p);
			return p;
		}

		static PrinevikDBWebSite NewSite(PrinevikDBProject p, string name)
		{
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			// The key is taken before setDefaults and before the site is attached to its project
			// and saved; NewPage follows the same order.
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = name;
			p.addWebsite(ws);
			Assert.True(ws.save());
			return ws;
		}

		static PrinevikDBWebPage NewPage(PrinevikDBWebSite ws, string title, PrinevikDBWebPage parent)
		{
			PrinevikDBWebPage page = new PrinevikDBWebPage();
			page.assignKeyTable();
			page.setDefaults(ws);
			page.Title = title;
			page.WebPage_Parent = parent;
			page.BodyHtml = Body;
			ws.addWebpage(page);
			Assert.True(page.save());
			return page;
		}

		/// <summary>
		/// Gives the first page with that title, or null; callers use the result at once, so a
		/// missing page fails the test with an exception.
		/// </summary>
		static PrinevikDBWebPage FindPage(PrinevikDBWebSite ws, string title)
		{
			foreach (PrinevikDBWebPage page in ws.WebPages)
				if (page.Title == title)
					return page;
			return null;
		}

		[Fact]
		public void ProjectSiteAndPagesComeBackInAFreshLoad()
		{
			string dir = FreshStartupFolder("data-pages");
			ProgramRunner.RunInStartupFolder(dir, CreateProjectSiteAndPages);
			ProgramRunner.RunInStartupFolder(dir, ReadProjectSiteAndPages);
		}

		static void CreateProjectSiteAndPages()
		{
			// The apostrophes in the name go through SQL quoting on save and must come back as
			// written.
			PrinevikDBWebSite ws = NewSite(NewProject("Shop"), "Main 'site'");
			ws.Live = true;
			ws.DtCreation = Modified;
			Assert.True(ws.save());
			PrinevikDBWebPage home = NewPage(ws, "Welcome", null);
			home.IsHomePage = true;
			home.GoogleSiteMapUpdateFrequency = EnumGoogleSitemapSetting.WEEKLY;
			Assert.True(home.save());
			PrinevikDBWebPage about = NewPage(ws, "About", null);
			about.Finished = false;
			Assert.True(about.save());
			NewPage(ws, "Team", about);
		}

		static void ReadProjectSiteAndPages()
		{
			ArrayList projects = PrinevikData.the.getProjectList();
			Assert.Single(projects);
			PrinevikDBProject p = (PrinevikDBProject)projects[0];
			Assert.Equal("Shop", p.Name);
			// Assert.Single also hands back the one element, which is then read.
			PrinevikDBWebSite ws = (PrinevikDBWebSite)Assert.Single(p.WebSites);
			Assert.Equal("Main 'site'", ws.Name);
			Assert.True(ws.Live);
			Assert.Equal(Modified, ws.DtCreation);
			// Jet's True (-1) sorts first: "ORDER BY IsHomePage, [Title]" puts the home page before "About".
			ArrayList unsorted = ws.getWebPagesNoSort();
			// Home, About and Team, Team being a child of About.
			Assert.Equal(3, unsorted.Count);
			PrinevikDBWebPage home = (PrinevikDBWebPage)unsorted[0];
			Assert.Equal("Welcome", home.Title);
			Assert.True(home.IsHomePage);
			Assert.Equal(EnumGoogleSitemapSetting.WEEKLY, home.GoogleSiteMapUpdateFrequency);
			Assert.Equal(Body, home.BodyHtml);
			PrinevikDBWebPage about = FindPage(ws, "About");
			Assert.False(about.Finished);
			Assert.True(FindPage(ws, "Team").Finished);
			// The loaded parent is the very object found in the site's page list, not a separate
			// copy.
			Assert.Same(about, FindPage(ws, "Team").WebPage_Parent);
		}

		[Fact]
		public void ChangedPageNeedsSavingUndoAndDeletingASiteTakesItsChildren()
		{
			ProgramRunner.RunInStartupFolder(FreshStartupFolder("data-change"), ChangeUndoAndDelete);
		}

		static void ChangeUndoAndDelete()
		{
			PrinevikDBWebSite ws = NewSite(NewProject("P"), "S");
			PrinevikDBWebPage page = NewPage(ws, "Home", null);
			NewPage(ws, "Child", page);
			Assert.False(page.needsSaving());
			// Text is compared trimmed: trailing spaces alone need no saving.
			page.BodyHtml = Body + "  ";
			Assert.False(page.needsSaving());
			page.Title = "Changed";
			// Flipping whatever the default is makes a change whatever that default was.
			page.ShowOnMenu = !page.ShowOnMenu;
			Assert.True(page.needsSaving());
			// Both changes must be undone together for needsSaving to go back to false.
			page.undoChanges();
			Assert.False(page.needsSaving());
			Assert.Equal("Home", page.Title);
			page.Title = "Saved";
			Assert.True(page.save());
			// A save makes the stored state the new baseline.
			Assert.False(page.needsSaving());

			PrinevikDBExternalLink link = new PrinevikDBExternalLink();
			link.assignKeyTable();
			link.WebSite = ws;
			link.Title = "Elsewhere";
			link.Url = "http://example.com/";
			ws.addExternalLink(link);
			Assert.True(link.save());
			// The same filter serves pages and links, as both carry the site's key.
			string where = "KeyWebSite = " + ws.KeyTable;
			Assert.Equal(2, PrinevikDBWebPage.retrieve(where).Count);
			// Deleting the site must take its pages, links, design, publishing detail and its own
			// row; retrieveA is expected to give null when nothing matches.
			Assert.True(ws.delete());
			Assert.Empty(PrinevikDBWebPage.retrieve(where));
			Assert.Empty(PrinevikDBExternalLink.retrieve(where));
			Assert.Null(PrinevikDBWebSiteDesign.retrieveA(where));
			Assert.Null(PrinevikDBPublishingDetail.retrieveA(where));
			Assert.Null(PrinevikDBWebSite.retrieveA("KeyTable = " + ws.KeyTable));
		}

		[Fact]
		public void KeysStayDistinctPastTheFirstHundred()
		{
			ProgramRunner.RunInStartupFolder(FreshStartupFolder("data-keys"), AssignManyKeys);
		}

		static void AssignManyKeys()
		{
			Hashtable seen = new Hashtable();
			// 250 keys, well past a hundred, each saved before the next key is asked for.
			for (int i = 0; i < 250; i++)
			{
				PrinevikDBCodeLibrary lib = new PrinevikDBCodeLibrary();
				int key = lib.assignKeyTable();
				Assert.True(key > 0);
				// Hashtable keys on the boxed int, so equal keys collide as wanted.
				Assert.False(seen.ContainsKey(key), "key " + key + " handed out twice");
				seen[key] = lib;
				lib.Name = "Lib " + i;
				Assert.True(lib.save());
			}
		}

		[Fact]
		public void ExportImportAndCopyGiveTheSameSiteUnderNewKeys()
		{
			ProgramRunner.RunInStartupFolder(FreshStartupFolder("data-export"), ExportImportAndCopy);
		}

		/// <summary>The main window as far as import needs it (it shows the project the site went into).</summary>
		sealed class MainWindow : PrinevikMainForm
		{
			/// <summary>
			/// Each member answers with nothing, true or a zero handle, so import can run with no
			/// window shown.
			/// </summary>
			public IntPtr Handle { get { return IntPtr.Zero; } }
			public bool closeCurrent() { return true; }
			public bool closeCurrent(bool askToSave) { return true; }
			public void showProject(PrinevikDBProject proj) { }
			public void showWebsite(PrinevikDBWebSite ws) { }
			public void justPurchased() { }
			public void ShowHelp(string topicID) { }
			public void setStatusBar(PrinevikDBProject p) { }
			public void setStatusBar(PrinevikDBWebSite ws) { }
			public void setStatusBarBlank() { }
			public void ShowPreview(string url) { }
			public void ExportWebSite(PrinevikDBWebSite ws) { }
		}

		/// <summary>
		/// Static, so texts from every message box this process answered pile up here; tests read
		/// only the last one.
		/// </summary>
		static ArrayList messages = new ArrayList();

		/// <summary>Answers each message box as a user would with OK, keeping its text in messages (Mono's field).</summary>
		static void AnswerMessageBoxes()
		{
			// Runs on every idle pass; it closes one message box and returns, so later boxes are
			// caught on later passes.
			Application.Idle += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name == "MessageBoxForm")
					{
						// Reads Mono's private text field of the box by reflection, since the form
						// offers no public member for it.
						messages.Add(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
						Console.WriteLine("Message box: " + form.Text + ": " + messages[messages.Count - 1]);
						form.Close();
						return;
					}
			};
		}

		static void ExportImportAndCopy()
		{
			AnswerMessageBoxes();
			PrinevikData.the.TheMainForm = new MainWindow();
			PrinevikDBWebSite ws = NewSite(NewProject("From"), "Original");
			ws.SiteDesign.BgColor = "#123456";
			ws.PublishingDetail.DomainName = "example.com";
			ws.Breadcrumb.Separator = "::";
			Assert.True(ws.save());
			NewPage(ws, "Sub", NewPage(ws, "Home", null));
			PrinevikDBProject to = NewProject("To");
			// Kept inside this run's own start-up folder.
			string file = Path.Combine(Application.StartupPath, "site.xse");

			// Exported, then imported into a second project, then copied directly; both results
			// must match the original.
			PrinevikImportExport.ExportWebsite(file, ws, true, true);
			PrinevikDBWebSite imported = PrinevikImportExport.ImportWebsite(file, to);
			AssertSameSite(ws, imported);
			// The imported site must also be attached to the target project in memory.
			Assert.True(to.WebSites.Contains(imported));
			PrinevikDBWebSite copy = PrinevikImportExport.CopyWebsite(ws, to, "Copy");
			AssertSameSite(ws, copy);
			Assert.Equal("Copy", copy.Name);
		}

		[Fact]
		public void AnExportFromANewerDatabaseIsRefused()
		{
			ProgramRunner.RunInStartupFolder(FreshStartupFolder("data-newer"), ImportFromNewerDatabase);
		}

		static void ImportFromNewerDatabase()
		{
			AnswerMessageBoxes();
			PrinevikData.the.TheMainForm = new MainWindow();
			PrinevikDBProject p = NewProject("To");
			string file = Path.Combine(Application.StartupPath, "newer.xse");
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			{
				// BinaryWriter writes the text length-prefixed, then the version as four bytes:
				// one past the current version.
				writer.Write("XSP_EXPORT_WEBSITE_6");
				writer.Write(PrinevikData.the.DatabaseVersion + 1);
			}
			Assert.Equal(31, PrinevikData.the.DatabaseVersion);
			// Import is expected to refuse the file, return null and say so in a message box.
			Assert.Null(PrinevikImportExport.ImportWebsite(file, p));
			Assert.Contains("later version", (string)messages[messages.Count - 1]);
			Assert.Empty(p.WebSites);
			// The filter 1=1 matches every row, so no site at all may have been written.
			Assert.Empty(PrinevikDBWebSite.retrieve("1=1"));
		}

		static void AssertSameSite(PrinevikDBWebSite original, PrinevikDBWebSite site)
		{
			Assert.NotNull(site);
			// A new key for the site, while the checks below read each child row by that new key.
			Assert.NotEqual(original.KeyTable, site.KeyTable);
			Assert.Equal("#123456", PrinevikDBWebSiteDesign.retrieveA("KeyWebSite = " + site.KeyTable).BgColor);
			Assert.Equal("example.com", PrinevikDBPublishingDetail.retrieveA("KeyWebSite = " + site.KeyTable).DomainName);
			Assert.Equal("::", ((PrinevikDBBreadcrumb)Assert.Single(PrinevikDBBreadcrumb.retrieve("KeyWebSite = " + site.KeyTable))).Separator);
			ArrayList pages = PrinevikDBWebPage.retrieve("KeyWebSite = " + site.KeyTable);
			Assert.Equal(2, pages.Count);
			foreach (PrinevikDBWebPage page in original.WebPages)
			{
				PrinevikDBWebPage same = FindPage(site, page.Title);
				Assert.NotEqual(page.KeyTable, same.KeyTable);
				Assert.Equal(page.BodyHtml, same.BodyHtml);
				// Parents are compared by title, since the keys differ between the two sites.
				Assert.Equal(page.WebPage_Parent == null ? null : page.WebPage_Parent.Title, same.WebPage_Parent == null ? null : same.WebPage_Parent.Title);
			}
		}

		[Fact]
		public void SeoSettingGivesTheStoredValueAndCreatesAMissingDefault()
		{
			string dir = FreshStartupFolder("data-seo");
			ProgramRunner.RunInStartupFolder(dir, StoreSeoSetting);
			ProgramRunner.RunInStartupFolder(dir, ReadSeoSettings);
		}

		static void StoreSeoSetting()
		{
			PrinevikDBSEOSetting setting = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MIN);
			// 321.5 is exactly representable as a float, so the exact equality in the second step
			// holds.
			setting.Value = 321.5f;
			// Flipping away from the default lets the read step tell a stored value from a fresh
			// default.
			setting.Critical = !setting.Critical;
			Assert.True(setting.save());
		}

		static void ReadSeoSettings()
		{
			PrinevikDBSEOSetting stored = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MIN);
			Assert.Equal(321.5f, stored.Value);
			Assert.NotEqual(PrinevikDBSEOSetting.getDefaultCriticalFor(EnumSettingType.BODY_LENGTH_MIN), stored.Critical);
			// HEADER_COUNT was never stored: getValueFor must create it with its default, keyed by
			// the enum's number and already saved.
			PrinevikDBSEOSetting created = PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_COUNT);
			Assert.Equal(PrinevikDBSEOSetting.getDefaultFor(EnumSettingType.HEADER_COUNT), created.Value);
			Assert.Equal((int)EnumSettingType.HEADER_COUNT, created.KeyTable);
			Assert.False(created.IsNewRecord);
		}

		[Fact]
		public void LastPublishedIsTheLatestSuccessfulPublish()
		{
			ProgramRunner.RunInStartupFolder(FreshStartupFolder("data-published"), PublishAndShowDate);
		}

		static void PublishAndShowDate()
		{
			PrinevikDBWebSite ws = NewSite(NewProject("P"), "S");
			Assert.Equal("Never", ws.getDtLastPublishedDesc(false));
			// A success, then a later failure; the failure must not count as the last publish.
			Publish(ws, Modified, true);
			Publish(ws, Modified.AddDays(1), false);
			// The saved results alone do not change the description; the test expects it to stay
			// Never until resetDtLastPublished.
			Assert.Equal("Never", ws.getDtLastPublishedDesc(false));
			ws.resetDtLastPublished();
			// Only the earlier, successful publish's day shows, written day, short month, year.
			Assert.Equal("05 Mar 2024", ws.getDtLastPublishedDesc(false));
		}

		static void Publish(PrinevikDBWebSite ws, DateTime when, bool success)
		{
			PrinevikDBPublishingResult result = new PrinevikDBPublishingResult();
			result.assignKeyTable();
			result.DtPublished = when;
			result.KeyWebSite = ws.KeyTable;
			result.Success = success;
			result.FtpLog = "";
			Assert.True(result.save());
		}
	}
}
