/*
 * Shows a read-only history of one website's publishing runs. showPublishingReportForm builds the
 * form, loads the results through setWebSite and shows it modally. The selection handler writes
 * the chosen run's results and FTP log into the text box.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Publishing report: every publishing of one website, newest first (date, files uploaded,
	/// outcome, time taken, server, user), with the results and FTP log of the chosen one.
	/// </summary>
	public class frmPublishingReport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lstResults;
		private System.Windows.Forms.TextBox txtLog;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		public static void showPublishingReportForm(PrinevikDBWebSite ws, IWin32Window owner)
		{
			if (ws == null)
				return;
			frmPublishingReport form = new frmPublishingReport();
			form.setWebSite(ws);
			form.ShowDialog(owner);
			form.Dispose();
		}

		/// <summary>
		/// Filled in the same order as lstResults, so index i here is row i of the list view; the
		/// selection handler depends on this.
		/// </summary>
		private ArrayList results = new ArrayList();

		public frmPublishingReport()
		{
			InitializeComponent();
			foreach (string column in new string[] { "Date", "Files", "Result", "Time Taken", "FTP Server", "User" })
				this.lstResults.Columns.Add(column, 90, HorizontalAlignment.Left);
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private void setWebSite(PrinevikDBWebSite ws)
		{
			this.Text = "Publishing Report - " + ws.Name;
			// Every stored result is read, newest first, and only those whose KeyWebSite equals
			// this website's KeyTable are kept.
			foreach (PrinevikDBPublishingResult pr in PrinevikDBPublishingResult.retrieve("1 = 1 ORDER BY DtPublished DESC"))
				if (pr.KeyWebSite == ws.KeyTable)
				{
					results.Add(pr);
					this.lstResults.Items.Add(pr.getListViewItem(PrinevikDBPublishingResult.LISTVIEWTYPE_DATE_PLUS));
				}
			if (results.Count == 0)
				this.txtLog.Text = ws.Name + " has not been published yet.";
			else
				this.lstResults.Items[0].Selected = true;
			// Called directly so the log is filled whether or not selecting the first row raised
			// the event; with no rows it returns at once and the not-published text stays.
			lstResults_SelectedIndexChanged(null, null);
		}

		private void lstResults_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lstResults.SelectedIndices.Count == 0)
				return;
			PrinevikDBPublishingResult pr = (PrinevikDBPublishingResult)results[this.lstResults.SelectedIndices[0]];
			// Line breaks are made uniform: "\r\n" is first cut to "\n", so "a\r\nb\nc" becomes
			// "a\nb\nc" and then uses Environment.NewLine throughout, without turning an existing
			// "\r\n" into "\r\r\n".
			this.txtLog.Text = (pr.Results + Environment.NewLine + pr.FtpLog).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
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
			this.lstResults = new System.Windows.Forms.ListView();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lstResults
			// 
			this.lstResults.FullRowSelect = true;
			this.lstResults.HideSelection = false;
			this.lstResults.MultiSelect = false;
			this.lstResults.View = System.Windows.Forms.View.Details;
			this.lstResults.SelectedIndexChanged += new System.EventHandler(this.lstResults_SelectedIndexChanged);
			this.lstResults.Location = new System.Drawing.Point(8, 8);
			this.lstResults.Name = "lstResults";
			this.lstResults.Size = new System.Drawing.Size(544, 160);
			this.lstResults.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lstResults, true);
			// 
			// txtLog
			// 
			this.txtLog.Multiline = true;
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.WordWrap = false;
			this.txtLog.Location = new System.Drawing.Point(8, 176);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(544, 176);
			this.txtLog.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLog, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "PublishingReport";
			this.helpButton1.Location = new System.Drawing.Point(8, 360);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 2;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(477, 360);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 3;
			this.cmdOk.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmPublishingReport
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(560, 391);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.lstResults);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPublishingReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Publishing Report";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
