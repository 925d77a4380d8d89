/*
 * Drives the dialogs that only the main menu opens through the Dialogs helper, answering each form
 * by its name, and then checks the database, PrinevikData.the or what the editor-side dialog or
 * handler now offers. Each fact hands a static scenario to Run, which executes it in a separate
 * process whose start-up folder is a fresh copy made by DataTests.FreshStartupFolder. A failed
 * assertion there ends that process with a non-zero code, and the calling test then fails with the
 * process output.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Prinevik.XSitePro;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// The dialogs that only the main menu opens (Tools, Help), filled in as a user would, each in a
	/// start-up folder of its own with a fresh copy of the shipped database.
	/// </summary>
	public class MenuDialogTests
	{
		/// <summary>
		/// The child process finds the scenario again by declaring type and method name and invokes
		/// it with no target and no arguments, so it must be a named static method; state captured
		/// by a lambda would not reach it.
		/// </summary>
		static void Run(string name, Action scenario)
		{
			ProgramRunner.RunInStartupFolder(DataTests.FreshStartupFolder(name), scenario);
		}

		/// <summary>
		/// The list is shown modally inside answers.Run so the queued answers apply while it is
		/// open; it is disposed afterwards because ShowDialog leaves a closed form undisposed.
		/// </summary>
		static void ShowList(Form list, Dialogs answers)
		{
			answers.Run(delegate { list.ShowDialog(); list.Dispose(); });
		}

		/// <summary>
		/// Copies the item texts into a string array so Assert.Contains and Array.IndexOf compare
		/// by text; an empty box gives an empty array.
		/// </summary>
		static string[] Items(ComboBox box)
		{
			ArrayList texts = new ArrayList();
			foreach (object o in box.Items)
				texts.Add(o.ToString());
			return (string[])texts.ToArray(typeof(string));
		}

		/// <summary>
		/// Every item is assigned, so only items with exactly this text end up selected; if none
		/// matches, nothing is selected.
		/// </summary>
		static void Select(ListView list, string text)
		{
			foreach (ListViewItem i in list.Items)
				i.Selected = i.Text == text;
		}

		[Fact]
		public void AdSenseAccountsAddEditDeleteAndTheEditorOffersThem()
		{
			Run("menu-adsense", AdSenseInside);
		}

		static void AdSenseInside()
		{
			// The account is added as "Main", a "Sidebar" channel is added from the channel list,
			// and then the account is renamed, so the later checks look for "Main Account".
			ShowList(new frmAdSenseAccountList(), new Dialogs()
				.On("frmAdSenseAccountList", f => Dialogs.Click(f, "cmdAdd"))
				.On("frmAdSenseAccount", f => { Dialogs.Type(f, "txtName", "Main"); Dialogs.Type(f, "txtClient", "pub-123"); Dialogs.Click(f, "cmdOk"); })
				.On("frmAdSenseAccountList", f => Dialogs.Click(f, "cmdChannels"))
				.On("frmAdSenseChannelList", f => Dialogs.Click(f, "cmdAdd"))
				.On("frmAdSenseChannel", f => { Dialogs.Type(f, "txtName", "Sidebar"); Dialogs.Type(f, "txtCode", "111"); Dialogs.Click(f, "cmdOk"); })
				.On("frmAdSenseChannelList", f => Dialogs.Click(f, "cmdOk"))
				.On("frmAdSenseAccountList", f => Dialogs.Click(f, "cmdEdit"))
				.On("frmAdSenseAccount", f => { Dialogs.Type(f, "txtName", "Main Account"); Dialogs.Click(f, "cmdOk"); })
				.On("frmAdSenseAccountList", f => Dialogs.Click(f, "cmdOk")));

			// The page editor's AdSense dialog offers the account and, once chosen, its channel.
			using (frmAdSense ad = new frmAdSense())
			{
				ComboBox accounts = (ComboBox)Dialogs.Get(ad, "cboAccount");
				Assert.Contains("Main Account", Items(accounts));
				// Choosing the account is what fills cboChannel, so the channel check below
				// depends on this selection.
				accounts.SelectedIndex = Array.IndexOf(Items(accounts), "Main Account");
				Assert.Contains("Sidebar", Items((ComboBox)Dialogs.Get(ad, "cboChannel")));
			}
			// The key is read before deleting so that the channels filed under this account can
			// still be looked up afterwards; index 0 relies on this being the only account, which
			// the count of 0 after one deletion also assumes.
			int key = ((PrinevikDBAdSenseAccount)PrinevikDBAdSenseAccount.AdSenseAccounts[0]).KeyTable;

			ShowList(new frmAdSenseAccountList(), new Dialogs()
				.On("frmAdSenseAccountList", f => { Select((ListView)Dialogs.Get(f, "lstAdSenseAccounts"), "Main Account"); Dialogs.Click(f, "cmdDelete"); })
				.On("MessageBox", f => f.DialogResult = DialogResult.Yes)
				.On("frmAdSenseAccountList", f => Dialogs.Click(f, "cmdOk")));

			using (frmAdSense ad = new frmAdSense())
				Assert.DoesNotContain("Main Account", Items((ComboBox)Dialogs.Get(ad, "cboAccount")));
			// The where clause "1=1" matches every row, so this counts all accounts left.
			Assert.Equal(0, PrinevikDBAdSenseAccount.retrieve("1=1").Count);
			Assert.Equal(0, PrinevikDBAdSenseChannel.retrieve("KeyAdSenseAccount=" + key).Count);
		}

		[Fact]
		public void ASnippetAddedToTheLibraryIsOfferedByTheEditor()
		{
			Run("menu-snippets", SnippetsInside);
		}

		static void SnippetsInside()
		{
			ShowList(new frmCodeLibraryList(), new Dialogs()
				.On("frmCodeLibraryList", f => Dialogs.Click(f, "cmdAdd"))
				.On("frmCodeLibrary", f => { Dialogs.Type(f, "txtName", "Buy button"); Dialogs.Type(f, "txtCode", "<a href='buy.html'>Buy</a>"); Dialogs.Click(f, "cmdOk"); })
				.On("frmCodeLibraryList", f => Dialogs.Click(f, "cmdOk")));

			// The editor's Insert Code → Insert From Library... inserts the chosen snippet.
			MenuItem insertCode = new MenuItem();
			PrinevikHtmlContextHandler handler = new PrinevikHtmlContextHandler(null, new MenuItem(), new MenuItem(), insertCode, new MenuItem(), "");
			string inserted = null;
			handler.AddCode_Clicked += (s, e) => inserted = e.Code;
			// OK is clicked without choosing, so the test relies on the snippet just added being
			// the selected one.
			new Dialogs()
				.On("frmLibraryCodeSelector", f => Dialogs.Click(f, "cmdOk"))
				.Run(delegate
				{
					foreach (MenuItem mi in insertCode.MenuItems)
						if (mi.Text == "Insert From Library...")
							mi.PerformClick();
				});
			// The event handler above captured the code the handler raised, so this proves the
			// snippet text reached the editor unchanged.
			Assert.Equal("<a href='buy.html'>Buy</a>", inserted);
		}

		[Fact]
		public void TheChosenDictionaryIsStoredAndUsedByTheNextSpellCheck()
		{
			Run("menu-spelling", SpellingInside);
		}

		static void SpellingInside()
		{
			// The fresh database starts on Combined, so the switch to International is visible.
			Assert.Equal(EnumSpellCheckerDictionary.Combined, PrinevikData.the.SpellCheckerDictionary);
			new Dialogs()
				.On("frmSpellCheckerSettings", f => { Dialogs.Check(f, "rdoInternational", true); Dialogs.Click(f, "cmdOk"); })
				.Run(delegate { new frmSpellCheckerSettings().ShowDialog(); });
			Assert.Equal(EnumSpellCheckerDictionary.International, PrinevikData.the.SpellCheckerDictionary);
			// The editor hands this file to the spell checker at each check.
			Assert.EndsWith("international.dict", PrinevikData.the.SpellCheckDictPath);
		}

		[Fact]
		public void ASiteSavedAsTemplateMakesNewWebsites()
		{
			Run("menu-template", TemplateInside);
		}

		static void TemplateInside()
		{
			// The project, site and two pages are built and saved directly, with zeroed counts, to
			// give the template something to capture.
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = "Shops";
			p.NumberOfWebPagesDB = 0;
			p.NumberOfWebSitesDB = 0;
			p.assignKeyTable();
			Assert.True(p.save());
			PrinevikData.the.addProject(p);
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = "Roses";
			p.addWebsite(ws);
			foreach (string title in new string[] { "Welcome", "Prices" })
			{
				PrinevikDBWebPage page = new PrinevikDBWebPage();
				page.assignKeyTable();
				page.setDefaults(ws);
				page.Title = title;
				page.BodyHtml = "<p>" + title + " of roses</p>";
				ws.addWebpage(page);
				Assert.True(page.save());
			}
			Assert.True(ws.save());

			new Dialogs()
				.On("frmTemplateCreation", f => { Dialogs.Type(f, "txtName", "Flower Shop"); Dialogs.Click(f, "cmdSave"); })
				.Run(delegate { frmTemplateCreation.ShowDialog(null, ws); });
			// The template is written under the data folder's Templates/Other Templates and named
			// after the text typed into txtName.
			Assert.True(File.Exists(PrinevikData.the.DataFolder + "Templates/Other Templates/Flower Shop.xse"));

			PrinevikDBWebSite made = null;
			// The import shows the project in the main window.
			new MainScreenTests.Host();
			new Dialogs()
				.On("frmNewWebSite", f => Dialogs.Click(f, "button1"))
				.On("frmSiteTemplateSelector", f => Dialogs.Click(f, "cmdOk"))
				.On("PrinevikInputBox", f => { Dialogs.Type(f, "textBox1", "Tulips"); Dialogs.Click(f, "cmdOk"); })
				.Run(delegate { made = frmNewWebSite.ShowDialog(null, p); });
			Assert.NotNull(made);
			Assert.Equal("Tulips", made.Name);
			ArrayList titles = new ArrayList();
			foreach (PrinevikDBWebPage page in made.WebPages)
				titles.Add(page.Title);
			// Sorting makes the check independent of the order in which the import returns the
			// pages.
			titles.Sort();
			Assert.Equal(new object[] { "Prices", "Welcome" }, titles.ToArray());
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			Run("menu-about", AboutInside);
		}

		static void AboutInside()
		{
			string shown = null;
			new Dialogs()
				.On("frmAbout", f => { shown = Dialogs.Text(f, "lblVersion"); Dialogs.Click(f, "cmdOk"); })
				.Run(delegate { frmAbout.ShowAboutForm(null); });
			Assert.StartsWith("Version " + Prinevik.XSPUtil.PrinevikRegistrationCodes.getVersion() + "\n(1.0.0.0)", shown);
			Assert.Contains("Selrelio", shown);
		}
	}
}
