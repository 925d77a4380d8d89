using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Solberix.Components.Desktop.pinEdit;
using Xunit;

namespace XSitePro.Tests
{
	public class EditorTests
	{
		static void WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 100 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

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
			pinEdit.Ready += delegate { ready = true; };
			pinEdit.Dock = DockStyle.Fill;
			f.Controls.Add(pinEdit);
			f.Show();
			f.ClientSize = new System.Drawing.Size(600, 400);
			WaitFor(delegate { return ready; });
			Assert.True(ready);

			string html = "<p>It's <b>bold</b> &amp; \"quoted\"</p>";
			foreach (pinEditWinFormControl.enTextMode mode in Enum.GetValues(typeof(pinEditWinFormControl.enTextMode)))
			{
				pinEdit.TextMode = mode;
				pinEdit.Text = html;
				Assert.Equal(html, pinEdit.Text);
			}

			mshtml.HTMLWindow2Class page = (mshtml.HTMLWindow2Class)((mshtml.DispHTMLDocument)LoadedBrowser(pinEdit).Document).parentWindow;
			pinEdit.InsertHtml("<a href='x.html'>It's\r\nhere</a>");
			Assert.Equal("editInsertHtml('<a href=\\'x.html\\'>It\\'s\\r\\nhere</a>')", page.Scripts[page.Scripts.Count - 1]);
			pinEdit.EditSetFont("Arial");
			Assert.Equal("editFont('Arial')", page.Scripts[page.Scripts.Count - 1]);
			Assert.Equal("", pinEdit.GetSelectedText());
			f.Dispose();
		}
	}
}
