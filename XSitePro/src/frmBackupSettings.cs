/*
 * Lets the user choose the folder that holds backups and, on OK, copies the existing backup tree
 * there before storing the new path. The constructor loads the stored BackupPath into the text box
 * and tries to create that folder. Browsing and leaving the box keep the tooltip in step with the
 * text. cmdOK_Click compares the old and new paths. When they differ, it runs the static recursive
 * Copy while the frmLoading progress window shows, then stores the path and reports the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Prinevik.XSPData;
using Prinevik.XSPUtil;
namespace Prinevik.XSitePro
{
    /// <summary>
    /// Summary description for frmBackupSettings.
    /// </summary>
    public class frmBackupSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button cmdChangeBackupLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBackupPath;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.ToolTip toolTip1;
        private HelpButton helpButton1;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        /// <summary>
        /// Owns toolTip1, which is created with this container, so Dispose frees the tooltip with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The stored BackupPath is only read here. It is written back only by cmdOK_Click, and
        /// only when the folder changed and the copy succeeded.
        /// </summary>
        public frmBackupSettings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.txtBackupPath.Text = PrinevikData.the.BackupPath;
            try
            {
                // Failures are ignored. The text box still shows the stored path even when the
                // folder could not be created.
                Directory.CreateDirectory(this.txtBackupPath.Text);
            }
            catch (Exception)
            {
            }
            // The tooltip carries the whole path, which may not fit in the text box. It is
            // refreshed on browse and on leaving the box.
            this.toolTip1.SetToolTip(this.txtBackupPath, this.txtBackupPath.Text);
        }

        private void cmdChangeBackupLocation_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            // Opening the browser at the current text starts the user from the folder already
            // chosen. Cancelling the browser leaves the text box as it was.
            fd.SelectedPath = this.txtBackupPath.Text;
            fd.Description = "Please select the backup folder and click OK.\nAny backups will be created in sub-folders of the one you select.";
            fd.ShowNewFolderButton = true;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                this.txtBackupPath.Text = fd.SelectedPath;
                this.toolTip1.SetToolTip(this.txtBackupPath, this.txtBackupPath.Text);
            }
            // Disposed by hand once the browser closes, since a new browser is created on each
            // click.
            fd.Dispose();
        }

        /// <summary>
        /// Typed edits update only the tooltip here. The text itself is read when OK is clicked.
        /// </summary>
        private void txtBackupPath_Leave(object sender, System.EventArgs e)
        {
            this.toolTip1.SetToolTip(this.txtBackupPath, this.txtBackupPath.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBackupSettings));
            this.cmdChangeBackupLocation = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtBackupPath = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.SuspendLayout();
            // 
            // cmdChangeBackupLocation
            // 
            this.cmdChangeBackupLocation.Location = new System.Drawing.Point(192, 32);
            this.cmdChangeBackupLocation.Name = "cmdChangeBackupLocation";
            this.cmdChangeBackupLocation.Size = new System.Drawing.Size(75, 20);
            this.cmdChangeBackupLocation.TabIndex = 7;
            this.cmdChangeBackupLocation.Text = "Browse...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdChangeBackupLocation, true);
            this.cmdChangeBackupLocation.Click += new System.EventHandler(this.cmdChangeBackupLocation_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Change Backup Location";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // txtBackupPath
            // 
            this.txtBackupPath.Location = new System.Drawing.Point(8, 32);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.Size = new System.Drawing.Size(184, 20);
            this.txtBackupPath.TabIndex = 5;
            this.txtBackupPath.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtBackupPath, true);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(112, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(192, 64);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOK, true);
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // helpButton1
            // 
            this.helpButton1.Location = new System.Drawing.Point(8, 64);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.TabIndex = 10;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "BackingUpYourData";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // frmBackupSettings
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(274, 95);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdChangeBackupLocation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBackupPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBackupSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup Settings";
            this.ResumeLayout(false);

        }
        #endregion


        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // A trailing separator, or on Windows a change only in case, names the same folder:
            // nothing is copied (a file copied onto itself is lost).
            if ( String.Compare(PrinevikData.the.BackupPath.TrimEnd('\\', '/'), this.txtBackupPath.Text.TrimEnd('\\', '/'), Path.DirectorySeparatorChar == '\\') != 0 )
            {
                // Example: a stored C:\Backups\ and a typed c:\backups both trim to the same name
                // and compare equal with the ignore-case flag on, so this branch is skipped and
                // the dialog just closes.
                frmLoading.ShowMessage("Moving Backup Files...", "Please Wait...",false);
                try
                {
                    //
                    // Copy the Backups to the new Location
                    //
                    Copy(new DirectoryInfo(PrinevikData.the.BackupPath), new DirectoryInfo(this.txtBackupPath.Text), true);
                    //
                    // Store the location in the preferences and tell the settings to save
                    // themselves
                    //
                    PrinevikData.the.BackupPath = this.txtBackupPath.Text;
                    // Hidden before the message box so the progress window is gone while the
                    // result shows. The finally block hides it again on every exit path.
                    frmLoading.HideMessage();
                    // Copy only duplicates the tree, so the old folder keeps its backups.
                    // Overwrite true lets same-named files already in the new folder be replaced.
                    MessageBox.Show(this, "Backups copied to " + this.txtBackupPath.Text, "Backup Location", MessageBoxButtons.OK,MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // BackupPath keeps its old value when the copy itself fails. The return skips
                    // Close, so the dialog stays open with the chosen path.
                    frmLoading.HideMessage();
                    MessageBox.Show(this, "Backups could not be copied to " + this.txtBackupPath.Text + ".\n" + ex.Message, "Backup Location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    frmLoading.HideMessage();
                }
            }
            // DialogResult is never set here. The caller reads BackupPath itself after the dialog
            // closes.
            Close();
        }

        /// <summary>
        /// This works recursively with subfolders first, then files. The destination is created
        /// before any recursion. Paths are joined with a backslash.
        /// </summary>
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, bool Overwrite)
        {
            // Both listings are taken before the destination is created, so a destination made
            // inside the source does not appear in this level's folder list.
            FileInfo[] Files = SourceDirectory.GetFiles();
            DirectoryInfo[] Directories = SourceDirectory.GetDirectories();
            if (!DestinationDirectory.Exists)
                DestinationDirectory.Create();
            // Example: copying D:\Old to E:\New with a subfolder Site1 recurses into E:\New\Site1,
            // which that call creates before copying its own contents.
            foreach (DirectoryInfo Dir in Directories)
            {
                frmLoading.UpdateMessage(Dir.FullName);
                // Progress shows each source folder's full path, not file names.
                Copy(Dir, new DirectoryInfo(DestinationDirectory.FullName + @"\" + Dir.Name), Overwrite);
            }
            // Overwrite is passed down unchanged. When it is false, FileInfo.CopyTo throws
            // IOException for an existing target file, which ends the whole copy and goes up to
            // the caller.
            foreach (FileInfo f in Files)
                f.CopyTo(DestinationDirectory.FullName + @"\" + f.Name, Overwrite);
        }

        /// <summary>
        /// Leaves BackupPath untouched. The button's DialogResult of Cancel also lets a modal
        /// caller see the dialog as cancelled.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
