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
					Console.Error.WriteLine("DIALOG " + f.GetType().Name + " " + f.Text);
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

		/// <summary>A start-up folder with a fresh database and the shipped site templates.</summary>
		public static string Folder(string name)
		{
			string dir = DataTests.FreshStartupFolder(name);
			CopyDir(Path.Combine(ProgramRunner.TestFolder, "Data", "Templates"), Path.Combine(dir, "Data", "Templates"));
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
