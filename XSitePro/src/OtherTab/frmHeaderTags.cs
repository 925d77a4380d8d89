/*
 * A modal dialog for editing three text fields of a website record: extra header text, text after
 * the opening body tag, and text before the closing body tag. ShowDialog builds the form and fills
 * the boxes from the record through setWebSite, then shows it. OK writes the box contents back
 * onto that same record object.
 */
namespace Prinevik.XSitePro.OtherTab
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Prinevik.XSPUtil;
	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;

	public class frmHeaderTags : System.Windows.Forms.Form
	{
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label lblScripts2;
		private System.Windows.Forms.TextBox txtExtraHeaderData;
		private System.Windows.Forms.Label lblScripts1;
		private System.Windows.Forms.TextBox txtBottomScript;
		private System.Windows.Forms.TextBox txtTopScript;
		private System.Windows.Forms.Label label2;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Record being edited; while null, setData and saveChanges return without doing anything.
		/// </summary>
		private PrinevikDBWebSite ws = null;

		public frmHeaderTags()
		{
			InitializeComponent();
			
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		public bool setWebSite(PrinevikDBWebSite site)
		{
			this.ws = site;
			this.setData();

			PrinevikGarbageCollect.FlushMemory();
			return true;
		}

		private void setData() 
		{
			if(this.ws == null) return;
			this.txtExtraHeaderData.Text = this.ws.ExtraHeaderData;
			this.txtTopScript.Text = this.ws.TopScript;
			this.txtBottomScript.Text = this.ws.BottomScript;
		}

		private void saveChanges()
		{
			if(this.ws == null) return;
			this.ws.ExtraHeaderData	= this.txtExtraHeaderData.Text;
			this.ws.TopScript		= this.txtTopScript.Text;
			this.ws.BottomScript	= this.txtBottomScript.Text;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			this.saveChanges();
			this.Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHeaderTags));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.txtBottomScript = new System.Windows.Forms.TextBox();
			this.lblScripts2 = new System.Windows.Forms.Label();
			this.txtExtraHeaderData = new System.Windows.Forms.TextBox();
			this.lblScripts1 = new System.Windows.Forms.Label();
			this.txtTopScript = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.helpButton1.Location = new System.Drawing.Point(8, 440);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Scripts";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(560, 440);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 24);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// txtBottomScript
			// 
			this.txtBottomScript.AcceptsReturn = true;
			this.txtBottomScript.AcceptsTab = true;
			this.txtBottomScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtBottomScript.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBottomScript.HideSelection = false;
			this.txtBottomScript.Location = new System.Drawing.Point(5, 312);
			this.txtBottomScript.Multiline = true;
			this.txtBottomScript.Name = "txtBottomScript";
			this.txtBottomScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBottomScript.Size = new System.Drawing.Size(638, 122);
			this.txtBottomScript.TabIndex = 14;
			this.txtBottomScript.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBottomScript, true);
			// 
			// lblScripts2
			// 
			this.lblScripts2.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblScripts2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScripts2.Location = new System.Drawing.Point(5, 288);
			this.lblScripts2.Name = "lblScripts2";
			this.lblScripts2.Size = new System.Drawing.Size(638, 24);
			this.lblScripts2.TabIndex = 13;
			this.lblScripts2.Text = "Text to go immediately before the closing body tag at the end of the document";
			this.lblScripts2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblScripts2, true);
			// 
			// txtExtraHeaderData
			// 
			this.txtExtraHeaderData.AcceptsReturn = true;
			this.txtExtraHeaderData.AcceptsTab = true;
			this.txtExtraHeaderData.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtExtraHeaderData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtExtraHeaderData.HideSelection = false;
			this.txtExtraHeaderData.Location = new System.Drawing.Point(5, 21);
			this.txtExtraHeaderData.Multiline = true;
			this.txtExtraHeaderData.Name = "txtExtraHeaderData";
			this.txtExtraHeaderData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtExtraHeaderData.Size = new System.Drawing.Size(638, 123);
			this.txtExtraHeaderData.TabIndex = 15;
			this.txtExtraHeaderData.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtExtraHeaderData, true);
			// 
			// lblScripts1
			// 
			this.lblScripts1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblScripts1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScripts1.Location = new System.Drawing.Point(5, 5);
			this.lblScripts1.Name = "lblScripts1";
			this.lblScripts1.Size = new System.Drawing.Size(638, 16);
			this.lblScripts1.TabIndex = 12;
			this.lblScripts1.Text = "Extra text to go in the header of each page (for example when code is required fo" +
				"r ad trackers or javascript)";
			this.lblScripts1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblScripts1, true);
			// 
			// txtTopScript
			// 
			this.txtTopScript.AcceptsReturn = true;
			this.txtTopScript.AcceptsTab = true;
			this.txtTopScript.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTopScript.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTopScript.HideSelection = false;
			this.txtTopScript.Location = new System.Drawing.Point(5, 160);
			this.txtTopScript.Multiline = true;
			this.txtTopScript.Name = "txtTopScript";
			this.txtTopScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTopScript.Size = new System.Drawing.Size(638, 128);
			this.txtTopScript.TabIndex = 18;
			this.txtTopScript.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtTopScript, true);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(5, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(638, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Text to go immediately after the opening body tag at the top of the document";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// frmHeaderTags
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(648, 469);
			this.Controls.Add(this.txtBottomScript);
			this.Controls.Add(this.lblScripts2);
			this.Controls.Add(this.txtTopScript);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtExtraHeaderData);
			this.Controls.Add(this.lblScripts1);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.DockPadding.Left = 5;
			this.DockPadding.Right = 5;
			this.DockPadding.Top = 5;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmHeaderTags";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scripts and Other Header Information";
			this.Resize += new EventHandler(this.tabPage4_Resize);
			this.Load += new System.EventHandler(this.frmHeaderTags_Load);
			this.ResumeLayout(false);

		}

		private void tabPage4_Resize(object sender, EventArgs e)
		{
			// The two top boxes each get a third of the height left after the labels and the
			// 35-pixel bottom dock padding, and the Fill-docked bottom box takes the rest. For
			// example, (469 - 16 - 24 - 16 - 35) / 3 = 126.
			this.txtExtraHeaderData.Height = this.txtTopScript.Height = (this.ClientSize.Height - this.lblScripts1.Height - this.lblScripts2.Height - this.label2.Height - 35) / 3;
		}

		private void frmHeaderTags_Load(object sender, System.EventArgs e)
		{
			// Runs the resize sizing once so the heights are set before the first display.
			this.tabPage4_Resize(sender, e);
		}

		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...", "Loading Header Information...", true);
			frmHeaderTags xf = new frmHeaderTags();
			xf.setWebSite(ws);

			frmLoading.HideMessage();

			xf.ShowDialog(uc_Website1);
			// A form shown modally is not disposed when it closes, so it is disposed here.
			xf.Dispose();
		}
	}
}
