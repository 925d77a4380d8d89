/*
 * Lets the user create a web site in a project, either blank or imported from one of four template
 * folders under the data folder. The static ShowDialog hides the "Other Templates" row when its
 * folder has no .xse files, stores the project, runs the form modally and returns ws. ws stays
 * null unless a site was built. The blank path creates, names and adds a site to the project. The
 * template paths go through the site template selector, then name, stamp and save the imported
 * site. Both paths ask for a name that checkName must accept.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using System.IO;
using Prinevik.XSitePro.OtherTab;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for frmNewWebSite.
	/// </summary>
	public class frmNewWebSite : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdBlank;
		private System.Windows.Forms.Button cmdSales;
		private System.Windows.Forms.Button cmdAffiliate;
		private System.Windows.Forms.Button button1;
		private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelContact;
		private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanel1;
		private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanel2;
		private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanel3;
		private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanel4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components=null;
		/// <summary>
		/// Set only once a site has been created, and returned to the caller.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		/// <summary>
		/// Must be set before any handler runs, because checkName walks its WebSites.
		/// </summary>
		private PrinevikDBProject proj = null;

		public static PrinevikDBWebSite ShowDialog(IWin32Window owner, PrinevikDBProject proj)
		{
            using (frmNewWebSite frm = new frmNewWebSite())
			{
                string dir = PrinevikData.the.DataFolder + "Templates\\Other Templates";
                if ( !Directory.Exists(dir)
                    || Directory.GetFiles(dir, "*.xse").Length <= 0)
                {
                    //no other templates
                    //remove the other templates row
                    frm.otherTabPanel3.Visible = false;
                    // Removes one row from the height: 232 - 176 = 56, the 52-pixel panel plus its
                    // 4-pixel gap, so the bottom-anchored Cancel button moves up with it.
                    frm.Height = frm.Height - frm.otherTabPanel3.Top + frm.otherTabPanel2.Top;
                }
                frm.proj = proj;
				frm.ShowDialog(owner);
                return frm.ws;
			}
		}

		private frmNewWebSite()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNewWebSite));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdBlank = new System.Windows.Forms.Button();
            this.cmdSales = new System.Windows.Forms.Button();
            this.cmdAffiliate = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.otherTabPanelContact = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
            this.otherTabPanel1 = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
            this.otherTabPanel2 = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
            this.otherTabPanel3 = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
            this.otherTabPanel4 = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(200, 296);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdBlank
            // 
            this.cmdBlank.Image = ((System.Drawing.Image)(resources.GetObject("cmdBlank.Image")));
            this.cmdBlank.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdBlank.Location = new System.Drawing.Point(208, 408);
            this.cmdBlank.Name = "cmdBlank";
            this.cmdBlank.Size = new System.Drawing.Size(192, 56);
            this.cmdBlank.TabIndex = 2;
            this.cmdBlank.Text = "Blank Web Site";
            this.cmdBlank.Click += new System.EventHandler(this.cmdBlank_Click);
            // 
            // cmdSales
            // 
            this.cmdSales.Image = ((System.Drawing.Image)(resources.GetObject("cmdSales.Image")));
            this.cmdSales.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSales.Location = new System.Drawing.Point(208, 472);
            this.cmdSales.Name = "cmdSales";
            this.cmdSales.Size = new System.Drawing.Size(192, 56);
            this.cmdSales.TabIndex = 3;
            this.cmdSales.Text = "Sales Letter Templates...";
            this.cmdSales.Click += new System.EventHandler(this.cmdSales_Click);
            // 
            // cmdAffiliate
            // 
            this.cmdAffiliate.Image = ((System.Drawing.Image)(resources.GetObject("cmdAffiliate.Image")));
            this.cmdAffiliate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAffiliate.Location = new System.Drawing.Point(8, 408);
            this.cmdAffiliate.Name = "cmdAffiliate";
            this.cmdAffiliate.Size = new System.Drawing.Size(192, 56);
            this.cmdAffiliate.TabIndex = 4;
            this.cmdAffiliate.Text = "Affiliate Site Templates...";
            this.cmdAffiliate.Click += new System.EventHandler(this.cmdAffiliate_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(8, 472);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(192, 56);
            this.button1.TabIndex = 5;
            this.button1.Text = "Other Templates...";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // otherTabPanelContact
            // 
            this.otherTabPanelContact.Description = "";
            this.otherTabPanelContact.Heading = "Blank Web Site";
            this.otherTabPanelContact.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelContact.Image")));
            this.otherTabPanelContact.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.otherTabPanelContact.ImageSize = 30;
            this.otherTabPanelContact.Location = new System.Drawing.Point(8, 8);
            this.otherTabPanelContact.Name = "otherTabPanelContact";
            this.otherTabPanelContact.Size = new System.Drawing.Size(264, 52);
            this.otherTabPanelContact.TabIndex = 13;
            this.otherTabPanelContact.Click += new System.EventHandler(this.cmdBlank_Click);
            // 
            // otherTabPanel1
            // 
            this.otherTabPanel1.Description = "";
            this.otherTabPanel1.Heading = "Graphical Sales Letter Templates...";
            this.otherTabPanel1.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanel1.Image")));
            this.otherTabPanel1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.otherTabPanel1.ImageSize = 30;
            this.otherTabPanel1.Location = new System.Drawing.Point(8, 64);
            this.otherTabPanel1.Name = "otherTabPanel1";
            this.otherTabPanel1.Size = new System.Drawing.Size(264, 52);
            this.otherTabPanel1.TabIndex = 14;
            this.otherTabPanel1.Click += new System.EventHandler(this.cmdSalesWithHeader_Click);
            // 
            // otherTabPanel2
            // 
            this.otherTabPanel2.Description = "";
            this.otherTabPanel2.Heading = "Affiliate Templates...";
            this.otherTabPanel2.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanel2.Image")));
            this.otherTabPanel2.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.otherTabPanel2.ImageSize = 30;
            this.otherTabPanel2.Location = new System.Drawing.Point(8, 176);
            this.otherTabPanel2.Name = "otherTabPanel2";
            this.otherTabPanel2.Size = new System.Drawing.Size(264, 52);
            this.otherTabPanel2.TabIndex = 15;
            this.otherTabPanel2.Click += new System.EventHandler(this.cmdAffiliate_Click);
            // 
            // otherTabPanel3
            // 
            this.otherTabPanel3.Description = "";
            this.otherTabPanel3.Heading = "Other Templates...";
            this.otherTabPanel3.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanel3.Image")));
            this.otherTabPanel3.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.otherTabPanel3.ImageSize = 30;
            this.otherTabPanel3.Location = new System.Drawing.Point(8, 232);
            this.otherTabPanel3.Name = "otherTabPanel3";
            this.otherTabPanel3.Size = new System.Drawing.Size(264, 52);
            this.otherTabPanel3.TabIndex = 16;
            this.otherTabPanel3.Click += new System.EventHandler(this.button1_Click);
            // 
            // otherTabPanel4
            // 
            this.otherTabPanel4.Description = "";
            this.otherTabPanel4.Heading = "Sales Letter Templates...";
            this.otherTabPanel4.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanel4.Image")));
            this.otherTabPanel4.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.otherTabPanel4.ImageSize = 30;
            this.otherTabPanel4.Location = new System.Drawing.Point(8, 120);
            this.otherTabPanel4.Name = "otherTabPanel4";
            this.otherTabPanel4.Size = new System.Drawing.Size(264, 52);
            this.otherTabPanel4.TabIndex = 17;
            this.otherTabPanel4.Click += new System.EventHandler(this.cmdSales_Click);
            // 
            // frmNewWebSite
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(282, 327);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.otherTabPanel4,
                        this.otherTabPanel3,
                        this.otherTabPanel2,
                        this.otherTabPanel1,
                        this.otherTabPanelContact,
                        this.button1,
                        this.cmdAffiliate,
                        this.cmdSales,
                        this.cmdBlank,
                        this.cmdCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewWebSite";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Web Site";
            this.ResumeLayout(false);
        }
		#endregion

		private void cmdBlank_Click(object sender, System.EventArgs e)
		{
			string name = "";
			string check = "Please enter a name for the new website";
			// Asks again until checkName returns an empty string. A null answer returns without
			// Close, so the dialog stays open.
			while(check.Length > 0)
			{
				name = PrinevikInputBox.Show(this, check, "New Website", "");
				if(name == null) return;
				check = checkName(name);
			}
			ws = new PrinevikDBWebSite();
			ws.assignKeyTable();
			ws.setDefaults(proj);
			ws.Name = name;
			proj.addWebsite(ws);
			Close();
		}

		/// <summary>
		/// Returns an error message to show, or "" when the name is usable; names are compared
		/// exactly, so "Shop" and "shop" both pass.
		/// </summary>
		private string checkName(string name)
		{
			if(name.Length == 0) return "The name cannot be blank";
			foreach(PrinevikDBWebSite w in proj.WebSites)
			{
				if(w.Name == name) return "That name is already being used";
			}
			return "";
		}

		private void cmdSales_Click(object sender, System.EventArgs e)
		{
			doImport(PrinevikData.the.DataFolder + "Templates\\Sales Letter Templates");
            Close();
		}

		private void cmdAffiliate_Click(object sender, System.EventArgs e)
		{
            doImport(PrinevikData.the.DataFolder + "Templates\\Affiliate Site Templates");
            Close();
		}

        /// <summary>
        /// Called by each template handler, which closes the form afterwards whatever happens here.
        /// So a cancelled selector or name prompt closes the dialog with ws still null.
        /// </summary>
        private void doImport(string path)
        {
            frmLoading.ShowMessage("Loading", "Loading Templates...", true);
            frmSiteTemplateSelector frm = new frmSiteTemplateSelector();
            frm.setDirectory(path);
            DialogResult result = frm.ShowDialog(this);
            frm.Dispose();
            if (result == DialogResult.OK)
            {
                string name = "";
                string check = "Please enter a name for the new website";
                while (check.Length > 0)
                {
                    name = PrinevikInputBox.Show(this, check, "New Website", "");
                    if (name == null) return;
                    check = checkName(name);
                }
                ws = PrinevikImportExport.ImportWebsite(frm.TemplatePath, proj);
                // The chosen name replaces both the site name and its link title.
                ws.LinkTitle = ws.Name = name;
                ws.DtModified = ws.DtCreation = DateTime.Now;
                // The project's meta keywords are copied onto the new site.
                ws.MetaKeywords = proj.MetaKeyWords;
                ws.save();
            }
        }

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
            doImport(PrinevikData.the.DataFolder + "Templates\\Other Templates");
            Close();
		}

        private void cmdSalesWithHeader_Click(object sender, EventArgs e)
        {
            doImport(PrinevikData.the.DataFolder + "Templates\\Graphical Sales Letter Templates");
            Close();
        }
	}
}
