/*
 * A single report window that shows generated HTML reports (site to-do lists and site or project
 * overviews) in an embedded web view. The static showTodoForm either updates the open instance or
 * creates a new one. That instance is kept in a static field, which the Closed handler clears.
 * HTML is written to a file in the preview folder, and the web control loads that file. The owning
 * control set through Uc supplies the window title and, on Refresh, is asked to rebuild the report
 * of the current type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Skybound.VisualStyles;
using Prinevik.XSPHtmlEdit;
using System.IO;
using System.Text;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for frmTodo.
	/// </summary>
	internal sealed class frmTodo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values start at 1. openReportType returns SITE_TODO when no window exists.
		/// </summary>
		public enum REPORT_TYPE
		{
			SITE_TODO = 1,
			SITE_OVERVIEW,
			PROJ_OVERVIEW,
			SITE_TODO_BY_TASK
		}

		#region Member Variables
		/// <summary>
		/// The one open instance, or null. The static methods check it, and frmTodo_Closed resets
		/// it so the next show creates a fresh form.
		/// </summary>
		private static frmTodo frm = null;
		#endregion
		private Prinevik.XSPHtmlEdit.WebControl webControl1;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.Button cmdRefresh;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The owning control, cast to uc_Website or uc_ProjectTree depending on the report type.
		/// </summary>
		private PrinevikISubForm uc = null;
		private REPORT_TYPE reportType = REPORT_TYPE.SITE_TODO;

		#region Constructor
		public frmTodo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// With refreshOnly true, an open window is updated without being brought to the front, and
		/// no window is created if none is open. Uc is set before ReportType because the ReportType
		/// setter reads it to build the title.
		/// </summary>
		public static void showTodoForm( string html, REPORT_TYPE reportType, 
				PrinevikISubForm uc, bool refreshOnly )
		{
			if( frm != null )
			{
				frm.Html = html;
				frm.Uc = uc;
				frm.ReportType = reportType;
				if ( !refreshOnly )
					frm.BringToFront();
			}
			else
			{
				// first time
				if ( !refreshOnly )
				{
					frm = new frmTodo();
					frm.Html = html;
					frm.Uc = uc;
					frm.ReportType = reportType;
					frm.Show();
				}
			}
		}

		/// <summary>
		/// True while an instance exists, i.e. from the first show without refreshOnly until close.
		/// It does not read the form's Visible property.
		/// </summary>
		public static bool IsVisible()
		{
			return ( frm != null );
		}

		public static REPORT_TYPE openReportType()
		{
			return frm != null ? frm.ReportType : REPORT_TYPE.SITE_TODO;
		}

		#region Property - string Html
		public string Html
		{
			set
			{
				string fileName = PrinevikData.the.PreviewFolder + "TODO.html";
				using(StreamWriter sw = new StreamWriter(fileName,
					false, Encoding.UTF8))
				{
					sw.Write(value);
				}

				webControl1.FilePath = fileName;
				webControl1.refreshPage();
			}
		}
		#endregion
		#region Property - PrinevikISubForm Uc
		public PrinevikISubForm Uc
		{
			set{ uc = value; }
		}
		#endregion
		#region Property - REPORT_TYPE ReportType
		public REPORT_TYPE ReportType
		{
			get { return reportType; }
			set
			{
				reportType = value;
				// The title uses the site name for the three site reports and the selected
				// project's name for the project overview.
				switch ( value )
				{
					case REPORT_TYPE.SITE_TODO:
						this.Text = "To Do List - " + 
							(uc as uc_Website).WebSite.Name;
						break;
					case REPORT_TYPE.SITE_TODO_BY_TASK:
						this.Text = "To Do List - " + 
							(uc as uc_Website).WebSite.Name;
						break;
					case REPORT_TYPE.SITE_OVERVIEW:
						this.Text = "Site Overview - " + 
							(uc as uc_Website).WebSite.Name;
						break;
					case REPORT_TYPE.PROJ_OVERVIEW:
						this.Text = "Project Overview - " +
							(uc as uc_ProjectTree).SelectedProject.Name;
						break;
				}
			}
		}
		#endregion
		#endregion
		
		#region Clean up code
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTodo));
			this.webControl1 = new Prinevik.XSPHtmlEdit.WebControl();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.SuspendLayout();
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 0);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(624, 389);
			this.webControl1.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
			this.cmdRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRefresh.Location = new System.Drawing.Point(336, 400);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(88, 24);
			this.cmdRefresh.TabIndex = 10;
			this.cmdRefresh.Text = "Refresh";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRefresh, true);
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// cmdPrint
			// 
			this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdPrint.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
			this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPrint.Location = new System.Drawing.Point(432, 400);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(88, 24);
			this.cmdPrint.TabIndex = 8;
			this.cmdPrint.Text = "Print";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPrint, true);
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.Location = new System.Drawing.Point(528, 400);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(88, 24);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpButton1.Image = ((System.Drawing.Image)(resources.GetObject("helpButton1.Image")));
			this.helpButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.helpButton1.Location = new System.Drawing.Point(8, 400);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(88, 24);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Reports";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmTodo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 429);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.cmdRefresh);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdPrint);
			this.Controls.Add(this.helpButton1);
			this.DockPadding.Bottom = 40;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmTodo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "To Do List";
			this.Load += new System.EventHandler(this.frmTodo_Load);
			this.Closed += new System.EventHandler(this.frmTodo_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		#region Control Event Handling
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			webControl1.Print();
		}

		private void frmTodo_Closed(object sender, System.EventArgs e)
		{
			// Clearing the static reference makes the next showTodoForm call create a new window
			// instead of updating a closed one.
			frm = null;
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			if ( uc == null ) return;

			// Each case casts uc to the control type that produced the current report and asks it
			// for that report again.
			switch ( reportType )
			{
				case REPORT_TYPE.SITE_TODO:
					(uc as uc_Website).ShowTodoForm(true);
					break;
				case REPORT_TYPE.SITE_TODO_BY_TASK:
					(uc as uc_Website).ShowTodoByTaskForm(true);
					break;
				case REPORT_TYPE.SITE_OVERVIEW:
					(uc as uc_Website).ShowOverviewReport(true);
					break;
				case REPORT_TYPE.PROJ_OVERVIEW:
					(uc as uc_ProjectTree).ShowOverviewReport(true);
					break;
			}
		}
		#endregion

		private void frmTodo_Load(object sender, System.EventArgs e)
		{
		}
	}
}
