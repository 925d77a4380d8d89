using System;
using System.Collections;
using System.IO;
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
		/// <summary>A new start-up folder whose Data/ holds a fresh copy of the shipped data (DataTemplate/: empty database, privacy.txt).</summary>
		public static string FreshStartupFolder(string name)
		{
			string dir = ProgramRunner.NewStartupFolder(name);
			Directory.CreateDirectory(Path.Combine(dir, "Data"));
			foreach (string file in Directory.GetFiles(Path.Combine(ProgramRunner.TestFolder, "DataTemplate")))
				File.Copy(file, Path.Combine(dir, "Data", Path.GetFileName(file)));
			return dir;
		}

		const string Body = "<p class='x'>Deal #1 [TOP 10] \"it's\" #05 Mar 2024 14:03:22# SELECT TOP 3</p>";
		static readonly DateTime Modified = new DateTime(2024, 3, 5, 14, 3, 22);

		static PrinevikDBProject NewProject(string name)
		{
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = name;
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
			PrinevikDBWebSite ws = (PrinevikDBWebSite)Assert.Single(p.WebSites);
			Assert.Equal("Main 'site'", ws.Name);
			Assert.True(ws.Live);
			Assert.Equal(Modified, ws.DtCreation);
			// Jet's True (-1) sorts first: "ORDER BY IsHomePage, [Title]" puts the home page before "About".
			ArrayList unsorted = ws.getWebPagesNoSort();
			Assert.Equal(3, unsorted.Count);
			PrinevikDBWebPage home = (PrinevikDBWebPage)unsorted[0];
			Assert.Equal("Welcome", home.Title);
			Assert.True(home.IsHomePage);
			Assert.Equal(EnumGoogleSitemapSetting.WEEKLY, home.GoogleSiteMapUpdateFrequency);
			Assert.Equal(Body, home.BodyHtml);
			PrinevikDBWebPage about = FindPage(ws, "About");
			Assert.False(about.Finished);
			Assert.True(FindPage(ws, "Team").Finished);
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
			page.ShowOnMenu = !page.ShowOnMenu;
			Assert.True(page.needsSaving());
			page.undoChanges();
			Assert.False(page.needsSaving());
			Assert.Equal("Home", page.Title);
			page.Title = "Saved";
			Assert.True(page.save());
			Assert.False(page.needsSaving());

			PrinevikDBExternalLink link = new PrinevikDBExternalLink();
			link.assignKeyTable();
			link.WebSite = ws;
			link.Title = "Elsewhere";
			link.Url = "http://example.com/";
			ws.addExternalLink(link);
			Assert.True(link.save());
			string where = "KeyWebSite = " + ws.KeyTable;
			Assert.Equal(2, PrinevikDBWebPage.retrieve(where).Count);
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
			for (int i = 0; i < 250; i++)
			{
				PrinevikDBCodeLibrary lib = new PrinevikDBCodeLibrary();
				int key = lib.assignKeyTable();
				Assert.True(key > 0);
				Assert.False(seen.ContainsKey(key), "key " + key + " handed out twice");
				seen[key] = lib;
				lib.Name = "Lib " + i;
				Assert.True(lib.save());
			}
		}
	}
}
