/*
 * Edits the settings of an AdSense unit in a modal dialog, reached through two static entry
 * points. Both go through showFor, which loads the unit into a new form and copies the fields back
 * only on OK, so a cancel leaves the unit unchanged. Editing then saves the unit and reloads the
 * editor. Creating fills in site defaults and an optional preset, shows the dialog, then assigns a
 * key, saves the unit and adds it to the site's list. It then builds a span from a template and
 * inserts it into the HTML editor. Choosing an account rebuilds the channel list from that
 * account.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;
using Solberix.Components.Desktop.pinEdit;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// Properties of a Google AdSense unit on a page: account, channel, format, colours and float.
	/// </summary>
	public sealed class frmAdSense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboAccount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboChannel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.CheckBox chkIncludeImages;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cboSpanStyle;
		private System.Windows.Forms.Label label5;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colBorder;
		private System.Windows.Forms.Label label6;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colBackground;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colLink;
		private System.Windows.Forms.Label label8;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colURL;
		private System.Windows.Forms.Label label9;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colText;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Edits a unit already on the page, saves it and reloads the editor so its place mark
		/// takes the new size and float. False when cancelled.
		/// </summary>
		public static bool editAdSenseX(PrinevikDBAdSense ad, PrinevikPinEditContainer uc_ws, uc_PE uc_pe, string bgColor)
		{
			// A cancel returns before saving, so nothing is written.
			if (!showFor(ad, uc_ws))
				return false;
			ad.save();
			// The reload is skipped when no editor is passed.
			if (uc_pe != null)
				uc_pe.reload();
			return true;
		}

		/// <summary>
		/// Makes a new unit for the site (from the preset when one is given), saves it and
		/// inserts its place mark into the editor. False when cancelled.
		/// </summary>
		public static bool createNewAdSenseX(PrinevikPinEditContainer uc_ws, pinEditWinFormControl pinEdit, PrinevikDBAdSensePreset preset, string bgColor)
		{
			// Without a site nothing is created and no dialog is shown.
			if (uc_ws == null || uc_ws.WebSite == null)
				return false;
			PrinevikDBAdSense ad = new PrinevikDBAdSense();
			// Defaults come first so that a preset can overwrite them.
			ad.setDefaults(uc_ws.WebSite);
			if (preset != null)
				preset.copyTo(ad);
			if (!showFor(ad, uc_ws))
				return false;
			// The key is assigned only after confirmation, so a cancelled unit never takes one.
			// The key must exist before the span is built, because the span's ID is formatted from
			// it.
			ad.assignKeyTable();
			ad.save();
			uc_ws.WebSite.AdSenses.Add(ad);
			// D10 pads the key to ten digits, so a key of 42 becomes "0000000042".
			string t = uc_PinEdit2.ADSENSE_SPAN.Replace("<<ADSENSE_ID>>", ad.KeyTable.ToString("D10"));
			t = t.Replace("<<ADSENSE_HEIGHT>>", ad.Height);
			t = t.Replace("<<ADSENSE_WIDTH>>", ad.Width);
			t = t.Replace("<<ADSENSE_FLOAT_STYLE>>", ad.getFloatStyle());
			pinEdit.InsertHtml(t);
			return true;
		}

		private static bool showFor(PrinevikDBAdSense ad, PrinevikPinEditContainer uc_ws)
		{
			frmAdSense frm = new frmAdSense();
			frm.setFrom(ad);
			// The container is the dialog's owner window.
			bool ok = frm.ShowDialog(uc_ws) == DialogResult.OK;
			if (ok)
				frm.copyTo(ad);
			// Disposal comes after copyTo, because copyTo reads the form's controls.
			frm.Dispose();
			return ok;
		}

		public frmAdSense()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.TopDown);
			// The items are the enum names, so copyTo can turn the selected text back into the
			// enum value with Enum.Parse.
			cboFormat.Items.AddRange(Enum.GetNames(typeof(EnumAdSenseFormat)));
			cboSpanStyle.Items.AddRange(Enum.GetNames(typeof(EnumAdSenseSpanStyle)));
			// The empty first entry means no account. setFrom selects it for a null account, and
			// the "as" cast in copyTo turns it back into null.
			cboAccount.Items.Add("");
			cboAccount.Items.AddRange(PrinevikDBAdSenseAccount.AdSenseAccounts.ToArray());
		}

		private void setFrom(PrinevikDBAdSense ad)
		{
			// The account must be set first. Changing it fires SelectedIndexChanged, which refills
			// the channel list and selects a default channel that the next line then overwrites.
			cboAccount.SelectedItem = ad.AdSenseAccount == null ? (object)"" : ad.AdSenseAccount;
			cboChannel.SelectedItem = ad.AdSenseChannel;
			cboFormat.SelectedItem = ad.AdSenseFormat.ToString();
			chkIncludeImages.Checked = ad.IncludeImages;
			cboSpanStyle.SelectedItem = ad.AdSenseSpanStyle.ToString();
			colBorder.ColorName = ad.ColorBorder;
			colBackground.ColorName = ad.ColorBackground;
			colLink.ColorName = ad.ColorLink;
			colURL.ColorName = ad.ColorURL;
			colText.ColorName = ad.ColorText;
		}

		private void copyTo(PrinevikDBAdSense ad)
		{
			// Selecting the empty entry gives null, because a string is not an account.
			ad.AdSenseAccount = cboAccount.SelectedItem as PrinevikDBAdSenseAccount;
			ad.AdSenseChannel = cboChannel.SelectedItem as PrinevikDBAdSenseChannel;
			ad.AdSenseFormat = (EnumAdSenseFormat)Enum.Parse(typeof(EnumAdSenseFormat), cboFormat.Text);
			ad.IncludeImages = chkIncludeImages.Checked;
			ad.AdSenseSpanStyle = (EnumAdSenseSpanStyle)Enum.Parse(typeof(EnumAdSenseSpanStyle), cboSpanStyle.Text);
			ad.ColorBorder = colBorder.ColorName;
			ad.ColorBackground = colBackground.ColorName;
			ad.ColorLink = colLink.ColorName;
			ad.ColorURL = colURL.ColorName;
			ad.ColorText = colText.ColorName;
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboAccount = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboChannel = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.chkIncludeImages = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboSpanStyle = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.colBorder = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label6 = new System.Windows.Forms.Label();
			this.colBackground = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label7 = new System.Windows.Forms.Label();
			this.colLink = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label8 = new System.Windows.Forms.Label();
			this.colURL = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label9 = new System.Windows.Forms.Label();
			this.colText = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.Text = "Account:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			this.cboAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAccount.Location = new System.Drawing.Point(96, 8);
			this.cboAccount.Name = "cboAccount";
			this.cboAccount.Size = new System.Drawing.Size(200, 21);
			this.cboAccount.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboAccount, true);
			this.cboAccount.SelectedIndexChanged += new System.EventHandler(this.cboAccount_SelectedIndexChanged);
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.Text = "Channel:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			this.cboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChannel.Location = new System.Drawing.Point(96, 32);
			this.cboChannel.Name = "cboChannel";
			this.cboChannel.Size = new System.Drawing.Size(200, 21);
			this.cboChannel.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboChannel, true);
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.Text = "Format:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.Location = new System.Drawing.Point(96, 56);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(200, 21);
			this.cboFormat.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboFormat, true);
			this.chkIncludeImages.Location = new System.Drawing.Point(96, 80);
			this.chkIncludeImages.Name = "chkIncludeImages";
			this.chkIncludeImages.Size = new System.Drawing.Size(200, 20);
			this.chkIncludeImages.TabIndex = 4;
			this.chkIncludeImages.Text = "Include image ads";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeImages, true);
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 20);
			this.label4.Text = "Float:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			this.cboSpanStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSpanStyle.Location = new System.Drawing.Point(96, 104);
			this.cboSpanStyle.Name = "cboSpanStyle";
			this.cboSpanStyle.Size = new System.Drawing.Size(200, 21);
			this.cboSpanStyle.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboSpanStyle, true);
			this.label5.Location = new System.Drawing.Point(8, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 20);
			this.label5.Text = "Border Color:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			this.colBorder.IncludeNone = false;
			this.colBorder.Location = new System.Drawing.Point(96, 128);
			this.colBorder.Name = "colBorder";
			this.colBorder.Size = new System.Drawing.Size(200, 21);
			this.colBorder.TabIndex = 6;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colBorder, true);
			this.label6.Location = new System.Drawing.Point(8, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 20);
			this.label6.Text = "Background:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			this.colBackground.IncludeNone = false;
			this.colBackground.Location = new System.Drawing.Point(96, 152);
			this.colBackground.Name = "colBackground";
			this.colBackground.Size = new System.Drawing.Size(200, 21);
			this.colBackground.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colBackground, true);
			this.label7.Location = new System.Drawing.Point(8, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 20);
			this.label7.Text = "Link Color:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			this.colLink.IncludeNone = false;
			this.colLink.Location = new System.Drawing.Point(96, 176);
			this.colLink.Name = "colLink";
			this.colLink.Size = new System.Drawing.Size(200, 21);
			this.colLink.TabIndex = 8;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colLink, true);
			this.label8.Location = new System.Drawing.Point(8, 200);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 20);
			this.label8.Text = "URL Color:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			this.colURL.IncludeNone = false;
			this.colURL.Location = new System.Drawing.Point(96, 200);
			this.colURL.Name = "colURL";
			this.colURL.Size = new System.Drawing.Size(200, 21);
			this.colURL.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colURL, true);
			this.label9.Location = new System.Drawing.Point(8, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 20);
			this.label9.Text = "Text Color:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			this.colText.IncludeNone = false;
			this.colText.Location = new System.Drawing.Point(96, 224);
			this.colText.Name = "colText";
			this.colText.Size = new System.Drawing.Size(200, 21);
			this.colText.TabIndex = 10;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colText, true);
			this.helpButton1.Location = new System.Drawing.Point(8, 256);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 13;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "GoogleAdSense";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(144, 256);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 11;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(224, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmAdSense
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(304, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.cboAccount, this.label2, this.cboChannel, this.label3, this.cboFormat,
				this.chkIncludeImages, this.label4, this.cboSpanStyle, this.label5, this.colBorder,
				this.label6, this.colBackground, this.label7, this.colLink, this.label8, this.colURL,
				this.label9, this.colText, this.helpButton1, this.cmdOk, this.cmdCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdSense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Google AdSense";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The channels offered are the chosen account's.
		/// </summary>
		private void cboAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list is rebuilt each time with the empty entry first, so "no channel" can always
			// be chosen. If the account has a default channel, that channel is selected. If there
			// is no account or no default, the empty entry is selected.
			cboChannel.Items.Clear();
			cboChannel.Items.Add("");
			PrinevikDBAdSenseAccount account = cboAccount.SelectedItem as PrinevikDBAdSenseAccount;
			if (account != null)
				cboChannel.Items.AddRange(account.AdSenseChannels.ToArray());
			cboChannel.SelectedItem = account == null || account.DefaultChannel == null ? (object)"" : account.DefaultChannel;
		}
	}
}
