/*
 * Edits an AdSense channel in a modal dialog. The AdSenseChannel setter loads its name, code and
 * default flag, and cmdOk_Click validates them and writes them back before closing with OK. Saving
 * the edited channel itself is left to the caller. When the channel becomes the default of an
 * account, every other default channel of that account is cleared and saved at once, so the dialog
 * leaves one default per account.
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
	/// Adds or edits one channel of an AdSense account: its name, its channel code, and whether it
	/// is the account's default channel (an account has one at most).
	/// </summary>
	public class frmAdSenseChannel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.CheckBox chkDefault;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		private PrinevikDBAdSenseChannel channel = null;

		public frmAdSenseChannel()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>The channel edited (its AdSenseAccount set); it changes only on OK.</summary>
		public PrinevikDBAdSenseChannel AdSenseChannel
		{
			set
			{
				// Must be set before ShowDialog, because cmdOk_Click writes into the stored
				// channel.
				channel = value;
				this.txtName.Text = value.ChannelName;
				this.txtCode.Text = value.ChannelCode;
				this.chkDefault.Checked = value.IsDefaultChannel;
			}
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Both fields must hold more than whitespace; otherwise a warning shows and the dialog
			// stays open.
			if (this.txtName.Text.Trim().Length == 0 || this.txtCode.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter the channel's name and code.", "AdSense Channel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			channel.ChannelName = this.txtName.Text.Trim();
			channel.ChannelCode = this.txtCode.Text.Trim();
			channel.IsDefaultChannel = this.chkDefault.Checked;
			// With no account set, no other channel is checked, so the single-default rule is not
			// applied.
			if (channel.IsDefaultChannel && channel.AdSenseAccount != null)
				foreach (PrinevikDBAdSenseChannel other in channel.AdSenseAccount.AdSenseChannels)
					if (other != channel && other.IsDefaultChannel)
					{
						other.IsDefaultChannel = false;
						other.save();
					}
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.chkDefault = new System.Windows.Forms.CheckBox();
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
			this.label1.Size = new System.Drawing.Size(96, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Channel name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(208, 20);
			this.txtName.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtName, true);
			// 
			// label2
			// 
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Channel code";
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(112, 36);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(208, 20);
			this.txtCode.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCode, true);
			// 
			// chkDefault
			// 
			this.chkDefault.Location = new System.Drawing.Point(8, 64);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(312, 24);
			this.chkDefault.TabIndex = 4;
			this.chkDefault.Text = "Default channel of the account";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkDefault, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "GoogleAdSense";
			this.helpButton1.Location = new System.Drawing.Point(8, 96);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 5;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(165, 96);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(245, 96);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 7;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmAdSenseChannel
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(328, 127);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.chkDefault);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdSenseChannel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AdSense Channel";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
