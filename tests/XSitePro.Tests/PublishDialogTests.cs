/*
 * Runs the publishing feature end to end against a real FTP server process and answers its dialogs
 * through a script of steps. Each test builds a project and a site in the database and generates
 * the site's pages. It then opens frmPartialPublish under a Dialogs script that picks a radio
 * button, clicks Publish, waits until the progress dialog's cancel button reads "OK", copies its
 * labels and closes it. WithFtpServer writes the server's address and root folder into ftp.txt in
 * the start-up folder, and each scenario reads them back through Ftp. Dialogs polls on a Windows
 * Forms timer, so its steps run inside the modal loops that the code under test opens.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSitePro;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// Answers the program's dialogs as a user would: each step waits until its form (by Name or type
	/// name, or "MessageBox") is the top-most open form and its condition holds, then acts on it. Message boxes
	/// that no step asks for are closed and their texts kept in Messages.
	/// </summary>
	public sealed class Dialogs
	{
		/// <summary>
		/// Extra test on the top form before a step may fire; a null condition always passes.
		/// </summary>
		public delegate bool Condition(Form f);
		public delegate void Act(Form f);
		sealed class Step { public string Form; public Condition When; public Act Do; }
		/// <summary>
		/// Queue of steps in order; only the head is ever matched, so a later step cannot fire
		/// before an earlier one.
		/// </summary>
		readonly ArrayList steps = new ArrayList();
		/// <summary>
		/// Texts of message boxes that no step asked for; Run adds them to its failure message.
		/// </summary>
		public readonly StringBuilder Messages = new StringBuilder();

		public Dialogs On(string form, Act act) { return On(form, null, act); }

		/// <summary>
		/// Returns this so that steps can be chained in the order they must happen.
		/// </summary>
		public Dialogs On(string form, Condition when, Act act)
		{
			Step s = new Step();
			s.Form = form; s.When = when; s.Do = act;
			steps.Add(s);
			return this;
		}

		/// <summary>Runs start, which shows the first dialog; every step must have been taken.</summary>
		public void Run(ThreadStart start)
		{
			// Set between taking a step and running its action, so no tick can match another step
			// while a posted action is still waiting to run.
			bool acting = false;
			// Deadline of 40 seconds; after it, a top form that matches nothing is closed, so a
			// stuck modal dialog returns, start() ends and the assertion reports the step that was
			// not reached.
			DateTime giveUp = DateTime.Now.AddSeconds(40);
			// A Windows Forms timer ticks through the message loop, which keeps running inside
			// ShowDialog, so ticks arrive while start() is blocked in a modal dialog.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				if (acting || Application.OpenForms.Count == 0) return;
				// The last open form is taken as the top-most one.
				Form top = Application.OpenForms[Application.OpenForms.Count - 1];
				// Key for matching: a MessageBoxForm becomes "MessageBox", any other form uses its
				// Name, or its type name when the Name is empty, e.g. an unnamed form of type frmX
				// gives "frmX".
				string name = top.GetType().Name == "MessageBoxForm" ? "MessageBox" : top.Name.Length > 0 ? top.Name : top.GetType().Name;
				Step s = steps.Count == 0 ? null : (Step)steps[0];
				if (name == "MessageBox" && (s == null || s.Form != name))
				{
					// The box's text is read from its field msgbox_text, so Get's assertion fails
					// if that field is absent.
					Messages.Append(top.Text).Append(": ").Append(Get(top, "msgbox_text")).Append("\n");
					top.Close();
				}
				else if (s != null && name == s.Form && top.Visible && (s.When == null || s.When(top)))
				{
					// The step is dequeued before its action runs, so it is taken at most once
					// even if the action throws.
					steps.RemoveAt(0);
					acting = true;
					// The action is posted to run after this tick returns, and acting is cleared
					// before it runs, so that if the action opens another modal dialog (clicking
					// Publish, for example), ticks resume inside it and the next steps can fire.
					top.BeginInvoke(new MethodInvoker(delegate { acting = false; s.Do(top); }));
				}
				else if (DateTime.Now > giveUp)
					top.Close();
			};
			timer.Start();
			// The timer already runs when start() shows the first dialog; start() returns only
			// after its dialogs have closed.
			try { start(); }
			finally { timer.Stop(); timer.Dispose(); }
			// On failure the message names the form of the first untaken step and lists the
			// collected message box texts.
			Assert.True(steps.Count == 0, "not reached: " + (steps.Count == 0 ? "" : ((Step)steps[0]).Form) + "\n" + Messages);
		}

		/// <summary>A field of the form (a control, a component, a value).</summary>
		public static object Get(object o, string field)
		{
			// Looks in public and non-public instance fields by exact name, so a form's private
			// control fields can be reached.
			FieldInfo fi = o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			Assert.True(fi != null, "no field " + field + " in " + o.GetType().Name);
			return fi.GetValue(o);
		}

		public static string Text(Form f, string field)
		{
			object o = Get(f, field);
			// Reads the Text property by reflection, so the field can hold any object that has
			// one.
			return (string)o.GetType().GetProperty("Text").GetValue(o, null);
		}

		public static void Type(Form f, string field, string text) { ((Control)Get(f, field)).Text = text; }

		public static void Check(Form f, string field, bool on)
		{
			object o = Get(f, field);
			// The field must hold a RadioButton or a CheckBox; anything else fails the cast.
			if (o is RadioButton) ((RadioButton)o).Checked = on; else ((CheckBox)o).Checked = on;
		}

		public static void Click(Form f, string field) { ((Button)Get(f, field)).PerformClick(); }
	}

	/// <summary>
	/// Tools→Publish: frmPartialPublish and the progress dialog it starts, publishing to an FTP server
	/// on 127.0.0.1 in a start-up folder of the test's own.
	/// </summary>
	public class PublishDialogTests
	{
		/// <summary>
		/// The project is saved with zero page and site counts and added to PrinevikData.the, the
		/// same object that Generate asks for the project list.
		/// </summary>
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

		/// <summary>A generated site with a home page, publishing to folder dir of the server.</summary>
		static PrinevikDBWebSite NewSite(PrinevikDBProject p, string name, string host, string password, string dir)
		{
			// The site joins the project and the home page joins the site before either is saved;
			// the FTP details are set before the site's save, and pages are generated last so
			// OutputDir holds files when the caller reads it.
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = name;
			p.addWebsite(ws);
			PrinevikDBWebPage home = new PrinevikDBWebPage();
			home.assignKeyTable();
			home.setDefaults(ws);
			home.Title = "Welcome to " + name;
			home.IsHomePage = true;
			home.BodyHtml = "<p>" + name + " sells roses.</p>";
			ws.addWebpage(home);
			Assert.True(home.save());
			ws.PublishingDetail.FtpServer = host;
			ws.PublishingDetail.FtpUsername = "u";
			// The password is a parameter so that a test can pass a wrong one.
			ws.PublishingDetail.FtpPassword = password;
			ws.PublishingDetail.FtpDirectory = dir;
			Assert.True(ws.save());
			Generate(ws);
			return ws;
		}

		static void Generate(PrinevikDBWebSite ws)
		{
			bool cancelled;
			PrinevikPageGeneration.generateWebsitePages(ws, PrinevikData.the.getProjectList(), true, true, 0, 0, true, out cancelled, "Saving");
		}

		/// <summary>Publishes through frmPartialPublish with the given choice; returns the progress dialog's status, counts, log and errors.</summary>
		static string[] Publish(PrinevikDBWebSite active, string choice, bool includeNonLive)
		{
			// Stays null unless the progress dialog step fires; in that case Run's assertion fails
			// before the return.
			string[] seen = null;
			new Dialogs()
				.On("frmPartialPublish", f => { Dialogs.Check(f, choice, true); Dialogs.Check(f, "chkIncludeNonLiveSites", includeNonLive); Dialogs.Click(f, "cmdPublish"); })
				.On("PrinevikProgressDialog", f => Dialogs.Text(f, "cmdCancel") == "OK", f =>
				{
					// Order of the returned array: 0 status, 1 website count, 2 log, 3 errors.
					seen = new string[] { Dialogs.Text(f, "lblStatus"), Dialogs.Text(f, "lblWebsiteCount"), Dialogs.Text(f, "txtLog"), Dialogs.Text(f, "txtErrors") };
					Dialogs.Click(f, "cmdCancel");
				})
				.Run(delegate
				{
					frmPartialPublish form = new frmPartialPublish();
					form.setActiveWebsite(active);
					// ShowDialog blocks until the scripted steps close the progress dialog and the
					// publish form.
					form.ShowDialog();
					form.Dispose();
				});
			return seen;
		}

		/// <summary>Runs the scenario in a fresh start-up folder while an FTP server serves its ftproot/.</summary>
		static void WithFtpServer(string name, Action scenario)
		{
			string dir = DataTests.FreshStartupFolder(name);
			string root = Path.Combine(dir, "ftproot");
			Directory.CreateDirectory(root);
			int port;
			// The server serves root; its port is returned through out.
			Process server = UtilTests.StartFtpServer(root, out port);
			try
			{
				File.WriteAllText(Path.Combine(dir, "ftp.txt"), "127.0.0.1:" + port + "\n" + root);
				ProgramRunner.RunInStartupFolder(dir, scenario);
			}
			finally
			{
				// The server is killed even when the scenario fails.
				server.Kill();
			}
		}

		/// <summary>The FTP host and the server's folder, as WithFtpServer left them.</summary>
		static string[] Ftp()
		{
			return File.ReadAllLines(Path.Combine(Application.StartupPath, "ftp.txt"));
		}

		[Fact]
		public void PublishTheActiveWebsiteThenOnlyWhatChanged()
		{
			WithFtpServer("publish-site", PublishTheActiveWebsiteInside);
		}

		static void PublishTheActiveWebsiteInside()
		{
			string[] ftp = Ftp();
			PrinevikDBWebSite ws = NewSite(NewProject("Shop"), "Roses", ftp[0], "pw", "www");
			// Files generated locally, taken before publishing so that each one can be compared
			// with its uploaded copy.
			string[] local = Directory.GetFiles(ws.OutputDir);

			string[] seen = Publish(ws, "rdoWebSite", false);
			Assert.True(seen[0] == "Finished", seen[0] + "\n" + seen[3]);
			// Both figures are one more than the number of generated files, e.g. three local files
			// give "4 / 4".
			Assert.Equal((local.Length + 1) + " / " + (local.Length + 1), seen[1]);
			// The log must show the PASS command with the password starred out.
			Assert.Contains("PASS ********", seen[2]);
			Assert.Contains("Finished - Roses", seen[2]);
			Assert.Equal("", seen[3]);
			foreach (string f in local)
				Assert.Equal(File.ReadAllText(f), File.ReadAllText(Path.Combine(ftp[1], "www", Path.GetFileName(f))));

			// The home page is the site's only page, so it sits at index 0.
			PrinevikDBWebPage home = (PrinevikDBWebPage)ws.WebPages[0];
			home.BodyHtml = "<p>Roses sells tulips too.</p>";
			Assert.True(home.save());
			Generate(ws);
			// Publishes again after the page was changed and regenerated.
			seen = Publish(ws, "rdoWebSite", false);
			// The changed page and the checksum list.
			Assert.Equal("2 / 2", seen[1]);
			Assert.Contains("tulips", File.ReadAllText(Path.Combine(ftp[1], "www", home.getHtmlFileName())));
		}

		[Fact]
		public void PublishAProjectSendsSitesInDevelopmentOnlyWhenAsked()
		{
			WithFtpServer("publish-project", PublishAProjectInside);
		}

		static void PublishAProjectInside()
		{
			string[] ftp = Ftp();
			PrinevikDBProject p = NewProject("Shops");
			PrinevikDBWebSite live = NewSite(p, "Live", ftp[0], "pw", "live");
			// Live is set after NewSite has saved the site, so the site is saved again.
			live.Live = true;
			Assert.True(live.save());
			PrinevikDBWebSite dev = NewSite(p, "Dev", ftp[0], "pw", "dev");
			dev.Live = false;
			Assert.True(dev.save());

			// Publishes the project with the development site active and without non-live sites,
			// so only the live folder appears on the server.
			Publish(dev, "rdoProject", false);
			Assert.True(File.Exists(Path.Combine(ftp[1], "live", "index.html")));
			Assert.False(Directory.Exists(Path.Combine(ftp[1], "dev")));

			// With non-live sites included, the development site's folder is uploaded as well.
			Publish(dev, "rdoProject", true);
			Assert.True(File.Exists(Path.Combine(ftp[1], "dev", "index.html")));
		}

		[Fact]
		public void AWrongPasswordIsShownRecordedAndReported()
		{
			WithFtpServer("publish-wrong", AWrongPasswordInside);
		}

		static void AWrongPasswordInside()
		{
			string[] ftp = Ftp();
			PrinevikDBWebSite ws = NewSite(NewProject("Shop"), "Roses", ftp[0], "wrong", "www");

			string[] seen = Publish(ws, "rdoWebSite", false);
			Assert.Contains("THERE WERE ERRORS", seen[0]);
			// 530 is the FTP reply for a failed login; it must appear among the dialog's errors.
			Assert.Contains("530", seen[3]);

			// Exactly one publishing result must be stored for this site, marked as failed and
			// holding the server's reply.
			ArrayList results = PrinevikDBPublishingResult.retrieve("KeyWebSite = " + ws.KeyTable);
			Assert.Single(results);
			PrinevikDBPublishingResult r = (PrinevikDBPublishingResult)results[0];
			Assert.False(r.Success);
			Assert.Contains("530", r.Results);

			// With the right password: the report lists both publishes.
			ws.PublishingDetail.FtpPassword = "pw";
			Assert.True(ws.save());
			Publish(ws, "rdoWebSite", false);
			string[] rows = null;
			new Dialogs()
				.On("frmPublishingReport", f =>
				{
					ListView list = (ListView)Dialogs.Get(f, "lstResults");
					rows = new string[list.Items.Count];
					for (int i = 0; i < rows.Length; i++)
						rows[i] = list.Items[i].SubItems[2].Text;
					f.Close();
				})
				.Run(delegate { frmPublishingReport.showPublishingReportForm(ws, null); });
			// Sorting makes the check independent of the list's order; "Fail" sorts before
			// "Success".
			Array.Sort(rows);
			Assert.Equal(new string[] { "Fail", "Success" }, rows);
		}
	}
}
