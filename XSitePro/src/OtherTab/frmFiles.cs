/*
 * Shows a modal dialog that lists the files in a website's data directory and lets the user add,
 * delete and rename them, keeping the copies in the preview folder, and for renames the output
 * folder, in step. ShowDialog builds the form, hands it the site through setWebSite to fill the
 * list, shows it over the owning uc_Website, then refreshes that control's own file list. Each
 * list item keeps the file's full path in its Tag, and the number of selected items decides
 * whether delete (one or more) or rename (exactly one) is offered. A rename moves the file on disk
 * and rewrites quoted references to the old name, plain and URL-encoded, across the site's HTML
 * and design fields, then saves the site.
 */
#region using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.IO;

// SP
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

#endregion

namespace Prinevik.XSitePro.OtherTab {
	public class frmFiles : System.Windows.Forms.Form {

		#region vars

		/// <summary>
		/// Site whose DataDir is listed; null until setWebSite is called, and updateFileList and
		/// the file handlers dereference it without a check.
		/// </summary>
		private Prinevik.XSPData.Entity.PrinevikDBWebSite ws = null;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdRenameFile;
		private System.Windows.Forms.Button cmdDeleteFiles;
		private System.Windows.Forms.Button cmdAddFile;
		private System.Windows.Forms.ListView lstExtraFiles;
		private System.Windows.Forms.ColumnHeader colFileListName;
		private System.Windows.Forms.ColumnHeader colFileListSize;
		private System.Windows.Forms.ColumnHeader colFileListModified;
		private System.Windows.Forms.ContextMenu ctxFileList;
		private System.Windows.Forms.MenuItem mnuDeleteFile;
		private System.Windows.Forms.MenuItem mnuRenameFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label45;

		#endregion

		#region static methods

		/// <summary>
		/// The loader stays up while the form is built and the list is filled from disk;
		/// uc_Website1 is stored before the dialog opens because the add, delete and rename
		/// handlers call back into it.
		/// </summary>
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1) {

			// show loader
			frmLoading.ShowMessage("Loading...", "Loading File Manager...", true);

			frmFiles frm = new frmFiles();
			frm.uc_Website1 = uc_Website1;
			frm.setWebSite(ws);

			// hide loader
			frmLoading.HideMessage();

			// Blocks until the dialog closes, with uc_Website1 as owner; the form is then disposed
			// and the owner's list is rebuilt because files may have been added, removed or
			// renamed.
			frm.ShowDialog(uc_Website1);
			frm.Dispose();
			uc_Website1.updateFileList(null);
			return;

		}

		#endregion

		#region constructor

		public frmFiles() {

			InitializeComponent();

			// auto tab order
			PrinevikTabOrder stab = new PrinevikTabOrder(this);
			// Runs after InitializeComponent, since tab order can only be assigned once the
			// controls exist.
			stab.SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);

		}

		#endregion

		#region public methods

		/// <summary>
		/// Always returns true; it fills the list from ws.DataDir and then flushes memory.
		/// </summary>
		public bool setWebSite(Prinevik.XSPData.Entity.PrinevikDBWebSite site) {

			ws = site;
			setData();

			PrinevikGarbageCollect.FlushMemory();
			return true;

		}

		#endregion

		#region private methods

		private void setData() {

			if(ws == null) return;
			// and show the list
			updateFileList(null);

		}

		private void saveChanges() {

			if(ws == null) return;

		}

		/// <summary>
		/// Owning control, set by ShowDialog; it refreshes its header graphic choices after each
		/// file change and is saved after a rename.
		/// </summary>
		uc_Website uc_Website1 = null;

		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e) {

			saveChanges();
			// cmdOk is also the form's CancelButton, so pressing Esc runs this same handler.
			this.Close();

		}

		/// <summary>
		/// True from BeforeLabelEdit until AfterLabelEdit finishes, so the Delete/Backspace key
		/// handler does nothing while a name is being edited.
		/// </summary>
		private bool editting = false;

		#region component designer generated code

		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFiles));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label45 = new System.Windows.Forms.Label();
			this.cmdRenameFile = new System.Windows.Forms.Button();
			this.cmdDeleteFiles = new System.Windows.Forms.Button();
			this.cmdAddFile = new System.Windows.Forms.Button();
			this.lstExtraFiles = new System.Windows.Forms.ListView();
			this.colFileListName = new System.Windows.Forms.ColumnHeader();
			this.colFileListSize = new System.Windows.Forms.ColumnHeader();
			this.colFileListModified = new System.Windows.Forms.ColumnHeader();
			this.ctxFileList = new System.Windows.Forms.ContextMenu();
			this.mnuDeleteFile = new System.Windows.Forms.MenuItem();
			this.mnuRenameFile = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.helpButton1.Location = new System.Drawing.Point(8, 400);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Files";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(520, 400);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label45
			// 
			this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label45.Location = new System.Drawing.Point(0, 0);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(288, 40);
			this.label45.TabIndex = 14;
			this.label45.Text = "These are the extra files that are needed for the website.  They will be mainly i" +
				"mages but may include other types.";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label45, true);
			// 
			// cmdRenameFile
			// 
			this.cmdRenameFile.Image = ((System.Drawing.Image) (resources.GetObject("cmdRenameFile.Image")));
			this.cmdRenameFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRenameFile.Location = new System.Drawing.Point(448, 8);
			this.cmdRenameFile.Name = "cmdRenameFile";
			this.cmdRenameFile.Size = new System.Drawing.Size(72, 23);
			this.cmdRenameFile.TabIndex = 15;
			this.cmdRenameFile.Text = "Rename";
			this.cmdRenameFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRenameFile, true);
			this.cmdRenameFile.Click += new System.EventHandler(this.mnuRenameFile_Click);
			// 
			// cmdDeleteFiles
			// 
			this.cmdDeleteFiles.Image = ((System.Drawing.Image) (resources.GetObject("cmdDeleteFiles.Image")));
			this.cmdDeleteFiles.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdDeleteFiles.Location = new System.Drawing.Point(368, 8);
			this.cmdDeleteFiles.Name = "cmdDeleteFiles";
			this.cmdDeleteFiles.Size = new System.Drawing.Size(75, 24);
			this.cmdDeleteFiles.TabIndex = 12;
			this.cmdDeleteFiles.Text = "Delete";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDeleteFiles, true);
			this.cmdDeleteFiles.Click += new System.EventHandler(this.mnuDeleteFile_Click);
			// 
			// cmdAddFile
			// 
			this.cmdAddFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdAddFile.Image = ((System.Drawing.Image) (resources.GetObject("cmdAddFile.Image")));
			this.cmdAddFile.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdAddFile.Location = new System.Drawing.Point(288, 8);
			this.cmdAddFile.Name = "cmdAddFile";
			this.cmdAddFile.Size = new System.Drawing.Size(75, 24);
			this.cmdAddFile.TabIndex = 13;
			this.cmdAddFile.Text = "Add...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddFile, true);
			this.cmdAddFile.Click += new System.EventHandler(this.cmdAddFile_Click);
			// 
			// lstExtraFiles
			// 
			this.lstExtraFiles.AllowColumnReorder = true;
			this.lstExtraFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colFileListName,
			this.colFileListSize,
			this.colFileListModified});
			this.lstExtraFiles.ContextMenu = this.ctxFileList;
			this.lstExtraFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstExtraFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstExtraFiles.HideSelection = false;
			this.lstExtraFiles.LabelEdit = true;
			this.lstExtraFiles.Location = new System.Drawing.Point(0, 40);
			this.lstExtraFiles.Name = "lstExtraFiles";
			this.lstExtraFiles.Size = new System.Drawing.Size(600, 354);
			this.lstExtraFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstExtraFiles.TabIndex = 16;
			this.lstExtraFiles.View = System.Windows.Forms.View.Details;
			this.lstExtraFiles.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstExtraFiles_AfterLabelEdit);
			this.lstExtraFiles.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstExtraFiles_BeforeLabelEdit);
			this.lstExtraFiles.SelectedIndexChanged += new System.EventHandler(this.lstExtraFiles_SelectedIndexChanged);
			// 
			// colFileListName
			// 
			this.colFileListName.Text = "Name";
			this.colFileListName.Width = 150;
			// 
			// colFileListSize
			// 
			this.colFileListSize.Text = "Size";
			// 
			// colFileListModified
			// 
			this.colFileListModified.Text = "Modified";
			this.colFileListModified.Width = 120;
			// 
			// ctxFileList
			// 
			this.ctxFileList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuDeleteFile,
			this.mnuRenameFile});
			this.ctxFileList.Popup += new System.EventHandler(this.ctxFileList_Popup);
			// 
			// mnuDeleteFile
			// 
			this.mnuDeleteFile.Index = 0;
			this.mnuDeleteFile.Text = "Delete";
			this.mnuDeleteFile.Click += new System.EventHandler(this.mnuDeleteFile_Click);
			// 
			// mnuRenameFile
			// 
			this.mnuRenameFile.Index = 1;
			this.mnuRenameFile.Text = "Rename";
			this.mnuRenameFile.Click += new System.EventHandler(this.mnuRenameFile_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Images|*.gif;*.jpg;*.jpeg|All files|*.*";
			// 
			// frmFiles
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(600, 429);
			this.Controls.Add(this.lstExtraFiles);
			this.Controls.Add(this.label45);
			this.Controls.Add(this.cmdRenameFile);
			this.Controls.Add(this.cmdDeleteFiles);
			this.Controls.Add(this.cmdAddFile);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.DockPadding.Top = 40;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "frmFiles";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "File Manager";
			this.ResumeLayout(false);

		}


		#endregion

		private void lstExtraFiles_SelectedIndexChanged(object sender, System.EventArgs e) {
		
			// Delete accepts any number of selected files, while rename needs exactly one because
			// it edits a single label.
			cmdDeleteFiles.Enabled = lstExtraFiles.SelectedIndices.Count > 0;
			cmdRenameFile.Enabled = lstExtraFiles.SelectedIndices.Count == 1;

		}

		/**
		* update file list
		* @param selectedPath
		*/
		public void updateFileList(string selectedPath) {

			// The list is rebuilt from disk each time rather than patched, and the ListView sorts
			// it ascending by the name column.
			lstExtraFiles.Items.Clear();
			
			FileInfo[] files = (new DirectoryInfo(ws.DataDir)).GetFiles();
			foreach(FileInfo f in files) {
				// create the item
				string[] columns = new String[] { f.Name, f.Length.ToString(""), f.LastWriteTime.ToString()};
				ListViewItem item = new ListViewItem(columns);
				// The full path in Tag is what getSelectedFilePaths and the rename handler work
				// from.
				item.Tag = f.FullName;
				
				// Exact, case-sensitive string match, so a path is only selected when it is
				// spelled the same as FileInfo.FullName; null selects nothing.
				if(f.FullName == selectedPath) {
					item.Selected = true;
				}

				lstExtraFiles.Items.Add(item);				
			}

		}
		
		private int countSelectedFilePaths() {
			return lstExtraFiles.SelectedIndices.Count;		
		}

		/**
		 * @return string[]
		 */
		private string[] getSelectedFilePaths() {

			// Sized from SelectedIndices and filled from SelectedItems, which hold the same items
			// in the same order.
			string[]  paths = new String [lstExtraFiles.SelectedIndices.Count];
			for(int i = 0; i < paths.Length; i ++) {
				ListViewItem item = lstExtraFiles.SelectedItems[i];
				paths[i]  = (string)item.Tag;
			}
			
			return paths;
		}

		private void ctxFileList_Popup(object sender, System.EventArgs e) {
			
			int howManySelectedFilePaths = countSelectedFilePaths();

			mnuDeleteFile.Enabled = howManySelectedFilePaths > 0;
			mnuRenameFile.Enabled = howManySelectedFilePaths == 1;

		}

		private void cmdAddFile_Click(object sender, System.EventArgs e) {

			// Overrides the designer filter each time the dialog opens, so all files are offered
			// first.
			openFileDialog1.Filter = "All files|*.*|Images|*.gif;*.jpg;*.jpeg|Html Files|*.htm;*.html";

			openFileDialog1.Multiselect = true;
			openFileDialog1.FilterIndex = 0;
			DialogResult result = openFileDialog1.ShowDialog(this);
			if(result == DialogResult.OK) {

				try {

					string newFilePath = null;
					string name;		// file name

					// copy files to data and preview directories
					foreach(string sourcePath in openFileDialog1.FileNames) {
						name = Path.GetFileName(sourcePath);
						// Paths are built by plain concatenation, so DataDir and PreviewFolder
						// must already end with a directory separator.
						newFilePath = ws.DataDir + name;
						string previewPath = PrinevikData.the.PreviewFolder + name;


						// if file exists, ask if overwrites
						if(File.Exists(newFilePath)) {
							// ask if overwrite
							if(MessageBox.Show(this, "Do you want to overwrite the file " + name, "Overwrite?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
								File.Copy(sourcePath, newFilePath, true);
								File.Copy(sourcePath, previewPath, true);
							}
						} else {
							File.Copy(sourcePath, newFilePath);
							File.Copy(sourcePath, previewPath);
						}

					}
					
					uc_Website1.updateCboHeaderGraphic();
					// newFilePath holds the last file picked, so after adding several files only
					// that one ends up selected.
					updateFileList(newFilePath);


				} catch(Exception ex) {
					 MessageBox.Show(this, ex.Message);

				}
			}
		}

		private void mnuDeleteFile_Click(object sender, System.EventArgs e) {
			deleteSelectedFiles(false);
		}

		/**
		 * delete the selected file paths
		 */
		private void deleteSelectedFiles(bool NoPrompt) {
			
			string[] paths  = getSelectedFilePaths();
			if(paths.Length == 0) return;

			DialogResult result = DialogResult.Yes;
			if(NoPrompt == false) {
				// prompt the user
				string message = "Are you sure you want to delete ";
				if(paths.Length == 1) {
					string filename = Path.GetFileName(paths[0]);
					message += filename + "?";
				} else {
					// For example, three selected files give "Are you sure you want to delete
					// these 3 files ?".
					message += "these " + paths.Length + " files ?";
				}

				// Button2 makes No the default, so pressing Enter does not delete.
				result = MessageBox.Show(this, 
					message, 
					"File Delete", 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
			}

			// if yes
			if(result == DialogResult.Yes) {

				foreach(string path in paths) {

					// delete the file
					try {
						// Each failure is reported on its own and the loop moves on to the next
						// file.
						System.IO.File.Delete(path);

					} catch(Exception ex) {
						MessageBox.Show(this,
							ex.Message,
							"Cannot Delete File",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}

					// and preview folder
					try {
						// The preview path is formed by swapping the DataDir prefix for
						// PreviewFolder; errors are ignored because the preview copy may not
						// exist.
						System.IO.File.Delete(path.Replace(ws.DataDir, PrinevikData.the.PreviewFolder));
					} catch(Exception) {
					}

				}

			}

			// Runs even when the user answered No, which only rebuilds the same list.
			updateFileList(null);
			uc_Website1.updateCboHeaderGraphic();

		}

		private void mnuRenameFile_Click(object sender, System.EventArgs e) {
			if(countSelectedFilePaths() != 1) return;

			// only one selected, edit it
			ListViewItem selItem = lstExtraFiles.SelectedItems[0];
			// Starts in-place editing; the rename itself happens in lstExtraFiles_AfterLabelEdit
			// when the user commits.
			selItem.BeginEdit();

		}

		private void lstExtraFiles_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e){
			// used to disable delete/insert on list view
			editting = true;

		}

		private void lstExtraFiles_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e) {

			try {
				frmLoading.ShowMessage("Please Wait...", "Renaming File...", true);
				// Pending editor changes are saved first, and the selected navigation item is
				// cleared during the rewrite and restored on every exit path.
				uc_Website1.SaveChanges();
				//save the selected nav bar item
				PrinevikINavBarItem navItem = uc_Website1.SelectedNavBarItem;
				uc_Website1.SelectedNavBarItem = null;

				// original filename
				string origFName = "";
				string newFName = e.Label;

				// rename actual file
				try {
					string curPath = (string)lstExtraFiles.Items[e.Item].Tag;
					origFName = Path.GetFileName(curPath);

					// A null label means the edit was cancelled; with no name change there is
					// nothing to rename or rewrite.
					if(newFName == null || origFName == newFName) {
						uc_Website1.SelectedNavBarItem = navItem;
						e.CancelEdit = true;
						return;
					}

					string newPath = Path.GetDirectoryName(curPath) + Path.DirectorySeparatorChar + newFName;
					File.Move(curPath, newPath);
				} catch(Exception ex) {
					// Only a failed move of the data file aborts the rename; preview and output
					// moves below ignore errors because those copies may be absent.
					MessageBox.Show(this, ex.Message, "Error Renaming File", MessageBoxButtons.OK, MessageBoxIcon.Error);
					uc_Website1.SelectedNavBarItem = navItem;
					e.CancelEdit = true;
					return;

				}

				// and preview folder
				try {
					string curPath = (string)lstExtraFiles.Items[e.Item].Tag;
					curPath = curPath.Replace(ws.DataDir, PrinevikData.the.PreviewFolder);
					string newPath = Path.GetDirectoryName(curPath) + Path.DirectorySeparatorChar + newFName;
					File.Move(curPath, newPath);

				} catch(Exception) {
				}

				// and output folder
				try {
					string curPath = (string)lstExtraFiles.Items[e.Item].Tag;
					curPath = curPath.Replace(ws.DataDir, ws.OutputDir);
					string newPath = Path.GetDirectoryName(curPath) + Path.DirectorySeparatorChar + newFName;
					File.Move(curPath, newPath);

				} catch(Exception) {
				}

				// and in the web website record
				doFileReplacement(origFName, newFName);

				// UrlEncode turns spaces into "+", which is swapped for "%20" to match escaped
				// references, so "my logo.gif" becomes "my%20logo.gif".
				string encOrigFName = HttpUtility.UrlEncode(origFName).Replace("+", "%20");
				string encNewFName = HttpUtility.UrlEncode(newFName).Replace("+", "%20");
				doFileReplacement(encOrigFName, encNewFName);
			
				// The list is rebuilt from disk with the new file selected, so the edit is
				// cancelled below to keep the ListView from applying the label itself.
				this.updateFileList(ws.DataDir + newFName);
				uc_Website1.updateCboHeaderGraphic();
				uc_Website1.SelectedNavBarItem = navItem;
				uc_Website1.Save(false);
				e.CancelEdit = true;

			} finally {
				// Runs on early returns too, so editting is cleared and the loader is hidden on
				// every exit path.
				editting = false;
				frmLoading.HideMessage();
			}
		}

		/**
		 * a file name has changed, so we must search all objects for instances of file name
		 * @param oldName
		 * @param newName
		 */
		private void doFileReplacement(string oldName, string newName) {

			foreach(PrinevikDBWebPage page in ws.WebPages) {
				page.BodyHtml = page.BodyHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			}
			foreach(PrinevikDBRedirectPage page in ws.RedirectPages) {
				page.BodyHtml = page.BodyHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			}
			foreach(PrinevikDBPopup popup in ws.Popups) {
				popup.Html = popup.Html.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			}

			ws.ContactHtml = ws.ContactHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.PrivacyHtml = ws.PrivacyHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.SiteMapHtml = ws.SiteMapHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");

			ws.SiteDesign.BodyFooterTopHtml = ws.SiteDesign.BodyFooterTopHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.SiteDesign.FooterTopHtml = ws.SiteDesign.FooterTopHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.SiteDesign.HeaderHtml = ws.SiteDesign.HeaderHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.SiteDesign.LeftTopHtml = ws.SiteDesign.LeftTopHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");
			ws.SiteDesign.RightHandHtml = ws.SiteDesign.RightHandHtml.Replace("\"" + oldName + "\"", "\"" + newName + "\"");

			if(ws.SiteDesign.HeaderGraphic == oldName) ws.SiteDesign.HeaderGraphic = newName;
			if(ws.SiteDesign.BodyFooterBgImage == oldName) ws.SiteDesign.BodyFooterBgImage = newName;
			if(ws.SiteDesign.FooterBgImage == oldName) ws.SiteDesign.FooterBgImage = newName;
			if(ws.SiteDesign.LeftBgGraphic == oldName) ws.SiteDesign.LeftBgGraphic = newName;
			if(ws.SiteDesign.MainBgGraphic == oldName) ws.SiteDesign.MainBgGraphic = newName;
			if(ws.SiteDesign.MarginBgGraphic == oldName) ws.SiteDesign.MarginBgGraphic = newName;
			if(ws.SiteDesign.NavBarBullet == oldName) ws.SiteDesign.NavBarBullet = newName;
			if(ws.SiteDesign.NavBarSubBullet == oldName) ws.SiteDesign.NavBarSubBullet = newName;
			if(ws.SiteDesign.RightBgGraphic == oldName) ws.SiteDesign.RightBgGraphic = newName;


		}

		private void lstExtraFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(editting == false) {
				if(e.KeyCode == System.Windows.Forms.Keys.Delete ||
					e.KeyCode == System.Windows.Forms.Keys.Back) {
					// Delete or Backspace removes the selection; holding Shift skips the
					// confirmation prompt.
					this.deleteSelectedFiles(e.Shift);
				}

			}
		}

	}
}
