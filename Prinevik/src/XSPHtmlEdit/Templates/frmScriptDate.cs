/*
 * Provides a dialog for configuring a date script and turning it into an HTML span plus inline
 * JavaScript that shows the visitor's current date. The constructor fills the format combo with
 * one DateScriptFormat per EnumDateScriptFormat name, each previewed with a sample date. The
 * Script setter reloads saved settings from a '¬'-separated string, ScriptData writes the same
 * layout back, and ScriptText builds the HTML. ScriptText reads script.KeyTable, so Script must be
 * set before it is read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinevik.XSPHtmlEdit.Templates
{
	/// <summary>
	/// Pairs a date format value with its preview text. Its flag properties tell ScriptText which
	/// JavaScript year and month-name code to emit.
	/// </summary>
	internal class DateScriptFormat
	{
		/// <summary>
		/// Preview text shown in cboFormat, which ToString returns.
		/// </summary>
		public readonly string visibleText;
		public readonly EnumDateScriptFormat format;

		public DateScriptFormat(string visibleText, EnumDateScriptFormat format)
		{
			this.visibleText = visibleText;
			this.format = format;
		}

		/// <summary>
		/// True only for the eleven formats listed, which use a two-digit year; every other value
		/// is treated as a four-digit year.
		/// </summary>
		public bool ShortYear
		{
			get
			{
				if (format == EnumDateScriptFormat.MM_dd_yy ||
					format == EnumDateScriptFormat.MM__dd__yy ||
					format == EnumDateScriptFormat.MMM_dd_yy ||
					format == EnumDateScriptFormat.MMMM_dd_yy ||
					format == EnumDateScriptFormat.dd_MMM_yy ||
					format == EnumDateScriptFormat.dd__MM__yy ||
					format == EnumDateScriptFormat.dd_MM_yy ||
					format == EnumDateScriptFormat.dd_MMMM_yy ||
					format == EnumDateScriptFormat.MM_yy ||
					format == EnumDateScriptFormat.MMM_yy ||
					format == EnumDateScriptFormat.MMMM_yy) return true;
				else return false;
			}
		}

		/// <summary>
		/// Selects the three-letter month array in ScriptText. A format for which neither this nor
		/// LongMonthName is true shows the month as a number, and no monthName array is emitted.
		/// </summary>
		public bool ShortMonthName
		{
			get
			{
				if (format == EnumDateScriptFormat.dd_MMM_yy ||
					format == EnumDateScriptFormat.dd_MMM_yyyy ||
					format == EnumDateScriptFormat.MMM_dd_yy ||
					format == EnumDateScriptFormat.MMM_dd_yyyy ||
					format == EnumDateScriptFormat.MMM_yy ||
					format == EnumDateScriptFormat.MMM_yyyy) return true;
				else return false;
			}
		}

		public bool LongMonthName
		{
			get
			{
				if (format == EnumDateScriptFormat.dd_MMMM_yy ||
					format == EnumDateScriptFormat.dd_MMMM_yyyy ||
					format == EnumDateScriptFormat.MMMM_dd_yy ||
					format == EnumDateScriptFormat.MMMM_dd_yyyy ||
					format == EnumDateScriptFormat.MMMM_yy ||
					format == EnumDateScriptFormat.MMMM_yyyy) return true;
				else return false;
			}
		}

		public override string ToString()
		{
			return visibleText;
		}

		/// <summary>
		/// Equality depends only on format and ignores visibleText. This lets a new instance with
		/// empty text select the matching entry already in cboFormat, because SelectedItem is
		/// matched through Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is DateScriptFormat)
				return format.Equals(((DateScriptFormat)obj).format);
			return false;
		}

		/// <summary>
		/// Uses the enum value so that two instances with the same format get the same hash,
		/// consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)format;
		}
	}

    internal sealed class frmScriptDate : System.Windows.Forms.Form, PrinevikTemplateScript
    {
        private System.ComponentModel.Container components = null;

        public frmScriptDate()
        {
            InitializeComponent();

            // Tab order is applied after InitializeComponent, because the controls must exist
            // first.
            new Prinevik.XSPUtil.PrinevikTabOrder(this).SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.AcrossFirst);

            this.Text = Prinevik.XSPData.Entity.PrinevikDBScript.MenuText(Prinevik.XSPData.Entity.EnumScriptType.DATE);

            // Defaults for a new script. The Script setter overwrites them when saved data exists.
            fntName.Text = "Verdana";

            fntSize.Items.AddRange(Prinevik.XSPUtil.PrinevikFontList.Items);
            fntSize.SelectedItem = Prinevik.XSPUtil.PrinevikFontList.findForHtmlString("10pt");

            colFontColor.ColorName = "Black";

            Type type = typeof(EnumDateScriptFormat);
            string[] names = System.Enum.GetNames(type);
            // Moves the sample day to the 13th or later so that, in the previews, it cannot be
            // confused with a month number. For example, on the 5th the sample date becomes the
            // 18th.
            DateTime stamp = DateTime.Today;
            if (stamp.Day < 13)
                stamp = stamp.AddDays(13);
            foreach (string name in names)
            {
                // Turns each enum name into a .NET format string. "__" must be replaced before
                // "_", or "MM__dd__yyyy" would become "MM  dd  yyyy" instead of "MM/dd/yyyy". The
                // '/' is then the culture's date separator in DateTime.ToString.
                EnumDateScriptFormat format = (EnumDateScriptFormat)System.Enum.Parse(type, name);
                string strFormat = System.Enum.GetName(type, format);
                strFormat = strFormat.Replace("__", "/");
                strFormat = strFormat.Replace("_", " ");
                DateScriptFormat scriptFormat = new DateScriptFormat(stamp.ToString(strFormat), format);
                cboFormat.Items.Add(scriptFormat);
            }

            // Preselects the MMM dd yyyy entry, which SelectedFormat also falls back to when
            // nothing is selected.
            cboFormat.SelectedItem = new DateScriptFormat("", EnumDateScriptFormat.MMM_dd_yyyy);
        }

        #region Core

        private PrinevikPinEditContainer uc_ws = null;
        /// <summary>
        /// Keeps the container and passes it to the base ShowDialog as the owner window.
        /// </summary>
        public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws)
        {
            this.uc_ws = uc_ws;
            return base.ShowDialog(uc_ws);
        }

        /// <summary>
        /// Stores the script first, so ScriptText can later read KeyTable even when there is no
        /// saved data. Empty ScriptData keeps the constructor defaults.
        /// </summary>
        public Prinevik.XSPData.Entity.PrinevikDBScript Script
        {
            set
            {
                script = value;
                if (script.ScriptData.Length == 0)
                    return;
                try
                {
                    // Expects font name, size string, color name and integer format, in that
                    // order, as written by ScriptData. A short or malformed string throws into the
                    // empty catch, which leaves the fields applied before the failure and the
                    // defaults for the rest.
                    string[] props = script.ScriptData.Split('¬');
                    fntName.Text = props[0];
                    fntSize.SelectedItem = Prinevik.XSPUtil.PrinevikFontList.findForHtmlString(props[1]);
                    colFontColor.ColorName = props[2];
                    int format = int.Parse(props[3]);
                    cboFormat.SelectedItem = new DateScriptFormat("", (EnumDateScriptFormat)format);
                }
                catch (System.Exception)
                {
                }
            }
        }

        private Prinevik.XSPData.Entity.PrinevikDBScript script = null;
        /// <summary>
        /// Builds a span whose id is "spnDate" plus KeyTable, styled from the font and color
        /// controls, followed by a script that fills that span by id. Year handling, the month-name
        /// array and the output pattern each depend on SelectedFormat.
        /// </summary>
        public string ScriptText
        {
            get
            {
                string text = "<span id='spnDate" + script.KeyTable + @"' style='color: " + colFontColor.ColorName + ";" +
                    " font-family: " + fntName.Text + ";" +
                    " font-size: " + ((Prinevik.XSPUtil.PrinevikFontList.PrinevikFontDesc)fntSize.SelectedItem).HtmlString + @"'></span>" +
                    @"<script language=""JavaScript"" type=""text/javascript"">" + System.Environment.NewLine +
                    @"<!-- " + System.Environment.NewLine +
                    @"Stamp = new Date();" + System.Environment.NewLine +
                    @"year = Stamp.getYear();" + System.Environment.NewLine +
                    @"month = Stamp.getMonth();" + System.Environment.NewLine +
                    @"day = Stamp.getDate();" + System.Environment.NewLine;
                // JavaScript getYear can return the year minus 1900, for example 107 for 2007, or
                // the full year. Each branch normalises both forms.
                if (SelectedFormat.ShortYear)
                {
                    // Turns the year from getYear into two digits. Values of 100 and above keep
                    // only their last two digits, and a single digit gets a leading '0'. Example: 2007 gives
                    // 7, which becomes '07'.
                    text += @"if (year > 99) year = year % 100;" + System.Environment.NewLine +
                        @"if (year < 10) year = '0' + year;" + System.Environment.NewLine;
                }
                else
                    text += @"if (year < 2000) year = 1900 + year;" + System.Environment.NewLine;

                if (SelectedFormat.ShortMonthName)
                    text += @"var monthName = new Array('Jan', 'Feb', 'Mar', 'Apr', 'May', 'Jun', 'Jul', 'Aug', 'Sep', 'Oct', 'Nov', 'Dec');" + System.Environment.NewLine;
                else if (SelectedFormat.LongMonthName)
                    text += @"var monthName = new Array('January', 'February', 'March', 'April', 'May', 'June', 'July', 'August', 'September', 'October', 'November', 'December');" + System.Environment.NewLine;

                // JavaScript getMonth counts from zero. Numeric months therefore print month + 1,
                // while monthName[month] indexes the array directly.
                switch (SelectedFormat.format)
                {
                    case EnumDateScriptFormat.MM_dd_yyyy:
                    case EnumDateScriptFormat.MM_dd_yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = (month + 1) + ' ' + day + ' ' + year;" + System.Environment.NewLine;
                        break;
                    case EnumDateScriptFormat.MM__dd__yyyy:
                    case EnumDateScriptFormat.MM__dd__yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = (month + 1) + '/' + day + '/' + year;" + System.Environment.NewLine;
                        break;
                    case Prinevik.XSPHtmlEdit.Templates.EnumDateScriptFormat.MMM_dd_yyyy:
                    case Prinevik.XSPHtmlEdit.Templates.EnumDateScriptFormat.MMMM_dd_yyyy:
                    case Prinevik.XSPHtmlEdit.Templates.EnumDateScriptFormat.MMM_dd_yy:
                    case Prinevik.XSPHtmlEdit.Templates.EnumDateScriptFormat.MMMM_dd_yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = monthName[month] + ' ' + day + ' ' + year;" + System.Environment.NewLine;
                        break;
                    case EnumDateScriptFormat.dd_MM_yyyy:
                    case EnumDateScriptFormat.dd_MM_yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = day + ' ' + (month + 1) + ' ' + year;" + System.Environment.NewLine;
                        break;
                    case EnumDateScriptFormat.dd__MM__yyyy:
                    case EnumDateScriptFormat.dd__MM__yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = day + '/' + (month + 1) + '/' + year;" + System.Environment.NewLine;
                        break;
                    case EnumDateScriptFormat.dd_MMM_yyyy:
                    case EnumDateScriptFormat.dd_MMMM_yyyy:
                    case EnumDateScriptFormat.dd_MMM_yy:
                    case EnumDateScriptFormat.dd_MMMM_yy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = day + ' ' + monthName[month] + ' ' + year;" + System.Environment.NewLine;
                        break;
                    // MM_yy and MM_yyyy show the month as a number.
                    case EnumDateScriptFormat.MM_yy:
                    case EnumDateScriptFormat.MM_yyyy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = (month + 1) + ' ' + year;" + System.Environment.NewLine;
                        break;
                    case EnumDateScriptFormat.MMM_yy:
                    case EnumDateScriptFormat.MMMM_yy:
                    case EnumDateScriptFormat.MMM_yyyy:
                    case EnumDateScriptFormat.MMMM_yyyy:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = monthName[month] + ' ' + year;" + System.Environment.NewLine;
                        break;
                    // Any format not listed falls back to month, day and year as numbers.
                    default:
                        text += @"document.getElementById(""spnDate" + script.KeyTable + @""").innerHTML = (month + 1) + ' ' + day + ' ' + year;" + System.Environment.NewLine;
                        break;
                }

                // Closes the HTML comment and the script block opened before the date code.
                text += @"// -->" + System.Environment.NewLine +
                        @"</script>";
                return text;
            }
        }

        /// <summary>
        /// Writes the layout the Script setter parses: font name, size, color and the format's
        /// integer value, joined by '¬'. The size combo must have a selection, because its item is
        /// cast to PrinevikFontDesc.
        /// </summary>
        public string ScriptData
        {
            get
            {
                return fntName.Text + '¬' +
                    ((Prinevik.XSPUtil.PrinevikFontList.PrinevikFontDesc)fntSize.SelectedItem).HtmlString + '¬' +
                    colFontColor.ColorName + '¬' +
                    ((int)SelectedFormat.format).ToString();
            }
        }

        #endregion

        #region Script specifics

        /// <summary>
        /// Returns the combo's selection, or a new MMM dd yyyy format when nothing is selected, so
        /// ScriptText and ScriptData always have a format to read.
        /// </summary>
        private DateScriptFormat SelectedFormat
        {
            get
            {
                DateScriptFormat sf = (DateScriptFormat)cboFormat.SelectedItem;
                if (sf != null)
                    return sf;
                else
                    return new DateScriptFormat("", EnumDateScriptFormat.MMM_dd_yyyy);
            }
        }

        #endregion

//--------------------------------
// Windows Form Designer generated code
//--------------------------------
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on explicit disposal, then lets the base
            // form release its own resources.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
//--------------------------------

        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label lblTemplateDescription;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox fntSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboFormat;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
        /// <summary>
        /// Builds the controls, their layout and the event wiring. OK and Cancel set DialogResult
        /// before closing, and the Closing handler normalises the result.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Prinevik.XSPHtmlEdit.Templates.frmScriptDate));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.lblTemplateDescription = new System.Windows.Forms.Label();
            this.fntName = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fntSize = new System.Windows.Forms.ComboBox();
            this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(112, 128);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 22);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(192, 128);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(72, 22);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // lblTemplateDescription
            // 
            this.lblTemplateDescription.Location = new System.Drawing.Point(8, 8);
            this.lblTemplateDescription.Name = "lblTemplateDescription";
            this.lblTemplateDescription.Size = new System.Drawing.Size(256, 16);
            this.lblTemplateDescription.TabIndex = 302;
            this.lblTemplateDescription.Text = "A simple script to show the current date";
            this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
            // 
            // fntName
            // 
            this.fntName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fntName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fntName.Location = new System.Drawing.Point(48, 32);
            this.fntName.MaxDropDownItems = 20;
            this.fntName.Name = "fntName";
            this.fntName.Size = new System.Drawing.Size(120, 21);
            this.fntName.TabIndex = 307;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.TabIndex = 308;
            this.label1.Text = "Font:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // fntSize
            // 
            this.fntSize.Location = new System.Drawing.Point(176, 32);
            this.fntSize.Name = "fntSize";
            this.fntSize.Size = new System.Drawing.Size(88, 21);
            this.fntSize.TabIndex = 309;
            // 
            // colFontColor
            // 
            this.colFontColor.ColorName = "Black";
            this.colFontColor.IncludeNone = false;
            this.colFontColor.Location = new System.Drawing.Point(48, 64);
            this.colFontColor.Name = "colFontColor";
            this.colFontColor.Size = new System.Drawing.Size(216, 21);
            this.colFontColor.TabIndex = 310;
            this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 20);
            this.label3.TabIndex = 311;
            this.label3.Text = "Color:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 20);
            this.label2.TabIndex = 312;
            this.label2.Text = "Format:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // cboFormat
            // 
            this.cboFormat.Location = new System.Drawing.Point(48, 96);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(216, 21);
            this.cboFormat.TabIndex = 313;
            // 
            // frmScriptDate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(274, 159);
            this.Controls.Add(this.cboFormat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.colFontColor);
            this.Controls.Add(this.fntSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fntName);
            this.Controls.Add(this.lblTemplateDescription);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScriptDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmScriptDate";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmScriptDate_Closing);
            this.ResumeLayout(false);

        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Sets OK explicitly, because cmdOk has no DialogResult assigned in the designer.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmScriptDate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any close other than OK, such as the title-bar close button, is reported to the
            // caller as Cancel.
            if (this.DialogResult != DialogResult.OK)
                this.DialogResult = DialogResult.Cancel;
        }
    }
}
