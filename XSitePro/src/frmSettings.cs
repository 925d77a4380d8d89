/*
 * Lets the user edit SEO setting rows. On construction it reads every PrinevikDBSEOSetting row and
 * builds one bordered panel per row, each holding a name label, a NumberBox for the value and a
 * Critical checkbox. The number box and checkbox are stored in two hashtables keyed by the row's
 * EnumSettingType. OK re-reads all rows, copies each matching control's value and checked state
 * back, saves every row and closes. Use Defaults changes only the controls, so the defaults reach
 * storage only if OK follows, and Cancel closes without saving.
 */
using System;

using System.Collections;

using System.Drawing;

using System.Windows.Forms;



using Prinevik.XSPHtmlEdit;



using Skybound.VisualStyles;



using Prinevik.XSPData;

using Prinevik.XSPData.Entity;



using Prinevik.XSPUtil;



using Prinevik.XSitePro.Sylavel;



using System.Web;







namespace Prinevik.XSitePro
{

	internal sealed class frmSettings : System.Windows.Forms.Form
	{	// Class

		#region Class Controls

		/// <summary>
		/// Heading of the Main form.
		/// </summary>
		private System.Windows.Forms.Label lblHeading;

		/// <summary>
		/// Panel to hold the seoName controls.
		/// </summary>
		private System.Windows.Forms.Panel pnlSEOSettingsCollection;

		#endregion


		#region SEOSetting X

		/// <summary>
		/// Spacer between SEO settings.
		/// </summary>
		private System.Windows.Forms.Panel pnlSpacerX;

		/// <summary>
		/// Panels to hold a single SEO setting.
		/// </summary>
		private System.Windows.Forms.Panel pnlSEOOuterX;
		/// <summary>
		/// The X controls are a layout template built by the designer; createControls clears them
		/// from the collection panel before adding the real rows.
		/// </summary>
		private System.Windows.Forms.Panel pnlSEOInnerX;


		private System.Windows.Forms.CheckBox chkSEOCriticalX;

		private System.Windows.Forms.Label lblSEOValueX;

		private NumberBox numSEOValueX;

		private System.Windows.Forms.Label lblSEONameX;

		#endregion


		#region pnlControlButtons


		/// <summary>
		/// Holds the control buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlControlButtons;


		/// <summary>
		/// Buttons
		/// </summary>
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdReset;


		#endregion


		private VisualStyleProvider visualStyleProvider1;

		private HelpButton helpButton1;
		private System.ComponentModel.IContainer components;

		#region Class Initialisation

		/// <summary>
		/// Class initialisation.
		/// </summary>
		public frmSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			// This must follow InitializeComponent, because it uses pnlSEOSettingsCollection and
			// visualStyleProvider1, which are created there.
			createControls();

		}







		#endregion


		#region Class Methods


		/// <summary>
		/// Maps each EnumSettingType to its NumberBox. It is filled by createControls and read by
		/// the OK and Use Defaults handlers, which skip any setting that has no entry.
		/// </summary>
		System.Collections.Hashtable numberBoxes = new System.Collections.Hashtable();

		/// <summary>
		/// Maps each EnumSettingType to its Critical checkbox, filled and read the same way as
		/// numberBoxes.
		/// </summary>
		System.Collections.Hashtable checkBoxes = new System.Collections.Hashtable();
		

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


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettings));
			this.lblHeading = new System.Windows.Forms.Label();
			this.pnlSEOSettingsCollection = new System.Windows.Forms.Panel();
			this.pnlSpacerX = new System.Windows.Forms.Panel();
			this.pnlSEOOuterX = new System.Windows.Forms.Panel();
			this.pnlSEOInnerX = new System.Windows.Forms.Panel();
			this.numSEOValueX = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.chkSEOCriticalX = new System.Windows.Forms.CheckBox();
			this.lblSEOValueX = new System.Windows.Forms.Label();
			this.lblSEONameX = new System.Windows.Forms.Label();
			this.pnlControlButtons = new System.Windows.Forms.Panel();
			this.cmdReset = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.pnlSEOSettingsCollection.SuspendLayout();
			this.pnlSEOOuterX.SuspendLayout();
			this.pnlSEOInnerX.SuspendLayout();
			this.pnlControlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeading.Location = new System.Drawing.Point(5, 5);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(486, 23);
			this.lblHeading.TabIndex = 1;
			this.lblHeading.Text = "SEO Settings";
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHeading, true);
			// 
			// pnlSEOSettingsCollection
			// 
			this.pnlSEOSettingsCollection.AutoScroll = true;
			this.pnlSEOSettingsCollection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSEOSettingsCollection.Controls.Add(this.pnlSpacerX);
			this.pnlSEOSettingsCollection.Controls.Add(this.pnlSEOOuterX);
			this.pnlSEOSettingsCollection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSEOSettingsCollection.Location = new System.Drawing.Point(5, 28);
			this.pnlSEOSettingsCollection.Name = "pnlSEOSettingsCollection";
			this.pnlSEOSettingsCollection.Size = new System.Drawing.Size(486, 297);
			this.pnlSEOSettingsCollection.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEOSettingsCollection, true);
			// 
			// pnlSpacerX
			// 
			this.pnlSpacerX.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSpacerX.Location = new System.Drawing.Point(0, 48);
			this.pnlSpacerX.Name = "pnlSpacerX";
			this.pnlSpacerX.Size = new System.Drawing.Size(482, 8);
			this.pnlSpacerX.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSpacerX, true);
			// 
			// pnlSEOOuterX
			// 
			this.pnlSEOOuterX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSEOOuterX.Controls.Add(this.pnlSEOInnerX);
			this.pnlSEOOuterX.Controls.Add(this.lblSEONameX);
			this.pnlSEOOuterX.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSEOOuterX.DockPadding.Bottom = 5;
			this.pnlSEOOuterX.DockPadding.Left = 5;
			this.pnlSEOOuterX.DockPadding.Right = 5;
			this.pnlSEOOuterX.Location = new System.Drawing.Point(0, 0);
			this.pnlSEOOuterX.Name = "pnlSEOOuterX";
			this.pnlSEOOuterX.Size = new System.Drawing.Size(482, 48);
			this.pnlSEOOuterX.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEOOuterX, true);
			// 
			// pnlSEOInnerX
			// 
			this.pnlSEOInnerX.Controls.Add(this.numSEOValueX);
			this.pnlSEOInnerX.Controls.Add(this.chkSEOCriticalX);
			this.pnlSEOInnerX.Controls.Add(this.lblSEOValueX);
			this.pnlSEOInnerX.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSEOInnerX.Location = new System.Drawing.Point(5, 23);
			this.pnlSEOInnerX.Name = "pnlSEOInnerX";
			this.pnlSEOInnerX.Size = new System.Drawing.Size(470, 24);
			this.pnlSEOInnerX.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEOInnerX, true);
			// 
			// numSEOValueX
			// 
			this.numSEOValueX.Dock = System.Windows.Forms.DockStyle.Left;
			this.numSEOValueX.Location = new System.Drawing.Point(64, 0);
			this.numSEOValueX.Name = "numSEOValueX";
			this.numSEOValueX.Number = -1;
			this.numSEOValueX.NumberAsFloat = -1F;
			this.numSEOValueX.Size = new System.Drawing.Size(48, 24);
			this.numSEOValueX.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numSEOValueX, true);
			// 
			// chkSEOCriticalX
			// 
			this.chkSEOCriticalX.Location = new System.Drawing.Point(120, 0);
			this.chkSEOCriticalX.Name = "chkSEOCriticalX";
			this.chkSEOCriticalX.Size = new System.Drawing.Size(72, 24);
			this.chkSEOCriticalX.TabIndex = 4;
			this.chkSEOCriticalX.Text = "Critical";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSEOCriticalX, true);
			// 
			// lblSEOValueX
			// 
			this.lblSEOValueX.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSEOValueX.Location = new System.Drawing.Point(0, 0);
			this.lblSEOValueX.Name = "lblSEOValueX";
			this.lblSEOValueX.Size = new System.Drawing.Size(64, 24);
			this.lblSEOValueX.TabIndex = 3;
			this.lblSEOValueX.Text = "Value (%):";
			this.lblSEOValueX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSEOValueX, true);
			// 
			// lblSEONameX
			// 
			this.lblSEONameX.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSEONameX.Location = new System.Drawing.Point(5, 0);
			this.lblSEONameX.Name = "lblSEONameX";
			this.lblSEONameX.Size = new System.Drawing.Size(470, 23);
			this.lblSEONameX.TabIndex = 0;
			this.lblSEONameX.Text = "Number of times the Keyword appears in Page Keywords";
			this.lblSEONameX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSEONameX, true);
			// 
			// pnlControlButtons
			// 
			this.pnlControlButtons.Controls.Add(this.helpButton1);
			this.pnlControlButtons.Controls.Add(this.cmdReset);
			this.pnlControlButtons.Controls.Add(this.cmdCancel);
			this.pnlControlButtons.Controls.Add(this.cmdSave);
			this.pnlControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControlButtons.DockPadding.Right = 20;
			this.pnlControlButtons.DockPadding.Top = 10;
			this.pnlControlButtons.Location = new System.Drawing.Point(5, 325);
			this.pnlControlButtons.Name = "pnlControlButtons";
			this.pnlControlButtons.Size = new System.Drawing.Size(486, 35);
			this.pnlControlButtons.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlControlButtons, true);
			// 
			// cmdReset
			// 
			this.cmdReset.Image = ((System.Drawing.Image)(resources.GetObject("cmdReset.Image")));
			this.cmdReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdReset.Location = new System.Drawing.Point(168, 8);
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.Size = new System.Drawing.Size(120, 25);
			this.cmdReset.TabIndex = 3;
			this.cmdReset.Text = "    Use Defaults";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReset, true);
			this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(296, 8);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 25);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "    Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(392, 8);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(88, 25);
			this.cmdSave.TabIndex = 0;
			this.cmdSave.Text = "    OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSave, true);
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// helpButton1
			// 
			this.helpButton1.Image = ((System.Drawing.Image)(resources.GetObject("helpButton1.Image")));
			this.helpButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.helpButton1.Location = new System.Drawing.Point(8, 8);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(88, 25);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "SEOSettings";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(496, 365);
			this.Controls.Add(this.pnlSEOSettingsCollection);
			this.Controls.Add(this.pnlControlButtons);
			this.Controls.Add(this.lblHeading);
			this.DockPadding.All = 5;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSettings";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.frmSettings_Load);
			this.pnlSEOSettingsCollection.ResumeLayout(false);
			this.pnlSEOOuterX.ResumeLayout(false);
			this.pnlSEOInnerX.ResumeLayout(false);
			this.pnlControlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}





		/// <summary>
		/// Create the controls for the SEO settings.
		/// </summary>
		private void createControls()
		{
			pnlSEOSettingsCollection.SuspendLayout();


			//~~~~~~~~~~~~~~~~~~~~~~

			pnlSEOSettingsCollection.Controls.Clear();

			// Clearing the maps along with the panel means a rebuild leaves no entries pointing at
			// removed controls.
			numberBoxes.Clear();
			checkBoxes.Clear();
			
			int h = 0;
			System.Collections.ArrayList al = PrinevikDBSEOSetting.All();
			// Every panel is docked Top and WinForms docks in reverse z-order, so the last control
			// added sits highest. Reversing the list puts the first row from All() at the top.
			al.Reverse();
			

			foreach(PrinevikDBSEOSetting row in al)
			{	// Load table

				// Get data
				EnumSettingType e = (EnumSettingType) row.KeyTable;

				#region Coords & new def controls

				System.Windows.Forms.Panel pnlSEOOuter = new Panel();

				System.Windows.Forms.Label lblSEOName = new Label();
				NumberBox numSEOValue = new NumberBox();

				System.Windows.Forms.Label lblSEOValue = new Label();
				System.Windows.Forms.Panel pnlSEOInner = new Panel();

				System.Windows.Forms.Panel pnlSpacer = new Panel();
				
				CheckBox chkSEOCritical = new CheckBox();
				#endregion



				pnlSEOOuter.SuspendLayout();

				pnlSEOInner.SuspendLayout();



				// Set controls 
				lblSEOName.Dock = System.Windows.Forms.DockStyle.Top;
				lblSEOName.Location = new System.Drawing.Point(5, 0);
				lblSEOName.Name = "lblSEOName_" + e.ToString();
				lblSEOName.Size = new System.Drawing.Size(474, 23);
				lblSEOName.TabIndex = 0;
				lblSEOName.Text = PrinevikDBSEOSetting.getNameOf(e); ;
				lblSEOName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				visualStyleProvider1.SetVisualStyleSupport(lblSEOName, true);
				
				lblSEOValue.Dock = System.Windows.Forms.DockStyle.Left;
				lblSEOValue.Name = "lblSEOValue_" + e.ToString();
				lblSEOValue.Size = new System.Drawing.Size(64, 24);
				lblSEOValue.TabIndex = 3;
				lblSEOValue.Text = "Value:";
				lblSEOValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				visualStyleProvider1.SetVisualStyleSupport(lblSEOValue, true);

				// Only the two density settings are percentages, so only they get the "(%)" label.
				if (e == EnumSettingType.BODY_KEYWORD_DENSITY 
					|| e == EnumSettingType.TOP_THIRD_KEYWORD_DENSITY)
					lblSEOValue.Text = "Value (%):";


				
				numSEOValue.Dock = System.Windows.Forms.DockStyle.Left;
				numSEOValue.Location = new System.Drawing.Point(64, 0);
				numSEOValue.Name = "numSEOValue_" + e.ToString();
				numSEOValue.NumberAsFloat = row.Value;
				
				numSEOValue.Size = new System.Drawing.Size(48, 20);
				numSEOValue.TabIndex = 2;

				// A second row with the same key would overwrite this entry, so OK would read only
				// the later control.
				numberBoxes[e] = numSEOValue;
				visualStyleProvider1.SetVisualStyleSupport(numSEOValue, true);

				
				
				// The label is added last, so it docks leftmost with the number box to its right.
				// The undocked checkbox sits at x=124, just past 64+48=112.
				pnlSEOInner.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 chkSEOCritical,
																					 numSEOValue,
																					 lblSEOValue
																				 });
				pnlSEOInner.Dock = System.Windows.Forms.DockStyle.Top;
				pnlSEOInner.Location = new System.Drawing.Point(5, 23);
				pnlSEOInner.Name = "pnlSEOInner_" + e.ToString();
				pnlSEOInner.Size = new System.Drawing.Size(474, 24);
				pnlSEOInner.TabIndex = 5;
				visualStyleProvider1.SetVisualStyleSupport(pnlSEOInner, true);

				
				chkSEOCritical.Location = new System.Drawing.Point(124, 0);
				chkSEOCritical.Name = "chkSEOCritical_" + e.ToString();
				chkSEOCritical.Size = new System.Drawing.Size(72, 24);
				chkSEOCritical.TabIndex = 4;
				chkSEOCritical.Text = "Critical";
				chkSEOCritical.Checked = row.Critical;

				checkBoxes[e] = chkSEOCritical;
				visualStyleProvider1.SetVisualStyleSupport(chkSEOCritical, true);

			
				pnlSEOOuter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				pnlSEOOuter.Controls.AddRange(new System.Windows.Forms.Control[] 
                                            {
												pnlSEOInner,
												lblSEOName
											});
				pnlSEOOuter.Dock = System.Windows.Forms.DockStyle.Top;
				pnlSEOOuter.DockPadding.Bottom = 5;
				pnlSEOOuter.DockPadding.Left = 5;
				pnlSEOOuter.DockPadding.Right = 5;
				pnlSEOOuter.Name = "pnlSEOOuter_" + e.ToString();
				pnlSEOOuter.Size = new System.Drawing.Size(486, 48);
				
				visualStyleProvider1.SetVisualStyleSupport(pnlSEOOuter, true);
								
				pnlSpacer.Dock = System.Windows.Forms.DockStyle.Top;
				pnlSpacer.Location = new System.Drawing.Point(0, 72);
				pnlSpacer.Name = "pnlSpacer_" + e.ToString();
				pnlSpacer.Size = new System.Drawing.Size(486, 8);
				pnlSpacer.TabIndex = 1;
				visualStyleProvider1.SetVisualStyleSupport(pnlSpacer, true);

				
				pnlSEOOuter.ResumeLayout(false);
				pnlSEOInner.ResumeLayout(false);


				// The spacer is added before its panel, so the panel docks above its own spacer.
				pnlSEOSettingsCollection.Controls.Add(pnlSpacer);				
				pnlSEOSettingsCollection.Controls.Add(pnlSEOOuter);


				
				// Each row adds 56 (an 8-high spacer plus a 48-high panel); five rows give h =
				// 280.
				h += pnlSpacer.Height + pnlSEOOuter.Height;
			
			} //  Next table row




			pnlSEOSettingsCollection.Height = h;

			this.pnlSEOSettingsCollection.ResumeLayout(true);



			//~~~~~~~~~~~~~~~~~~~~~~~

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.RightDown);


			//~~~~~~~~~~~~~~~~~~~~~~~

			pnlSEOSettingsCollection.ScrollControlIntoView(
				pnlSEOSettingsCollection.Controls[pnlSEOSettingsCollection.Controls.Count - 1]
				);

			//~~~~~~~~~~~~~~~~~~~~~~~
	
		}





		#endregion


		#region Class Events

		#region Control Events

		#region Command Buttons

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// The button also carries DialogResult.Cancel and is the form's CancelButton, so
			// Escape has the same effect; nothing is written.
			this.Close();

		} // Event routine





		/// <summary>
		/// Save & apply command button clicked.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e)
		{
			// Rows are re-read from storage and matched to controls by key, so list order does not
			// affect which control is read.
			System.Collections.ArrayList al = PrinevikDBSEOSetting.All();
			al.Reverse();
			

			foreach(PrinevikDBSEOSetting row in al)
			{	// Load table

				// Get data
				EnumSettingType e2 = (EnumSettingType) row.KeyTable;

				
				// Get critical toggle
				CheckBox chk = (CheckBox) checkBoxes[e2];
				// A row with no control, for example one that did not exist when the form was
				// built, keeps its stored Critical flag.
				if (chk != null)
				{
					row.Critical = chk.Checked;
				}

				// Get the value
				NumberBox numSeoValue = (NumberBox) numberBoxes[e2];
				if (numSeoValue != null)
					row.Value = numSeoValue.NumberAsFloat;

				// Every row is saved, whether or not its controls changed.
				row.save();
				
			}


			this.Close();
		} // Event routine



		/// <summary>
		/// Reset to default values
		/// </summary>
		private void cmdReset_Click(object sender, EventArgs e)
		{
			// Only the on-screen controls change here; storage is untouched until OK saves the
			// rows.
			System.Collections.ArrayList al = PrinevikDBSEOSetting.All();
			al.Reverse();
			

			foreach(PrinevikDBSEOSetting row in al)
			{	// Apply

				EnumSettingType e2 = (EnumSettingType) row.KeyTable;

				// Get critical toggle
				CheckBox chk = (CheckBox) checkBoxes[e2];
				// The default comes from getDefaultCriticalFor for that key, not from the stored
				// row.
				if (chk != null)
					chk.Checked = PrinevikDBSEOSetting.getDefaultCriticalFor(e2);


				// Get the value
				NumberBox numSeoValue = (NumberBox) numberBoxes[e2];
				if (numSeoValue != null)
					numSeoValue.NumberAsFloat = PrinevikDBSEOSetting.getDefaultFor(e2);
			}
		
		}


		#endregion


		#endregion

		#region

		/// <summary>
		/// The handler is empty because all controls are built in the constructor.
		/// </summary>
		private void frmSettings_Load(object sender, EventArgs e)
		{

		}

		#endregion


		#endregion

	} // Class
} // Namespace
