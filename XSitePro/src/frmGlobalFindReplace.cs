/*
 * A find-and-replace dialog over RichTextBox controls. It searches either the single StartBox or,
 * with Search All Pages, the chain of boxes uc_Website hands out through GetFirstSearchBox and
 * GetNextSearchBox. The theTextBox field carries the search between clicks. Each button copies the
 * dialog's fields into the static lastFind, lastReplace and matchCase, starts from the first box
 * when no search is running, and calls doSearch to select the next match. Replace and Replace All
 * overwrite the current selection only when it equals the find text, and Replace All saves the
 * website when it changed anything.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Windows.Forms;
	using Skybound.VisualStyles;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;

    public class frmGlobalFindReplace : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button cmdFindNext;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.TextBox txtReplace;

        private static string lastFind="";
        private static string lastReplace="";
        private static bool   matchCase = false;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdReplace;
		private System.Windows.Forms.Button cmdReplaceAll;
        private System.Windows.Forms.CheckBox chkMatchCase;
        private System.Windows.Forms.CheckBox chkSearchAllPages;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Supplies the boxes for Search All Pages and is saved after Replace All. It must be set
        /// before a button is clicked with Search All Pages checked.
        /// </summary>
        private uc_Website ucws = null;
        /// <summary>
        /// The one box searched when Search All Pages is off. It must be set before a button is
        /// clicked in that mode.
        /// </summary>
        private RichTextBox startBox = null;
        /// <summary>
        /// The box being searched. Null means no search is running. It is set at the start of a
        /// search and replaced as pages are used up. doSearch clears it at the end, and any change
        /// to the find text also clears it.
        /// </summary>
        private RichTextBox theTextBox = null;

        /// <summary>
        /// The last find text, replace text and match-case setting are static, so each new dialog
        /// starts with the values from the previous one.
        /// </summary>
        public frmGlobalFindReplace(bool allowAllPages)
        {
            InitializeComponent();

            txtFind.Text = lastFind;
            txtReplace.Text = lastReplace;

            chkMatchCase.Checked = matchCase;
        }

        internal uc_Website Uc_WebSite
        {
            set { ucws = value; }
        }

        internal bool ShowSearchAllPages
        {
            set { chkSearchAllPages.Visible = value; }
        }
        /// <summary>
        /// Presets the all-pages choice. The checkbox is read again at each click, so the user can
        /// still change it.
        /// </summary>
        internal bool DoSearchAllPages
        {
            set { chkSearchAllPages.Checked = value; }
        }

        internal System.Windows.Forms.RichTextBox StartBox
        {
            set { startBox = value; }
        }

        /// <summary>
        /// Finds the next match after the current selection and selects it. On a miss it moves to
        /// the next page's box when searching all pages, recursing until a match is found or no box
        /// is left. theTextBox ends null when the search is exhausted.
        /// </summary>
        private void doSearch(bool showNotFoundMessage)
        {
            // Nothing to search until a button has picked a starting box.
            if (theTextBox == null) return;

            int start=theTextBox.SelectionStart;
            // A caret past the end wraps to the start; with TextLength 10 and SelectionStart
            // 10, the search starts at 10 and finds nothing in this box.
            if (start<0 ||
                start>theTextBox.TextLength)           start=0;

            // Stepping one past a selection that already holds the match keeps Find from returning
            // the same match again. A match selected at index 4 restarts the search at 5.
            if (theTextBox.SelectedText.ToLower()==lastFind.ToLower()) start++;

            // With no flags the search ignores case and matches inside words. MatchCase is the
            // only option ever added.
            RichTextBoxFinds opts=0;
            if (matchCase)  opts|= RichTextBoxFinds.MatchCase;

            // Keeps the found match highlighted while this dialog has focus.
            theTextBox.HideSelection=false;
            // Find returns the match index, or -1 when the text does not occur from start onward.
            int found=theTextBox.Find(lastFind, start, opts);
            // Mono's Find does not select what it finds, so the match is selected here.
            if (found!=-1) theTextBox.Select(found, lastFind.Length);
            if (found==-1)
            {
                // The next page's box keeps its own caret, so the recursive call searches it from
                // its current SelectionStart rather than from its top.
                if (chkSearchAllPages.Checked)  theTextBox=ucws.GetNextSearchBox(); else theTextBox=null;
                
                if (theTextBox==null)
                {
                    // Replace All passes false so it can report its own count instead of this
                    // message.
                    if (showNotFoundMessage) MessageBox.Show(this, "Cannot find '"+lastFind+"'", "Search And Replace");
                }
                else doSearch(showNotFoundMessage);
            }
        }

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
			ResourceManager resources = new ResourceManager(typeof (frmGlobalFindReplace));
                this.cmdFindNext = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdReplace = new System.Windows.Forms.Button();
            this.cmdReplaceAll = new System.Windows.Forms.Button();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.chkSearchAllPages = new System.Windows.Forms.CheckBox();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.SuspendLayout();
            // 
            // cmdFindNext
            // 
            this.cmdFindNext.Location = new System.Drawing.Point(240, 8);
            this.cmdFindNext.Name = "cmdFindNext";
            this.cmdFindNext.TabIndex = 0;
            this.cmdFindNext.Text = "Find Next";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdFindNext, true);
            this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(240, 92);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(80, 8);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(152, 20);
            this.txtFind.TabIndex = 2;
            this.txtFind.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtFind, true);
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // txtReplace
            // 
            this.txtReplace.Location = new System.Drawing.Point(80, 36);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(152, 20);
            this.txtReplace.TabIndex = 3;
            this.txtReplace.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtReplace, true);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Find what";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 5;
            this.label2.Text = "Replace with";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // cmdReplace
            // 
            this.cmdReplace.Location = new System.Drawing.Point(240, 36);
            this.cmdReplace.Name = "cmdReplace";
            this.cmdReplace.TabIndex = 6;
            this.cmdReplace.Text = "Replace";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReplace, true);
            this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
            // 
            // cmdReplaceAll
            // 
            this.cmdReplaceAll.Location = new System.Drawing.Point(240, 64);
            this.cmdReplaceAll.Name = "cmdReplaceAll";
            this.cmdReplaceAll.TabIndex = 7;
            this.cmdReplaceAll.Text = "Replace All";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReplaceAll, true);
            this.cmdReplaceAll.Click += new System.EventHandler(this.cmdReplaceAll_Click);
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.Location = new System.Drawing.Point(16, 64);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(112, 24);
            this.chkMatchCase.TabIndex = 8;
            this.chkMatchCase.Text = "Match Case";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkMatchCase, true);
            // 
            // chkSearchAllPages
            // 
            this.chkSearchAllPages.Location = new System.Drawing.Point(16, 88);
            this.chkSearchAllPages.Name = "chkSearchAllPages";
            this.chkSearchAllPages.Size = new System.Drawing.Size(112, 24);
            this.chkSearchAllPages.TabIndex = 9;
            this.chkSearchAllPages.Text = "Search All Pages";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkSearchAllPages, true);
            // 
            // frmGlobalFindReplace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(322, 123);
            this.Controls.Add(this.chkSearchAllPages);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.cmdReplaceAll);
            this.Controls.Add(this.cmdReplace);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReplace);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdFindNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGlobalFindReplace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find & Replace";
            this.Load += new System.EventHandler(this.frmGlobalFindReplace_Load);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Find Next never changes text. It only moves the selection, possibly on to another page's
        /// box.
        /// </summary>
        private void cmdFindNext_Click(System.Object sender, System.EventArgs e)
        {
            lastFind   =txtFind.Text;
            lastReplace=txtReplace.Text;
            matchCase  =chkMatchCase.Checked;

            // A null box means no search is in progress, so start from the first box at the top.
            if (theTextBox==null)
            {
                if (chkSearchAllPages.Checked)  theTextBox=ucws.GetFirstSearchBox(); else theTextBox=startBox;

                // Focusing the first box and putting the caret at 0 makes doSearch start from its
                // top.
                theTextBox.Focus();
                theTextBox.Select(0, 0);
            }
            doSearch(true);
        }

        private void cmdReplace_Click(object sender, System.EventArgs e)
        {
            lastFind   =txtFind.Text;
            lastReplace=txtReplace.Text;
            matchCase  =chkMatchCase.Checked;

            if (theTextBox==null)
            {
                if (chkSearchAllPages.Checked)  theTextBox=ucws.GetFirstSearchBox(); else theTextBox=startBox;

                theTextBox.Focus();
                theTextBox.Select(0, 0);
                // The first click only finds a match. The check below then replaces it at once.
                doSearch(true);
            }
            // A first search that found nothing leaves theTextBox null, after showing its message.
            if (theTextBox==null) return;

            string currSel=theTextBox.SelectedText;
            // Only a selection that matches the find text is replaced. Otherwise the click just
            // moves to the next match.
            if (matchCase  && currSel.Equals(lastFind)) theTextBox.SelectedText=lastReplace;
            // Example: with Match Case off, finding cat selects Cat. The lower-cased texts are
            // equal, so Cat becomes the replace text. With Match Case on, Equals fails and nothing
            // is replaced.
            if (!matchCase && currSel.ToLower().Equals(lastFind.ToLower())) theTextBox.SelectedText=lastReplace;

            // Moves the selection to the following match, ready for the next Replace click.
            doSearch(true);
        }

        private void cmdReplaceAll_Click(object sender, System.EventArgs e)
        {
            lastFind   =txtFind.Text;
            lastReplace=txtReplace.Text;
            matchCase  =chkMatchCase.Checked;

            // Counts replacements across every box visited, for the closing message.
            int count=0;

            if (theTextBox==null)
            {
                if (chkSearchAllPages.Checked)  theTextBox=ucws.GetFirstSearchBox(); else theTextBox=startBox;

                theTextBox.Focus();
                theTextBox.Select(0, 0);
                // Passing false keeps a first miss silent. The count of 0 then produces the
                // message at the end instead.
                doSearch(false);
            }

            // doSearch sets theTextBox to null once no match is left, which ends this loop.
            while (theTextBox!=null)
            {
                // Each pass replaces the match doSearch selected, then searches on from there. The
                // loop ends when doSearch leaves theTextBox null.
                string currSel=theTextBox.SelectedText;
                if (matchCase  && currSel.Equals(lastFind))                     {theTextBox.SelectedText=lastReplace; count++;}
                if (!matchCase && currSel.ToLower().Equals(lastFind.ToLower())) {theTextBox.SelectedText=lastReplace; count++;}

                doSearch(false);
            }

            if (count==0) MessageBox.Show(this, "Cannot find '"+lastFind+"'", "Search And Replace");
            else
            {
                // The count covers all pages searched, not only the box showing now.
                if (count>1) MessageBox.Show(this, "Replaced "+count+" instances of '"+lastFind+"'", "Search And Replace");
                else         MessageBox.Show(this, "Replaced 1 instance of '"+lastFind+"'", "Search And Replace");

				// Saves only when at least one replacement was made.
				if (ucws!=null) ucws.Save(false);
            }
        }

        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        private void txtFind_TextChanged(object sender, System.EventArgs e)
        {
			// Empty find text disables all three buttons, so no search runs with an empty
			// lastFind.
			cmdFindNext.Enabled=cmdReplace.Enabled=cmdReplaceAll.Enabled = (txtFind.Text.Length>0);
            // Changing the find text resets the search, so the next click starts again from the
            // first box.
            theTextBox=null;
        }

		private void frmGlobalFindReplace_Load(object sender, System.EventArgs e)
		{

		}

    }
}
