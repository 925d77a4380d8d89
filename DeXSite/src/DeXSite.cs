/*
 * Asks the user through a modal dialog whether to keep the data files or remove everything, then
 * deletes the application's files under its startup folder. Main reads the dialog's DialogResult:
 * Cancel deletes nothing, Yes also removes the Data folder, and any other result removes only the
 * licence file and the Sites, editor and Previews folders. Each delete has its own try, so one
 * failure does not stop the others.
 */
namespace DeXSite
{
 using System;
 using System.IO; //namespace for input/output Stream classes
 using System.Drawing;
 using System.ComponentModel;
 using System.Windows.Forms;
 /// <summary>
 /// Ask the user how to uninstall, then delete the licence file and the Sites, editor
 /// and Previews folders, and the Data folder as well when a complete removal is chosen.
 /// </summary>
 public class Form1
 {
  public static string LicenseFilePath
  {
    // Every path is built from Application.StartupPath, so deletion targets the folder the running
    // executable sits in.
    get {return Application.StartupPath + @"\Prinevik.XSitePro.frmMain.lic";}
  }
  public static string PreviewFolder
  {
    get {return Application.StartupPath + @"\Previews\";}
  }
  public static string EditorFolder
  {
    get {return Application.StartupPath + @"\editor\";}
  }
  public static string DataFolder
  {
   get {return Application.StartupPath + @"\Data\";}
  }
  public static string SiteFolder
  {
   get {return Application.StartupPath + @"\Sites\";}
  }
  [STAThread]
  static int Main()
   {
   try
    {
    UInst UX = new UInst();
    DialogResult DoUX = UX.ShowDialog();
    // The result is already held in DoUX, and ShowDialog does not dispose the form, so it is
    // released here.
    UX.Dispose();
    if(DoUX == DialogResult.Cancel)
      return 0;
    if(DoUX == DialogResult.Yes)
      {
      // A recursive delete; a missing folder or locked file throws, and the exception is
      // swallowed.
      try  {System.IO.Directory.Delete(DataFolder,true);}
      catch(Exception){}
      }
    try{File.Delete(LicenseFilePath);}
    catch(Exception){}
    try  {System.IO.Directory.Delete(SiteFolder, true);}
    catch(Exception){}
    try  {System.IO.Directory.Delete(EditorFolder, true);}
    catch(Exception){}
    try  {System.IO.Directory.Delete(PreviewFolder, true);}
    catch(Exception){}
    }//try
   catch(Exception e)
    {MessageBox.Show(e.Message,"UnInstallation Error");return 0;}
   // Returned after the deletion attempts even if some failed silently; 0 means cancelled or an
   // outer error.
   return 1;
   }
 }
 /// <summary>
 /// Summary description for UInst.
 /// </summary>
 public class UInst : System.Windows.Forms.Form
 {
  private System.Windows.Forms.RadioButton rdoDelete;
  private System.Windows.Forms.RadioButton rdoKeep;
  private System.Windows.Forms.Button cmdContinue;
  private System.Windows.Forms.Button cmdCancel;
  private System.ComponentModel.Container components = null;

  public UInst()
  {
   //
   // Required for Windows Form Designer support
   //
   InitializeComponent();
   // Continue starts disabled, so Yes or No can only be returned after a radio button is chosen.
   cmdContinue.Enabled = false;
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   if( disposing && (components != null) )
    components.Dispose();
   base.Dispose( disposing );
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.rdoDelete = new System.Windows.Forms.RadioButton();
   this.rdoKeep = new System.Windows.Forms.RadioButton();
   this.cmdContinue = new System.Windows.Forms.Button();
   this.cmdCancel = new System.Windows.Forms.Button();

   this.SuspendLayout();
   // 
   // rdoDelete
   // 
   this.rdoDelete.Location = new System.Drawing.Point(8, 32);
   this.rdoDelete.Name = "rdoDelete";
   this.rdoDelete.Size = new System.Drawing.Size(176, 24);
   this.rdoDelete.TabIndex = 0;
   this.rdoDelete.Text = "Remove XSitePro completely";
   this.rdoDelete.CheckedChanged += new System.EventHandler(this.rdoDelete_CheckedChanged);
   // 
   // rdoKeep
   // 
   this.rdoKeep.Location = new System.Drawing.Point(8, 8);
   this.rdoKeep.Name = "rdoKeep";
   this.rdoKeep.Size = new System.Drawing.Size(216, 24);
   this.rdoKeep.TabIndex = 1;
   this.rdoKeep.Text = "Remove XSitePro but leave data files";
   this.rdoKeep.CheckedChanged += new System.EventHandler(this.rdoKeep_CheckedChanged);
   // 
   // cmdContinue
   // 
   this.cmdContinue.Location = new System.Drawing.Point(136, 64);
   this.cmdContinue.Name = "cmdContinue";
   this.cmdContinue.TabIndex = 2;
   this.cmdContinue.Text = "Uninstall...";
   this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
   // 
   // cmdCancel
   // 
   this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
   this.cmdCancel.Location = new System.Drawing.Point(8, 64);
   this.cmdCancel.Name = "cmdCancel";
   this.cmdCancel.TabIndex = 3;
   this.cmdCancel.Text = "Cancel";
   this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
   // 
   // UInst
   // 
   this.AcceptButton = this.cmdContinue;
   this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
   this.CancelButton = this.cmdCancel;
   this.ClientSize = new System.Drawing.Size(218, 95);
   this.ControlBox = false;
   this.Controls.Add(this.cmdCancel);
   this.Controls.Add(this.cmdContinue);
   this.Controls.Add(this.rdoKeep);
   this.Controls.Add(this.rdoDelete);
   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
   this.Name = "UInst";
   this.ShowInTaskbar = false;
   this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
   this.Text = "Uninstall XSitePro";

   this.ResumeLayout(false);
  }
  #endregion

  private void rdoKeep_CheckedChanged(object sender, System.EventArgs e)
  {
   // CheckedChanged also fires on unchecking, which only enables the button again.
   cmdContinue.Enabled = true;
  }

  private void rdoDelete_CheckedChanged(object sender, System.EventArgs e)
  {
   cmdContinue.Enabled = true;
  }

  private void cmdContinue_Click(object sender, System.EventArgs e)
  {
   // Without rdoDelete checked, the result is No, which keeps the Data folder.
   if(rdoDelete.Checked) //we want to uninstall
    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
   else//keep data files
    this.DialogResult = System.Windows.Forms.DialogResult.No;
   this.Close();
  }

  private void cmdCancel_Click(object sender, System.EventArgs e)
  {
   this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
   this.Close();
  }
 }
}
