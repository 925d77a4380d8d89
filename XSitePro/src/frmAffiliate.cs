/*
 * Edits an affiliate record in a modal dialog. The Affiliate setter loads every field, and
 * cmdOk_Click validates them and writes them back, closing with OK. A check box chooses between a
 * link URL and a code snippet, and chkIsCode_CheckedChanged enables only the box for the chosen
 * one. Both values are kept on the record whichever is chosen, so switching modes loses neither.
 * Nothing on the record changes if the dialog is cancelled.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Adds or edits one affiliate of the Affiliate Wizard: its name and link (or a code snippet
	/// used in its place), the affiliate program's site and login, and notes.
	/// </summary>
	public class frmAffiliate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblLinkUrl;
		private System.Windows.Forms.TextBox txtLinkUrl;
		private System.Windows.Forms.CheckBox chkIsCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblAffiliateUrl;
		private System.Windows.Forms.TextBox txtAffiliateUrl;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblCommissionNotes;
		private System.Windows.Forms.TextBox txtCommissionNotes;
		private System.Windows.Forms.Label lblOtherNotes;
		private System.Windows.Forms.TextBox txtOtherNotes;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		private PrinevikDBAffiliate affiliate = null;

		public frmAffiliate()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>The affiliate edited; it changes only on OK.</summary>
		public PrinevikDBAffiliate Affiliate
		{
			set
			{
				// Must be set before ShowDialog, because cmdOk_Click writes into the stored
				// affiliate.
				affiliate = value;
				this.txtName.Text = value.Name;
				this.txtLinkUrl.Text = value.LinkUrl;
				this.chkIsCode.Checked = value.IsCode;
				this.txtCode.Text = value.Code;
				this.txtAffiliateUrl.Text = value.AffiliateUrl;
				this.txtUsername.Text = value.Username;
				this.txtPassword.Text = value.Password;
				this.txtCommissionNotes.Text = value.CommissionNotes;
				this.txtOtherNotes.Text = value.OtherNotes;
				// Called directly because assigning Checked its current value raises no
				// CheckedChanged, which would leave both boxes enabled as the designer made them.
				chkIsCode_CheckedChanged(null, null);
			}
		}

		private void chkIsCode_CheckedChanged(object sender, System.EventArgs e)
		{
			// After this runs, exactly one of the two boxes is enabled, and the disabled one keeps
			// its text.
			this.txtCode.Enabled = this.chkIsCode.Checked;
			this.txtLinkUrl.Enabled = !this.chkIsCode.Checked;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// The name is always required, plus the code when the check box is set and the link
			// URL otherwise. For example, with the box set, an empty link URL is accepted.
			if (this.txtName.Text.Trim().Length == 0 || (this.chkIsCode.Checked ? this.txtCode.Text.Trim() : this.txtLinkUrl.Text.Trim()).Length == 0)
			{
				MessageBox.Show(this, "Please enter the affiliate's name and its link (or code).", "Affiliate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Name, link URL and program site are trimmed, while the code snippet, login and notes
			// are stored as typed.
			affiliate.Name = this.txtName.Text.Trim();
			affiliate.LinkUrl = this.txtLinkUrl.Text.Trim();
			affiliate.IsCode = this.chkIsCode.Checked;
			affiliate.Code = this.txtCode.Text;
			affiliate.AffiliateUrl = this.txtAffiliateUrl.Text.Trim();
			affiliate.Username = this.txtUsername.Text;
			affiliate.Password = this.txtPassword.Text;
			affiliate.CommissionNotes = this.txtCommissionNotes.Text;
			affiliate.OtherNotes = this.txtOtherNotes.Text;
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblLinkUrl = new System.Windows.Forms.Label();
			this.txtLinkUrl = new System.Windows.Forms.TextBox();
			this.chkIsCode = new System.Windows.Forms.CheckBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblAffiliateUrl = new System.Windows.Forms.Label();
			this.txtAffiliateUrl = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblCommissionNotes = new System.Windows.Forms.Label();
			this.txtCommissionNotes = new System.Windows.Forms.TextBox();
			this.lblOtherNotes = new System.Windows.Forms.Label();
			this.txtOtherNotes = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(120, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(136, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(280, 20);
			this.txtName.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtName, true);
			// 
			// lblLinkUrl
			// 
			this.lblLinkUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLinkUrl.Location = new System.Drawing.Point(8, 36);
			this.lblLinkUrl.Name = "lblLinkUrl";
			this.lblLinkUrl.Size = new System.Drawing.Size(120, 20);
			this.lblLinkUrl.TabIndex = 2;
			this.lblLinkUrl.Text = "Link URL";
			// 
			// txtLinkUrl
			// 
			this.txtLinkUrl.Location = new System.Drawing.Point(136, 36);
			this.txtLinkUrl.Name = "txtLinkUrl";
			this.txtLinkUrl.Size = new System.Drawing.Size(280, 20);
			this.txtLinkUrl.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinkUrl, true);
			// 
			// chkIsCode
			// 
			this.chkIsCode.CheckedChanged += new System.EventHandler(this.chkIsCode_CheckedChanged);
			this.chkIsCode.Location = new System.Drawing.Point(8, 64);
			this.chkIsCode.Name = "chkIsCode";
			this.chkIsCode.Size = new System.Drawing.Size(408, 20);
			this.chkIsCode.TabIndex = 4;
			this.chkIsCode.Text = "Use a code snippet instead of a link";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIsCode, true);
			// 
			// txtCode
			// 
			this.txtCode.Multiline = true;
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCode.Location = new System.Drawing.Point(8, 88);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(408, 56);
			this.txtCode.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCode, true);
			// 
			// lblAffiliateUrl
			// 
			this.lblAffiliateUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAffiliateUrl.Location = new System.Drawing.Point(8, 152);
			this.lblAffiliateUrl.Name = "lblAffiliateUrl";
			this.lblAffiliateUrl.Size = new System.Drawing.Size(120, 20);
			this.lblAffiliateUrl.TabIndex = 6;
			this.lblAffiliateUrl.Text = "Affiliate program site";
			// 
			// txtAffiliateUrl
			// 
			this.txtAffiliateUrl.Location = new System.Drawing.Point(136, 152);
			this.txtAffiliateUrl.Name = "txtAffiliateUrl";
			this.txtAffiliateUrl.Size = new System.Drawing.Size(280, 20);
			this.txtAffiliateUrl.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAffiliateUrl, true);
			// 
			// lblUsername
			// 
			this.lblUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUsername.Location = new System.Drawing.Point(8, 180);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(120, 20);
			this.lblUsername.TabIndex = 8;
			this.lblUsername.Text = "Username";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(136, 180);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(280, 20);
			this.txtUsername.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtUsername, true);
			// 
			// lblPassword
			// 
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPassword.Location = new System.Drawing.Point(8, 208);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(120, 20);
			this.lblPassword.TabIndex = 10;
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(136, 208);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = (char)42;
			this.txtPassword.Size = new System.Drawing.Size(280, 20);
			this.txtPassword.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPassword, true);
			// 
			// lblCommissionNotes
			// 
			this.lblCommissionNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCommissionNotes.Location = new System.Drawing.Point(8, 236);
			this.lblCommissionNotes.Name = "lblCommissionNotes";
			this.lblCommissionNotes.Size = new System.Drawing.Size(120, 20);
			this.lblCommissionNotes.TabIndex = 12;
			this.lblCommissionNotes.Text = "Commission notes";
			// 
			// txtCommissionNotes
			// 
			this.txtCommissionNotes.Multiline = true;
			this.txtCommissionNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCommissionNotes.Location = new System.Drawing.Point(136, 236);
			this.txtCommissionNotes.Name = "txtCommissionNotes";
			this.txtCommissionNotes.Size = new System.Drawing.Size(280, 48);
			this.txtCommissionNotes.TabIndex = 13;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCommissionNotes, true);
			// 
			// lblOtherNotes
			// 
			this.lblOtherNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOtherNotes.Location = new System.Drawing.Point(8, 292);
			this.lblOtherNotes.Name = "lblOtherNotes";
			this.lblOtherNotes.Size = new System.Drawing.Size(120, 20);
			this.lblOtherNotes.TabIndex = 14;
			this.lblOtherNotes.Text = "Other notes";
			// 
			// txtOtherNotes
			// 
			this.txtOtherNotes.Multiline = true;
			this.txtOtherNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtOtherNotes.Location = new System.Drawing.Point(136, 292);
			this.txtOtherNotes.Name = "txtOtherNotes";
			this.txtOtherNotes.Size = new System.Drawing.Size(280, 48);
			this.txtOtherNotes.TabIndex = 15;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtOtherNotes, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "AffiliateWizard";
			this.helpButton1.Location = new System.Drawing.Point(8, 348);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 16;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(261, 348);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 17;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(341, 348);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 18;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmAffiliate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(424, 379);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtOtherNotes);
			this.Controls.Add(this.lblOtherNotes);
			this.Controls.Add(this.txtCommissionNotes);
			this.Controls.Add(this.lblCommissionNotes);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.txtAffiliateUrl);
			this.Controls.Add(this.lblAffiliateUrl);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.chkIsCode);
			this.Controls.Add(this.txtLinkUrl);
			this.Controls.Add(this.lblLinkUrl);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAffiliate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Affiliate";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
