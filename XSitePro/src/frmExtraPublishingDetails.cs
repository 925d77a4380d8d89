/*
 * A modal dialog for viewing and editing a web site's publishing details: domain expiry,
 * registrar, hosting company, control panel login, name servers, mail servers and free-form notes.
 * The static editWebSite builds the form, calls setWebSite to load the site's PublishingDetail
 * into the controls through setData, shows the dialog against its owner and then disposes it.
 * setData and saveChanges share the ws field and the doEvents flag. Only the OK button copies the
 * control values back through saveChanges; Cancel or closing the window leaves the site unchanged.
 * Domain expiry uses a far-future date as a "never expires" marker, tied to the Never check box.
 */
namespace Prinevik.XSitePro 
{
	#region Directives
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Skybound.VisualStyles;
	using Prinevik.XSPData.Entity;
	#endregion

	internal class frmExtraPublishingDetails : Form 
	{
		#region Events
		/// <summary>
		/// Then ok button is clicked.
		/// </summary>
		private void cmdOK_Click (object sender, System.EventArgs e)
		{
			// Copies the boxes into ws.PublishingDetail before the form closes. editWebSite
			// disposes the dialog once ShowDialog returns, so this is the only point where edits
			// reach the site object.
			saveChanges ();
			this.Close ();
		}

		/// <summary>
		/// Then cancel button is clicked.
		/// </summary>
		private void cmdCancel_Click (object sender, System.EventArgs e)
		{
			// Closes without calling saveChanges, so the site object keeps the values it had when
			// the dialog opened.
			this.Close ();
		}

		/// <summary>
		/// Then never expires checked changes.
		/// </summary>
		private void chkNeverExpires_CheckedChanged (object sender, System.EventArgs e)
		{
			// Keeps the picker greyed out while Never is checked, because saveChanges ignores its
			// value in that case. This also fires when setData sets Checked during loading, since
			// it does not consult doEvents.
			this.dtpDomainExpires.Enabled = !this.chkNeverExpires.Checked;
		}
		#endregion

		#region Members
		private GroupBox grpRightBottom;
		private GroupBox grpNotes;
		private TextBox txtNameServer3;
		private Label label63;
		private TextBox txtNameServer2;
		private Label label62;
		private TextBox txtNameServer1;
		private Label label10;
		private TextBox txtCostPayment;
		private Label label11;
		private TextBox txtControlPanelPassword;
		private Label label61;
		private TextBox txtControlPanelUsername;
		private Label label60;
		private Prinevik.XSitePro.Sylavel.UrlBox txtControlPanelUrl;
		private Label label59;
		private TextBox txtHostSupportEmail;
		private Label label9;
		private Prinevik.XSitePro.Sylavel.UrlBox txtHostUrl;
		private Label label8;
		private TextBox txtHostName;
		private Label label7;
		private TextBox txtHomePageName;
		private Label label18;
		private TextBox txtRegisteredWith;
		private Label label58;
		private DateTimePicker dtpDomainExpires;
		private CheckBox chkNeverExpires;
		private Label label17;
		private TextBox txtHostingNotes;
		private GroupBox grpEmail;
		private TextBox txtPop3Server;
		private Label label64;
		private TextBox txtSmtpServer;
		private Label label65;
		private Button cmdCancel;
		private Button cmdOK;
		private VisualStyleProvider visualStyleProvider1;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Site whose PublishingDetail setData reads and saveChanges writes. While it is null, both
		/// methods return without touching anything.
		/// </summary>
		private PrinevikDBWebSite ws = null;	
		// Whether the events are allowed.
		private bool doEvents = true;	
		#endregion

		#region Constructor
		/// <summary>
		/// Initialize a new instance of the <see cref="frmExtraPublishingDetails" /> class.
		/// </summary>
		public frmExtraPublishingDetails () 
		{
			// Creates the controls and wires the event handlers. It must run before setWebSite,
			// because setData writes into these controls.
			InitializeComponent ();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Set a web site to edit.
		/// </summary>
		/// <param name="site">The web site to edit.</param>
		public bool setWebSite (PrinevikDBWebSite site) 
		{
			// Cleared while the controls are filled, so a saveChanges reached during loading
			// cannot write half-loaded values back. It is restored on the next step but one.
			doEvents = false;

			ws = site;
			setData ();

			doEvents = true;

			// Always returns true, even when site is null, so callers cannot tell from this
			// whether anything was loaded.
			return true;
		}

		/// <summary>
		/// Sets the data from the site to the boxes.
		/// </summary>
		private void setData () 
		{
			if (ws == null) 
			{ 
				return; 
			}

			this.dtpDomainExpires.CustomFormat = "MMMM dd yyyy";
			// Any expiry at or past the picker's MaxDate, which defaults to the end of 9998,
			// counts as "never". Example: saveChanges stores 31 Dec 9999 when Never is checked; on
			// reload that date is at least MaxDate, so the box comes back checked. This branch
			// also avoids assigning Value above MaxDate, which the picker rejects.
			if (this.ws.PublishingDetail.DomainExpires >= this.dtpDomainExpires.MaxDate) 
			{
				this.dtpDomainExpires.Text = "";
				this.dtpDomainExpires.Enabled = false;

				this.chkNeverExpires.Checked = true;
			} 
			else 
			{
				this.dtpDomainExpires.Value = this.ws.PublishingDetail.DomainExpires;
				this.dtpDomainExpires.Enabled = true;

				this.chkNeverExpires.Checked = false;
			}

			this.txtHomePageName .Text = ws.PublishingDetail.HomePageName;               
			this.txtHostName .Text = ws.PublishingDetail.HostName;               
			this.txtHostUrl .Text = ws.PublishingDetail.HostUrl;               
			this.txtHostSupportEmail .Text = ws.PublishingDetail.HostSupportEmail;               
			this.txtCostPayment .Text = ws.PublishingDetail.CostPayment;               
			this.txtRegisteredWith .Text = ws.PublishingDetail.RegisteredWith;               
			this.txtControlPanelUrl .Text = ws.PublishingDetail.ControlPanelUrl;               
			this.txtControlPanelUsername .Text = ws.PublishingDetail.ControlPanelUsername;               
			this.txtControlPanelPassword .Text = ws.PublishingDetail.ControlPanelPassword;               
			this.txtNameServer1 .Text = ws.PublishingDetail.NameServer1;               
			this.txtNameServer2 .Text = ws.PublishingDetail.NameServer2;               
			this.txtNameServer3 .Text = ws.PublishingDetail.NameServer3;               
			this.txtPop3Server .Text = ws.PublishingDetail.Pop3Server;               
			this.txtSmtpServer .Text = ws.PublishingDetail.SmtpServer;               
			this.txtHostingNotes .Text = ws.PublishingDetail.HostingNotes;
		}

		/// <summary>
		/// Save the changes in the dialog box to the database.
		/// </summary>
		private void saveChanges () 
		{
			// Does nothing without a site or while setWebSite is still loading.
			if (this.ws != null && this.doEvents) 
			{ 
				if (this.chkNeverExpires.Checked) 
				{
					// Marker date that setData's MaxDate test maps back to a checked Never box.
					ws.PublishingDetail.DomainExpires = new DateTime (9999, 12, 31);
				} 
				else 
				{
					ws.PublishingDetail.DomainExpires = this.dtpDomainExpires.Value;
				}

				this.ws.PublishingDetail.HomePageName = this.txtHomePageName.Text;               
				this.ws.PublishingDetail.HostName = this.txtHostName.Text;               
				this.ws.PublishingDetail.HostUrl = this.txtHostUrl.Text;               
				this.ws.PublishingDetail.HostSupportEmail = this.txtHostSupportEmail.Text;               
				this.ws.PublishingDetail.CostPayment = this.txtCostPayment.Text;               
				this.ws.PublishingDetail.RegisteredWith = this.txtRegisteredWith.Text;               
				this.ws.PublishingDetail.ControlPanelUrl = this.txtControlPanelUrl.Text;               
				this.ws.PublishingDetail.ControlPanelUsername = this.txtControlPanelUsername.Text;               
				this.ws.PublishingDetail.ControlPanelPassword = this.txtControlPanelPassword.Text;               
				this.ws.PublishingDetail.NameServer1 = this.txtNameServer1.Text;               
				this.ws.PublishingDetail.NameServer2 = this.txtNameServer2.Text;               
				this.ws.PublishingDetail.NameServer3 = this.txtNameServer3.Text;               
				this.ws.PublishingDetail.Pop3Server = this.txtPop3Server.Text;               
				this.ws.PublishingDetail.SmtpServer = this.txtSmtpServer.Text;               
				this.ws.PublishingDetail.HostingNotes = this.txtHostingNotes.Text;
			} 
		}

		/// <summary>
		/// Edit the extra publishing details for a web site.
		/// </summary>
		/// <param name="owner">The owner of the dialog.</param> 
		/// <param name="ws">The web site to edit.</param> 
		public static void editWebSite (IWin32Window owner, PrinevikDBWebSite ws) 
		{
			// The typical entry point. Create, load, show modally, then dispose. A form shown with
			// ShowDialog is only hidden when it closes, not disposed, so the explicit Dispose
			// releases its controls.
			frmExtraPublishingDetails dlg = new frmExtraPublishingDetails();

			dlg.setWebSite (ws);
			// Blocks until the user closes the dialog. By then the OK handler has already written
			// any changes into ws.
			dlg.ShowDialog (owner);

			dlg.Dispose();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmExtraPublishingDetails ) );
			this.grpRightBottom = new System.Windows.Forms.GroupBox();
			this.txtNameServer3 = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.txtNameServer2 = new System.Windows.Forms.TextBox();
			this.label62 = new System.Windows.Forms.Label();
			this.txtNameServer1 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtCostPayment = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtControlPanelPassword = new System.Windows.Forms.TextBox();
			this.label61 = new System.Windows.Forms.Label();
			this.txtControlPanelUsername = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.txtControlPanelUrl = new Prinevik.XSitePro.Sylavel.UrlBox();
			this.label59 = new System.Windows.Forms.Label();
			this.txtHostSupportEmail = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtHostUrl = new Prinevik.XSitePro.Sylavel.UrlBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtHostName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtHomePageName = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtRegisteredWith = new System.Windows.Forms.TextBox();
			this.label58 = new System.Windows.Forms.Label();
			this.dtpDomainExpires = new System.Windows.Forms.DateTimePicker();
			this.chkNeverExpires = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.grpNotes = new System.Windows.Forms.GroupBox();
			this.txtHostingNotes = new System.Windows.Forms.TextBox();
			this.grpEmail = new System.Windows.Forms.GroupBox();
			this.txtPop3Server = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.txtSmtpServer = new System.Windows.Forms.TextBox();
			this.label65 = new System.Windows.Forms.Label();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.grpRightBottom.SuspendLayout();
			this.grpNotes.SuspendLayout();
			this.grpEmail.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRightBottom
			// 
			this.grpRightBottom.Controls.Add(this.label17);
			this.grpRightBottom.Controls.Add(this.chkNeverExpires);
			this.grpRightBottom.Controls.Add(this.dtpDomainExpires);
			this.grpRightBottom.Controls.Add(this.txtRegisteredWith);
			this.grpRightBottom.Controls.Add(this.label58);
			this.grpRightBottom.Controls.Add(this.txtHomePageName);
			this.grpRightBottom.Controls.Add(this.label18);
			this.grpRightBottom.Controls.Add(this.txtHostName);
			this.grpRightBottom.Controls.Add(this.label7);
			this.grpRightBottom.Controls.Add(this.txtHostUrl);
			this.grpRightBottom.Controls.Add(this.label8);
			this.grpRightBottom.Controls.Add(this.label9);
			this.grpRightBottom.Controls.Add(this.txtHostSupportEmail);
			this.grpRightBottom.Controls.Add(this.txtControlPanelUrl);
			this.grpRightBottom.Controls.Add(this.label59);
			this.grpRightBottom.Controls.Add(this.txtControlPanelUsername);
			this.grpRightBottom.Controls.Add(this.label60);
			this.grpRightBottom.Controls.Add(this.txtControlPanelPassword);
			this.grpRightBottom.Controls.Add(this.label61);
			this.grpRightBottom.Controls.Add(this.txtCostPayment);
			this.grpRightBottom.Controls.Add(this.label11);
			this.grpRightBottom.Controls.Add(this.txtNameServer1);
			this.grpRightBottom.Controls.Add(this.label10);
			this.grpRightBottom.Controls.Add(this.txtNameServer2);
			this.grpRightBottom.Controls.Add(this.label62);
			this.grpRightBottom.Controls.Add(this.txtNameServer3);
			this.grpRightBottom.Controls.Add(this.label63);
			this.grpRightBottom.Location = new System.Drawing.Point(8, 8);
			this.grpRightBottom.Name = "grpRightBottom";
			this.grpRightBottom.Size = new System.Drawing.Size(336, 416);
			this.grpRightBottom.TabIndex = 4;
			this.grpRightBottom.TabStop = false;
			this.grpRightBottom.Text = "Web Hosting Details";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpRightBottom, true);
			// 
			// txtNameServer3
			// 
			this.txtNameServer3.Location = new System.Drawing.Point(136, 392);
			this.txtNameServer3.MaxLength = 250;
			this.txtNameServer3.Name = "txtNameServer3";
			this.txtNameServer3.Size = new System.Drawing.Size(195, 20);
			this.txtNameServer3.TabIndex = 114;
			this.txtNameServer3.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtNameServer3, true);
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(8, 392);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(123, 20);
			this.label63.TabIndex = 0;
			this.label63.Text = "Name Server 3:";
			this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label63, true);
			// 
			// txtNameServer2
			// 
			this.txtNameServer2.Location = new System.Drawing.Point(136, 368);
			this.txtNameServer2.MaxLength = 250;
			this.txtNameServer2.Name = "txtNameServer2";
			this.txtNameServer2.Size = new System.Drawing.Size(195, 20);
			this.txtNameServer2.TabIndex = 113;
			this.txtNameServer2.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtNameServer2, true);
			// 
			// label62
			// 
			this.label62.Location = new System.Drawing.Point(8, 368);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(123, 20);
			this.label62.TabIndex = 0;
			this.label62.Text = "Name Server 2:";
			this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label62, true);
			// 
			// txtNameServer1
			// 
			this.txtNameServer1.Location = new System.Drawing.Point(136, 344);
			this.txtNameServer1.MaxLength = 250;
			this.txtNameServer1.Name = "txtNameServer1";
			this.txtNameServer1.Size = new System.Drawing.Size(195, 20);
			this.txtNameServer1.TabIndex = 112;
			this.txtNameServer1.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtNameServer1, true);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 344);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(123, 20);
			this.label10.TabIndex = 0;
			this.label10.Text = "Name Server 1:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
			// 
			// txtCostPayment
			// 
			this.txtCostPayment.AcceptsReturn = true;
			this.txtCostPayment.Location = new System.Drawing.Point(136, 264);
			this.txtCostPayment.MaxLength = 250;
			this.txtCostPayment.Multiline = true;
			this.txtCostPayment.Name = "txtCostPayment";
			this.txtCostPayment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCostPayment.Size = new System.Drawing.Size(195, 65);
			this.txtCostPayment.TabIndex = 111;
			this.txtCostPayment.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCostPayment, true);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 264);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(123, 20);
			this.label11.TabIndex = 0;
			this.label11.Text = "Cost/Payment:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label11, true);
			// 
			// txtControlPanelPassword
			// 
			this.txtControlPanelPassword.Location = new System.Drawing.Point(136, 232);
			this.txtControlPanelPassword.MaxLength = 250;
			this.txtControlPanelPassword.Name = "txtControlPanelPassword";
			this.txtControlPanelPassword.Size = new System.Drawing.Size(195, 20);
			this.txtControlPanelPassword.TabIndex = 110;
			this.txtControlPanelPassword.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtControlPanelPassword, true);
			// 
			// label61
			// 
			this.label61.Location = new System.Drawing.Point(8, 232);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(123, 20);
			this.label61.TabIndex = 0;
			this.label61.Text = "Password:";
			this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label61, true);
			// 
			// txtControlPanelUsername
			// 
			this.txtControlPanelUsername.Location = new System.Drawing.Point(136, 208);
			this.txtControlPanelUsername.MaxLength = 250;
			this.txtControlPanelUsername.Name = "txtControlPanelUsername";
			this.txtControlPanelUsername.Size = new System.Drawing.Size(195, 20);
			this.txtControlPanelUsername.TabIndex = 109;
			this.txtControlPanelUsername.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtControlPanelUsername, true);
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(8, 208);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(123, 20);
			this.label60.TabIndex = 0;
			this.label60.Text = "Username:";
			this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label60, true);
			// 
			// txtControlPanelUrl
			// 
			this.txtControlPanelUrl.Location = new System.Drawing.Point(136, 184);
			this.txtControlPanelUrl.Name = "txtControlPanelUrl";
			this.txtControlPanelUrl.Size = new System.Drawing.Size(195, 20);
			this.txtControlPanelUrl.TabIndex = 108;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtControlPanelUrl, true);
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(8, 184);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(123, 20);
			this.label59.TabIndex = 0;
			this.label59.Text = "Control Panel URL:";
			this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label59, true);
			// 
			// txtHostSupportEmail
			// 
			this.txtHostSupportEmail.Location = new System.Drawing.Point(136, 152);
			this.txtHostSupportEmail.MaxLength = 250;
			this.txtHostSupportEmail.Name = "txtHostSupportEmail";
			this.txtHostSupportEmail.Size = new System.Drawing.Size(195, 20);
			this.txtHostSupportEmail.TabIndex = 107;
			this.txtHostSupportEmail.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHostSupportEmail, true);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(123, 20);
			this.label9.TabIndex = 0;
			this.label9.Text = "Support Email:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			// 
			// txtHostUrl
			// 
			this.txtHostUrl.Location = new System.Drawing.Point(136, 128);
			this.txtHostUrl.Name = "txtHostUrl";
			this.txtHostUrl.Size = new System.Drawing.Size(195, 20);
			this.txtHostUrl.TabIndex = 106;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHostUrl, true);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(123, 20);
			this.label8.TabIndex = 0;
			this.label8.Text = "Hosting Company URL:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// txtHostName
			// 
			this.txtHostName.Location = new System.Drawing.Point(136, 104);
			this.txtHostName.MaxLength = 250;
			this.txtHostName.Name = "txtHostName";
			this.txtHostName.Size = new System.Drawing.Size(195, 20);
			this.txtHostName.TabIndex = 105;
			this.txtHostName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHostName, true);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(123, 20);
			this.label7.TabIndex = 0;
			this.label7.Text = "Hosting Company:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// txtHomePageName
			// 
			this.txtHomePageName.Location = new System.Drawing.Point(136, 72);
			this.txtHomePageName.MaxLength = 250;
			this.txtHomePageName.Name = "txtHomePageName";
			this.txtHomePageName.Size = new System.Drawing.Size(195, 20);
			this.txtHomePageName.TabIndex = 103;
			this.txtHomePageName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHomePageName, true);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 72);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(123, 20);
			this.label18.TabIndex = 0;
			this.label18.Text = "Home Page Filename:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label18, true);
			// 
			// txtRegisteredWith
			// 
			this.txtRegisteredWith.Location = new System.Drawing.Point(136, 40);
			this.txtRegisteredWith.MaxLength = 250;
			this.txtRegisteredWith.Name = "txtRegisteredWith";
			this.txtRegisteredWith.Size = new System.Drawing.Size(195, 20);
			this.txtRegisteredWith.TabIndex = 102;
			this.txtRegisteredWith.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtRegisteredWith, true);
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(8, 40);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(123, 20);
			this.label58.TabIndex = 0;
			this.label58.Text = "Registered With:";
			this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label58, true);
			// 
			// dtpDomainExpires
			// 
			this.dtpDomainExpires.Location = new System.Drawing.Point(136, 16);
			this.dtpDomainExpires.Name = "dtpDomainExpires";
			this.dtpDomainExpires.Size = new System.Drawing.Size(134, 20);
			this.dtpDomainExpires.TabIndex = 102;
			// 
			// chkNeverExpires
			// 
			this.chkNeverExpires.Location = new System.Drawing.Point(272, 16);
			this.chkNeverExpires.Name = "chkNeverExpires";
			this.chkNeverExpires.Size = new System.Drawing.Size(56, 20);
			this.chkNeverExpires.TabIndex = 103;
			this.chkNeverExpires.Text = "Never";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNeverExpires, true);
			this.chkNeverExpires.CheckedChanged += new System.EventHandler(this.chkNeverExpires_CheckedChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(123, 20);
			this.label17.TabIndex = 0;
			this.label17.Text = "Domain Expires:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label17, true);
			// 
			// grpNotes
			// 
			this.grpNotes.Controls.Add(this.txtHostingNotes);
			this.grpNotes.Location = new System.Drawing.Point(352, 80);
			this.grpNotes.Name = "grpNotes";
			this.grpNotes.Size = new System.Drawing.Size(336, 344);
			this.grpNotes.TabIndex = 3;
			this.grpNotes.TabStop = false;
			this.grpNotes.Text = "Other Notes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpNotes, true);
			// 
			// txtHostingNotes
			// 
			this.txtHostingNotes.AcceptsReturn = true;
			this.txtHostingNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHostingNotes.Location = new System.Drawing.Point(3, 16);
			this.txtHostingNotes.Multiline = true;
			this.txtHostingNotes.Name = "txtHostingNotes";
			this.txtHostingNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHostingNotes.Size = new System.Drawing.Size(330, 325);
			this.txtHostingNotes.TabIndex = 121;
			this.txtHostingNotes.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHostingNotes, true);
			// 
			// grpEmail
			// 
			this.grpEmail.Controls.Add(this.txtPop3Server);
			this.grpEmail.Controls.Add(this.label64);
			this.grpEmail.Controls.Add(this.label65);
			this.grpEmail.Controls.Add(this.txtSmtpServer);
			this.grpEmail.Location = new System.Drawing.Point(352, 8);
			this.grpEmail.Name = "grpEmail";
			this.grpEmail.Size = new System.Drawing.Size(336, 64);
			this.grpEmail.TabIndex = 2;
			this.grpEmail.TabStop = false;
			this.grpEmail.Text = "Mail Servers";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpEmail, true);
			// 
			// txtPop3Server
			// 
			this.txtPop3Server.Location = new System.Drawing.Point(88, 40);
			this.txtPop3Server.MaxLength = 250;
			this.txtPop3Server.Name = "txtPop3Server";
			this.txtPop3Server.Size = new System.Drawing.Size(243, 20);
			this.txtPop3Server.TabIndex = 120;
			this.txtPop3Server.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPop3Server, true);
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(8, 40);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(80, 20);
			this.label64.TabIndex = 0;
			this.label64.Text = "POP3 Server:";
			this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label64, true);
			// 
			// txtSmtpServer
			// 
			this.txtSmtpServer.Location = new System.Drawing.Point(88, 16);
			this.txtSmtpServer.MaxLength = 250;
			this.txtSmtpServer.Name = "txtSmtpServer";
			this.txtSmtpServer.Size = new System.Drawing.Size(243, 20);
			this.txtSmtpServer.TabIndex = 119;
			this.txtSmtpServer.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSmtpServer, true);
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(8, 16);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(80, 20);
			this.label65.TabIndex = 0;
			this.label65.Text = "SMTP Server:";
			this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label65, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 432);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(80, 23);
			this.helpButton1.TabIndex = 6;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "ExtraPublishingDetails";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(520, 432);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(608, 432);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOK, true);
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmExtraPublishingDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(698, 461);
			this.Controls.Add(this.grpRightBottom);
			this.Controls.Add(this.grpEmail);
			this.Controls.Add(this.grpNotes);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.DockPadding.Top = 480;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(0, 488);
			this.Name = "frmExtraPublishingDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Extra Publishing Details";
			this.Load += new System.EventHandler(this.frmExtraPublishingDetails_Load);
			this.grpRightBottom.ResumeLayout(false);
			this.grpNotes.ResumeLayout(false);
			this.grpEmail.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Wired to Load but empty; all data loading happens in setWebSite before the form is
		/// shown.
		/// </summary>
		private void frmExtraPublishingDetails_Load(object sender, System.EventArgs e)
		{
		}
	}
}
