/*
 * Runs a modal editor for the pop-ups of one web site. A list on the left shows each popup by name
 * and type, and the panel on the right edits the selected one in place. Data enters through
 * setWebSite, setData and updatePopupList. Selecting a row calls setPopupData to fill the
 * controls, and popupDataChanged, popupColorChanged and the two ItemCheck handlers write each edit
 * straight back into the shared popup object, guarded by the doEvents flag while code fills
 * controls. The preview and reset buttons write small HTML and script files to disk and open them.
 */
#region Using directives

using Prinevik;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.Sylavel;
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Prinevik.XSitePro.OtherTab
{
	/// <summary>
	/// Summary description for frmPopUps.
	/// </summary>
	public class frmPopUps : Form
	{
		/// <summary>
		/// Builds the dialog behind a loading message, so the message covers construction and
		/// loading of the site but is hidden before the modal loop starts. ShowDialog blocks until
		/// the form closes, and only then is the form disposed. uc_Website1 is stored before
		/// setWebSite runs; it is later used as the owner window and is passed to the HTML editor.
		/// </summary>
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...","Loading Popups...",true);
			frmPopUps dialog = new frmPopUps();
			dialog.uc_Website1 = uc_Website1;
			dialog.setWebSite(ws);
			frmLoading.HideMessage();
			dialog.ShowDialog(uc_Website1);
			dialog.Dispose();
		}

		/// <summary>
		/// PopupItem is a combo box entry that wraps an enum value. ToString turns underscores into
		/// spaces for display, for example Pop_Under becomes "Pop Under". Equality and hash both
		/// defer to the wrapped tag.
		/// </summary>
		private class PopupItem
		{
			public override string ToString()
			{
				return tag.ToString().Replace("_"," ");
			}
			public Object tag = "";
			public PopupItem(Object tag)
			{
				this.tag = tag;
				// The constructor registers the item in the static PopupItemHash, keyed by its
				// tag. A later item with the same tag replaces the earlier one, so the map always
				// points at the most recently created item for each value.
				PopupItemHash[tag] = this;
			}
			/// <summary>
			/// An argument that is itself a PopupItem calls its own Equals, which compares the two
			/// tags, so two items wrapping the same enum value are equal. Any other argument, such
			/// as a bare enum value, is compared with tag through its own Equals. A null argument
			/// is equal only when tag is null.
			/// </summary>
			public override bool Equals(Object o)
			{
				if (o == null) return (o == tag);
				else return o.Equals(tag);
			}
			public override int GetHashCode()
			{
				return tag.GetHashCode();
			}
		}

		/// <summary>
		/// Static and shared across dialogs. It holds the popup type for which enablePopupOptions
		/// last set the enabled state and the show-every list, and it starts as Pop_Over.
		/// </summary>
		private static EnumPopupType lastPopupType = EnumPopupType.Pop_Over;
		/// <summary>
		/// PopupItemHash maps each enum value to its PopupItem. It is static and shared by every
		/// instance of the dialog.
		/// </summary>
		private static Hashtable PopupItemHash = new Hashtable();

		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;

		private System.ComponentModel.Container components = null;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Panel panel22;
		private System.Windows.Forms.ListView lstPopups;
		private System.Windows.Forms.Button cmdAddPopup;
		private System.Windows.Forms.Button cmdDeletePopup;
		private System.Windows.Forms.ColumnHeader colHeadPopupName;
		private System.Windows.Forms.ColumnHeader colHeadPopupType;
		private System.Windows.Forms.Panel pnlPopupDetails;
		private Prinevik.XSPHtmlEdit.WebControl webPopupPreview;
		private System.Windows.Forms.ComboBox cboPopupHeadingSize;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.CheckBox chkPopupSlideOn;
		private System.Windows.Forms.Label label79;
		private XSitePro.Sylavel.uc_ColorPicker colorPopupHeadingText;
		private XSitePro.Sylavel.NumberBox numPopupHeight;
		private System.Windows.Forms.CheckedListBox chkLstPopupStopPages;
		private System.Windows.Forms.CheckedListBox chkLstPopupPages;
		private XSitePro.Sylavel.NumberBox numPopupWidth;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label77;
		private XSitePro.Sylavel.NumberBox numPopupDelay;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.CheckBox chkShowPopupsInPreviews;
		private System.Windows.Forms.Button cmdEditPopupHtml;
		private System.Windows.Forms.Button cmdPopupPreview;
		private XSitePro.Sylavel.uc_ColorPicker colorPopupBackground;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.CheckBox chkPopupShowTitle;
		private XSitePro.Sylavel.PrinevikFontComboBox fntPopupHeadingFont;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.TextBox txtPopupName;
		private System.Windows.Forms.ComboBox cboPopupType;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.ComboBox cboPopupPosition;
		private System.Windows.Forms.Label label81;
		private XSitePro.Sylavel.uc_ColorPicker colorPopupBorder;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.TextBox txtPopupTitle;
		private System.Windows.Forms.ComboBox cboPopupShowEvery;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Button cmdReset;

		/// <summary>
		/// Each PopupItem created here also overwrites PopupItemHash for its value, so after
		/// construction the hash refers to the items in this dialog's combo boxes. setPopupData
		/// relies on that when it selects by PopupItemHash lookup. The show-every list starts with
		/// all six values; enablePopupOptions may later rebuild it with five.
		/// </summary>
		public frmPopUps()
		{
			InitializeComponent();

			cboPopupHeadingSize.Items.AddRange(PrinevikFontList.Items);
			cboPopupType.Items.Add(new PopupItem(EnumPopupType.Pop_In));
			cboPopupType.Items.Add(new PopupItem(EnumPopupType.Pop_Under));
			cboPopupType.Items.Add(new PopupItem(EnumPopupType.Pop_Over));
			cboPopupType.Items.Add(new PopupItem(EnumPopupType.Site_Exit));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Top_Left));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Top_Center));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Top_Right));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Center_Left));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Center));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Center_Right));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Bottom_Left));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Bottom_Center));
			cboPopupPosition.Items.Add(new PopupItem(EnumPopupPosition.Bottom_Right));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Every_time_the_page_loads));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_session));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_day));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_week));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_month));
			cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Only_once_ever));

			// Tab order is set only after every control exists and the combo boxes are filled,
			// using the AcrossFirst scheme.
			PrinevikTabOrder tabOrder = new PrinevikTabOrder(this);
			tabOrder.SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>
		/// Loads a site into the dialog and always returns true. doEvents is cleared while setData
		/// fills the controls and is restored afterwards. The direct call to
		/// lstPopups_SelectedIndexChanged then matches the details panel and the Delete and Preview
		/// buttons to whichever row is selected, or to none when the site has no popups.
		/// </summary>
		public bool setWebSite(PrinevikDBWebSite site)
		{
			doEvents = false;
			ws = site;
			setData();
			doEvents = true;
			lstPopups_SelectedIndexChanged(null,null);
			PrinevikGarbageCollect.FlushMemory();
			return true;
		}

		/// <summary>
		/// A null site leaves the list untouched. Otherwise the popup at index 0 of ws.Popups is
		/// picked before updatePopupList sorts the popups, and it is then selected by reference
		/// wherever sorting places it. With no popups the list is built with nothing selected and
		/// the details panel disabled.
		/// </summary>
		private void setData()
		{
			if (ws==null) return;
			
			if (ws.Popups.Count > 0)
			{
				PrinevikDBPopup pu = (PrinevikDBPopup)ws.Popups[0];
				updatePopupList(pu);				
			}
			else
			{
				updatePopupList(null);
			}
			// The checkbox mirrors a global application setting, not a value of this site.
			chkShowPopupsInPreviews.Checked	= PrinevikData.the.ShowPopupsInPreview;
		}

		/// <summary>
		/// The site being edited; popups are read from it, added to it and removed from it
		/// directly.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		private uc_Website uc_Website1 = null;
		/// <summary>
		/// Guard for the handlers that write control values back into popup or into the global
		/// settings. Code that fills controls sets it false first and true afterwards.
		/// </summary>
		private bool doEvents = true;
		/// <summary>
		/// The popup shown in the details panel. setPopupData compares against it by reference, and
		/// the change handlers write into it at once.
		/// </summary>
		private PrinevikDBPopup popup = null;

		/// <summary>
		/// Written into the shared setting as soon as the box changes, not when OK is pressed.
		/// </summary>
		private void chkShowPopupsInPreviews_CheckedChanged(object sender, System.EventArgs e)
		{
			if (doEvents) PrinevikData.the.ShowPopupsInPreview = chkShowPopupsInPreviews.Checked;
		}

		private void saveChanges()
		{
			if (ws==null) return;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			// Closing ends the modal loop in ShowDialog, which then disposes the form; the change
			// handlers have already written the edits into the popup objects.
			Close();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPopUps));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.panel22 = new System.Windows.Forms.Panel();
			this.cmdReset = new System.Windows.Forms.Button();
			this.lstPopups = new System.Windows.Forms.ListView();
			this.colHeadPopupName = new System.Windows.Forms.ColumnHeader();
			this.colHeadPopupType = new System.Windows.Forms.ColumnHeader();
			this.cmdAddPopup = new System.Windows.Forms.Button();
			this.cmdDeletePopup = new System.Windows.Forms.Button();
			this.chkShowPopupsInPreviews = new System.Windows.Forms.CheckBox();
			this.cmdPopupPreview = new System.Windows.Forms.Button();
			this.pnlPopupDetails = new System.Windows.Forms.Panel();
			this.webPopupPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.cboPopupHeadingSize = new System.Windows.Forms.ComboBox();
			this.label78 = new System.Windows.Forms.Label();
			this.chkPopupSlideOn = new System.Windows.Forms.CheckBox();
			this.label79 = new System.Windows.Forms.Label();
			this.colorPopupHeadingText = new XSitePro.Sylavel.uc_ColorPicker();
			this.numPopupHeight = new XSitePro.Sylavel.NumberBox();
			this.chkLstPopupStopPages = new System.Windows.Forms.CheckedListBox();
			this.chkLstPopupPages = new System.Windows.Forms.CheckedListBox();
			this.numPopupWidth = new XSitePro.Sylavel.NumberBox();
			this.label80 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.numPopupDelay = new XSitePro.Sylavel.NumberBox();
			this.label87 = new System.Windows.Forms.Label();
			this.cmdEditPopupHtml = new System.Windows.Forms.Button();
			this.colorPopupBackground = new XSitePro.Sylavel.uc_ColorPicker();
			this.label73 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.label82 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.chkPopupShowTitle = new System.Windows.Forms.CheckBox();
			this.fntPopupHeadingFont = new XSitePro.Sylavel.PrinevikFontComboBox();
			this.label85 = new System.Windows.Forms.Label();
			this.txtPopupName = new System.Windows.Forms.TextBox();
			this.cboPopupType = new System.Windows.Forms.ComboBox();
			this.label75 = new System.Windows.Forms.Label();
			this.cboPopupPosition = new System.Windows.Forms.ComboBox();
			this.label81 = new System.Windows.Forms.Label();
			this.colorPopupBorder = new XSitePro.Sylavel.uc_ColorPicker();
			this.label84 = new System.Windows.Forms.Label();
			this.txtPopupTitle = new System.Windows.Forms.TextBox();
			this.cboPopupShowEvery = new System.Windows.Forms.ComboBox();
			this.label83 = new System.Windows.Forms.Label();
			this.panel22.SuspendLayout();
			this.pnlPopupDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpButton1.Location = new System.Drawing.Point(8, 424);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "PopUps";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(576, 424);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// panel22
			// 
			this.panel22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel22.Controls.Add(this.cmdReset);
			this.panel22.Controls.Add(this.lstPopups);
			this.panel22.Controls.Add(this.cmdAddPopup);
			this.panel22.Controls.Add(this.cmdDeletePopup);
			this.panel22.Controls.Add(this.chkShowPopupsInPreviews);
			this.panel22.Controls.Add(this.cmdPopupPreview);
			this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel22.DockPadding.Bottom = 30;
			this.panel22.DockPadding.Top = 54;
			this.panel22.Location = new System.Drawing.Point(0, 0);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(208, 418);
			this.panel22.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel22, true);
			// 
			// cmdReset
			// 
			this.cmdReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdReset.Image = ((System.Drawing.Image)(resources.GetObject("cmdReset.Image")));
			this.cmdReset.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdReset.Location = new System.Drawing.Point(3, 388);
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.Size = new System.Drawing.Size(198, 23);
			this.cmdReset.TabIndex = 11;
			this.cmdReset.Text = "Reset Popups in Preview Pages";
			this.cmdReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReset, true);
			this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
			// 
			// lstPopups
			// 
			this.lstPopups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHeadPopupName,
																						this.colHeadPopupType});
			this.lstPopups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstPopups.FullRowSelect = true;
			this.lstPopups.HideSelection = false;
			this.lstPopups.Location = new System.Drawing.Point(0, 54);
			this.lstPopups.MultiSelect = false;
			this.lstPopups.Name = "lstPopups";
			this.lstPopups.Size = new System.Drawing.Size(204, 330);
			this.lstPopups.TabIndex = 0;
			this.lstPopups.View = System.Windows.Forms.View.Details;
			this.lstPopups.SelectedIndexChanged += new System.EventHandler(this.lstPopups_SelectedIndexChanged);
			// 
			// colHeadPopupName
			// 
			this.colHeadPopupName.Text = "Name";
			this.colHeadPopupName.Width = 120;
			// 
			// colHeadPopupType
			// 
			this.colHeadPopupType.Text = "Type";
			this.colHeadPopupType.Width = 80;
			// 
			// cmdAddPopup
			// 
			this.cmdAddPopup.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddPopup.Image")));
			this.cmdAddPopup.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdAddPopup.Location = new System.Drawing.Point(8, 8);
			this.cmdAddPopup.Name = "cmdAddPopup";
			this.cmdAddPopup.Size = new System.Drawing.Size(52, 23);
			this.cmdAddPopup.TabIndex = 8;
			this.cmdAddPopup.Text = "Add";
			this.cmdAddPopup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddPopup, true);
			this.cmdAddPopup.Click += new System.EventHandler(this.cmdAddPopup_Click);
			// 
			// cmdDeletePopup
			// 
			this.cmdDeletePopup.Image = ((System.Drawing.Image)(resources.GetObject("cmdDeletePopup.Image")));
			this.cmdDeletePopup.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdDeletePopup.Location = new System.Drawing.Point(68, 8);
			this.cmdDeletePopup.Name = "cmdDeletePopup";
			this.cmdDeletePopup.Size = new System.Drawing.Size(48, 23);
			this.cmdDeletePopup.TabIndex = 6;
			this.cmdDeletePopup.Text = "Del";
			this.cmdDeletePopup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDeletePopup, true);
			this.cmdDeletePopup.Click += new System.EventHandler(this.cmdDeletePopup_Click);
			// 
			// chkShowPopupsInPreviews
			// 
			this.chkShowPopupsInPreviews.Location = new System.Drawing.Point(8, 32);
			this.chkShowPopupsInPreviews.Name = "chkShowPopupsInPreviews";
			this.chkShowPopupsInPreviews.Size = new System.Drawing.Size(184, 24);
			this.chkShowPopupsInPreviews.TabIndex = 9;
			this.chkShowPopupsInPreviews.Text = "Show Popups In Page Previews";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowPopupsInPreviews, true);
			this.chkShowPopupsInPreviews.CheckedChanged += new System.EventHandler(this.chkShowPopupsInPreviews_CheckedChanged);
			// 
			// cmdPopupPreview
			// 
			this.cmdPopupPreview.Image = ((System.Drawing.Image)(resources.GetObject("cmdPopupPreview.Image")));
			this.cmdPopupPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPopupPreview.Location = new System.Drawing.Point(124, 8);
			this.cmdPopupPreview.Name = "cmdPopupPreview";
			this.cmdPopupPreview.TabIndex = 10;
			this.cmdPopupPreview.Text = "Preview";
			this.cmdPopupPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPopupPreview, true);
			this.cmdPopupPreview.Click += new System.EventHandler(this.cmdPopupPreview_Click);
			// 
			// pnlPopupDetails
			// 
			this.pnlPopupDetails.AutoScroll = true;
			this.pnlPopupDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.webPopupPreview,
				this.cboPopupHeadingSize,
				this.label78,
				this.chkPopupSlideOn,
				this.label79,
				this.colorPopupHeadingText,
				this.numPopupHeight,
				this.chkLstPopupStopPages,
				this.chkLstPopupPages,
				this.numPopupWidth,
				this.label80,
				this.label77,
				this.numPopupDelay,
				this.label87,
				this.cmdEditPopupHtml,
				this.colorPopupBackground,
				this.label73,
				this.label86,
				this.label82,
				this.label76,
				this.chkPopupShowTitle,
				this.fntPopupHeadingFont,
				this.label85,
				this.txtPopupName,
				this.cboPopupType,
				this.label75,
				this.cboPopupPosition,
				this.label81,
				this.colorPopupBorder,
				this.label84,
				this.txtPopupTitle,
				this.cboPopupShowEvery,
				this.label83});
			this.pnlPopupDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPopupDetails.DockPadding.All = 10;
			this.pnlPopupDetails.Location = new System.Drawing.Point(208, 0);
			this.pnlPopupDetails.Name = "pnlPopupDetails";
			this.pnlPopupDetails.Size = new System.Drawing.Size(448, 418);
			this.pnlPopupDetails.TabIndex = 17;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlPopupDetails, true);
			// 
			// webPopupPreview
			// 
			this.webPopupPreview.FilePath = "about:blank";
			this.webPopupPreview.Location = new System.Drawing.Point(16, 272);
			this.webPopupPreview.Name = "webPopupPreview";
			this.webPopupPreview.Size = new System.Drawing.Size(40, 32);
			this.webPopupPreview.TabIndex = 37;
			this.webPopupPreview.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webPopupPreview, false);
			// 
			// cboPopupHeadingSize
			// 
			this.cboPopupHeadingSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPopupHeadingSize.Location = new System.Drawing.Point(248, 232);
			this.cboPopupHeadingSize.Name = "cboPopupHeadingSize";
			this.cboPopupHeadingSize.Size = new System.Drawing.Size(64, 21);
			this.cboPopupHeadingSize.TabIndex = 28;
			this.cboPopupHeadingSize.SelectedIndexChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label78
			// 
			this.label78.Location = new System.Drawing.Point(160, 88);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(40, 20);
			this.label78.TabIndex = 13;
			this.label78.Text = "Width";
			this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label78, true);
			// 
			// chkPopupSlideOn
			// 
			this.chkPopupSlideOn.Location = new System.Drawing.Point(256, 432);
			this.chkPopupSlideOn.Name = "chkPopupSlideOn";
			this.chkPopupSlideOn.Size = new System.Drawing.Size(72, 20);
			this.chkPopupSlideOn.TabIndex = 32;
			this.chkPopupSlideOn.Text = "Slide On";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkPopupSlideOn, true);
			this.chkPopupSlideOn.CheckedChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label79
			// 
			this.label79.Location = new System.Drawing.Point(112, 296);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(304, 16);
			this.label79.TabIndex = 17;
			this.label79.Text = "Show the popup when the user goes to one of these pages";
			this.label79.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label79, true);
			// 
			// colorPopupHeadingText
			// 
			this.colorPopupHeadingText.ColorName = "Black";
			this.colorPopupHeadingText.DockPadding.Right = 23;
			this.colorPopupHeadingText.IncludeNone = false;
			this.colorPopupHeadingText.Location = new System.Drawing.Point(112, 208);
			this.colorPopupHeadingText.Name = "colorPopupHeadingText";
			this.colorPopupHeadingText.Size = new System.Drawing.Size(200, 21);
			this.colorPopupHeadingText.TabIndex = 25;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorPopupHeadingText, true);
			this.colorPopupHeadingText.ColorChanged += new ColorChangedEventHandler(this.popupColorChanged);
			// 
			// numPopupHeight
			// 
			this.numPopupHeight.Location = new System.Drawing.Point(112, 88);
			this.numPopupHeight.Name = "numPopupHeight";
			this.numPopupHeight.Number = 1;
			this.numPopupHeight.NumberAsFloat = 1F;
			this.numPopupHeight.Size = new System.Drawing.Size(48, 20);
			this.numPopupHeight.TabIndex = 11;
			this.numPopupHeight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numPopupHeight, true);
			this.numPopupHeight.Leave += new System.EventHandler(this.popupDataChanged);
			// 
			// chkLstPopupStopPages
			// 
			this.chkLstPopupStopPages.CheckOnClick = true;
			this.chkLstPopupStopPages.Location = new System.Drawing.Point(112, 472);
			this.chkLstPopupStopPages.Name = "chkLstPopupStopPages";
			this.chkLstPopupStopPages.Size = new System.Drawing.Size(304, 94);
			this.chkLstPopupStopPages.TabIndex = 35;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLstPopupStopPages, true);
			this.chkLstPopupStopPages.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstPopupStopPages_ItemCheck);
			// 
			// chkLstPopupPages
			// 
			this.chkLstPopupPages.CheckOnClick = true;
			this.chkLstPopupPages.Location = new System.Drawing.Point(112, 312);
			this.chkLstPopupPages.Name = "chkLstPopupPages";
			this.chkLstPopupPages.Size = new System.Drawing.Size(304, 94);
			this.chkLstPopupPages.TabIndex = 16;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLstPopupPages, true);
			this.chkLstPopupPages.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstPopupPages_ItemCheck);
			// 
			// numPopupWidth
			// 
			this.numPopupWidth.Location = new System.Drawing.Point(200, 88);
			this.numPopupWidth.Name = "numPopupWidth";
			this.numPopupWidth.Number = 1;
			this.numPopupWidth.NumberAsFloat = 1F;
			this.numPopupWidth.Size = new System.Drawing.Size(48, 20);
			this.numPopupWidth.TabIndex = 14;
			this.numPopupWidth.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numPopupWidth, true);
			this.numPopupWidth.Leave += new System.EventHandler(this.popupDataChanged);
			// 
			// label80
			// 
			this.label80.Location = new System.Drawing.Point(8, 136);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(104, 20);
			this.label80.TabIndex = 20;
			this.label80.Text = "Background color";
			this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label80, true);
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(8, 88);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(104, 20);
			this.label77.TabIndex = 12;
			this.label77.Text = "Height";
			this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label77, true);
			// 
			// numPopupDelay
			// 
			this.numPopupDelay.Location = new System.Drawing.Point(200, 432);
			this.numPopupDelay.Name = "numPopupDelay";
			this.numPopupDelay.Number = 1;
			this.numPopupDelay.NumberAsFloat = 1F;
			this.numPopupDelay.Size = new System.Drawing.Size(40, 20);
			this.numPopupDelay.TabIndex = 30;
			this.numPopupDelay.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numPopupDelay, true);
			this.numPopupDelay.Leave += new System.EventHandler(this.popupDataChanged);
			// 
			// label87
			// 
			this.label87.Location = new System.Drawing.Point(112, 456);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(304, 16);
			this.label87.TabIndex = 36;
			this.label87.Text = "until the user goes to one of these pages";
			this.label87.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label87, true);
			// 
			// cmdEditPopupHtml
			// 
			this.cmdEditPopupHtml.Location = new System.Drawing.Point(112, 264);
			this.cmdEditPopupHtml.Name = "cmdEditPopupHtml";
			this.cmdEditPopupHtml.Size = new System.Drawing.Size(96, 23);
			this.cmdEditPopupHtml.TabIndex = 15;
			this.cmdEditPopupHtml.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditPopupHtml, true);
			this.cmdEditPopupHtml.Click += new System.EventHandler(this.cmdEditPopupHtml_Click);
			// 
			// colorPopupBackground
			// 
			this.colorPopupBackground.ColorName = "Black";
			this.colorPopupBackground.DockPadding.Right = 23;
			this.colorPopupBackground.IncludeNone = false;
			this.colorPopupBackground.Location = new System.Drawing.Point(112, 136);
			this.colorPopupBackground.Name = "colorPopupBackground";
			this.colorPopupBackground.Size = new System.Drawing.Size(200, 21);
			this.colorPopupBackground.TabIndex = 18;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorPopupBackground, true);
			this.colorPopupBackground.ColorChanged += new ColorChangedEventHandler(this.popupColorChanged);
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(8, 16);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(104, 20);
			this.label73.TabIndex = 5;
			this.label73.Text = "Popup Name";
			this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label73, true);
			// 
			// label86
			// 
			this.label86.Location = new System.Drawing.Point(112, 408);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(48, 20);
			this.label86.TabIndex = 33;
			this.label86.Text = "Show it";
			this.label86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label86, true);
			// 
			// label82
			// 
			this.label82.Location = new System.Drawing.Point(8, 184);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(104, 20);
			this.label82.TabIndex = 24;
			this.label82.Text = "Window Heading";
			this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label82, true);
			// 
			// label76
			// 
			this.label76.Location = new System.Drawing.Point(8, 64);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(104, 20);
			this.label76.TabIndex = 9;
			this.label76.Text = "Position";
			this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label76, true);
			// 
			// chkPopupShowTitle
			// 
			this.chkPopupShowTitle.Location = new System.Drawing.Point(112, 160);
			this.chkPopupShowTitle.Name = "chkPopupShowTitle";
			this.chkPopupShowTitle.Size = new System.Drawing.Size(152, 24);
			this.chkPopupShowTitle.TabIndex = 23;
			this.chkPopupShowTitle.Text = "Show Window Heading";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkPopupShowTitle, true);
			this.chkPopupShowTitle.CheckedChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// fntPopupHeadingFont
			// 
			this.fntPopupHeadingFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntPopupHeadingFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntPopupHeadingFont.Items.AddRange(new object[] {
				"Arial",
				"Arial Black",
				"Arial Narrow",
				"Broadway BT",
				"Century Gothic",
				"Century Schoolbook",
				"Courier New",
				"Garamond",
				"Georgia",
				"Haettenschweiler",
				"Impact",
				"Lucida Sans Unicode",
				"Microsoft Sans Serif",
				"Tahoma",
				"Times New Roman",
				"Trebuchet MS",
				"Verdana",
				"Arial",
				"Arial Black",
				"Arial Narrow",
				"Broadway BT",
				"Century Gothic",
				"Century Schoolbook",
				"Courier New",
				"Garamond",
				"Georgia",
				"Haettenschweiler",
				"Impact",
				"Lucida Sans Unicode",
				"Microsoft Sans Serif",
				"Tahoma",
				"Times New Roman",
				"Trebuchet MS",
				"Verdana"});
			this.fntPopupHeadingFont.Location = new System.Drawing.Point(112, 232);
			this.fntPopupHeadingFont.MaxDropDownItems = 20;
			this.fntPopupHeadingFont.Name = "fntPopupHeadingFont";
			this.fntPopupHeadingFont.Size = new System.Drawing.Size(136, 21);
			this.fntPopupHeadingFont.TabIndex = 27;
			this.fntPopupHeadingFont.SelectedIndexChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(112, 432);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(88, 20);
			this.label85.TabIndex = 31;
			this.label85.Text = "Delay (seconds)";
			this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label85, true);
			// 
			// txtPopupName
			// 
			this.txtPopupName.Location = new System.Drawing.Point(112, 16);
			this.txtPopupName.MaxLength = 250;
			this.txtPopupName.Name = "txtPopupName";
			this.txtPopupName.Size = new System.Drawing.Size(304, 20);
			this.txtPopupName.TabIndex = 3;
			this.txtPopupName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPopupName, true);
			this.txtPopupName.Leave += new System.EventHandler(this.popupDataChanged);
			// 
			// cboPopupType
			// 
			this.cboPopupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPopupType.Location = new System.Drawing.Point(112, 40);
			this.cboPopupType.Name = "cboPopupType";
			this.cboPopupType.Size = new System.Drawing.Size(136, 21);
			this.cboPopupType.TabIndex = 7;
			this.cboPopupType.SelectedIndexChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label75
			// 
			this.label75.Location = new System.Drawing.Point(8, 40);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(104, 20);
			this.label75.TabIndex = 8;
			this.label75.Text = "Type";
			this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label75, true);
			// 
			// cboPopupPosition
			// 
			this.cboPopupPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPopupPosition.Location = new System.Drawing.Point(112, 64);
			this.cboPopupPosition.MaxDropDownItems = 10;
			this.cboPopupPosition.Name = "cboPopupPosition";
			this.cboPopupPosition.Size = new System.Drawing.Size(136, 21);
			this.cboPopupPosition.TabIndex = 10;
			this.cboPopupPosition.SelectedIndexChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(0, 112);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(112, 20);
			this.label81.TabIndex = 21;
			this.label81.Text = "Window Border color";
			this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label81, true);
			// 
			// colorPopupBorder
			// 
			this.colorPopupBorder.ColorName = "Black";
			this.colorPopupBorder.DockPadding.Right = 23;
			this.colorPopupBorder.IncludeNone = false;
			this.colorPopupBorder.Location = new System.Drawing.Point(112, 112);
			this.colorPopupBorder.Name = "colorPopupBorder";
			this.colorPopupBorder.Size = new System.Drawing.Size(200, 21);
			this.colorPopupBorder.TabIndex = 19;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorPopupBorder, true);
			this.colorPopupBorder.ColorChanged += new ColorChangedEventHandler(this.popupColorChanged);
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(8, 232);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(104, 20);
			this.label84.TabIndex = 29;
			this.label84.Text = "Heading Font";
			this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label84, true);
			// 
			// txtPopupTitle
			// 
			this.txtPopupTitle.Location = new System.Drawing.Point(112, 184);
			this.txtPopupTitle.MaxLength = 250;
			this.txtPopupTitle.Name = "txtPopupTitle";
			this.txtPopupTitle.Size = new System.Drawing.Size(304, 20);
			this.txtPopupTitle.TabIndex = 22;
			this.txtPopupTitle.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPopupTitle, true);
			this.txtPopupTitle.Leave += new System.EventHandler(this.popupDataChanged);
			// 
			// cboPopupShowEvery
			// 
			this.cboPopupShowEvery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPopupShowEvery.Location = new System.Drawing.Point(160, 408);
			this.cboPopupShowEvery.Name = "cboPopupShowEvery";
			this.cboPopupShowEvery.Size = new System.Drawing.Size(256, 21);
			this.cboPopupShowEvery.TabIndex = 34;
			this.cboPopupShowEvery.SelectedIndexChanged += new System.EventHandler(this.popupDataChanged);
			// 
			// label83
			// 
			this.label83.Location = new System.Drawing.Point(8, 208);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(104, 20);
			this.label83.TabIndex = 26;
			this.label83.Text = "Heading Text Color";
			this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label83, true);
			// 
			// frmPopUps
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(656, 453);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlPopupDetails,
																		  this.panel22,
																		  this.helpButton1,
																		  this.cmdOk});
			this.DockPadding.Bottom = 35;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPopUps";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pop Ups";
			this.panel22.ResumeLayout(false);
			this.pnlPopupDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies one popup into the detail controls. It is reached through
		/// lstPopups_SelectedIndexChanged whenever the list selection changes.
		/// </summary>
		private void setPopupData(PrinevikDBPopup pu)
		{
			// The method returns early when the same popup is passed again. This keeps a refreshed
			// list, such as after a rename, from overwriting edits still being typed.
			if (pu==null || pu==popup) return;
			// doEvents is off while the controls are filled, so their change handlers do not write
			// half-loaded values back into the popup.
			doEvents = false;
			popup = pu;
			txtPopupName.Text = popup.Name;
			numPopupHeight.Number = popup.Height;
			numPopupWidth.Number = popup.Width;
			txtPopupTitle.Text = popup.Title;
			chkPopupShowTitle.Checked = popup.TitleVisible;
			fntPopupHeadingFont.Text = popup.HeadingFont;
			cboPopupHeadingSize.SelectedItem = PrinevikFontList.findForHtmlString(popup.HeadingTextSize);
			// PopupItemHash holds the most recently created PopupItem for each enum value, which
			// is an item in this dialog's combo box, so these three lookups select the matching
			// entry.
			cboPopupPosition.SelectedItem = PopupItemHash[popup.PopupPosition];
			cboPopupType.SelectedItem = PopupItemHash[popup.PopupType];
			cboPopupShowEvery.SelectedItem = PopupItemHash[popup.ShowOnce];
			colorPopupHeadingText.ColorName = popup.HeadingTextColor;
			colorPopupBorder.ColorName = popup.BorderColor;
			colorPopupBackground.ColorName = popup.BgColor;
			chkPopupSlideOn.Checked = popup.SlideOn;
			// Delay is stored in milliseconds and shown in whole seconds; integer division drops
			// the remainder. For example, 2500 becomes 2.
			numPopupDelay.Number = popup.Delay/1000;

			// The page lists are rebuilt while doEvents is still false, so any ItemCheck raised as
			// rows are added does not change the popup's page lists.
			updatePopupPagesList();
			// Runs after the new popup is stored, so it reads that popup's type and ShowOnce and
			// can rebuild the show-every list before doEvents is restored.
			enablePopupOptions();

			doEvents = true;
		}

		private void enablePopupOptions()
		{
			// Called after a popup is loaded and after each edit in popupDataChanged. With no
			// current popup it changes nothing.
			if (popup == null) return;
			// Stop pages are disabled when the pop-up shows only once ever.
			this.chkLstPopupStopPages.Enabled = !(popup.ShowOnce == EnumShowOnce.Only_once_ever);			
			// lastPopupType is static, so it carries over between dialogs. The controls of a new
			// dialog start out enabled with the full "show every" list, and the enable/disable
			// block is skipped when the first popup's type equals the type remembered from the
			// previous dialog.
			if (popup.PopupType == lastPopupType) return;
			// Recorded before the controls change, so the next call with the same type returns
			// early. For example, switching a Pop_In popup to Site_Exit runs the block once:
			// heading, border, delay and slide options are disabled, the show-every list gets five
			// items, and trigger pages and position are disabled.
			lastPopupType = popup.PopupType;

			// Heading, border, delay and slide options are enabled only for the Pop_In type.
			if (popup.PopupType != EnumPopupType.Pop_In)
			{
				this.fntPopupHeadingFont.Enabled = this.colorPopupBorder.Enabled = this.colorPopupHeadingText.Enabled = this.cboPopupHeadingSize.Enabled = this.numPopupDelay.Enabled = this.chkPopupSlideOn.Enabled = this.chkPopupShowTitle.Enabled = false;
			}
			else
			{
				this.fntPopupHeadingFont.Enabled = this.colorPopupHeadingText.Enabled = this.cboPopupHeadingSize.Enabled = this.colorPopupBorder.Enabled = this.numPopupDelay.Enabled = this.chkPopupSlideOn.Enabled = this.chkPopupShowTitle.Enabled = true;
			}	
	
			// The "show every" items are rebuilt, and each new PopupItem replaces the entry in
			// PopupItemHash for its enum. Selection by PopupItemHash[...] below therefore finds
			// the instance that is now in the combo box. If the entry pointed to an item from the
			// old list, SelectedItem would not take it.
			this.cboPopupShowEvery.Items.Clear();
			if (popup.PopupType == EnumPopupType.Site_Exit)
			{
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_session));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_day));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_week));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_month));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Only_once_ever));
				// Site_Exit offers no Every_time_the_page_loads option, and the trigger pages and position are
				// disabled for it.
				this.chkLstPopupPages.Enabled = cboPopupPosition.Enabled = false;
			}
			else
			{
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Every_time_the_page_loads));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_session));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_day));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_week));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Once_per_month));
				this.cboPopupShowEvery.Items.Add(new PopupItem(EnumShowOnce.Only_once_ever));
				this.chkLstPopupPages.Enabled = cboPopupPosition.Enabled = true;
			}	
			// For a Site_Exit popup whose ShowOnce is Every_time_the_page_loads, that item is not in the list. In
			// that case the item is not selected.
			this.cboPopupShowEvery.SelectedItem = PopupItemHash[popup.ShowOnce];
		}

		/// <summary>
		/// Called from setPopupData. With no current popup both lists are left as they are.
		/// </summary>
		private void updatePopupPagesList()
		{
			if (popup != null)
			{
				this.chkLstPopupPages.SuspendLayout();
				this.chkLstPopupStopPages.SuspendLayout();
				this.chkLstPopupPages.Items.Clear();
				this.chkLstPopupStopPages.Items.Clear();
				CheckState st;
				// Both lists hold every page of the site, in ws.WebPages order. The ItemCheck
				// handlers depend on this, because they map e.Index back to the page stored in
				// that row.
				foreach(PrinevikDBWebPage wb in ws.WebPages)
				{
					st = CheckState.Unchecked;
					// A row starts checked when the page is already in the popup's WebPages. The
					// same page is checked in the stop list when it is in StopPages, so one page
					// can be checked in both lists.
					if (popup.WebPages.Contains(wb)) st = CheckState.Checked;
					this.chkLstPopupPages.Items.Add(wb,st);
					st = CheckState.Unchecked;
					if (popup.StopPages.Contains(wb)) st = CheckState.Checked;
					this.chkLstPopupStopPages.Items.Add(wb,st);
				}
				this.chkLstPopupPages.ResumeLayout(false);
				this.chkLstPopupStopPages.ResumeLayout(false);
			}
		}

		/// <summary>
		/// Shared handler for the Leave, SelectedIndexChanged and CheckedChanged events of the
		/// detail controls. Each call copies every field from the controls into popup, not only the
		/// field that changed, so any control that raises it commits the whole panel.
		/// </summary>
		private void popupDataChanged(object sender, System.EventArgs e)
		{
			if (doEvents && popup!=null)
			{
				// The old name and type are captured so the list is rebuilt only when a displayed
				// column changed.
				string oldName = popup.Name;
				popup.Name = txtPopupName.Text;
				popup.Height = numPopupHeight.Number;
				popup.Width = numPopupWidth.Number;
				// Popup.Delay is stored in milliseconds and shown in seconds. The cap of 2147483
				// seconds keeps the multiplication by 1000 within Int32: 2147483 * 1000 =
				// 2147483000, just under 2147483647. Without the cap the product could wrap to a
				// negative value.
				if (numPopupDelay.Number>2147483)
					numPopupDelay.Number = 2147483;
				// Seconds become milliseconds here: a delay of 5 gives 5000.
				popup.Delay = numPopupDelay.Number*1000;
				// Events are switched off while the clamp to zero writes back into numPopupDelay,
				// so that this handler is not entered again.
				doEvents = false;
				// A negative entry is set to zero in both places. For example, -3 gives -3000, and
				// then 0 in the popup and in the box.
				if (popup.Delay<0)
					numPopupDelay.Number = popup.Delay = 0;
				doEvents = true;
				popup.Title = txtPopupTitle.Text;
				popup.TitleVisible = chkPopupShowTitle.Checked;
				popup.HeadingFont = fntPopupHeadingFont.Text;
				popup.SlideOn = chkPopupSlideOn.Checked;
				// An empty selection falls back to a fixed default. In the order below these are
				// an empty heading size, Top_Left, Every_time_the_page_loads and Pop_In.
				if (this.cboPopupHeadingSize.SelectedItem != null)
					popup.HeadingTextSize = ((PrinevikFontList.PrinevikFontDesc)cboPopupHeadingSize.SelectedItem).HtmlString;
				else popup.HeadingTextSize = "";
				if (this.cboPopupPosition.SelectedItem != null)
					popup.PopupPosition = (EnumPopupPosition)((PopupItem)cboPopupPosition.SelectedItem).tag;
				else popup.PopupPosition = EnumPopupPosition.Top_Left;
				if (this.cboPopupShowEvery.SelectedItem != null)
					popup.ShowOnce = (EnumShowOnce)((PopupItem)cboPopupShowEvery.SelectedItem).tag;
				else popup.ShowOnce = EnumShowOnce.Every_time_the_page_loads;
				// The type is captured before the combo box value is written, so a type change can
				// be detected below.
				EnumPopupType prevType = popup.PopupType;
				if (this.cboPopupType.SelectedItem != null)
					popup.PopupType = (EnumPopupType)((PopupItem)cboPopupType.SelectedItem).tag;
				else popup.PopupType = EnumPopupType.Pop_In;
				// Runs after the new type and ShowOnce are stored, so the enabled controls and the
				// show-every list follow the edited values.
				enablePopupOptions();
				// updatePopupList reselects this popup. setPopupData then ignores the reselection,
				// because the popup is unchanged.
				if (prevType!=popup.PopupType || oldName!=popup.Name) updatePopupList(popup);
			}
		}

		/// <summary>
		/// Opens the HTML editor on the popup's Html, sized to the popup's height and width and
		/// shown on its background color. The returned text replaces popup.Html. Nothing happens
		/// while doEvents is off or no popup is selected.
		/// </summary>
		private void cmdEditPopupHtml_Click(object sender, System.EventArgs e)
		{
			if (doEvents && popup!=null)
			{
				popup.Html = frmPinEdit.editText(this, uc_Website1, popup.Html, 
					"Html For The Popup", 
					null, // ScrollText
					popup.BgColor, // BgColor 
					"verdana", //FontFace 
					"black", //FontColor 
					"10pt", // FontSize 
					5, // Padding
					popup.Height, 
					popup.Width,
					"",
					PINEDIT_INCLUDE_MENU.LINKS,
					false);
				// Focus returns to this dialog after the editor closes.
				Focus();
			}
		}

		private void chkLstPopupPages_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (doEvents && popup!=null)
			{
				try
				{
					// The row index maps to a page because the rows were added in ws.WebPages
					// order. Any exception from the lookup or the list change is caught and
					// ignored.
					PrinevikDBWebPage wb = (PrinevikDBWebPage)chkLstPopupPages.Items[e.Index];
					// ItemCheck fires before the check state changes, so e.NewValue, not the
					// list's checked items, gives the new state.
					if (e.NewValue == CheckState.Checked)
						popup.WebPages.Add(wb);
					else popup.WebPages.Remove(wb);						
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same as chkLstPopupPages_ItemCheck, but updates StopPages. enablePopupOptions disables
		/// this list when the popup shows only once ever, so it then takes no clicks.
		/// </summary>
		private void chkLstPopupStopPages_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (doEvents && popup!=null)
			{
				try
				{
					PrinevikDBWebPage wb = (PrinevikDBWebPage)chkLstPopupStopPages.Items[e.Index];
					if (e.NewValue == CheckState.Checked)
						popup.StopPages.Add(wb);
					else popup.StopPages.Remove(wb);						
				}
				catch (Exception)
				{
				}
			}		
		}

		/// <summary>
		/// When any of the three pickers raises ColorChanged, all three colors are copied into the
		/// popup, so the handler does not need to know which picker changed.
		/// </summary>
		private void popupColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			if (doEvents && popup!=null)
			{
				popup.BorderColor = colorPopupBorder.ColorName;
				popup.BgColor = colorPopupBackground.ColorName;
				popup.HeadingTextColor = colorPopupHeadingText.ColorName;
			}
		}

		/// <summary>
		/// Also called with null arguments from setWebSite. When no row is selected, setPopupData
		/// returns early and the controls keep their last values, but the whole details panel is
		/// disabled.
		/// </summary>
		private void lstPopups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PrinevikDBPopup pu = getSelectedPopup();
			setPopupData(pu);
			pnlPopupDetails.Enabled = pu!=null;
			// Deleting and previewing need a selected popup.
			cmdDeletePopup.Enabled  = cmdPopupPreview.Enabled = pu!=null;
		}

		private void cmdAddPopup_Click(object sender, System.EventArgs e)
		{
			if (ws == null) return;
			string newName = "";
			string msg = "Please enter a name for the new popup";
			// The loop asks again until the name is neither blank nor already used by another
			// popup. An exact, case-sensitive match counts as used. A null result from the input
			// box cancels the add.
			while (msg.Length > 0)
			{
				newName = Prinevik.XSPHtmlEdit.PrinevikInputBox.Show(this, msg, "New Popup","");
				if (newName == null) return;
				msg = "";
				if (newName.Length == 0) msg = "The name cannot be blank";
				else
					foreach (PrinevikDBPopup pu in ws.Popups)
						if (pu.Name == newName)
						{
							msg = "That name is already being used";
							break;
						}
			}
			// assignKeyTable gives the popup its KeyTable, which the Pop_In preview file name and
			// the reset cookie names use. setDefaults then fills its other fields from the site
			// before the chosen name is set.
			PrinevikDBPopup ppop = new PrinevikDBPopup();
			ppop.assignKeyTable();
			ppop.setDefaults(ws);
			ppop.Name = newName;
			ws.addPopup(ppop);
			// Rebuilding the list with the new popup selected raises SelectedIndexChanged, which
			// loads the new popup into the details panel.
			updatePopupList(ppop);
		}

		/// <summary>
		/// Public so the list can be refreshed from outside. Rows are rebuilt after ws.sortPopups,
		/// one per popup. The row whose popup is the same object as selectedPopup is selected.
		/// </summary>
		public void updatePopupList(PrinevikDBPopup selectedPopup)
		{
			// The list is cleared before the ws check, so a null site leaves an empty list.
			lstPopups.Items.Clear();
			if (ws == null) return;
			ws.sortPopups();
			lstPopups.SuspendLayout();
			ListViewItem item;
			foreach (PrinevikDBPopup pu in ws.Popups)
			{
				item = pu.getListViewItem(PrinevikDBPopup.LISTVIEWTYPE_NAME_TYPE);
				lstPopups.Items.Add(item);
				// Setting Selected raises SelectedIndexChanged, which loads that popup through
				// setPopupData.
				if (pu == selectedPopup) item.Selected = true;
			}
			lstPopups.ResumeLayout(false);
			// With a null argument the details panel is disabled here directly.
			if (selectedPopup == null) pnlPopupDetails.Enabled = false;
		}

		private void cmdDeletePopup_Click(object sender, System.EventArgs e)
		{
			PrinevikDBPopup pu = getSelectedPopup();
			if (pu!=null)
			{
				// The popup leaves ws.Popups before the list is rebuilt, so the row-to-index
				// mapping in getSelectedPopup stays aligned.
				ws.removePopup(pu);
				// The removed popup is kept in DeletedPopups.
				ws.DeletedPopups.Add(pu);
				// After a delete nothing is selected, and the details panel is disabled.
				updatePopupList(null);
			}
		}

		private PrinevikDBPopup getSelectedPopup()
		{
			if (lstPopups.SelectedItems.Count == 0) return null;
			
			try
			{
				// The list row index is used as the index into ws.Popups. This relies on
				// updatePopupList adding one row per popup, in the order left by sortPopups. Any
				// filtering or reordering of the rows would select the wrong popup. An
				// out-of-range index is returned as no selection.
				return (PrinevikDBPopup)ws.Popups[lstPopups.SelectedIndices[0]];
			}
			catch (Exception) { return null; }
		}

		/// <summary>
		/// Writes preview files and shows them. Window-style popups and Pop_In popups take
		/// different paths.
		/// </summary>
		private void cmdPopupPreview_Click(object sender, System.EventArgs e)
		{
			PrinevikDBPopup pu = getSelectedPopup(); 
			if (pu == null) return;
			// Pop_Under, Pop_Over and Site_Exit are all previewed the same way, as a separate
			// browser window opened by script. The popup's own page is named PopUp_ plus its name
			// and the site's extension, passed through getValidFileName with the first character
			// of FileNameSpaceCharacter.
			if (pu.PopupType == EnumPopupType.Pop_Under 
				|| pu.PopupType == EnumPopupType.Pop_Over
				|| pu.PopupType == EnumPopupType.Site_Exit)
			{
				// popup
				string popUpFileName = PrinevikDBWebPage.getValidFileName("PopUp_" + pu.Name + "." + pu.WebSite.FileNameExtension, pu.WebSite.FileNameSpaceCharacter[0]);
				StringBuilder sbJS = new StringBuilder();
				sbJS.Append("<html><head><script language=\"JavaScript\" type=\"text/javascript\">");
				sbJS.Append(Environment.NewLine);
				sbJS.Append("<!--");
				sbJS.Append(Environment.NewLine);
				sbJS.Append("function openPopups(){");
				sbJS.Append(Environment.NewLine);
				sbJS.Append("popurl=\"");
				sbJS.Append(popUpFileName);
				sbJS.Append("\";");
				sbJS.Append(Environment.NewLine);

				// write window left
				int w = pu.Width;
				int h = pu.Height;
				// Horizontal placement: centre positions halve the free width, right positions
				// subtract the full width, and left positions use 0.
				if (pu.PopupPosition==EnumPopupPosition.Top_Center || pu.PopupPosition==EnumPopupPosition.Center|| pu.PopupPosition==EnumPopupPosition.Bottom_Center)
				{
					sbJS.Append("winl = (screen.availWidth - ");
					// The centre and right offsets add 10 pixels to the width and 30 to the
					// height, as a margin for the window frame. For example, with width 300 and
					// Center, winl = (screen.availWidth - 310) / 2.
					sbJS.Append(w+10);
					sbJS.Append(") / 2;");
					sbJS.Append(Environment.NewLine);
				}
				else if (pu.PopupPosition==EnumPopupPosition.Top_Right || pu.PopupPosition==EnumPopupPosition.Center_Right|| pu.PopupPosition==EnumPopupPosition.Bottom_Right)
				{
					sbJS.Append("winl = (screen.availWidth - ");
					sbJS.Append(w+10);
					sbJS.Append(");");
					sbJS.Append(Environment.NewLine);
				}
				else
				{
					sbJS.Append("winl = 0;");
					sbJS.Append(Environment.NewLine);
				}

				// write window top
				if (pu.PopupPosition==EnumPopupPosition.Center_Left || pu.PopupPosition==EnumPopupPosition.Center || pu.PopupPosition==EnumPopupPosition.Center_Right)
				{
					// Vertical placement follows the same pattern with the height plus 30. For
					// example, height 200 at Bottom_Left gives wint = (screen.availHeight - 230).
					sbJS.Append("wint = (screen.availHeight - ");
					sbJS.Append(h+30);
					sbJS.Append(") / 2;");
					sbJS.Append(Environment.NewLine);
				}
				else if (pu.PopupPosition==EnumPopupPosition.Bottom_Left || pu.PopupPosition==EnumPopupPosition.Bottom_Center || pu.PopupPosition==EnumPopupPosition.Bottom_Right)
				{
					sbJS.Append("wint = (screen.availHeight - ");
					sbJS.Append(h+30);
					sbJS.Append(");");
					sbJS.Append(Environment.NewLine);
				}
				else
				{
					sbJS.Append("wint = 0;");
					sbJS.Append(Environment.NewLine);
				}
				// The window name is PopUp plus the popup's valid file name, so previewing the
				// same popup again targets the same named window.
				sbJS.Append("winpops=window.open(popurl,\"PopUp");
				sbJS.Append(PrinevikDBWebPage.getValidFileName(pu.Name, pu.WebSite.FileNameSpaceCharacter[0]));
				sbJS.Append("\",\"width=");
				sbJS.Append(w);
				sbJS.Append(",height=");
				sbJS.Append(h);
				sbJS.Append(",top=\"+wint+\",left=\"+winl+\",scrollbars=yes\")");
				sbJS.Append(Environment.NewLine);
				// The script focuses the new window only when the browser's appVersion parses to 4
				// or higher.
				sbJS.Append("if (parseInt(navigator.appVersion) >= 4) { winpops.window.focus(); }");
				sbJS.Append(Environment.NewLine);
				sbJS.Append("}</script></head>");
				sbJS.Append(Environment.NewLine);
				sbJS.Append("<body onLoad=\"javascript:openPopups();\"></body></html>");
				sbJS.Append(Environment.NewLine);

				// write the popup html file
				PrinevikPopupScriptGenerator.writePopupHtmlFile(pu, PrinevikData.the.PreviewFolder + popUpFileName, true);

				// write the script file
				string filename = PrinevikData.the.PreviewFolder + "_popupPreview.html";
				// The launcher page is always _popupPreview.html in PreviewFolder and is
				// overwritten on each preview. It is written after the popup page that it opens.
				using (StreamWriter f = new StreamWriter(filename, false, Encoding.UTF8))
				{
					f.WriteLine(sbJS.ToString());
				}

				// preview the script
				webPopupPreview.FilePath = filename;
				// The launcher page's onLoad handler calls openPopups, so loading it into
				// webPopupPreview, which the designer sets invisible, is what opens the popup
				// window.
				webPopupPreview.refreshPage();
			}
			else if (pu.PopupType == EnumPopupType.Pop_In)
			{
				// popin
				string popInFileName = "PopIn_" + pu.KeyTable + ".js";
				// The Pop_In script file is named from KeyTable rather than from the name, so
				// renaming the popup does not change the file.
				PrinevikPopupScriptGenerator.writePopInScriptFile(pu, PrinevikData.the.PreviewFolder + popInFileName, true);

				// preview the script
				StringBuilder f = new StringBuilder();
				f.Append("<html><body>");
				f.Append("<script language=\"JavaScript\" type=\"text/javascript\" src=\"");
				f.Append(popInFileName);
				f.Append("\"></script>");
				f.Append("</body></html>");

				string filename = PrinevikData.the.PreviewFolder + "_popinPreview.html";
				using (StreamWriter sf = new StreamWriter(filename, false, Encoding.UTF8))
				{
					sf.WriteLine(f.ToString());
				}
				PrinevikData.the.OpenWebPage("file:///" + filename);
			}
		}

		/// <summary>
		/// Writes a page whose script overwrites the popin cookie of each popup with an expiry one
		/// year in the past, which makes the browser drop the cookie, and then shows an alert. For
		/// a popup with KeyTable K the cookie is popinK.
		/// </summary>
		private void resetCookies()
		{
			string s = 
				"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" >" + Environment.NewLine +
				"<html>" + Environment.NewLine +
				"<head>" + Environment.NewLine +
				"<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">" + Environment.NewLine +
				"<script language=\"JavaScript\" type=\"text/javascript\">" + Environment.NewLine +
				"<!--" + Environment.NewLine +
				"function openPopups(){" + Environment.NewLine +
				"var d = new Date();" + Environment.NewLine +
				"d.setFullYear(d.getFullYear() - 1);" + Environment.NewLine;

			// One cookie line is written per popup in ws.Popups. A site with no popups still gets
			// a page that only shows the alert.
			foreach (PrinevikDBPopup pu in ws.Popups)
				s += "document.cookie = \"popin" + pu.KeyTable + "=\"+d.toGMTString()+\"; expires=\"+d.toGMTString()+\";\";" + Environment.NewLine;

			s +=
				"alert(\"Pop-Ups Reset\");" + Environment.NewLine +
				"}" + Environment.NewLine +
				"//-->" + Environment.NewLine +
				"</script>" + Environment.NewLine +
				"</head>" + Environment.NewLine +
				"<body onLoad=\"javascript:openPopups();\">" + Environment.NewLine +
				"</body>" + Environment.NewLine +
				"</html>";

			// The reset page is written into the site's OutputDir rather than PreviewFolder.
			string filePath = ws.OutputDir + "resetPopups.html";
			using (StreamWriter f = new StreamWriter(filePath,false,Encoding.UTF8))
			{
				f.WriteLine(s);
			}
			// Opening the page runs its onLoad handler, which clears the cookies and shows the
			// alert.
			PrinevikData.the.OpenWebPage("file:///" + filePath);
		}

		private void cmdReset_Click(object sender, System.EventArgs e)
		{
			resetCookies();
		}
	}
}
