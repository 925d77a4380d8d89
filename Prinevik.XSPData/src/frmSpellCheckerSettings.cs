/*
 * Lets the user pick which dictionary the spell checker uses. The constructor reads the current
 * choice from PrinevikData.the and checks the matching radio button. OK writes the checked
 * button's value back and closes the form with DialogResult.OK. Cancel closes through its own
 * DialogResult and writes nothing back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Skybound.VisualStyles;

namespace Prinevik.XSPData
{
	/// <summary>
	/// Tools→Settings→Spell Checker Settings: chooses the dictionary the spell checker uses, kept
	/// in PrinevikData.SpellCheckerDictionary (the Settings table). It lives here, beside what it
	/// edits, because the main program names it in this namespace.
	/// </summary>
	public sealed class frmSpellCheckerSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rdoAmerican;
		private System.Windows.Forms.RadioButton rdoInternational;
		private System.Windows.Forms.RadioButton rdoCombined;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		// The required designer variable.
		private System.ComponentModel.Container components = null;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;

		public frmSpellCheckerSettings()
		{
			// InitializeComponent must run first so the radio buttons exist before their Checked
			// values are set.
			InitializeComponent();
			EnumSpellCheckerDictionary dict = PrinevikData.the.SpellCheckerDictionary;
			rdoAmerican.Checked = (dict == EnumSpellCheckerDictionary.American);
			rdoInternational.Checked = (dict == EnumSpellCheckerDictionary.International);
			// Combined is the fallback, so any stored value other than American or International
			// shows as Combined and exactly one button starts checked.
			rdoCombined.Checked = !rdoAmerican.Checked && !rdoInternational.Checked;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSpellCheckerSettings));
			this.label1 = new System.Windows.Forms.Label();
			this.rdoAmerican = new System.Windows.Forms.RadioButton();
			this.rdoInternational = new System.Windows.Forms.RadioButton();
			this.rdoCombined = new System.Windows.Forms.RadioButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Check spelling with the dictionary:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// rdoAmerican
			// 
			this.rdoAmerican.Location = new System.Drawing.Point(16, 32);
			this.rdoAmerican.Name = "rdoAmerican";
			this.rdoAmerican.Size = new System.Drawing.Size(224, 24);
			this.rdoAmerican.TabIndex = 1;
			this.rdoAmerican.Text = "American English";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoAmerican, true);
			// 
			// rdoInternational
			// 
			this.rdoInternational.Location = new System.Drawing.Point(16, 56);
			this.rdoInternational.Name = "rdoInternational";
			this.rdoInternational.Size = new System.Drawing.Size(224, 24);
			this.rdoInternational.TabIndex = 2;
			this.rdoInternational.Text = "International English";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoInternational, true);
			// 
			// rdoCombined
			// 
			this.rdoCombined.Location = new System.Drawing.Point(16, 80);
			this.rdoCombined.Name = "rdoCombined";
			this.rdoCombined.Size = new System.Drawing.Size(224, 24);
			this.rdoCombined.TabIndex = 3;
			this.rdoCombined.Text = "Combined (American and International)";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoCombined, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(88, 112);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(168, 112);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// frmSpellCheckerSettings
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(250, 143);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.rdoCombined);
			this.Controls.Add(this.rdoInternational);
			this.Controls.Add(this.rdoAmerican);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSpellCheckerSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Spell Checker Settings";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Radio buttons in one container exclude each other, so at most one is checked here;
			// if none were checked, Combined is saved.
			if (rdoAmerican.Checked)
				PrinevikData.the.SpellCheckerDictionary = EnumSpellCheckerDictionary.American;
			else if (rdoInternational.Checked)
				PrinevikData.the.SpellCheckerDictionary = EnumSpellCheckerDictionary.International;
			else
				PrinevikData.the.SpellCheckerDictionary = EnumSpellCheckerDictionary.Combined;
			// Only this path reports OK, so callers can rely on OK meaning the setting was
			// written.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
