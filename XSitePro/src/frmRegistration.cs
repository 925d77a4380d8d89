/*
 * Lets the user enter a registered e-mail address and a three-part unlock code, checks them
 * against the machine name through PrinevikRegistrationCodes, and saves a valid licence. Load
 * reads the registration data and evaluation flag set by the caller, then fills, locks or hides
 * controls to match. The TextChanged handlers move focus between the code boxes and keep Unlock
 * enabled only while every field is full. Unlock either closes at once for a stored licence or
 * validates the input, and Closing turns any other close into Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Web;
using Prinevik.XSPData;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Licence entry dialog. Callers set RegData before showing it and read only DialogResult,
	/// which is always OK or Cancel once it closes.
	/// </summary>
	internal sealed class frmRegistration : Form
	{
		private System.Windows.Forms.TextBox txtCode1;
		private System.Windows.Forms.TextBox txtCode2;
		private System.Windows.Forms.TextBox txtCode3;
		private System.Windows.Forms.Button cmdUnlock;
		private System.Windows.Forms.TextBox txtRegisteredUser;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCopyright;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registration shown in and compared against the fields. A null Username means no licence
		/// is stored, which is the test used by both Load and the Unlock handler.
		/// </summary>
		PrinevikRegistrationData regData;
		private Button cmdPurchase;
		private Button cmdTrial;
		private Button cmdGetUnlockCode;
		private Label lblEvalExpired;
		private Label label3;
		private Label label4;
		private Label label5;

		/// <summary>
		/// When true, Load shows the expired label and disables the trial button, and the Unlock
		/// handler refuses a newly entered evaluation code.
		/// </summary>
		bool expiredEvaluation = false;
		public PrinevikRegistrationData RegData	{ set {regData = value;} }
		public bool ExpiredEvaluation	{ set {expiredEvaluation = value;} }
		/// <summary>
		/// When true, Load and Closing append progress lines to a fixed debug file. The file is
		/// opened in append mode, so lines build up across runs.
		/// </summary>
		public bool debug = false;

		public frmRegistration()
		{
			InitializeComponent();
			// Without RegData set, the dialog starts with no stored registration.
			regData = new PrinevikRegistrationData((string)null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRegistration));
			this.lblCopyright = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRegisteredUser = new System.Windows.Forms.TextBox();
			this.cmdUnlock = new System.Windows.Forms.Button();
			this.txtCode3 = new System.Windows.Forms.TextBox();
			this.txtCode2 = new System.Windows.Forms.TextBox();
			this.txtCode1 = new System.Windows.Forms.TextBox();
			this.lblEvalExpired = new System.Windows.Forms.Label();
			this.cmdPurchase = new System.Windows.Forms.Button();
			this.cmdTrial = new System.Windows.Forms.Button();
			this.cmdGetUnlockCode = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCopyright
			// 
			this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.Location = new System.Drawing.Point(424, 0);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(152, 24);
			this.lblCopyright.TabIndex = 9;
			this.lblCopyright.Text = "O 2004 Selrelio Ltd.";
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(256, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 6;
			this.label2.Text = "Unlock Code";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(176, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 20);
			this.label1.TabIndex = 5;
			this.label1.Text = "Registered E-Mail Address";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRegisteredUser
			// 
			this.txtRegisteredUser.BackColor = System.Drawing.Color.White;
			this.txtRegisteredUser.Location = new System.Drawing.Point(328, 32);
			this.txtRegisteredUser.Name = "txtRegisteredUser";
			this.txtRegisteredUser.Size = new System.Drawing.Size(248, 20);
			this.txtRegisteredUser.TabIndex = 0;
			this.txtRegisteredUser.Text = "";
			this.txtRegisteredUser.TextChanged += new System.EventHandler(this.txtRegisteredUser_TextChanged);
			// 
			// cmdUnlock
			// 
			this.cmdUnlock.BackColor = System.Drawing.Color.DarkBlue;
			this.cmdUnlock.ForeColor = System.Drawing.Color.White;
			this.cmdUnlock.Location = new System.Drawing.Point(504, 64);
			this.cmdUnlock.Name = "cmdUnlock";
			this.cmdUnlock.Size = new System.Drawing.Size(72, 20);
			this.cmdUnlock.TabIndex = 4;
			this.cmdUnlock.Text = "Unlock";
			this.cmdUnlock.Click += new System.EventHandler(this.cmdUnlock_Click);
			// 
			// txtCode3
			// 
			this.txtCode3.BackColor = System.Drawing.Color.White;
			this.txtCode3.Location = new System.Drawing.Point(440, 64);
			this.txtCode3.MaxLength = 4;
			this.txtCode3.Name = "txtCode3";
			this.txtCode3.Size = new System.Drawing.Size(48, 20);
			this.txtCode3.TabIndex = 3;
			this.txtCode3.Text = "";
			this.txtCode3.TextChanged += new System.EventHandler(this.txtCode3_TextChanged);
			// 
			// txtCode2
			// 
			this.txtCode2.BackColor = System.Drawing.Color.White;
			this.txtCode2.Location = new System.Drawing.Point(384, 64);
			this.txtCode2.MaxLength = 4;
			this.txtCode2.Name = "txtCode2";
			this.txtCode2.Size = new System.Drawing.Size(48, 20);
			this.txtCode2.TabIndex = 2;
			this.txtCode2.Text = "";
			this.txtCode2.TextChanged += new System.EventHandler(this.txtCode2_TextChanged);
			// 
			// txtCode1
			// 
			this.txtCode1.BackColor = System.Drawing.Color.White;
			this.txtCode1.Location = new System.Drawing.Point(328, 64);
			this.txtCode1.MaxLength = 4;
			this.txtCode1.Name = "txtCode1";
			this.txtCode1.Size = new System.Drawing.Size(48, 20);
			this.txtCode1.TabIndex = 1;
			this.txtCode1.Text = "";
			this.txtCode1.TextChanged += new System.EventHandler(this.txtCode1_TextChanged);
			// 
			// lblEvalExpired
			// 
			this.lblEvalExpired.BackColor = System.Drawing.Color.Transparent;
			this.lblEvalExpired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEvalExpired.ForeColor = System.Drawing.Color.Red;
			this.lblEvalExpired.Location = new System.Drawing.Point(224, 0);
			this.lblEvalExpired.Name = "lblEvalExpired";
			this.lblEvalExpired.Size = new System.Drawing.Size(200, 24);
			this.lblEvalExpired.TabIndex = 12;
			this.lblEvalExpired.Text = "Your evaluation period has expired.";
			this.lblEvalExpired.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdPurchase
			// 
			this.cmdPurchase.BackColor = System.Drawing.Color.DarkBlue;
			this.cmdPurchase.ForeColor = System.Drawing.Color.White;
			this.cmdPurchase.Location = new System.Drawing.Point(320, 136);
			this.cmdPurchase.Name = "cmdPurchase";
			this.cmdPurchase.Size = new System.Drawing.Size(88, 20);
			this.cmdPurchase.TabIndex = 14;
			this.cmdPurchase.Text = "Buy It Now";
			this.cmdPurchase.Click += new System.EventHandler(this.cmdPurchase_Click);
			// 
			// cmdTrial
			// 
			this.cmdTrial.BackColor = System.Drawing.Color.DarkBlue;
			this.cmdTrial.ForeColor = System.Drawing.Color.White;
			this.cmdTrial.Location = new System.Drawing.Point(432, 136);
			this.cmdTrial.Name = "cmdTrial";
			this.cmdTrial.Size = new System.Drawing.Size(88, 20);
			this.cmdTrial.TabIndex = 15;
			this.cmdTrial.Text = "Try It Free";
			this.cmdTrial.Click += new System.EventHandler(this.cmdTrial_Click);
			// 
			// cmdGetUnlockCode
			// 
			this.cmdGetUnlockCode.BackColor = System.Drawing.Color.DarkBlue;
			this.cmdGetUnlockCode.ForeColor = System.Drawing.Color.White;
			this.cmdGetUnlockCode.Location = new System.Drawing.Point(480, 104);
			this.cmdGetUnlockCode.Name = "cmdGetUnlockCode";
			this.cmdGetUnlockCode.Size = new System.Drawing.Size(96, 20);
			this.cmdGetUnlockCode.TabIndex = 17;
			this.cmdGetUnlockCode.Text = "Register Online";
			this.cmdGetUnlockCode.Click += new System.EventHandler(this.cmdGetUnlockCode_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(224, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 40);
			this.label3.TabIndex = 18;
			this.label3.Text = "If you have already purchased  this software you can get your unlock code by reg" +
				"istering online";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(222, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 24);
			this.label4.TabIndex = 19;
			this.label4.Text = "Otherwise, you can ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(408, 136);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 24);
			this.label5.TabIndex = 20;
			this.label5.Text = " or ";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmRegistration
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(584, 159);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdGetUnlockCode);
			this.Controls.Add(this.cmdTrial);
			this.Controls.Add(this.cmdPurchase);
			this.Controls.Add(this.lblEvalExpired);
			this.Controls.Add(this.txtCode2);
			this.Controls.Add(this.txtRegisteredUser);
			this.Controls.Add(this.txtCode3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.txtCode1);
			this.Controls.Add(this.cmdUnlock);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegistration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XSite Pro Registration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRegistration_Closing);
			this.Load += new System.EventHandler(this.frmRegistration_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing with OK happens only in this method. Every message-box path that does not close
		/// leaves the dialog open for another try.
		/// </summary>
		private void cmdUnlock_Click(object sender, System.EventArgs e)
		{
			if (regData.Username != null)
			{
				// A stored full licence turns this button into a plain OK, because Load made the
				// fields read-only.
				if (!PrinevikData.the.IsEvaluation)
				{
					DialogResult = DialogResult.OK;
					Close();
					return;
				}
				else
				{
					// When a licence is stored but still an evaluation, re-entering exactly the
					// stored values closes with OK without validating again. The e-mail is trimmed
					// here but the code parts are not. Any other input falls through to a full
					// check.
					if (regData.Username == txtRegisteredUser.Text.Trim() &&
						regData.Code1 == txtCode1.Text &&
						regData.Code2 == txtCode2.Text &&
						regData.Code3 == txtCode3.Text)
					{
						DialogResult = DialogResult.OK;
						Close();
						return;
					}
				}
			}
			// Joins the three parts, so ABCD, EFGH and IJKL give ABCDEFGHIJKL.
			string regCode = txtCode1.Text + txtCode2.Text + txtCode3.Text;
			string username = txtRegisteredUser.Text;
			// An address made only of spaces is not empty here and goes on to validation.
			if (username == null || username.Length == 0 )
				MessageBox.Show("Please enter an email address");
			else
			{
				PrinevikRegistrationData newRegData = checkValidCodeAndUpdate(username, regCode);
				if (newRegData.Username != null)
				{
					// Evaluation and full licences are told apart from the newly validated data,
					// not from the global evaluation state checked above.
					if (PrinevikRegistrationCodes.isEvaluation(newRegData))
					{
						// An evaluation code entered after the trial expired is refused and the
						// dialog stays open.
						if (expiredEvaluation)
							MessageBox.Show("Sorry, the trial version of " + PrinevikData.AppName + " has Expired.");
						else
						{
							MessageBox.Show("Thankyou, you have now activated your trial " + "of " + PrinevikData.AppName);
							DialogResult = DialogResult.OK;
							Close();
						}
					}
					else
					{
						MessageBox.Show("Thankyou, you have now registered " + PrinevikData.AppName);
						DialogResult = DialogResult.OK;
						Close();
					}
				}
				else
					MessageBox.Show("INVALID CODE");
			}
		}

		/// <summary>
		/// Validation is tied to System.Environment.MachineName, and saveDetails receives
		/// Application.ExecutablePath.
		/// </summary>
		private PrinevikRegistrationData checkValidCodeAndUpdate(string username, string regCode)
		{
			// This builds from the text boxes, not the parameters, so the e-mail is untrimmed here
			// unlike the comparison above.
			PrinevikRegistrationData newRegData = new PrinevikRegistrationData(txtRegisteredUser.Text, txtCode1.Text, txtCode2.Text, txtCode3.Text);
			// On failure this returns data with a null Username, which the caller treats as an
			// invalid code.
			if (!PrinevikRegistrationCodes.isValidRegistration( newRegData, System.Environment.MachineName ))
				return new PrinevikRegistrationData((string)null);
			
			// The "test" user is validated but never saved, so it lasts only for this session.
			if (newRegData.Username != "test")
				PrinevikRegistrationCodes.saveDetails(newRegData, Application.ExecutablePath);
			return newRegData;
		}

		private void txtRegisteredUser_TextChanged(object sender, System.EventArgs e)
		{
			setCmdUnlockEnabled();
		}

		private void txtCode1_TextChanged(object sender, System.EventArgs e)
		{
			setCmdUnlockEnabled();
			// Reaching four characters, the box's MaxLength, moves focus on so the whole code can
			// be typed without tabbing.
			if ( txtCode1.Text.Length == 4 )
				txtCode2.Focus();
		}

		private void txtCode2_TextChanged(object sender, System.EventArgs e)
		{
			setCmdUnlockEnabled();
			if ( txtCode2.Text.Length == 4 )
				txtCode3.Focus();
			// Emptying the middle box sends focus back to the first.
			if (txtCode2.Text.Length == 0 )
				txtCode1.Focus();
		}

		private void txtCode3_TextChanged(object sender, System.EventArgs e)
		{
			setCmdUnlockEnabled();
			// Once all four fields are complete, focus jumps to the button. Clearing a part moves
			// focus back, so backspacing runs through the fields in reverse.
			if ( cmdUnlock.Enabled )
				cmdUnlock.Focus();
			if (txtCode3.Text.Length == 0 )
				txtCode2.Focus();
		}

		private void setCmdUnlockEnabled()
		{
			// Four characters per part matches each box's MaxLength. The button stays disabled
			// until all three parts are full.
			cmdUnlock.Enabled = txtRegisteredUser.Text.Length > 0 &&
				txtCode1.Text.Length == 4 &&
				txtCode2.Text.Length == 4 &&
				txtCode3.Text.Length == 4;
		}


		private void frmRegistration_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (debug)
			{
				using (StreamWriter sw = new StreamWriter(@"c:\XSPDEBUG.txt", true))
				{
					sw.WriteLine("reg form closing");
				}
			}


			// Any close other than OK, including the title-bar button, reports Cancel.
			if ( DialogResult != DialogResult.OK )
				DialogResult = DialogResult.Cancel;
		}


		private void frmRegistration_Load(object sender, System.EventArgs e)
		{
			if (debug)
			{
				using (StreamWriter sw = new StreamWriter(@"c:\XSPDEBUG.txt", true))
				{
					sw.WriteLine("reg form loading");
				}
			}
			// The label takes its text from the assembly's AssemblyCopyrightAttribute. If several
			// are present, the last one found wins. If none is found, the designer text is
			// replaced with an empty string.
			Assembly myAssembly = Assembly.GetExecutingAssembly();

				object [] attributes = myAssembly.GetCustomAttributes(false);
				string version = "";
				foreach( object attribute in attributes )
				{
					if ( attribute is AssemblyCopyrightAttribute )
						version = ((AssemblyCopyrightAttribute)attribute).Copyright;
				}
				lblCopyright.Text = version;

				// Filling the fields below also fires TextChanged, which recomputes this. The
				// full-licence branch then forces the button on.
				setCmdUnlockEnabled();
				// is regData a valid reg code
				if (regData.Username != null)
				{
					txtRegisteredUser.Text = regData.Username;
					txtCode1.Text = regData.Code1;
					txtCode2.Text = regData.Code2;
					txtCode3.Text = regData.Code3;

					// The trial is offered only when no licence of any kind is stored.
					cmdTrial.Visible = false;
					label5.Visible = false;
					// For a full licence every input becomes read-only and all purchase and
					// registration prompts are hidden. Only the relabelled button remains, and
					// cmdUnlock_Click treats it as a plain OK.
					if (!PrinevikData.the.IsEvaluation)
					{
						txtRegisteredUser.ReadOnly = true;
						txtCode1.ReadOnly = true;
						txtCode2.ReadOnly = true;
						txtCode3.ReadOnly = true;
						cmdGetUnlockCode.Visible = false;
						label3.Visible = false;
						cmdPurchase.Visible = false;
						label4.Visible = false;
						cmdUnlock.Text = "OK";
						cmdUnlock.Enabled = true;
						cmdUnlock.Focus();
					}
				}
				// This runs after the licence branch, so the expired label follows the flag
				// whether or not a licence is stored. With a stored licence the trial button is
				// already hidden.
				lblEvalExpired.Visible = expiredEvaluation;
				cmdTrial.Enabled = !expiredEvaluation;


				if (debug)
				{
					using (StreamWriter sw = new StreamWriter(@"c:\XSPDEBUG.txt", true))
					{
						sw.WriteLine("reg form loaded");
					}
				}
		}

		private void cmdGetUnlockCode_Click(object sender, System.EventArgs e)
		{
			// The machine name is sent only as a hash, and it is URL-encoded so the hash's
			// characters survive the query string.
			PrinevikData.the.OpenWebPage("http://www.selrelio.example/xsitepro/register.aspx?mid="+
				HttpUtility.UrlEncode(PrinevikData.EncryptMD5(System.Environment.MachineName)));
		}

		private void cmdTrial_Click(object sender, System.EventArgs e)
		{
			// Sends the same hashed, URL-encoded machine id as the registration button, but opens
			// the trial page instead.
			PrinevikData.the.OpenWebPage("http://www.selrelio.example/xsitepro/trial.aspx?mid="+
				HttpUtility.UrlEncode(PrinevikData.EncryptMD5(System.Environment.MachineName)));
		}

		private void cmdPurchase_Click(object sender, System.EventArgs e)
		{
			// The order page is opened without any machine id.
			PrinevikData.the.OpenWebPage("http://www.selrelio.example/xsitepro/order.aspx");
		}
	}
}
