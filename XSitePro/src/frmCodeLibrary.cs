/*
 * Edits a snippet through its Name and Code fields. The CodeLibrary setter copies both into the
 * text boxes. cmdOk_Click checks the name, writes both fields back into the same object and closes
 * with DialogResult.OK. Cancel closes through its designer DialogResult without touching the
 * object.
 */
using System;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Edits one snippet's name and code for frmCodeLibraryList; the snippet changes only on OK.
	/// </summary>
	internal sealed class frmCodeLibrary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;
		private PrinevikDBCodeLibrary codeLibrary = null;

		public frmCodeLibrary()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.Down);
		}

		/// <summary>
		/// cmdOk_Click writes into the object stored here, so this must be set before the dialog is
		/// shown.
		/// </summary>
		public PrinevikDBCodeLibrary CodeLibrary
		{
			set
			{
				codeLibrary = value;
				txtName.Text = value.Name;
				txtCode.Text = value.Code;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCodeLibrary));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(64, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(336, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtName, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Code";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// txtCode
			// 
			this.txtCode.AcceptsReturn = true;
			this.txtCode.AcceptsTab = true;
			this.txtCode.Location = new System.Drawing.Point(64, 36);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtCode.Size = new System.Drawing.Size(336, 184);
			this.txtCode.TabIndex = 3;
			this.txtCode.Text = "";
			this.txtCode.WordWrap = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCode, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 228);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 6;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "SnippetsLibrary";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(248, 228);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(328, 228);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// frmCodeLibrary
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(410, 259);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCodeLibrary";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Snippet";
			this.ResumeLayout(false);
		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// A name of only spaces counts as empty: the dialog stays open and nothing is written.
			// The name is stored trimmed, the code exactly as typed.
			if (txtName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a name for the snippet.", "Snippet");
				return;
			}
			codeLibrary.Name = txtName.Text.Trim();
			codeLibrary.Code = txtCode.Text;
			// cmdOk has no DialogResult in the designer, so this assignment is what makes the
			// caller's ShowDialog return OK.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
