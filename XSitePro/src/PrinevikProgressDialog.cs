/*
 * Shows publishing progress and runs the upload on a background thread. When the form loads it
 * registers itself as a listener with PrinevikFtpUpload and starts doWork, which uploads one
 * project, one website or every project, depending on Project and WebSite. The upload side reports
 * back through the listener methods, which move onto the dialog's thread before they touch the
 * progress bar, status panel, log or error tabs. The Cancel button raises a flag that
 * HasUserCancelled returns. After Finished has run, the same button reads OK and closes the
 * dialog, and closing removes the listener.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
using Prinevik.XSPData;

namespace Prinevik.XSitePro
{
	internal sealed class PrinevikProgressDialog : System.Windows.Forms.Form, PrinevikFtpUpload.PrinevikFtpListener
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ProgressBar prgWebsite;
		private System.Windows.Forms.StatusBar status;
		private System.Windows.Forms.StatusBarPanel lblStatus;
		private System.Windows.Forms.Label lblWebsiteCount;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.TabControl tabDetails;
		private System.Windows.Forms.TabPage tabLog;
		private System.Windows.Forms.TabPage tabErrors;
		private System.Windows.Forms.TextBox txtErrors;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// These pick what doWork uploads and must be set before the form loads. A project wins
		/// over a website if both are set, and both null means all projects.
		/// </summary>
		private PrinevikDBProject project = null;
		private PrinevikDBWebSite webSite = null;
		private bool includeNonLiveSites = false;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Label lblWebsiteProgress;
		/// <summary>
		/// Set by the Error callback and read by Finished to add the error warning to the status
		/// text.
		/// </summary>
		private bool errors = false;

		private System.ComponentModel.Container components = null;

		public PrinevikProgressDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Setup tab ordering
			//
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		#region PrinevikFtpListener Members
		// The upload thread calls these; each one that touches a control hands itself on to the
		// dialog's own thread first.

		public void PrinevikFtpListener_SetProjectCount(int projects)
		{

		}

		public void PrinevikFtpListener_SetWebsiteCount(int websites)
		{

		}

		public void PrinevikFtpListener_SetWebpageCount(int webpages)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_SetWebpageCount(webpages); })); return; }
			// Dropping Maximum to 0 first also pulls Value down to 0, so the bar restarts empty
			// for the new page count.
			prgWebsite.Maximum = 0;
			prgWebsite.Maximum = webpages;
		}

		public void PrinevikFtpListener_ProjectUpdate(string project, int totalValue)
		{

		}

		public void PrinevikFtpListener_WebsiteUpdate(string website, int projectValue)
		{

		}

		public void PrinevikFtpListener_WebpageUpdate(string webpage, int websiteValue)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_WebpageUpdate(webpage, websiteValue); })); return; }
			// A value of -1 clears the bar and count. Any other value must lie between 0 and
			// Maximum; with Maximum 10, a value of 3 shows "3 / 10".
			if (websiteValue == -1)
			{
				prgWebsite.Value = 0;
				lblWebsiteCount.Text = "";
			}
			else
			{
				prgWebsite.Value = websiteValue;
				lblWebsiteCount.Text = websiteValue.ToString() + " / " + prgWebsite.Maximum;
			}
		}

		public void PrinevikFtpListener_StatusUpdate(string status)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_StatusUpdate(status); })); return; }
			this.lblStatus.Text = status;
		}

		public void PrinevikFtpListener_Log(string log)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_Log(log); })); return; }
			// Moving the caret to the end after appending scrolls the box so the newest line is
			// visible.
			lock(txtLog)
        {
           txtLog.Text = txtLog.Text + log + Environment.NewLine;
			     txtLog.SelectionLength = 0;
			     txtLog.SelectionStart = txtLog.Text.Length;
			     txtLog.ScrollToCaret();
			  }
		}

		public void PrinevikFtpListener_Error(string error)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_Error(error); })); return; }
			lock(txtErrors)
        {
           txtErrors.Text = txtErrors.Text + error + Environment.NewLine;
			     errors = true;
			  }
		}

		public bool AllProjects
		{
			get
			{
				// True only in the case where doWork falls through to uploading every project.
				return project == null && webSite == null;
			}
		}

		public void UploadAllProjects()
		{
			this.project = null;
			this.webSite = null;
		}

		public PrinevikDBProject Project
		{
			get
			{
				return project;
			}
			set
			{
				project = value;
			}
		}

		public PrinevikDBWebSite WebSite
		{
			get
			{
				return webSite;
			}
			set
			{
				webSite = value;
			}
		}

		public bool IncludeNonLiveSites
		{
			get
			{
				return includeNonLiveSites;
			}
			set
			{
				includeNonLiveSites = value;
			}
		}

		/// <summary>
		/// Set only by Finished on the dialog's thread. The Cancel click, Closing and the upload
		/// thread all read it.
		/// </summary>
		private bool finished = false;
		public void PrinevikFtpListener_Finished(bool complete)
		{
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { PrinevikFtpListener_Finished(complete); })); return; }
			// Takes the same lock object as cmdCancel_Click, so a click cannot interleave with the
			// switch to the finished state.
			lock(this.GetType())
			{
				this.finished = true;

				// show success or failure
				if (complete)
				{
					lblStatus.Text = "Finished";
					lblWebsiteCount.Text = prgWebsite.Maximum.ToString() + " / " + prgWebsite.Maximum;
					// The chained assignment sets Maximum to 1 first, then Value to 1, so the bar
					// shows full after the label has recorded the real total, such as "10 / 10".
					prgWebsite.Value = prgWebsite.Maximum = 1;
				}
				else
					lblStatus.Text = "Cancelled";

				// were there errors?
				if (errors)
					lblStatus.Text += " - THERE WERE ERRORS";

				cmdCancel.Text = "OK";
				cmdCancel.Enabled = true;
			}
		}


		/// <summary>
		/// Checks the status of the user interface. This method is called often by the operation to determine whether the user
		/// has cancelled any transfer.
		/// </summary>
		private bool canceled = false;
		public bool PrinevikFtpListener_HasUserCancelled()
		{
			// Returns the flag raised by the first Cancel click, and stays false until then.
			return canceled;
		}
		#endregion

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrinevikProgressDialog));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.prgWebsite = new System.Windows.Forms.ProgressBar();
			this.lblWebsiteProgress = new System.Windows.Forms.Label();
			this.status = new System.Windows.Forms.StatusBar();
			this.lblStatus = new System.Windows.Forms.StatusBarPanel();
			this.lblWebsiteCount = new System.Windows.Forms.Label();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.tabDetails = new System.Windows.Forms.TabControl();
			this.tabLog = new System.Windows.Forms.TabPage();
			this.tabErrors = new System.Windows.Forms.TabPage();
			this.txtErrors = new System.Windows.Forms.TextBox();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
			this.tabDetails.SuspendLayout();
			this.tabLog.SuspendLayout();
			this.tabErrors.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(336, 40);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// prgWebsite
			// 
			this.prgWebsite.Location = new System.Drawing.Point(64, 8);
			this.prgWebsite.Name = "prgWebsite";
			this.prgWebsite.Size = new System.Drawing.Size(288, 23);
			this.prgWebsite.TabIndex = 7;
			// 
			// lblWebsiteProgress
			// 
			this.lblWebsiteProgress.Location = new System.Drawing.Point(8, 8);
			this.lblWebsiteProgress.Name = "lblWebsiteProgress";
			this.lblWebsiteProgress.Size = new System.Drawing.Size(56, 23);
			this.lblWebsiteProgress.TabIndex = 6;
			this.lblWebsiteProgress.Text = "Progress";
			this.lblWebsiteProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWebsiteProgress, true);
			// 
			// status
			// 
			this.status.Location = new System.Drawing.Point(0, 378);
			this.status.Name = "status";
			this.status.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.lblStatus});
			this.status.ShowPanels = true;
			this.status.Size = new System.Drawing.Size(419, 22);
			this.status.SizingGrip = false;
			this.status.TabIndex = 8;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.lblStatus.Text = "status";
			this.lblStatus.Width = 419;
			// 
			// lblWebsiteCount
			// 
			this.lblWebsiteCount.Location = new System.Drawing.Point(352, 8);
			this.lblWebsiteCount.Name = "lblWebsiteCount";
			this.lblWebsiteCount.Size = new System.Drawing.Size(64, 23);
			this.lblWebsiteCount.TabIndex = 11;
			this.lblWebsiteCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWebsiteCount, true);
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Location = new System.Drawing.Point(0, 0);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.Size = new System.Drawing.Size(411, 278);
			this.txtLog.TabIndex = 13;
			this.txtLog.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLog, true);
			this.txtLog.WordWrap = false;
			// 
			// tabDetails
			// 
			this.tabDetails.Controls.Add(this.tabLog);
			this.tabDetails.Controls.Add(this.tabErrors);
			this.tabDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabDetails.Location = new System.Drawing.Point(0, 74);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.Size = new System.Drawing.Size(419, 304);
			this.tabDetails.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabDetails.TabIndex = 14;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabDetails, true);
			// 
			// tabLog
			// 
			this.tabLog.Controls.Add(this.txtLog);
			this.tabLog.Location = new System.Drawing.Point(4, 22);
			this.tabLog.Name = "tabLog";
			this.tabLog.Size = new System.Drawing.Size(411, 278);
			this.tabLog.TabIndex = 0;
			this.tabLog.Text = "LOG";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabLog, true);
			// 
			// tabErrors
			// 
			this.tabErrors.Controls.Add(this.txtErrors);
			this.tabErrors.Location = new System.Drawing.Point(4, 22);
			this.tabErrors.Name = "tabErrors";
			this.tabErrors.Size = new System.Drawing.Size(411, 278);
			this.tabErrors.TabIndex = 1;
			this.tabErrors.Text = "ERRORS";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabErrors, true);
			// 
			// txtErrors
			// 
			this.txtErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtErrors.Location = new System.Drawing.Point(0, 0);
			this.txtErrors.Multiline = true;
			this.txtErrors.Name = "txtErrors";
			this.txtErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtErrors.Size = new System.Drawing.Size(411, 278);
			this.txtErrors.TabIndex = 14;
			this.txtErrors.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtErrors, true);
			this.txtErrors.WordWrap = false;
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 40);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 24);
			this.helpButton1.TabIndex = 15;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Publishing";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// PrinevikProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(419, 400);
			this.Controls.Add(this.tabDetails);
			this.Controls.Add(this.status);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblWebsiteCount);
			this.Controls.Add(this.lblWebsiteProgress);
			this.Controls.Add(this.prgWebsite);
			this.DockPadding.Top = 74;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PrinevikProgressDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Publishing Progress";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PrinevikProgressDialog_Closing);
			this.Load += new System.EventHandler(this.PrinevikProgressDialog_Load);
			this.Closed += new System.EventHandler(this.PrinevikProgressDialog_Closed);
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
			this.tabDetails.ResumeLayout(false);
			this.tabLog.ResumeLayout(false);
			this.tabErrors.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Before the finish, a click only flags cancellation and disables the button, so it cannot
		/// be pressed again. After Finished, the button reads OK and closes the form.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			lock(this.GetType())
			{
				if (!this.finished)
				{
					canceled = true;
					cmdCancel.Text = "Cancelling...";
					cmdCancel.Enabled = false;
				}
				else
				{
					this.Close();
				}
			}
		}

		private void PrinevikProgressDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Refuses every close, including the title-bar button, until Finished has run.
			if (!this.finished)
				e.Cancel = true;
		}

		private void PrinevikProgressDialog_Closed(object sender, System.EventArgs e)
		{
			// Detaches the dialog so the upload code no longer calls into a closed form.
			PrinevikFtpUpload.removeListener(this);
		}

		/// <summary>
		/// The listener is added before the thread starts, so the thread's first callbacks reach
		/// this dialog.
		/// </summary>
		private void PrinevikProgressDialog_Load(object sender, System.EventArgs e)
		{
			// setup FTP listener
			PrinevikFtpUpload.addListener(this);

			// start file transfer in new thread
			Thread uploadThread = new Thread(new ThreadStart(this.doWork));
			uploadThread.Name = "Upload Thread";
			uploadThread.Start();
		}

		/// <summary>
		/// Runs on the upload thread, and any exception from the upload is swallowed. If Finished
		/// was not reported by then, reporting it as not complete shows "Cancelled" and enables the
		/// OK button, so the dialog can close.
		/// </summary>
		private void doWork()
		{
			try
			{
				// force registration check on thread startup
				PrinevikRegistrationData regData = PrinevikRegistrationCodes.getRegistrationData();

				// publish one project
				if (project != null)
				{
					// we're uploading just one project
					this.PrinevikFtpListener_SetProjectCount(1);
					PrinevikFtpUpload.uploadProject(project, this.includeNonLiveSites, true);
				}
				else if (webSite != null)
				{
					// we're uploading just one website
					this.PrinevikFtpListener_SetProjectCount(1);
					this.PrinevikFtpListener_SetWebsiteCount(1);
					PrinevikFtpUpload.uploadWebSite(webSite, true);
				}
				else // publish all projects
				{
					// Uses every project in the project list, passing the non-live flag as in the
					// single-project case.
					PrinevikFtpUpload.uploadAll(PrinevikData.the.getProjectList(), this.includeNonLiveSites);
				}
			}
			catch (Exception)
			{
			}

			if (!finished)
				PrinevikFtpListener_Finished(false);
		}
	}
}
