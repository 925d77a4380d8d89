// Stand-in for the Internet Explorer WebBrowser ActiveX wrapper (AxInterop.SHDocVw), with only the
// members the program calls. It is a plain Control (an AxHost cannot be shown under Mono) and renders
// nothing: Navigate reads the page's file into an mshtml stand-in document (Document), then reports
// NavigateComplete2 and the page's title (TitleChange) as the browser would, through the message queue.
// ExecWB's commands (print preview, page setup, spelling) open Internet Explorer's own dialogs: not here.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_TitleChangeEventHandler(object sender, DWebBrowserEvents2_TitleChangeEvent e);
	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	public class DWebBrowserEvents2_TitleChangeEvent
	{
		public string text;

		public DWebBrowserEvents2_TitleChangeEvent(string text)
		{
			this.text = text;
		}
	}

	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private mshtml.HTMLDocumentClass document;
		private AxHost.State ocxState;
		private ContainerControl containingControl;

		public event DWebBrowserEvents2_TitleChangeEventHandler TitleChange;
		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public virtual object Document
		{
			get { return document; }
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public virtual void Navigate(string URL)
		{
			object missing = System.Reflection.Missing.Value;
			Navigate(URL, ref missing, ref missing, ref missing, ref missing);
		}

		public virtual void Navigate(string URL, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
		{
			object url = URL;
			Navigate2(ref url, ref flags, ref targetFrameName, ref postData, ref headers);
		}

		/// <summary>
		/// Loads a local file (a path or a file: URL, its query and fragment left off); about:blank
		/// and a missing file give an empty page.
		/// </summary>
		public virtual void Navigate2(ref object URL, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
		{
			string url = Convert.ToString(URL);
			string path = url.Split('?', '#')[0];
			if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				path = Uri.UnescapeDataString(path.Substring(5)).TrimStart('/', '\\');
				if (Path.DirectorySeparatorChar == '/')
					path = "/" + path;
			}
			mshtml.HTMLDocumentClass doc = new mshtml.HTMLDocumentClass();
			if (path != "about:blank" && File.Exists(path))
				doc.write(File.ReadAllText(path));
			doc.close();
			document = doc;
			if (IsHandleCreated)
				BeginInvoke(new NavigatedHandler(Navigated), new object[] { url });
			else
				Navigated(url);
		}

		private delegate void NavigatedHandler(string url);

		private void Navigated(string url)
		{
			if (NavigateComplete2 != null)
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, url));
			if (TitleChange != null)
				TitleChange(this, new DWebBrowserEvents2_TitleChangeEvent(document.title));
		}

		public virtual void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
		}
	}
}
