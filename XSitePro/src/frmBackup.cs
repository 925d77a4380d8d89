/*
 * Shows a dialog listing the backup folders found under a configured backup path, and lets the
 * user make a new full copy of the data folder, delete a listed backup, or hand one to a separate
 * restore program. backUpLocation is read from PrinevikData.the.BackupPath when the form is built
 * and again after the settings dialog closes. Each action that changes the set of folders calls
 * updateBackupList, which also syncs the button states. Restore works as a handoff: the selected
 * path goes into a static field, the form closes, the application exits, and the restore
 * executable is started from the ApplicationExit event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for frmBackup.
	/// </summary>
	internal sealed class frmBackup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdBackup;
		private System.Windows.Forms.Button cmdRestore;
		private System.Windows.Forms.ListView lstBackups;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ImageList imageList1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
        private HelpButton helpButton1;
        private Button cmdSettings;

        /// <summary>
        /// Folder that is scanned for backups and that receives new ones; it is reloaded from
        /// settings in cmdSettings_Click.
        /// </summary>
        private string  backUpLocation;
		/// <summary>
		/// Both separator kinds, so the last path segment can be split out whichever separator the
		/// path uses.
		/// </summary>
		private char[] chrs = new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };
		public frmBackup() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder( PrinevikTabOrder.TabScheme.AcrossFirst);
			// Must be set before updateBackupList, which reads this field.
			this.backUpLocation = PrinevikData.the.BackupPath;
			updateBackupList();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBackup));
            this.cmdBackup = new System.Windows.Forms.Button();
            this.cmdRestore = new System.Windows.Forms.Button();
            this.lstBackups = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdSettings = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdBackup
            // 
            this.cmdBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBackup.Location = new System.Drawing.Point(8, 0);
            this.cmdBackup.Name = "cmdBackup";
            this.cmdBackup.Size = new System.Drawing.Size(128, 23);
            this.cmdBackup.TabIndex = 0;
            this.cmdBackup.Text = "Do Full Backup";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdBackup, true);
            this.cmdBackup.Click += new System.EventHandler(this.cmdBackup_Click);
            // 
            // cmdRestore
            // 
            this.cmdRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRestore.Location = new System.Drawing.Point(8, 32);
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Size = new System.Drawing.Size(128, 23);
            this.cmdRestore.TabIndex = 1;
            this.cmdRestore.Text = "Do Full Restore";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRestore, true);
            this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
            // 
            // lstBackups
            // 
            this.lstBackups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstBackups.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstBackups.FullRowSelect = true;
            this.lstBackups.HideSelection = false;
            this.lstBackups.Location = new System.Drawing.Point(8, 26);
            this.lstBackups.MultiSelect = false;
            this.lstBackups.Name = "lstBackups";
            this.lstBackups.Size = new System.Drawing.Size(194, 269);
            this.lstBackups.SmallImageList = this.imageList1;
            this.lstBackups.TabIndex = 5;
            this.lstBackups.View = System.Windows.Forms.View.Details;
            this.lstBackups.DoubleClick += new System.EventHandler(this.cmdRestore_Click);
            this.lstBackups.SelectedIndexChanged += new System.EventHandler(this.lstBackups_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Backup";
            this.columnHeader1.Width = 190;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "Previous Backups";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.Location = new System.Drawing.Point(8, 64);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(128, 23);
            this.cmdDelete.TabIndex = 7;
            this.cmdDelete.Text = "Delete Backup";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDelete, true);
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(8, 245);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(128, 23);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdSettings);
            this.panel1.Controls.Add(this.helpButton1);
            this.panel1.Controls.Add(this.cmdRestore);
            this.panel1.Controls.Add(this.cmdBackup);
            this.panel1.Controls.Add(this.cmdDelete);
            this.panel1.Controls.Add(this.cmdClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(202, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(136, 269);
            this.panel1.TabIndex = 9;
            this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
            // 
            // helpButton1
            // 
            this.helpButton1.Location = new System.Drawing.Point(8, 208);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(128, 23);
            this.helpButton1.TabIndex = 9;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "BackingUpYourData";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // cmdSettings
            // 
            this.cmdSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSettings.Location = new System.Drawing.Point(8, 176);
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Size = new System.Drawing.Size(128, 23);
            this.cmdSettings.TabIndex = 10;
            this.cmdSettings.Text = "Settings...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSettings, true);
            this.cmdSettings.Click += new System.EventHandler(this.cmdSettings_Click);
            // 
            // frmBackup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(346, 303);
            this.Controls.Add(this.lstBackups);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.DockPadding.All = 8;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBackup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup and Restore";
            this.Load += new System.EventHandler(this.frmBackup_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void cmdBackup_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show(this , "This will create a backup in " + this.backUpLocation + Environment.NewLine + "Do you want to continue?","Backup" 
				, MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);
			if ( dr == DialogResult.Yes )
			{
                frmLoading.ShowMessage("Backing Up...", "Initializing...",false);
                try
                {
                    //
                    // Create a new folder to hold the backups
                    //
                    this.Cursor = Cursors.WaitCursor;
                    //
                    // Create a Folder to Store this backup in
                    //
                    string newFolderName = Path.Combine(this.backUpLocation, "XSiteBackup_" + DateTime.Now.ToString("yyyy-MMM-dd_HHmm"));
                    // A failure here is ignored on purpose, because FileCopy creates the
                    // destination itself when it is missing and raises any real error there.
                    try
                    {
                        Directory.CreateDirectory(newFolderName);
                    }
                    catch (Exception)
                    {
                    }
                    // The folder name has minute resolution, so two backups made in the same
                    // minute share a folder. FileCopy then fails on the first file that already
                    // exists, and the error reaches the catch below.
                    FileCopy(PrinevikData.the.DataFolder, newFolderName,true);
                    DirectoryInfo di = new DirectoryInfo(newFolderName);
                    // Set explicitly because updateBackupList orders entries using a comparer
                    // given "CreationTime".
                    di.CreationTime = DateTime.Now;
                    this.updateBackupList();
                    this.Cursor = Cursors.Default;
                    frmLoading.HideMessage();
                    MessageBox.Show(this, "Backup Complete", "Backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    frmLoading.HideMessage();
                    MessageBox.Show(this, "Backup failed: " + ex.Message, "Backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Both paths above have hidden the message already; a second HideMessage
                    // does nothing.
                    frmLoading.HideMessage();
                }
			}
		}

		/// <summary>
		/// Copies every file in srcdir into destdir and, when recursive is set, repeats this for
		/// each subfolder under the same name in destdir. The destination is created before the
		/// source is checked, so a missing source leaves an empty destination behind and throws
		/// ArgumentException.
		/// </summary>
		public static void FileCopy(string srcdir, string destdir,bool recursive)
		{
			// make folders that don't exist
			if (!Directory.Exists(destdir))
				Directory.CreateDirectory(destdir);
            DirectoryInfo dirInfo = new DirectoryInfo(srcdir);
            if (!dirInfo.Exists)
                throw (new ArgumentException("source dir doesn't exist -> " + srcdir));
            //
            // copy all the files
            //
            FileInfo[] fia = dirInfo.GetFiles();
            string newPath;
            foreach (FileInfo fi in fia)
            {
                newPath = Path.Combine(destdir, fi.Name);
                frmLoading.UpdateMessage(fi.Name);
                // Overwrite is false, so an existing target file throws IOException and stops the
                // whole copy.
                fi.CopyTo(newPath, false);
            }
            fia = null;
            if (!recursive) return;
            //
            // Recursivly copy the folders
            //
            DirectoryInfo[] dia = dirInfo.GetDirectories();
            foreach (DirectoryInfo di in dia)
            {
                newPath = Path.Combine(destdir, di.Name);
                // Recursion mirrors the tree one level at a time, for example src\a\b copies into
                // dest\a\b.
                FileCopy(di.FullName, newPath, recursive);
            }
            dia = null;
            dirInfo = null;
		}
		/// <summary>
		/// Lists only folders matching XSiteBackup*. When the backup folder does not exist it
		/// returns before clearing, so any earlier items stay in the list.
		/// </summary>
		private void updateBackupList()
		{
			//
			// Clear the previous list
			//
			if (!Directory.Exists(this.backUpLocation)) return;
			lstBackups.Items.Clear();
			ArrayList list = new ArrayList();
			DirectoryInfo dirInfo = new DirectoryInfo(this.backUpLocation);
			foreach (DirectoryInfo di in dirInfo.GetDirectories("XSiteBackup*"))
				list.Add(di);
			list.Sort(new PrinevikComparer("CreationTime"));
			ListViewItem itm;
			foreach (DirectoryInfo dir in list)
			{
				itm = new ListViewItem(dir.Name);
				// The DirectoryInfo is kept in Tag so selectedBackupPath can recover the full
				// path.
				itm.Tag = dir;
				itm.ImageIndex = 0;
				lstBackups.Items.Add(itm);
			}
			// Called directly with null arguments to resync the buttons after the list is rebuilt;
			// the handler ignores its arguments.
			lstBackups_SelectedIndexChanged(null,null);
		}

		private void lstBackups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected and both buttons follow that
			// single selection.
			this.cmdRestore.Enabled = this.cmdDelete.Enabled = (lstBackups.SelectedItems.Count > 0);
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns null when nothing is selected; both callers stop early on null.
		/// </summary>
		private string selectedBackupPath()
		{
			if (lstBackups.SelectedItems.Count == 0) return null;
			DirectoryInfo dirInfo = (DirectoryInfo)lstBackups.SelectedItems[0].Tag;
			return dirInfo.FullName;
		}

		/// <summary>
		/// Also wired to the list's DoubleClick, so double-clicking a backup starts a restore.
		/// </summary>
		private void cmdRestore_Click(object sender, System.EventArgs e)
		{
			// Stored in a static field because DoRestore is a static handler that runs after this
			// form has closed.
			backupPath = this.selectedBackupPath();
			if ( backupPath == null ) return;
			if (MessageBox.Show(this, "In order to restore the data files, " + Environment.NewLine +
				"XSite Pro will be closed down." + Environment.NewLine + "It will be restarted once the restore is complete.", "Restore"
				,MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				Application.ApplicationExit +=new EventHandler(frmBackup.DoRestore);
				Close();
				// Exit is called once the main window's loop is idle again: under Mono an Exit made
				// inside this dialog's modal loop neither ends the application nor raises ApplicationExit.
				Application.Idle += new EventHandler(frmBackup.ExitWhenIdle);
			}
		}

		static void ExitWhenIdle(object sender, System.EventArgs e)
		{
			// Idle can fire many times; unsubscribing first makes Exit run only once.
			Application.Idle -= new EventHandler(frmBackup.ExitWhenIdle);
			Application.Exit();
		}
		static string backupPath = "";
		
		
		static void DoRestore(object sender, System.EventArgs e)
		{
			//
			// Execute the backup utility from here
			//
			if ( backupPath == null ) return;
			// The path is wrapped in quotes so a folder name containing spaces is passed as one
			// argument.
			System.Diagnostics.Process.Start(Path.Combine(Environment.CurrentDirectory, "Prinevik.XSiteRestore.exe"),"\"" + backupPath + "\"");
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			string sel = this.selectedBackupPath();
			if ( sel == null ) return;
			// For example, D:/bk/XSiteBackup_a splits into ["D:", "bk", "XSiteBackup_a"], and the
			// last element is what the prompt shows.
			string [] bits = sel.Split(chrs);
			DialogResult dr = MessageBox.Show(this, "Are you sure you want to delete the backup" + Environment.NewLine + bits[bits.Length-1], "Restore"
				,MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);
			if ( dr == DialogResult.Yes )
			{
				// Deletes the folder and all its contents, then rebuilds the list so the removed
				// entry disappears.
				Directory.Delete(sel,true);
				this.updateBackupList();
			}
			
	
		}

		private void frmBackup_Load(object sender, System.EventArgs e)
		{
		
		}

		private void cmdSettings_Click(object sender, System.EventArgs e)
		{
            // Shown modally so the new path can be reread only after the dialog closes.
            frmBackupSettings frmBackupSettings = new frmBackupSettings();
            frmBackupSettings.ShowDialog(this);
            frmBackupSettings.Dispose();
            this.backUpLocation = PrinevikData.the.BackupPath;
            this.updateBackupList();			
		}


    }
}
