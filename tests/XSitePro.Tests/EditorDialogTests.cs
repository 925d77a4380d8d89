/*
 * Drives the program's page editors and their dialogs end to end in Windows Forms. Each test
 * starts the program in its own start-up folder holding copies of the shipped data, builds a saved
 * project with a site, two nested pages and an image, and then works the dialogs as a user would.
 * A polling timer (Answer) finds the modal dialog a blocking call opened, fills its controls by
 * their private field names through reflection and clicks a button. Done must follow every Answer
 * once that call returns: it stops the timer and rethrows anything that failed inside the dialog.
 * Results are checked in the returned HTML, in the site's saved records and in the calls the
 * editor handed to its page (Handed).
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSPHtmlEdit.Elements;
using Prinevik.XSPHtmlEdit.Templates;
using Solberix.Components.Desktop.pinEdit;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// The page editors and their dialogs (005), filled in and confirmed as a user would, each in a
	/// start-up folder holding the shipped data (database, Data/ images, editor page).
	/// </summary>
	public class EditorDialogTests
	{
		/// <summary>A start-up folder whose Data/ is a copy of DataTemplate/ (sub-folders too) and whose editor/ holds the editor page.</summary>
		static string StartupFolder(string name)
		{
			// Data/ and editor/ are copied in before the program starts here, so the run reads and
			// writes these copies and not the originals under TestFolder.
			string dir = ProgramRunner.NewStartupFolder(name);
			copyTree(Path.Combine(ProgramRunner.TestFolder, "DataTemplate"), Path.Combine(dir, "Data"));
			copyTree(Path.Combine(ProgramRunner.TestFolder, "editor"), Path.Combine(dir, "editor"));
			Directory.CreateDirectory(Path.Combine(dir, "Previews"));
			return dir;
		}

		/// <summary>
		/// Copies the files first, then recurses into each sub-folder. File.Copy without overwrite
		/// throws if a target file exists, so the target tree must be new.
		/// </summary>
		static void copyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				copyTree(d, Path.Combine(to, Path.GetFileName(d)));
		}

		/// <summary>The host of the editors (007's uc_Website in the program): gives the site and its images.</summary>
		sealed class SiteHost : Form, PrinevikPinEditContainer
		{
			/// <summary>
			/// The only state of the host. The image and list members do nothing and addAnImage
			/// returns the name it was given, so editors that call back into the host change
			/// nothing here.
			/// </summary>
			PrinevikDBWebSite ws;
			public SiteHost(PrinevikDBWebSite ws) { this.ws = ws; }
			public void addImage(string filePath, bool overwrite) { }
			public object addAnImage(object oldFilename) { return oldFilename; }
			public void updateCboHeaderGraphic() { }
			public void updateFileList(string selectedPath) { }
			public PrinevikDBWebSite WebSite { get { return ws; } }
		}

		/// <summary>A saved site with a page "Products" holding the sub-page "Widgets", and an image in its data folder.</summary>
		static SiteHost NewSite()
		{
			// Each record gets its key from assignKeyTable before save. The site's setDefaults
			// takes the project and each page's takes the site, so they are built in that order.
			PrinevikDBProject p = new PrinevikDBProject();
			p.setDefaults();
			p.Name = "Shop";
			p.assignKeyTable();
			p.save();
			PrinevikData.the.addProject(p);
			PrinevikDBWebSite ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(p);
			ws.Name = "shop";
			p.addWebsite(ws);
			ws.save();
			// Links the two pages into a chain. The first pass gives "Products" a null parent,
			// making it top-level. The second gives "Widgets" the Products page as its parent,
			// which the link selector's tree later shows as Products with one child.
			PrinevikDBWebPage parent = null;
			foreach (string title in new string[] { "Products", "Widgets" })
			{
				PrinevikDBWebPage page = new PrinevikDBWebPage();
				page.assignKeyTable();
				page.setDefaults(ws);
				page.Title = title;
				page.WebPage_Parent = parent;
				ws.addWebpage(page);
				page.save();
				parent = page;
			}
			// DataFolder and DataDir are joined by plain concatenation, so both are used as paths
			// that end in a separator. The copied rule.gif becomes the site image "photo.gif" that
			// the image menu and the graphical box case look for.
			Directory.CreateDirectory(ws.DataDir);
			File.Copy(PrinevikData.the.DataFolder + "Rules" + Path.DirectorySeparatorChar + "rule.gif", ws.DataDir + "photo.gif");
			SiteHost host = new SiteHost(ws);
			// The host is shown so that it is a live form when later passed as the owner of
			// dialogs, as in ShowDialog(host).
			host.Show();
			return host;
		}

		/// <summary>
		/// Returns the first page whose title matches exactly, or null if none does.
		/// </summary>
		static PrinevikDBWebPage Page(PrinevikDBWebSite ws, string title)
		{
			foreach (PrinevikDBWebPage p in ws.WebPages)
				if (p.Title == title)
					return p;
			return null;
		}

		/// <summary>
		/// Polls at most 200 times with 20 ms sleeps, about four seconds plus message handling.
		/// DoEvents keeps the message loop running so the browser can load and timers can tick. It
		/// never fails on timeout, so callers assert on the condition afterwards.
		/// </summary>
		static void WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 200 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Walks up the base types because a private field is only found on the type that declares
		/// it. An unknown name throws ArgumentException carrying the name, so a misspelt control
		/// name fails at once.
		/// </summary>
		static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (fi != null)
					return fi.GetValue(o);
			}
			throw new ArgumentException(name);
		}

		/// <summary>
		/// Looks the method up by name alone on the object's own runtime type and invokes it. The
		/// args must match its parameters in order.
		/// </summary>
		static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		/// <summary>Fills the named controls of a form as a user would: "name=value" pairs.</summary>
		static void Fill(Form f, params string[] pairs)
		{
			foreach (string pair in pairs)
			{
				// Splits at the first '=' only, so the value may itself contain '='. For example,
				// "lstStyles=#4" gives the name "lstStyles" and the value "#4".
				string name = pair.Substring(0, pair.IndexOf('='));
				string value = pair.Substring(pair.IndexOf('=') + 1);
				object c = Field(f, name);
				// The order of these tests matters. The "#" index form is checked before the
				// drop-down case, so "cboFormat=#2" sets SelectedIndex 2 even on a DropDownList
				// combo. A CheckBox is checked only by the exact value "true", and anything else
				// clears it.
				if (c is Prinevik.XSitePro.Sylavel.uc_ColorPicker)
					((Prinevik.XSitePro.Sylavel.uc_ColorPicker)c).ColorName = value;
				else if (c is NumericUpDown)
					((NumericUpDown)c).Value = decimal.Parse(value);
				else if (c is CheckBox)
					((CheckBox)c).Checked = value == "true";
				else if (c is ListControl && value.StartsWith("#"))
					((ListControl)c).SelectedIndex = int.Parse(value.Substring(1));
				else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList)
					((ComboBox)c).SelectedItem = value;
				else
					((Control)c).Text = value;
			}
		}

		static void Click(Form f, string button)
		{
			((Button)Field(f, button)).PerformClick();
		}

		/// <summary>
		/// Puts the editor in a new form, shows it, then sizes it. It then waits until the editor's
		/// private m_isLoaded flag turns true, and asserts it, so later calls never reach an editor
		/// that is still loading.
		/// </summary>
		static pinEditWinFormControl ReadyEditor(Control editor, pinEditWinFormControl pinEdit)
		{
			Form f = new Form();
			editor.Dock = DockStyle.Fill;
			f.Controls.Add(editor);
			f.Show();
			f.ClientSize = new System.Drawing.Size(600, 400);
			WaitFor(delegate { return (bool)Field(pinEdit, "m_isLoaded"); });
			Assert.True((bool)Field(pinEdit, "m_isLoaded"));
			return pinEdit;
		}

		// ---------------------------------------------------------------- design wizards

		[Fact]
		public void EachDesignWizardGivesTheFragmentOfTheChoicesMade()
		{
			// Each test runs its body inside the program started in its own folder, and the body
			// does all the work.
			ProgramRunner.RunInStartupFolder(StartupFolder("design-wizards"), DesignWizardsInside);
		}

		static void DesignWizardsInside()
		{
			SiteHost host = NewSite();
			// Folders passed as the wizard's parameter for the arrow, button and card-logo cases;
			// the other cases pass null or a plain string.
			string arrows = PrinevikData.the.DataFolder + "Arrows" + Path.DirectorySeparatorChar + "Plain";
			string buttons = PrinevikData.the.DataFolder + "Buttons" + Path.DirectorySeparatorChar + "Plain";
			string cards = PrinevikData.the.DataFolder + "Payment Logos" + Path.DirectorySeparatorChar + "Cards";
			// Each row holds the element kind, the wizard's parameter, the "name=value" fills and
			// the substrings its returned HTML must contain.
			object[][] cases = new object[][] {
				new object[] { EnumHtmlElement.HIGHLIGHTED_TEXT, null, new string[] { "txtText=Act now", "colHighlight=Yellow" }, new string[] { "Act now", "Yellow" } },
				new object[] { EnumHtmlElement.HEADLINE_BASIC, null, new string[] { "txtText=Big News", "lstStyles=#4" }, new string[] { "Big News", "color: Navy" } },
				new object[] { EnumHtmlElement.SUBHEADING_BASIC, null, new string[] { "txtText=Small News", "lstStyles=#1" }, new string[] { "Small News" } },
				new object[] { EnumHtmlElement.HEADLINE_ADVANCED, "Headline", new string[] { "txtText=Huge News", "colFontColor=Red" }, new string[] { "Huge News", "Red" } },
				new object[] { EnumHtmlElement.BOX_BASIC, null, new string[] { "txtText=Boxed", "colBackColor=Khaki" }, new string[] { "Boxed", "Khaki" } },
				new object[] { EnumHtmlElement.BOX_ADVANCED, null, new string[] { "txtHeading=Offer", "txtText=Two for one", "colHighlight=Teal", "cboBorderStyle=dashed" }, new string[] { "Offer", "Two for one", "Teal 2px dashed" } },
				new object[] { EnumHtmlElement.BOX_GRAPHICAL, null, new string[] { "cboImage=photo.gif", "txtText=Framed", "colHighlight=Olive" }, new string[] { "url(photo.gif)", "Framed", "Olive 4px" } },
				new object[] { EnumHtmlElement.BOX_TESTIMONIAL, null, new string[] { "txtText=Great shop", "txtCredit=Ann" }, new string[] { "Great shop", "Ann" } },
				new object[] { EnumHtmlElement.BOX_TESTIMONIAL_AUDIO, null, new string[] { "txtText=Loved it", "txtCredit=Bob" }, new string[] { "Loved it", "Bob" } },
				new object[] { EnumHtmlElement.BULLET, null, new string[] { "txtText=Free delivery", "colBulletColor=Green", "chkBold=true" }, new string[] { "<b>Free delivery</b>", "color: Green", "&#8226;" } },
				new object[] { EnumHtmlElement.BULLET_LIST, null, new string[] { "txtText=One\r\nTwo", "cboListStyle=decimal" }, new string[] { "<ol style='list-style-type: decimal", "<li>One</li><li>Two</li></ol>" } },
				new object[] { EnumHtmlElement.LINE_BREAK, null, new string[0], new string[] { "rule.gif" } },
				new object[] { EnumHtmlElement.CREDIT_CARD_LOGOS, cards, new string[] { "txtAlt=We take cards" }, new string[] { "cards.gif", "We take cards" } },
				new object[] { EnumHtmlElement.GUARANTEE_LOGO, null, new string[] { "txtAlt=Safe" }, new string[] { "guarantee.gif", "Safe" } },
				new object[] { EnumHtmlElement.GUARANTEE_LOGO_WITH_TEXT, null, new string[] { "txtAlt=Sure", "txtText=Money back", "colFontColor=Navy" }, new string[] { "guarantee.gif", "Sure", "Money back", "color: Navy" } },
				new object[] { EnumHtmlElement.BUTTON, buttons, new string[] { "txtAlt=Buy", "urlBox1=http://shop.example/buy" }, new string[] { "button.gif", "Buy", "http://shop.example/buy" } },
				new object[] { EnumHtmlElement.ARROW, arrows, new string[0], new string[] { "arrow.gif" } }
			};
			foreach (object[] c in cases)
			{
				string[] fills = (string[])c[2];
				// Opens one wizard per row in turn on the same site and host. The failure message
				// names the element and shows the whole HTML.
				string html = showWizard((EnumHtmlElement)c[0], host, c[1], fills);
				Assert.NotNull(html);
				foreach (string expected in (string[])c[3])
					Assert.True(html.Contains(expected), c[0] + " gave " + html + " without " + expected);
			}
		}

		static string showWizard(EnumHtmlElement element, SiteHost host, object parameter, string[] fills)
		{
			// The timer is started before the call because showElementFormFor blocks until the
			// dialog closes. The ticks then run on this same thread from within the dialog's modal
			// loop.
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, fills); Click(f, "cmdOk"); });
			string html = PrinevikHtmlElementEntryForms.showElementFormFor(element, host, "White", "Verdana", "12px", parameter);
			Done(t);
			return html;
		}

		/// <summary>
		/// Answers the next modal dialog that comes up with act (which closes it); a dialog that
		/// act leaves open is cancelled, so a test never hangs on it.
		/// </summary>
		static System.Windows.Forms.Timer Answer(Action<Form> act)
		{
			// Ticks every 50 ms. answered remembers the last dialog handed to act, so a dialog act
			// left open is told apart from a new one.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			Form answered = null;
			t.Interval = 50;
			t.Tick += delegate
			{
				Form f = null;
				// If several modal forms are visible, the last one listed is taken, which is the
				// innermost dialog when they are nested.
				foreach (Form open in Application.OpenForms)
					if (open.Modal && open.Visible)
						f = open;
				if (f == null)
					return;
				// The same dialog still open on a later tick means act did not close it. It is
				// cancelled only if no result has been set yet.
				if (f == answered)
				{
					if (f.DialogResult == DialogResult.None)
						f.DialogResult = DialogResult.Cancel;
					return;
				}
				// The timer is stopped while act runs because act may pump messages or open a
				// nested dialog with its own Answer, as the find-and-replace test does. Restarting
				// afterwards lets a dialog left open be cancelled. Any other modal form that
				// appears later is also handed to act, which is why Done must stop the timer.
				t.Stop();
				answered = f;
				try
				{
					act(f);
				}
				catch (Exception e)
				{
					// An exception thrown in the dialog cannot fail the test from inside the modal
					// loop. It is kept for Done, and the dialog is cancelled so the blocking call
					// returns.
					answerError = e;
					f.DialogResult = DialogResult.Cancel;
				}
				t.Start();
			};
			t.Start();
			return t;
		}

		/// <summary>
		/// One static slot shared by every Answer timer. A later failure overwrites an earlier one,
		/// and Done reads and clears it.
		/// </summary>
		static Exception answerError;

		/// <summary>Stops answering; an assertion that failed inside the dialog fails the test here.</summary>
		static void Done(System.Windows.Forms.Timer t)
		{
			// Stops the timer first so no further tick can answer or cancel anything. A kept
			// failure is cleared before it is rethrown, so it cannot leak into the next Done.
			t.Stop();
			if (answerError != null)
			{
				Exception e = answerError;
				answerError = null;
				throw new InvalidOperationException("In the dialog: " + e.Message, e);
			}
		}

		// ---------------------------------------------------------------- script wizards

		[Fact]
		public void EachScriptWizardGivesItsScriptAndReopensWithTheSameChoices()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("script-wizards"), ScriptWizardsInside);
		}

		static void ScriptWizardsInside()
		{
			SiteHost host = NewSite();
			uc_PinEdit2 editor = PageEditor(host, "<p>Start</p>");
			MenuItem menu = new MenuItem("Script Wizard");
			// Fills the menu with the script wizards in a fixed order. The test expects three
			// items and pairs each with choices[i] and inText[i] by index.
			PrinevikScriptEntryForms.getScriptMenu(menu, host, editor.PinEdit);
			Assert.Equal(3, menu.MenuItems.Count);
			string[][] choices = new string[][] {
				new string[] { "colFontColor=Red", "cboFormat=#2" },
				new string[] { "colFontColor=Blue", "numDaysToAdd=7", "cboFormat=#19" },
				new string[] { "txtTitle=http://shop.example/offer.html", "txtLinkText=See offer", "txtStatusMessage=Offer", "numHeight=300", "numWidth=400" }
			};
			string[] inText = new string[] { "color: Red", "color: Blue", "See offer" };
			for (int i = 0; i < 3; i++)
			{
				// The new script is expected to be appended, so it is read at index before, the
				// count taken beforehand.
				int before = host.WebSite.Scripts.Count;
				string[] fills = choices[i];
				System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, fills); Click(f, "cmdOk"); });
				menu.MenuItems[i].PerformClick();
				Done(t);
				Assert.Equal(before + 1, host.WebSite.Scripts.Count);
				PrinevikDBScript script = (PrinevikDBScript)host.WebSite.Scripts[before];
				Assert.True(script.ScriptText.Contains(inText[i]), script.ScriptText);
				// the future date in the month-number format (MM yyyy) writes the month's number
				if (i == 1) Assert.Contains("innerHTML = (month + 1) + ' ' + year;", script.ScriptText);
				// Finding the script again by its key shows it was saved, not only added to the
				// site's list.
				Assert.True(PrinevikDBScript.retrieveAForKey(script.KeyTable) != null);
				// D10 pads the key to ten digits, so key 42 gives "script0000000042" in the
				// inserted span's id.
				Assert.Contains("editInsertHtml('<SPAN id=script" + script.KeyTable.ToString("D10"), Handed(editor.PinEdit));

				// Reopened from its ScriptData, the wizard shows the choices made; Cancel keeps the script.
				string data = script.ScriptData;
				// Records what the reopened dialog shows for each filled control, in the same
				// order as fills. Colour pickers give their ColorName, combos filled with "#n"
				// give "#" plus the selected index, and the rest give their Text.
				ArrayList shown = new ArrayList();
				t = Answer(delegate(Form f)
				{
					foreach (string pair in fills)
					{
						object c = Field(f, pair.Substring(0, pair.IndexOf('=')));
						shown.Add(c is Prinevik.XSitePro.Sylavel.uc_ColorPicker ? ((Prinevik.XSitePro.Sylavel.uc_ColorPicker)c).ColorName
							: c is ComboBox && pair.Contains("=#") ? "#" + ((ComboBox)c).SelectedIndex : ((Control)c).Text);
					}
					Click(f, "cmdCancel");
				});
				// showScriptFormFor returns false here because the dialog is left with Cancel.
				Assert.False(PrinevikScriptEntryForms.showScriptFormFor(script.KeyTable, host));
				Done(t);
				// Each shown value must equal the part after '=' in the fill that set it, such as
				// "Red" or "#2".
				for (int k = 0; k < fills.Length; k++)
					Assert.Equal(fills[k].Substring(fills[k].IndexOf('=') + 1), shown[k]);
				// The saved data is compared as a whole, so reopening and cancelling must not
				// rewrite it.
				Assert.Equal(data, script.ScriptData);
			}
		}

		/// <summary>uc_PinEdit2 as 007's page tab holds it, attached to the site and showing html.</summary>
		static uc_PinEdit2 PageEditor(SiteHost host, string html)
		{
			// The editor must be loaded before it is given the host and its HTML.
			uc_PinEdit2 editor = new uc_PinEdit2(false);
			ReadyEditor(editor, editor.PinEdit);
			editor.UpdateContextData(host);
			// The first load goes through the edit file; from then on the body is replaced in place.
			editor.HtmlText = html;
			editor.HtmlText = html;
			return editor;
		}

		/// <summary>
		/// What the editor handed its page so far (the page's scripts: the stand-in renderer runs none).
		/// </summary>
		static string Handed(pinEditWinFormControl pinEdit)
		{
			// Finds the browser child that has a document and joins, one per line, the scripts its
			// window was given. It returns "" when there is none, so a Contains check then fails
			// and a DoesNotContain check passes.
			foreach (Control c in pinEdit.Controls)
				if (c is AxSHDocVw.AxWebBrowser && ((AxSHDocVw.AxWebBrowser)c).Document != null)
					return string.Join("\n", (string[])((mshtml.HTMLWindow2Class)((mshtml.DispHTMLDocument)((AxSHDocVw.AxWebBrowser)c).Document).parentWindow).Scripts.ToArray(typeof(string)));
			return "";
		}

		/// <summary>The body of the document being edited.</summary>
		static string EditedBody(pinEditWinFormControl pinEdit)
		{
			// Returns the browser's own serialisation of the body, which is why expectations use
			// forms such as "<SPAN id=".
			return ((mshtml.DispHTMLDocument)pinEdit.Document).body.innerHTML;
		}

		/// <summary>
		/// Matches a menu item's text exactly and throws ArgumentException with the text when none
		/// matches.
		/// </summary>
		static MenuItem Item(Menu menu, string text)
		{
			foreach (MenuItem mi in menu.MenuItems)
				if (mi.Text == text)
					return mi;
			throw new ArgumentException(text);
		}

		// ---------------------------------------------------------------- page editors

		// The writer's own span holds a word of a place mark's id in its text: it stays as it is.
		const string Body = "<p>Welcome</p><<PAGE_BREAK>><p>More <b>news</b> <SPAN class=note>a script for the week</SPAN></p><<SUBPAGE_BULLET_LINKS>>";

		[Fact]
		public void PageBodyComesBackWithItsTokensAndSourceEditsAreKept()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("page-editors"), PageEditorsInside);
		}

		static void PageEditorsInside()
		{
			// The two editText calls below differ only in what the dialog does before OK. Each
			// returns the body text the dialog ends with.
			SiteHost host = NewSite();
			// frmPinEdit.editText: the body goes to the editor's file and comes back unchanged from
			// the page; the Source tab's edit is what comes back when one was made.
			System.Windows.Forms.Timer t = Answer(delegate(Form f)
			{
				// Waiting for the edit file keeps OK from being clicked before the dialog's editor
				// is ready.
				WaitForEditFile();
				Click(f, "cmdOK");
			});
			string result = frmPinEdit.editText(null, host, Body, "Body", "", "White", "Verdana", "Black", "12px", "5", "400", "600", "", PINEDIT_INCLUDE_MENU.NONE, true);
			Done(t);
			Assert.Equal(Body, result);
			// The first run's edit file is deleted so that the next WaitForEditFile waits for the
			// second dialog's file instead of returning at once.
			File.Delete(PrinevikData.the.PreviewFolder + "_edit.html");
			string edited = "<p>Edited</p><<PAGE_BREAK>>";
			t = Answer(delegate(Form f)
			{
				WaitForEditFile();
				editSource(f, "tabSource", edited);
				Click(f, "cmdOK");
			});
			result = frmPinEdit.editText(null, host, Body, "Body", "", "White", "Verdana", "Black", "12px", "5", "400", "600", "", PINEDIT_INCLUDE_MENU.NONE, true);
			Done(t);
			Assert.Equal(edited, result);

			// uc_PinEdit2: the body in the document with its markers as place marks; read back as markers.
			uc_PinEdit2 editor = PageEditor(host, Body);
			// The page-break marker is shown in the document as a span whose id starts with
			// xsp_pb. Reading HtmlText turns it back into the marker, giving Body unchanged.
			Assert.Contains("<p>Welcome</p><SPAN id=xsp_pb", EditedBody(editor.PinEdit));
			Assert.Equal(Body, editor.HtmlText);

			// uc_pinEditWithTabs: the Source tab's edit is what it gives back.
			uc_pinEditWithTabs tabs = new uc_pinEditWithTabs();
			// The tabbed control's inner editor is reached through its private field, since that
			// editor's load is what must be waited for.
			uc_PinEdit2 inner = (uc_PinEdit2)Field(tabs, "uc_PinEdit1");
			ReadyEditor(tabs, inner.PinEdit);
			tabs.resetContextData(host);
			tabs.HtmlText = Body;
			editSource(tabs, "tabSource", edited);
			Assert.Equal(edited, tabs.HtmlText);
		}

		/// <summary>frmPinEdit writes its edit file once its editor is ready.</summary>
		static void WaitForEditFile()
		{
			WaitFor(delegate { return File.Exists(PrinevikData.the.PreviewFolder + "_edit.html"); });
		}

		/// <summary>Opens the Source tab and types the new text into it.</summary>
		static void editSource(Control owner, string tab, string text)
		{
			// Selects the given tab, then focuses the source box and waits until it really has
			// focus before setting its text, as typing into it would.
			TabControl tc = (TabControl)Field(owner, "tabControl1");
			tc.SelectedTab = (TabPage)Field(owner, tab);
			RichTextBox src = (RichTextBox)Field(owner, "txtHtml");
			src.Focus();
			WaitFor(delegate { return src.Focused; });
			src.Text = text;
		}

		[Fact]
		public void FindAndReplaceChangesTheSourceText()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("find-replace"), FindReplaceInside);
		}

		static void FindReplaceInside()
		{
			SiteHost host = NewSite();
			System.Windows.Forms.Timer t = Answer(delegate(Form f)
			{
				WaitForEditFile();
				editSource(f, "tabSource", "<p>old price, old stock</p>");
				System.Windows.Forms.Timer inner = Answer(delegate(Form r) { Fill(r, "txtFind=old", "txtReplace=new"); Click(r, "cmdReplaceAll"); Click(r, "cmdClose"); });
				// Sends Ctrl+H straight to the source box's key handler, which opens the find and
				// replace dialog. It is answered by the inner timer while the outer one is stopped
				// inside act.
				Call(f, "txtHtml_KeyDown", Field(f, "txtHtml"), new KeyEventArgs(Keys.Control | Keys.H));
				Done(inner);
				Click(f, "cmdOK");
			});
			string result = frmPinEdit.editText(null, host, "<p>x</p>", "Body", "", "White", "Verdana", "Black", "12px", "5", "400", "600", "", PINEDIT_INCLUDE_MENU.NONE, true);
			Done(t);
			// Replace All changed both occurrences of "old" in the source text, and that edited
			// source is what the dialog returned.
			Assert.Equal("<p>new price, new stock</p>", result);
		}

		// ---------------------------------------------------------------- inserting into the editor

		[Fact]
		public void InsertLinkImageAndSnippetReachTheEditor()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("insert"), InsertInside);
		}

		static void InsertInside()
		{
			SiteHost host = NewSite();
			// The snippet is saved and registered in the code library so the library dialog opened
			// below can offer it.
			PrinevikDBCodeLibrary lib = new PrinevikDBCodeLibrary();
			lib.Name = "Sale";
			lib.Code = "<em>Sale today</em>";
			lib.assignKeyTable();
			lib.save();
			PrinevikDBCodeLibrary.addCodeLibrary(lib);
			uc_PinEdit2 editor = PageEditor(host, "<p>Start</p>");
			MenuItem pages = (MenuItem)Field(editor, "mnuInsertPage");
			// The "Products" entry is reached through a submenu of the same name. Clicking it
			// hands the editor a link to that page's HTML file.
			Item(Item(pages, "Products"), "Products").PerformClick();
			Assert.Contains("editInsertHtml('<a href=\"" + Page(host.WebSite, "Products").getHtmlFileName() + "\">Products</a>')", Handed(editor.PinEdit));

			// textBox1 takes the image's alt text, which must appear in the inserted img tag.
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, "textBox1=A photo"); Click(f, "cmdOk"); });
			Item((MenuItem)Field(editor, "mnuInsertImage"), "photo.gif").PerformClick();
			Done(t);
			Assert.Contains("editInsertHtml('<img src=\"photo.gif\" border=\"0\" alt=\"A photo\"", Handed(editor.PinEdit));

			// The list item is selected by the library object itself, not by its text.
			t = Answer(delegate(Form f) { ((ListBox)Field(f, "lstCodeLibraries")).SelectedItem = lib; Click(f, "cmdOk"); });
			Item((MenuItem)Field(editor, "mnuInsertCode"), "Insert From Library...").PerformClick();
			Done(t);
			Assert.Contains("editInsertHtml('<em>Sale today</em>')", Handed(editor.PinEdit));
		}

		[Fact]
		public void SpellCheckFindsTheWordOffersASuggestionAndAppliesTheChoice()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("spell"), SpellInside);
		}

		static void SpellInside()
		{
			SiteHost host = NewSite();
			uc_PinEdit2 editor = PageEditor(host, "<p>This is a tset of the shop.</p>");
			// Call returns before the dialog is looked for, so the spelling dialog is found
			// through OpenForms by its form name while the test keeps running.
			Call(editor, "pinEdit_ButtonClick", "DO_SPELL_CHECK");
			Form dialog = null;
			WaitFor(delegate { dialog = Application.OpenForms["RapidSpellDialog"]; return dialog != null && dialog.Visible; });
			Assert.NotNull(dialog);
			Assert.Equal("tset", dialog.Controls["txtWord"].Text);
			ListBox suggestions = (ListBox)dialog.Controls["lstSuggestions"];
			Assert.True(suggestions.Items.Contains("test"));
			suggestions.SelectedItem = "test";
			((Button)dialog.Controls["cmdChange"]).PerformClick();
			Assert.Equal("<p>This is a test of the shop.</p>", EditedBody(editor.PinEdit));
			((Button)dialog.Controls["cmdCancel"]).PerformClick();
		}

		// ---------------------------------------------------------------- page wizards

		[Fact]
		public void ProductAndArticleWizardsGiveAPageNameAndItsHtml()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("page-wizards"), PageWizardsInside);
		}

		static void PageWizardsInside()
		{
			SiteHost host = NewSite();
			PrinevikTemplatePage product = new frmProductPageEntry();
			// The host is set before ShowDialog; it is the same host the wizard's dialogs use.
			product.Uc_Ws = host;
			System.Windows.Forms.Timer t = Answer(delegate(Form f)
			{
				Fill(f, "txtPageName=Widget", "txtProductName=Blue Widget", "txtPrice=$5", "txtBuyUrl=http://shop.example/buy");
				setBody(f, "<p>Made of wood</p>");
				Click(f, "cmdOk");
			});
			// The dialog's result must be OK, so cmdOk closed it rather than the Cancel fallback
			// in Answer.
			Assert.Equal(DialogResult.OK, product.ShowDialog(host));
			Done(t);
			Assert.Equal("Widget", product.PageName);
			// The alignment comes from the shipped productPageDefaults.txt.
			Assert.Contains("<h3 align=\"center\">Blue Widget</h3>", product.Html);
			Assert.Contains("<p>Made of wood</p>", product.Html);
			Assert.Contains("<a href=\"http://shop.example/buy\">Click here to buy it.</a>", product.Html);
			product.Dispose();

			PrinevikTemplatePage article = new frmArticlePageEntry();
			article.Uc_Ws = host;
			t = Answer(delegate(Form f)
			{
				Fill(f, "txtPageName=Guide", "txtTitle=Choosing a widget", "txtAuthor=Ann", "cboTitleAlign=left");
				setBody(f, "<p>Look at the grain</p>");
				Click(f, "cmdOk");
			});
			Assert.Equal(DialogResult.OK, article.ShowDialog(host));
			Done(t);
			Assert.Equal("Guide", article.PageName);
			// The article case sets its title alignment through the combo directly, unlike the
			// product case.
			Assert.Contains("<h2 align=\"left\">Choosing a widget</h2>", article.Html);
			Assert.Contains("<i>by Ann</i>", article.Html);
			Assert.Contains("<p>Look at the grain</p>", article.Html);
			article.Dispose();
		}

		/// <summary>
		/// Tab 1 holds the body editor, and its own Source tab takes the HTML.
		/// </summary>
		static void setBody(Form f, string html)
		{
			((TabControl)Field(f, "tabControl1")).SelectedIndex = 1;
			editSource((uc_pinEditWithTabs)Field(f, "uc_pinEditBodyHtml"), "tabSource", html);
		}

		// ---------------------------------------------------------------- link selector, library, AdSense, page breaks

		[Fact]
		public void LinkSelectorGivesThePagePickedFromTheTree()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("link-selector"), LinkSelectorInside);
		}

		static void LinkSelectorInside()
		{
			SiteHost host = NewSite();
			MenuItem pages = new MenuItem(), images = new MenuItem(), code = new MenuItem(), adsense = new MenuItem();
			// The handler fills the four menus it is given. The items clicked below, such as
			// "Another Page In XSite Pro...", exist only after this.
			PrinevikHtmlContextHandler handler = new PrinevikHtmlContextHandler(host.WebSite, pages, images, code, adsense, "InsertingLinksfromtheRight");
			string url = null;
			handler.AddLink_Clicked += delegate(object sender, PrinevikHtmlContextHandler.AddLinkEventArgs e) { url = e.Url; };
			System.Windows.Forms.Timer t = Answer(delegate(Form f)
			{
				TreeView tree = (TreeView)Field(f, "tvPages");
				// The tree's root node is the top-level page Products, and its first child is
				// Widgets. Picking Widgets must give that page's HTML file name.
				Assert.Equal("Products", tree.Nodes[0].Text);
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				Click(f, "cmdOk");
			});
			Item(pages, "Another Page In XSite Pro...").PerformClick();
			Done(t);
			Assert.Equal(Page(host.WebSite, "Widgets").getHtmlFileName(), url);

			// The import's parent-page choice starts on the given page and keeps it on Cancel.
			t = Answer(delegate(Form f) { Assert.Equal("Widgets", ((TreeView)Field(f, "tvPages")).SelectedNode.Text); Click(f, "cmdCancel"); });
			// The start page is passed in. Since the dialog is cancelled, the same page object
			// must come back.
			Assert.Same(Page(host.WebSite, "Widgets"), frmLinkSelector.getWebPageLink(host.WebSite, Page(host.WebSite, "Widgets"), "ImportingPages"));
			Done(t);
		}

		[Fact]
		public void NewSnippetIsSavedInTheLibraryAndComesBackFromTheSelector()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("library"), LibraryInside);
		}

		static void LibraryInside()
		{
			SiteHost host = NewSite();
			MenuItem pages = new MenuItem(), images = new MenuItem(), code = new MenuItem(), adsense = new MenuItem();
			PrinevikHtmlContextHandler handler = new PrinevikHtmlContextHandler(host.WebSite, pages, images, code, adsense, "InsertingLinksfromtheRight");
			string given = null;
			handler.AddCode_Clicked += delegate(object sender, PrinevikHtmlContextHandler.AddCodeEventArgs e) { given = e.Code; };
			string snippet = "<script>count();</script>";
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, "txtName=Counter", "txtCode=" + snippet); Click(f, "cmdOk"); });
			Item(code, "Insert New...").PerformClick();
			Done(t);
			Assert.Equal(snippet, given);
			bool saved = false;
			// "1=1" selects every library row. The |= keeps true once any row has the new name and
			// code.
			foreach (PrinevikDBCodeLibrary lib in PrinevikDBCodeLibrary.retrieve("1=1"))
				saved |= lib.Name == "Counter" && lib.Code == snippet;
			Assert.True(saved);

			given = null;
			t = Answer(delegate(Form f)
			{
				ListBox list = (ListBox)Field(f, "lstCodeLibraries");
				// Selecting the row by its exact name must load its code into txtCode before OK is
				// clicked.
				list.SelectedIndex = list.FindStringExact("Counter");
				Assert.Equal(snippet, ((TextBox)Field(f, "txtCode")).Text);
				Click(f, "cmdOk");
			});
			Item(code, "Insert From Library...").PerformClick();
			Done(t);
			Assert.Equal(snippet, given);
		}

		[Fact]
		public void AdSenseUnitIsCreatedSavedAndEditedAgain()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("adsense"), AdSenseInside);
		}

		static void AdSenseInside()
		{
			SiteHost host = NewSite();
			uc_PinEdit2 editor = PageEditor(host, "<p>Start</p>");
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, "cboFormat=Banner_468_x_60", "cboSpanStyle=RIGHT", "colText=Red"); Click(f, "cmdOk"); });
			((MenuItem)Field(editor, "mnuAdSense2")).PerformClick();
			Done(t);
			// One ad unit was added to the site, with the format and text colour chosen in the
			// dialog.
			Assert.Equal(1, host.WebSite.AdSenses.Count);
			PrinevikDBAdSense ad = (PrinevikDBAdSense)host.WebSite.AdSenses[0];
			Assert.Equal(EnumAdSenseFormat.Banner_468_x_60, ad.AdSenseFormat);
			Assert.Equal("Red", ad.ColorText);
			Assert.Contains("editInsertHtml('<SPAN id=adsense" + ad.KeyTable.ToString("D10"), Handed(editor.PinEdit));
			// The unit was saved once under this site's key, not only added to the in-memory list.
			Assert.Equal(1, PrinevikDBAdSense.retrieve("KeyWebSite = " + host.WebSite.KeyTable).Count);

			t = Answer(delegate(Form f)
			{
				Assert.Equal("Banner_468_x_60", ((ComboBox)Field(f, "cboFormat")).Text);
				Fill(f, "cboFormat=Square_250_x_250");
				Click(f, "cmdOk");
			});
			// editAdSenseX returns true here because the dialog is closed with OK.
			Assert.True(frmAdSense.editAdSenseX(ad, host, editor, "white"));
			Done(t);
			// Reading the record back from the database shows the edit was saved.
			Assert.Equal(EnumAdSenseFormat.Square_250_x_250, ((PrinevikDBAdSense)PrinevikDBAdSense.retrieve("KeyWebSite = " + host.WebSite.KeyTable)[0]).AdSenseFormat);
		}

		[Fact]
		public void AutoPageBreaksSplitTheBodyIntoTheCountChosen()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("page-breaks"), PageBreaksInside);
		}

		static void PageBreaksInside()
		{
			SiteHost host = NewSite();
			string body = "";
			// Builds twelve paragraphs numbered 0 to 11, long enough to be split.
			for (int i = 0; i < 12; i++)
				body += "<p>Paragraph " + i + " of the long article on widgets.</p>";
			uc_PinEdit2 editor = PageEditor(host, body);
			editor.PinEdit.Text = body;
			// Sets up the context menus for the body, which the auto page-break item used below
			// belongs to.
			Call(editor, "setContextMenus", "BODY:");
			// the spell check reads the plain text first; the breaks still go into the page's markup
			Assert.StartsWith("Paragraph 0", editor.PlainText);
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Fill(f, "numCount=3"); Click(f, "cmdOk"); });
			((MenuItem)Field(editor, "ctxPageBreakInsertAuto")).PerformClick();
			Done(t);
			// Splitting on "id=xsp_pb" gives three pieces, so the body holds two break marks and
			// is cut into the three parts chosen.
			Assert.Equal(3, EditedBody(editor.PinEdit).Split(new string[] { "id=xsp_pb" }, StringSplitOptions.None).Length);
			// The last paragraph is still there, so the breaks were added without losing text.
			Assert.Contains("<p>Paragraph 11 of the long article on widgets.</p>", EditedBody(editor.PinEdit));
		}

		// ---------------------------------------------------------------- rules and cancelled dialogs

		[Fact]
		public void ReplaceChangesOnlyTheFoundMatchAndHonoursMatchCase()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("replace-rules"), ReplaceRulesInside);
		}

		static void ReplaceRulesInside()
		{
			// The find and replace dialog works here on a plain RichTextBox given as StartBox,
			// with no editor or site involved.
			Form owner = new Form();
			RichTextBox source = new RichTextBox();
			owner.Controls.Add(source);
			owner.Show();
			source.Text = "Old old OLD";
			frmFindReplace frm = new frmFindReplace();
			frm.StartBox = source;
			System.Windows.Forms.Timer t = Answer(delegate(Form f)
			{
				Fill(f, "txtFind=old", "txtReplace=new", "chkMatchCase=true");
				Click(f, "cmdReplaceAll");
				// With Match Case only the lowercase "old" at index 4 matches, so "Old old OLD"
				// becomes "Old new OLD".
				Assert.Equal("Old new OLD", source.Text);
				// Without Match Case: the first Replace only finds (nothing found was selected),
				// the second replaces what it found, wrapping round to the start.
				Fill(f, "chkMatchCase=false");
				source.Select(source.TextLength, 0);
				Click(f, "cmdReplace");
				Assert.Equal("Old new OLD", source.Text);
				Click(f, "cmdReplace");
				Assert.Equal("new new OLD", source.Text);
				Click(f, "cmdClose");
			});
			frm.ShowDialog(owner);
			Done(t);
		}

		[Fact]
		public void CancelledWizardsAndUnsavedSnippetsLeaveSiteAndLibraryAsTheyWere()
		{
			ProgramRunner.RunInStartupFolder(StartupFolder("cancelled"), CancelledInside);
		}

		static void CancelledInside()
		{
			SiteHost host = NewSite();
			uc_PinEdit2 editor = PageEditor(host, "<p>Start</p>");
			MenuItem menu = new MenuItem("Script Wizard");
			PrinevikScriptEntryForms.getScriptMenu(menu, host, editor.PinEdit);
			// Both wizards are cancelled before saving anything, so the site gains no script or ad
			// unit and the editor is handed nothing.
			System.Windows.Forms.Timer t = Answer(delegate(Form f) { Click(f, "cmdCancel"); });
			menu.MenuItems[0].PerformClick();
			Done(t);
			t = Answer(delegate(Form f) { Click(f, "cmdCancel"); });
			((MenuItem)Field(editor, "mnuAdSense2")).PerformClick();
			Done(t);
			Assert.Equal(0, host.WebSite.Scripts.Count);
			Assert.Equal(0, host.WebSite.AdSenses.Count);
			Assert.DoesNotContain("editInsertHtml", Handed(editor.PinEdit));

			// A snippet not kept in the library is still inserted.
			t = Answer(delegate(Form f) { Fill(f, "chkSave=false", "txtCode=<hr>"); Click(f, "cmdOk"); });
			Item((MenuItem)Field(editor, "mnuInsertCode"), "Insert New...").PerformClick();
			Done(t);
			Assert.Contains("editInsertHtml('<hr>')", Handed(editor.PinEdit));
			// The check counts every library row, so it holds only if the copied data started with
			// none and the unsaved snippet added none.
			Assert.Equal(0, PrinevikDBCodeLibrary.retrieve("1=1").Count);
		}
	}
}
