/*
 * Dialog for choosing which AdSense account an import should use: the caller fills the combo box
 * with setAccountList, shows the form, then reads SelectedAccount. The OK button is also the
 * form's cancel button, so both Enter and Escape go through cmdOk_Click, which records the choice
 * only when it is an existing account object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Skybound.VisualStyles;

namespace Prinevik.XSPData
{
	internal sealed class frmAdSenseAccountSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cboAccount;
		private System.Windows.Forms.Button cmdOk;
		// The required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;

		/// <summary>
		/// Stays null unless OK is clicked while an existing account object is selected.
		/// </summary>
		private PrinevikDBAdSenseAccount selectedAccount = null;

		public frmAdSenseAccountSelector()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAdSenseAccountSelector));
			this.cboAccount = new System.Windows.Forms.ComboBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// cboAccount
			// 
			this.cboAccount.Location = new System.Drawing.Point(8, 56);
			this.cboAccount.Name = "cboAccount";
			this.cboAccount.Size = new System.Drawing.Size(232, 21);
			this.cboAccount.TabIndex = 0;
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(168, 88);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 40);
			this.label1.TabIndex = 3;
			this.label1.Text = "This import contains Google Adsense boxes. Please select which AdSense Account y" +
				"ou would like to use.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// frmAdSenseAccountSelector
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(250, 119);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cboAccount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdSenseAccountSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AdSense Accounts";
			this.ResumeLayout(false);

		}
		#endregion

		public void setAccountList(ArrayList accounts, PrinevikDBAdSenseAccount importedAccount)
		{
			foreach (PrinevikDBAdSenseAccount acc in accounts)
				cboAccount.Items.Add(acc);
			// The imported account is added as a plain string rather than an account object, so
			// picking it leaves SelectedAccount null; importedAccount must not be null here.
			cboAccount.Items.Add("Imported Account " + importedAccount.GoogleAdClient);
			// Preselects the first entry; with an empty accounts list that is the imported-account
			// string.
			cboAccount.SelectedIndex = 0;
		}

		public PrinevikDBAdSenseAccount SelectedAccount
		{
			get { return selectedAccount; }
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			if (cboAccount.SelectedItem is PrinevikDBAdSenseAccount)
				selectedAccount = (PrinevikDBAdSenseAccount)cboAccount.SelectedItem;
			this.Close();
		}
	}
}
