/*
 * Lets the user pick one arrow image from a list of images and returns it as an HTML img tag.
 * ShowDialog keeps the host container and font values, sets the window title, fills the combo box
 * from the directory given in optionalParameters and then shows the form modally over the host.
 * After the dialog closes, the caller reads ElementText to get the markup for the chosen image.
 * Only the OK button leaves DialogResult as OK, and every other way of closing reports Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSitePro.Sylavel;

using Prinevik.XSitePro.Server;
using Prinevik.XSPUtil;
using System.IO;

namespace Prinevik.XSPHtmlEdit.Elements
{
	internal sealed class frmHtmlElementARROW : System.Windows.Forms.Form,PrinevikHtmlElement
	{
		private System.Windows.Forms.Label label7;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private Prinevik.XSitePro.Sylavel.PrinevikImageComboBox cboLogo;
		private System.String fontName;
		private System.String fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Host set by each ShowDialog call and used as the owner window, so the dialog centres on
		/// it.
		/// </summary>
		private PrinevikPinEditContainer uc_ws = null;
		public frmHtmlElementARROW()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that all controls exist to be ordered.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}
		/// <summary>
		/// Keeps the host and font for this run and shows the dialog modally over uc_ws.
		/// </summary>
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, Object optionalParameters) 
		{
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;
			Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.ARROW,optionalParameters, true);
			// optionalParameters must be a string or null here, or the cast throws
			// InvalidCastException.
			cboLogo.addDirectory((string)optionalParameters);
			// Blocks until one of the click handlers or the Closing handler has set DialogResult.
			return base.ShowDialog(uc_ws);
		}
		public string ElementText
		{
			get
			{          
					// Alt text is the file name without extension, e.g. "arrow1.gif" gives
					// "arrow1". With no selection, src and alt are both empty.
					return "<img style=\"VERTICAL-ALIGN: middle\" src=\"" + cboLogo.SelectedItem + "\" alt=\""+
										Path.GetFileNameWithoutExtension((string)cboLogo.SelectedItem) + "\">";

			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementARROW));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cboLogo = new Prinevik.XSitePro.Sylavel.PrinevikImageComboBox();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(88, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.Location = new System.Drawing.Point(168, 72);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 24);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 20);
			this.label7.TabIndex = 325;
			this.label7.Text = "Logo:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 72);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 326;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Graphics";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cboLogo
			// 
			this.cboLogo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboLogo.IntegralHeight = false;
			this.cboLogo.ItemHeight = 52;
			this.cboLogo.Location = new System.Drawing.Point(8, 8);
			this.cboLogo.MaxDropDownItems = 5;
			this.cboLogo.Name = "cboLogo";
			this.cboLogo.Size = new System.Drawing.Size(232, 58);
			this.cboLogo.TabIndex = 324;
			// 
			// frmHtmlElementARROW
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(250, 103);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cboLogo);
			this.Controls.Add(this.label7);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementARROW";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementARROW_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that the Closing handler sees OK and leaves it
			// unchanged.
			this.DialogResult = DialogResult.OK;
			Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close(); 
		}

		private void frmHtmlElementARROW_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any close other than OK, such as the title-bar close button, reports Cancel.
			if(this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}
	}
}
