/*
 * Edits one link object in a modal dialog: Show copies its title, URL and description into the
 * boxes, and only an accepted OK writes them back, so closing by Cancel or the window leaves the
 * link untouched.
 */
namespace Prinevik.XSitePro.OtherTab
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Adds or edits one external link of the Links Page: its title, URL and description.
	/// </summary>
	public class frmExternalLink : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDescription;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>Cancel leaves the link as it was.</summary>
		public static DialogResult Show(IWin32Window owner, PrinevikDBExternalLink link)
		{
			// The form is disposed here once ShowDialog returns, so callers get only the result
			// and read the edited values from the link itself.
			frmExternalLink form = new frmExternalLink();
			form.link = link;
			form.txtTitle.Text = link.Title;
			form.txtUrl.Text = link.Url;
			form.txtDescription.Text = link.Description;
			DialogResult result = form.ShowDialog(owner);
			form.Dispose();
			return result;
		}

		private PrinevikDBExternalLink link = null;

		public frmExternalLink()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>
		/// OK carries no DialogResult of its own, so a failed check returns with the dialog still
		/// open; only once both checks pass is the result set, which closes it.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			if (this.txtTitle.Text.Trim().Length == 0 || this.txtUrl.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter the link's title and URL.", "External Link", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			link.Title = this.txtTitle.Text.Trim();
			link.Url = this.txtUrl.Text.Trim();
			// Title and URL are stored trimmed, but the description is stored as typed, with its
			// line breaks and spaces.
			link.Description = this.txtDescription.Text;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(96, 8);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(248, 20);
			this.txtTitle.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtTitle, true);
			// 
			// label2
			// 
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "URL";
			// 
			// txtUrl
			// 
			this.txtUrl.Location = new System.Drawing.Point(96, 36);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(248, 20);
			this.txtUrl.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtUrl, true);
			// 
			// label3
			// 
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Multiline = true;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Location = new System.Drawing.Point(96, 64);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(248, 100);
			this.txtDescription.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtDescription, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "LinksPage";
			this.helpButton1.Location = new System.Drawing.Point(8, 176);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 6;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(189, 176);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(269, 176);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 8;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmExternalLink
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(352, 207);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExternalLink";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "External Link";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
