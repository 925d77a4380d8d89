using System;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// A button that opens the help topic named by TopicIDX through the main window, as the
	/// editor's own HELP command does.
	/// </summary>
	public class HelpButton : System.Windows.Forms.Button
	{
		private string topicIDX = "";

		public HelpButton()
		{
			this.Text = "Help";
		}

		[DefaultValue("")]
		public string TopicIDX
		{
			get { return topicIDX; }
			set { topicIDX = value == null ? "" : value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (PrinevikData.the.TheMainForm != null)
				PrinevikData.the.TheMainForm.ShowHelp(topicIDX);
		}
	}
}
