/*
 * Exercises the editor and picker controls on live WinForms forms. Tests that need the
 * browser-backed editor build a start-up folder holding its page, run a static body there, then
 * pump messages with WaitFor until the page signals Ready. LoadedBrowser finds the loaded browser
 * inside a host control so the tests can read the page's DOM and its Scripts list. The input-box
 * test answers its modal dialogs from an Application.Idle handler that counts its answers in the
 * shared static answered field.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.Sylavel;
using Solberix.Components.Desktop.pinEdit;
using Xunit;

namespace XSitePro.Tests
{
	public class EditorTests
	{
		/// <summary>
		/// Checks done up to 100 times, pumping messages and sleeping 20 ms between checks, so it
		/// gives up after about two seconds without throwing; callers assert the condition
		/// afterwards.
		/// </summary>
		static void WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 100 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Looks only at direct children and returns the first browser whose Document is non-null,
		/// or null while none has loaded.
		/// </summary>
		static AxSHDocVw.AxWebBrowser LoadedBrowser(Control parent)
		{
			foreach (Control c in parent.Controls)
				if (c is AxSHDocVw.AxWebBrowser && ((AxSHDocVw.AxWebBrowser)c).Document != null)
					return (AxSHDocVw.AxWebBrowser)c;
			return null;
		}

		[Fact]
		public void PinEditLoadsItsPageBecomesReadyAndGivesBackItsHtml()
		{
			// The editor page is copied in before PinEditInside runs, so the folder it runs in
			// holds editor/pinEdit.html.
			string d = ProgramRunner.NewStartupFolder("pinedit");
			Directory.CreateDirectory(Path.Combine(d, "editor"));
			File.Copy(Path.Combine(ProgramRunner.TestFolder, "editor", "pinEdit.html"), Path.Combine(d, "editor", "pinEdit.html"));
			ProgramRunner.RunInStartupFolder(d, PinEditInside);
		}

		static void PinEditInside()
		{
			Form f = new Form();
			pinEditWinFormControl pinEdit = new pinEditWinFormControl();
			bool ready = false;
			// Ready is hooked before Show, so a load that finishes during Show is still seen.
			pinEdit.Ready += delegate { ready = true; };
			pinEdit.Dock = DockStyle.Fill;
			f.Controls.Add(pinEdit);
			f.Show();
			f.ClientSize = new System.Drawing.Size(600, 400);
			// If Ready never fires, WaitFor returns after about two seconds and the next Assert
			// fails the test.
			WaitFor(delegate { return ready; });
			Assert.True(ready);

			// Each text mode gives back what the editor page gives for the body set into it.
			string html = "<p>It's <b>bold</b> &amp; \"quoted\"</p>";
			// HTMLBody gives the body back unchanged, HTML and XHTML wrap it in a whole document,
			// and Text drops the tags and turns &amp; into &.
			pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
			pinEdit.Text = html;
			Assert.Equal(html, pinEdit.Text);
			pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTML;
			Assert.Contains("<body>" + html + "</body>", pinEdit.Text);
			pinEdit.TextMode = pinEditWinFormControl.enTextMode.XHTML;
			Assert.Contains("<body>" + html + "</body>", pinEdit.Text);
			pinEdit.TextMode = pinEditWinFormControl.enTextMode.Text;
			Assert.Equal("It's bold & \"quoted\"", pinEdit.Text);

			// The browser's document is cast through to its parent window so the test can read
			// Scripts, whose last entries are the calls the control made.
			mshtml.HTMLWindow2Class page = (mshtml.HTMLWindow2Class)((mshtml.DispHTMLDocument)LoadedBrowser(pinEdit).Document).parentWindow;
			pinEdit.InsertHtml("<a href='x.html'>It's\r\nhere</a>");
			// The single quotes and the CR LF in the inserted link come back escaped as \' and
			// \r\n inside one quoted argument.
			Assert.Equal("editInsertHtml('<a href=\\'x.html\\'>It\\'s\\r\\nhere</a>')", page.Scripts[page.Scripts.Count - 1]);
			// EditSetFormat("NORMAL") produces two calls, editFormat('Normal') then
			// editRemoveFormat(), so both the last and the second-to-last entries are checked.
			pinEdit.EditSetFormat("NORMAL");
			Assert.Equal("editFormat('Normal')", page.Scripts[page.Scripts.Count - 2]);
			Assert.Equal("editRemoveFormat()", page.Scripts[page.Scripts.Count - 1]);
			Assert.Equal("", pinEdit.GetSelectedText());
			f.Dispose();
		}

		[Fact]
		public void PinEditHandsNothingToThePageBeforeItIsLoaded()
		{
			// With no page loaded, Execute reports false, a Text that is set is dropped and reads
			// back empty, and both the selection and Document are null.
			pinEditWinFormControl pinEdit = new pinEditWinFormControl();
			Assert.False(pinEdit.Execute("editBold()"));
			pinEdit.Text = "<p>Lost</p>";
			Assert.Equal("", pinEdit.Text);
			Assert.Null(pinEdit.GetSelectedText());
			Assert.Null(pinEdit.Document);
		}

		[Fact]
		public void PinEditReleasesItsBrowsersWhenDisposed()
		{
			pinEditWinFormControl pinEdit = new pinEditWinFormControl();
			// The child browser is taken before Dispose so the test can check that it was disposed
			// along with its host.
			Control browser = pinEdit.Controls[0];
			pinEdit.Dispose();
			Assert.True(pinEdit.IsDisposed);
			Assert.True(browser.IsDisposed);
		}

		[Fact]
		public void ImageComboCanKeepOnlyImagesWithAFolderOfTheirName()
		{
			string d = ProgramRunner.NewStartupFolder("buttons");
			// Only blue has a folder of its name, so addDirectory with true keeps blue.gif and
			// leaves out red.gif.
			Directory.CreateDirectory(Path.Combine(d, "blue"));
			new System.Drawing.Bitmap(8, 8).Save(Path.Combine(d, "blue.gif"), System.Drawing.Imaging.ImageFormat.Gif);
			new System.Drawing.Bitmap(8, 8).Save(Path.Combine(d, "red.gif"), System.Drawing.Imaging.ImageFormat.Gif);
			PrinevikImageComboBox image = new PrinevikImageComboBox();
			image.addDirectory(d, true);
			Assert.Equal(new object[] { Path.Combine(d, "blue.gif") }, new ArrayList(image.Items).ToArray());
		}

		[Fact]
		public void ColourPickerGivesNoColourOnlyWhereNoneIsOffered()
		{
			// Without IncludeNone, an empty ColorName falls back to Black; once IncludeNone is
			// set, the empty name is kept.
			uc_ColorPicker color = new uc_ColorPicker();
			color.ColorName = "";
			Assert.Equal("Black", color.ColorName);
			color.IncludeNone = true;
			color.ColorName = "";
			Assert.Equal("", color.ColorName);
		}

		[Fact]
		public void WebControlShowsAFileAndGivesBackItsHtml()
		{
			string file = Path.Combine(ProgramRunner.NewStartupFolder("webcontrol"), "page.html");
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>Shown</p></body></html>");
			Form f = new Form();
			WebControl web = new WebControl();
			web.FilePath = file;
			f.Controls.Add(web);
			f.Show();
			mshtml.DispHTMLDocument doc = (mshtml.DispHTMLDocument)LoadedBrowser(web).Document;
			Assert.Equal("<p>Shown</p>", doc.body.innerHTML);
			// Setting Html replaces what FilePath showed, and the browser is looked up again to
			// read the new body.
			web.Html = "<b>Preview</b>";
			Assert.Equal("<b>Preview</b>", ((mshtml.DispHTMLDocument)LoadedBrowser(web).Document).body.innerHTML);
			f.Dispose();
		}

		[Fact]
		public void SylavelControlsAndInputBoxGiveBackWhatWasChosen()
		{
			string d = ProgramRunner.NewStartupFolder("sylavel");
			Directory.CreateDirectory(Path.Combine(d, "Arrows"));
			new System.Drawing.Bitmap(8, 8).Save(Path.Combine(d, "Arrows", "b.gif"), System.Drawing.Imaging.ImageFormat.Gif);
			new System.Drawing.Bitmap(8, 8).Save(Path.Combine(d, "Arrows", "a.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			// The font list keeps only families a Windows machine has: Wine's Tahoma (Debian's fonts-wine).
			File.WriteAllText(Path.Combine(d, "fonts.conf"), "<?xml version=\"1.0\"?><fontconfig><include ignore_missing=\"yes\">/etc/fonts/fonts.conf</include><dir>/usr/share/wine/fonts</dir></fontconfig>");
			// The earlier FONTCONFIG_FILE is kept and put back in finally, so a failing body does
			// not leave the process on the temporary fonts.conf.
			string before = Environment.GetEnvironmentVariable("FONTCONFIG_FILE");
			Environment.SetEnvironmentVariable("FONTCONFIG_FILE", Path.Combine(d, "fonts.conf"));
			try
			{
				ProgramRunner.RunInStartupFolder(d, SylavelInside);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FONTCONFIG_FILE", before);
			}
		}

		static void SylavelInside()
		{
			Form f = new Form();
			uc_ColorPicker color = new uc_ColorPicker();
			PrinevikFontComboBox font = new PrinevikFontComboBox();
			NumberBox number = new NumberBox();
			PrinevikImageComboBox image = new PrinevikImageComboBox();
			f.Controls.AddRange(new Control[] { color, font, number, image });
			f.Show();
			string changedTo = null;
			color.ColorChanged += delegate(object s, ColorChangedEventArgs e) { changedTo = e.ColorName; };
			((ComboBox)color.Controls[0]).SelectedItem = System.Drawing.Color.Red;
			Assert.Equal("Red", color.ColorName);
			Assert.Equal("Red", changedTo);
			// A hex name that is not among the combo's colours still reads back as it was given.
			color.ColorName = "#FF8000";
			Assert.Equal("#FF8000", color.ColorName);

			font.SelectedItem = "Tahoma";
			Assert.Equal("Tahoma", font.Text);

			number.Text = "42";
			Assert.Equal(42, number.Number);

			// The test expects the gif and the jpg both to be taken, with b.gif at index 1.
			image.addDirectory(Path.Combine(Application.StartupPath, "Arrows"));
			image.SelectedIndex = 1;
			Assert.Equal(Path.Combine(Application.StartupPath, "Arrows", "b.gif"), image.SelectedItem);
			Assert.Equal(2, image.Images.Count);

			// AnswerInputBox runs on each idle while a modal Show waits: the first box gets My
			// Page and OK, the second gets Cancel, so Show returns null even though Old was
			// offered.
			Application.Idle += AnswerInputBox;
			Assert.Equal("My Page", PrinevikInputBox.Show(f, "Name of the page:", "New Page", ""));
			Assert.Null(PrinevikInputBox.Show(f, "Name of the page:", "New Page", "Old"));
			f.Dispose();
		}

		/// <summary>
		/// Shared by every idle call; reaching 1 chooses OK and any later count chooses Cancel.
		/// </summary>
		static int answered;

		/// <summary>Types into the open input box and presses OK the first time, Cancel the second.</summary>
		static void AnswerInputBox(object sender, EventArgs e)
		{
			foreach (Form open in Application.OpenForms)
				if (open is PrinevikInputBox && open.Visible && open.Tag == null)
				{
					// Tag marks a box as handled, so later idle calls for the same open box leave
					// it alone.
					open.Tag = "answered";
					answered++;
					if (answered == 1)
					{
						open.Controls["textBox1"].Text = "My Page";
						((Button)open.Controls["cmdOk"]).PerformClick();
					}
					else
						((Button)open.Controls["cmdCancel"]).PerformClick();
					// Handles at most one box per idle call; any other box waits for a later call.
					return;
				}
		}
	}
}
