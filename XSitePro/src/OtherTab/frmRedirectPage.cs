/*
 * Edits one redirect page record in a modal dialog. editRedirect builds the form, setRedirect
 * copies the record into the controls and fills the page and affiliate lists, and cmdOk_Click
 * validates the input and writes it back to the same record before closing with OK. The record
 * changes only on a valid OK, so Cancel leaves it as it was. rdo_CheckedChanged keeps only the
 * control of the chosen target enabled.
 */
namespace Prinevik.XSitePro.OtherTab
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Adds or edits one redirect page: its file name, the delay before it moves on, where it goes
	/// (a page of the site, an affiliate, or a typed URL) and the text it shows meanwhile.
	/// </summary>
	public class frmRedirectPage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPageName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numDelay;
		private System.Windows.Forms.RadioButton rdoPage;
		private System.Windows.Forms.ComboBox cboPage;
		private System.Windows.Forms.RadioButton rdoAffiliate;
		private System.Windows.Forms.ComboBox cboAffiliate;
		private System.Windows.Forms.RadioButton rdoUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtBody;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>True when the user pressed OK; the redirect then holds the new values.</summary>
		internal static bool editRedirect(uc_Website uc_Website1, PrinevikDBRedirectPage rp)
		{
			frmRedirectPage form = new frmRedirectPage();
			// Must run before ShowDialog, since cmdOk_Click reads and writes rp.
			form.setRedirect(rp);
			bool ok = form.ShowDialog(uc_Website1) == DialogResult.OK;
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			form.Dispose();
			return ok;
		}

		private PrinevikDBRedirectPage rp = null;

		public frmRedirectPage()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private void setRedirect(PrinevikDBRedirectPage rp)
		{
			this.rp = rp;
			this.txtPageName.Text = rp.PageName;
			// A negative stored delay shows as 0.
			this.numDelay.Value = Math.Max(0, rp.Delay);
			foreach (PrinevikDBWebPage wp in rp.WebSite.WebPages)
				this.cboPage.Items.Add(wp);
			foreach (PrinevikDBAffiliate aff in PrinevikDBAffiliate.Affiliates)
				this.cboAffiliate.Items.Add(aff);
			this.txtUrl.Text = rp.UrlRedirect;
			this.txtBody.Text = rp.BodyHtml;
			// If a record has both an affiliate and a page target, the affiliate is shown; with
			// neither, the URL option is chosen.
			if (rp.Affiliate_Target != null)
			{
				this.rdoAffiliate.Checked = true;
				this.cboAffiliate.SelectedItem = rp.Affiliate_Target;
			}
			else if (rp.WebPage_Target != null)
			{
				this.rdoPage.Checked = true;
				this.cboPage.SelectedItem = rp.WebPage_Target;
			}
			else
				this.rdoUrl.Checked = true;
			// Called directly so the enabled states match the chosen option even if no
			// CheckedChanged event has run.
			rdo_CheckedChanged(null, null);
		}

		private void rdo_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cboPage.Enabled = this.rdoPage.Checked;
			this.cboAffiliate.Enabled = this.rdoAffiliate.Checked;
			this.txtUrl.Enabled = this.rdoUrl.Checked;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			string name = this.txtPageName.Text.Trim();
			string message = null;
			// Only one message is shown, from the first failing check. The duplicate test ignores
			// case and skips rp itself, so renaming a page from Offer to offer passes, while
			// another page already called Offer fails.
			if (name.Length == 0)
				message = "Please enter the redirect page's name.";
			else if ((this.rdoPage.Checked && this.cboPage.SelectedItem == null) || (this.rdoAffiliate.Checked && this.cboAffiliate.SelectedItem == null))
				message = "Please choose where the redirect goes.";
			else
				foreach (PrinevikDBRedirectPage other in rp.WebSite.RedirectPages)
					if (other != rp && String.Compare(other.PageName, name, true) == 0)
						message = "There is already a redirect page called " + name + ".";
			if (message != null)
			{
				MessageBox.Show(this, message, "Redirect Page", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			rp.PageName = name;
			rp.Delay = (int)this.numDelay.Value;
			// The targets not chosen are cleared, so one target remains: choosing a page sets
			// Affiliate_Target to null and UrlRedirect to an empty string.
			rp.WebPage_Target = this.rdoPage.Checked ? (PrinevikDBWebPage)this.cboPage.SelectedItem : null;
			rp.Affiliate_Target = this.rdoAffiliate.Checked ? (PrinevikDBAffiliate)this.cboAffiliate.SelectedItem : null;
			rp.UrlRedirect = this.rdoUrl.Checked ? this.txtUrl.Text.Trim() : "";
			rp.BodyHtml = this.txtBody.Text;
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
			this.txtPageName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numDelay = new System.Windows.Forms.NumericUpDown();
			this.rdoPage = new System.Windows.Forms.RadioButton();
			this.cboPage = new System.Windows.Forms.ComboBox();
			this.rdoAffiliate = new System.Windows.Forms.RadioButton();
			this.cboAffiliate = new System.Windows.Forms.ComboBox();
			this.rdoUrl = new System.Windows.Forms.RadioButton();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtBody = new System.Windows.Forms.TextBox();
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
			this.label1.Size = new System.Drawing.Size(112, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Page name";
			// 
			// txtPageName
			// 
			this.txtPageName.Location = new System.Drawing.Point(128, 8);
			this.txtPageName.Name = "txtPageName";
			this.txtPageName.Size = new System.Drawing.Size(248, 20);
			this.txtPageName.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageName, true);
			// 
			// label2
			// 
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Delay (seconds)";
			// 
			// numDelay
			// 
			this.numDelay.Maximum = new decimal(new int[] {600, 0, 0, 0});
			this.numDelay.Location = new System.Drawing.Point(128, 36);
			this.numDelay.Name = "numDelay";
			this.numDelay.Size = new System.Drawing.Size(64, 20);
			this.numDelay.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numDelay, true);
			// 
			// rdoPage
			// 
			this.rdoPage.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			this.rdoPage.Location = new System.Drawing.Point(8, 64);
			this.rdoPage.Name = "rdoPage";
			this.rdoPage.Size = new System.Drawing.Size(112, 20);
			this.rdoPage.TabIndex = 4;
			this.rdoPage.Text = "Page of this site";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoPage, true);
			// 
			// cboPage
			// 
			this.cboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPage.Location = new System.Drawing.Point(128, 64);
			this.cboPage.Name = "cboPage";
			this.cboPage.Size = new System.Drawing.Size(248, 21);
			this.cboPage.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboPage, true);
			// 
			// rdoAffiliate
			// 
			this.rdoAffiliate.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			this.rdoAffiliate.Location = new System.Drawing.Point(8, 92);
			this.rdoAffiliate.Name = "rdoAffiliate";
			this.rdoAffiliate.Size = new System.Drawing.Size(112, 20);
			this.rdoAffiliate.TabIndex = 6;
			this.rdoAffiliate.Text = "Affiliate";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoAffiliate, true);
			// 
			// cboAffiliate
			// 
			this.cboAffiliate.DisplayMember = "Name";
			this.cboAffiliate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAffiliate.Location = new System.Drawing.Point(128, 92);
			this.cboAffiliate.Name = "cboAffiliate";
			this.cboAffiliate.Size = new System.Drawing.Size(248, 21);
			this.cboAffiliate.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboAffiliate, true);
			// 
			// rdoUrl
			// 
			this.rdoUrl.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			this.rdoUrl.Location = new System.Drawing.Point(8, 120);
			this.rdoUrl.Name = "rdoUrl";
			this.rdoUrl.Size = new System.Drawing.Size(112, 20);
			this.rdoUrl.TabIndex = 8;
			this.rdoUrl.Text = "URL";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoUrl, true);
			// 
			// txtUrl
			// 
			this.txtUrl.Location = new System.Drawing.Point(128, 120);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(248, 20);
			this.txtUrl.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtUrl, true);
			// 
			// label3
			// 
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(8, 148);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(368, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Text shown before the redirect";
			// 
			// txtBody
			// 
			this.txtBody.Multiline = true;
			this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.Location = new System.Drawing.Point(8, 164);
			this.txtBody.Name = "txtBody";
			this.txtBody.Size = new System.Drawing.Size(368, 104);
			this.txtBody.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBody, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "RedirectPages";
			this.helpButton1.Location = new System.Drawing.Point(8, 280);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 12;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(221, 280);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 13;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(301, 280);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 14;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmRedirectPage
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(384, 311);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtBody);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.rdoUrl);
			this.Controls.Add(this.cboAffiliate);
			this.Controls.Add(this.rdoAffiliate);
			this.Controls.Add(this.cboPage);
			this.Controls.Add(this.rdoPage);
			this.Controls.Add(this.numDelay);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPageName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRedirectPage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Redirect Page";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
