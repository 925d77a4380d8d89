/*
 * Wraps the ActiveX web browser in a user control that fills its area, navigates to a stored path
 * when loaded or refreshed, and can print or replace the body markup of the loaded document.
 * FilePath starts as about:blank and is only used on the next load or refreshPage call. Errors
 * from printing, navigation and disposal are caught, and any messages are written to the console
 * rather than thrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinevik.XSPHtmlEdit {
	/// <summary>
	/// UserControl used to display a viewable page inside the 'Preview' tab.
	/// </summary>
	public sealed class WebControl : System.Windows.Forms.UserControl {
        private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.ComponentModel.Container components = null;
		private string filePath = "about:blank";

        public WebControl() {
            // When DesignMode is true, InitializeComponent is skipped and axWebBrowser1 stays
            // null.
            if (this.DesignMode)
                return;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The Webcontrol is not reparented
            axWebBrowser1.ContainingControl = this;
        }

        public void Print() {
            try {
                mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.axWebBrowser1.Document;
                doc.execCommand("print", true, null);
            } catch (Exception ex) {
                System.Console.WriteLine(ex.Message);
            }
        }
		/// <summary>
        /// Property which gets or sets the file to display in the 'Preview' pane.
		/// </summary>
		public string FilePath {
			get { return this.filePath; }
			// Setting the path does not navigate; call refreshPage to display it.
			set { this.filePath = value; }
		}
        public string Html {
            set {
                mshtml.HTMLDocument doc = (mshtml.HTMLDocument)this.axWebBrowser1.Document;
                // Replaces only the body contents of the current document, and nothing is caught
                // here, so exceptions from the cast or a null document reach the caller.
                doc.body.innerHTML = value;
            }
        }
		/// <summary>
        /// Method to refresh the 'Preview' page navigating to the source file again.
		/// </summary>
		public void refreshPage() {
            try {
                this.axWebBrowser1.Navigate(this.filePath);
            } catch (Exception) { }
        }
		// Clean up any resources being used.
		protected override void Dispose(bool disposing) {
			try {
				if (disposing)
					if (components != null)
					components.Dispose();
			} catch (Exception ex) {
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
			}
			try {
				base.Dispose(disposing);
			} catch ( Exception ex ){
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
			}
		}
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebControl));
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser1
			//
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(568, 328);
			this.axWebBrowser1.TabIndex = 0;
			// 
			// WebControl
			// 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.axWebBrowser1});
			this.Name = "WebControl";
			this.Size = new System.Drawing.Size(568, 328);
			this.Load += new System.EventHandler(this.UserControl1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.WebControl_Paint);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);

		}
		private void UserControl1_Load(object sender, System.EventArgs e) {
			this.refreshPage();
		} 
		private void WebControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}
	}
}
