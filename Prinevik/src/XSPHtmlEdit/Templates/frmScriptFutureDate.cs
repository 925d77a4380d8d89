/*
 * Shows a dialog for choosing a font, size, color, day offset, date format and a "remember"
 * option, and turns the choices into an HTML span plus inline JavaScript that writes a date that
 * many days ahead into that span. The constructor fills in defaults and builds the format list
 * with live previews. The Script setter reloads earlier choices from a "¬"-separated string, and
 * the ScriptData getter writes that string back in the same six-field order. ScriptText builds the
 * output markup. It must run only after Script is set, because the script's KeyTable names both
 * the span id and the cookie.
 */
namespace Prinevik.XSPHtmlEdit.Templates
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Form to display a date in future script template.
	/// </summary>
	internal sealed class frmScriptFutureDate : System.Windows.Forms.Form, PrinevikTemplateScript
	{
		#region initialization code
        public frmScriptFutureDate()
        {
            uc_ws = null;
            script = null;
            //
            // Required for Windows Form Designer support

            InitializeComponent();
            //
            //accessibility stuff
            Prinevik.XSPUtil.PrinevikTabOrder TabOrder = new Prinevik.XSPUtil.PrinevikTabOrder(this);
            // This runs after InitializeComponent, because the tab order is built from controls
            // that must already exist.
            TabOrder.SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.Normal);


            //set the form title - sorta redundent since the add-in handles this
            //but it is important if the form is used elsewhere. (by calculator)
            this.Text = Prinevik.XSPData.Entity.PrinevikDBScript.MenuText(Prinevik.XSPData.Entity.EnumScriptType.FUTURE_DATE);

            fntName.Text = "Verdana";
            fntSize.Items.AddRange(Prinevik.XSPUtil.PrinevikFontList.Items);
            fntSize.SelectedItem = Prinevik.XSPUtil.PrinevikFontList.findForHtmlString("10pt");
            colFontColor.ColorName = "Black";
            // This replaces the designer's -1, so a new script defaults to a week ahead.
            numDaysToAdd.Number = 7;


            Type t = typeof(EnumDateScriptFormat);
            string[] names = Enum.GetNames(t);
            System.Collections.ArrayList vals = new System.Collections.ArrayList(names.Length);
            DateTime dt = DateTime.Today;
            // Days 1 to 12 are moved to 14 to 25 of the same month, so every preview has a day of
            // 13 or more. The day number then cannot be mistaken for a month in the dd/MM versus
            // MM/dd previews.
            if (dt.Day < 13) dt = dt.AddDays(13);

            EnumDateScriptFormat dateFormat;
            string strFormat;
            DateScriptFormat format;
            foreach (string name in names)
            {
                dateFormat = (EnumDateScriptFormat) Enum.Parse(t,name);
                strFormat = dateFormat.ToString();
                // Double underscores must be replaced before single ones. Otherwise "__" would
                // become two spaces. For example, MM__dd__yyyy becomes "MM/dd/yyyy" and
                // MMM_dd_yyyy becomes "MMM dd yyyy".
                strFormat = strFormat.Replace("__","/");
                strFormat = strFormat.Replace("_"," ");
                format = new DateScriptFormat(dt.ToString(strFormat),dateFormat);
                cboFormat.Items.Add(format);
            }


            //make sure something gets selected
            cboFormat.SelectedItem = new DateScriptFormat("",EnumDateScriptFormat.MMM_dd_yyyy);

        }

        /// <summary>
        /// This holds the container passed to ShowDialog, which also serves as the dialog's owner
        /// window.
        /// </summary>
        PrinevikPinEditContainer uc_ws;
        ///<summary>
        /// Used to call the form, returns a DialogResult.
        /// </summary> 
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws)
		{
			this.uc_ws = uc_ws;
			return base.ShowDialog(uc_ws);
		}

		private Prinevik.XSPData.Entity.PrinevikDBScript script;
        /// <summary>
        /// Pass the form some data that the script may have from previous edits.
        /// </summary>
		public Prinevik.XSPData.Entity.PrinevikDBScript Script
		{
			set
			{
				script=value;
				// Empty saved data keeps the constructor defaults.
				if(script.ScriptData.Length == 0)return;
				try
				{
					//<- reverse engineered form
					string[] vals=script.ScriptData.Split("¬".ToCharArray());
					fntName.Text=vals[0];
					fntSize.SelectedItem=Prinevik.XSPUtil.PrinevikFontList.findForHtmlString(vals[1]);
					colFontColor.ColorName=vals[2];
					// The format is stored as the enum's integer value, so it is cast back here.
					int iFmt=int.Parse(vals[3]);
					cboFormat.SelectedItem=new DateScriptFormat("",(EnumDateScriptFormat) iFmt);
					numDaysToAdd.Number=int.Parse(vals[4]);
					chkRemember.Checked=bool.Parse(vals[5]);
					//-> reverse engineered form
				}
				catch (System.Exception){}
			}
		}

		///<summary>
		/// Return the created script.
		/// </summary>
		public string ScriptText
		{
			get
			{
				string s;
				s=@"<span id='spnFDate"
				+script.KeyTable+@"' style='color: "+colFontColor.ColorName
				+@"; font-family: "+fntName.Text+@"; font-size: "
				+((Prinevik.XSPUtil.PrinevikFontList.PrinevikFontDesc)fntSize.SelectedItem).HtmlString+
				@"'></span><script language=""JavaScript"" type=""text/javascript"">"+Environment.NewLine+
				@"<!-- "+Environment.NewLine;

				//add the cookie script
				if(chkRemember.Checked)
				{
					// This reads the cookie named after the span id. If it holds a parsable date,
					// that date is reused instead of computing a new one.
					s+=@"var Stamp = null;"+Environment.NewLine;
					s+=@"var dtStr = null;"+Environment.NewLine;
					s+=@"var ca = document.cookie.split(';');"+Environment.NewLine;
					s+=@"for(var i=0;i < ca.length;i++)"+Environment.NewLine;
					s+=@"{"+Environment.NewLine;
					s+="\tvar c = ca[i];"+Environment.NewLine;
					s+="\twhile (c.charAt(0)==' ') c = c.substring(1,c.length);"+Environment.NewLine;
					// The +1 skips the '=' that follows the cookie name, leaving only the stored
					// date text.
					s+="\tif (c.indexOf('spnFDate"+script.KeyTable+@"') == 0) dtStr = c.substring('spnFDate"+script.KeyTable+@"'.length+1,c.length);"+Environment.NewLine;
				    s+=@"}"+Environment.NewLine;
					s+=@"if (dtStr && dtStr != 'NaN'){"+Environment.NewLine;
					s+=@"Stamp = new Date(dtStr);"+Environment.NewLine;
					// This brace stays open until the cookie-writing block below. In remember
					// mode, the date is computed and stored only when no stored date was found.
					s+=@"}if (!Stamp || Stamp == NaN){"+Environment.NewLine;
				}

				//make date script
				//break some of the date estimators
				s+=@"Stamp = new Date();"+Environment.NewLine;
				// The day count is converted to milliseconds. For example, 7 days gives 7*86400000
				// = 604800000.
				s+=@"num = "+numDaysToAdd.Number+@"*86400000;"+Environment.NewLine;
				s+=@"Stamp = new Date(Date.parse(Stamp) + num);"+Environment.NewLine;
		
				//close script
				if(chkRemember.Checked)
				{
					s+=@"var d = new Date();"+Environment.NewLine;
					s+=@"d.setFullYear(d.getFullYear() + 1);"+Environment.NewLine;
					// The cookie holds the computed date and expires one year from the visit, so a
					// returning visitor sees the same date.
					s+=@"document.cookie = ""spnFDate"+script.KeyTable+@"=""+Stamp.toString()+""; expires=""+d.toGMTString()+"";"";"+Environment.NewLine;
					s+=@"}"+Environment.NewLine;
				}


				//format the result
				s+=@"year = Stamp.getFullYear();"+Environment.NewLine;
				// getMonth is zero-based, which is why the outputs below use month + 1 for numbers
				// and monthName[month] for names.
				s+=@"month = Stamp.getMonth();"+Environment.NewLine;
				s+=@"day = Stamp.getDate();"+Environment.NewLine;
				//<- fix var years
				if(SelectedFormat.ShortYear)
				{
					// For short years, 2025 becomes 25, and 2005 becomes 5 and then '05'.
					s+=@"if (year > 1999) year = year - 2000;"+Environment.NewLine;
					s+=@"if (year < 10) year = '0' + year;"+Environment.NewLine;
				}
				else
					s+=@"if (year < 2000) year = 1900 + year;"+Environment.NewLine;
				//-> fix var years
				
				//<- do month types
				if(SelectedFormat.ShortMonthName)
					s+=@"var monthName = new Array('Jan', 'Feb', 'Mar', 'Apr', 'May', 'Jun', 'Jul', 'Aug', 'Sep', 'Oct', 'Nov', 'Dec');"+Environment.NewLine;
				else if (SelectedFormat.LongMonthName)
					s+=@"var monthName = new Array('January', 'February', 'March', 'April', 'May', 'June', 'July', 'August', 'September', 'October', 'November', 'December');"+Environment.NewLine;
				//-> do month types

				switch (SelectedFormat.format)
				{
					// Each group of cases shares one output layout. For example, the yyyy and yy
					// variants differ only in the year handling above. The monthName array is
					// declared only for formats flagged as short or long month names.
					case EnumDateScriptFormat.MM_dd_yyyy:
					case EnumDateScriptFormat.MM_dd_yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = (month + 1) + ' ' + day + ' ' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.MM__dd__yyyy:
					case EnumDateScriptFormat.MM__dd__yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = (month + 1) + '/' + day + '/' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.MMM_dd_yyyy:
					case EnumDateScriptFormat.MMMM_dd_yyyy:
					case EnumDateScriptFormat.MMM_dd_yy:
					case EnumDateScriptFormat.MMMM_dd_yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = monthName[month] + ' ' + day + ' ' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.dd_MM_yyyy:
					case EnumDateScriptFormat.dd_MM_yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = day + ' ' + (month + 1) + ' ' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.dd__MM__yyyy:
					case EnumDateScriptFormat.dd__MM__yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = day + '/' + (month + 1) + '/' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.dd_MMM_yyyy:
					case EnumDateScriptFormat.dd_MMMM_yyyy:
					case EnumDateScriptFormat.dd_MMM_yy:
					case EnumDateScriptFormat.dd_MMMM_yy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = day + ' ' + monthName[month] + ' ' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.MM_yy:
					case EnumDateScriptFormat.MM_yyyy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = (month + 1) + ' ' + year;"+Environment.NewLine;
						break;
					case EnumDateScriptFormat.MMM_yy:
					case EnumDateScriptFormat.MMMM_yy:
					case EnumDateScriptFormat.MMM_yyyy:
					case EnumDateScriptFormat.MMMM_yyyy:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = monthName[month] + ' ' + year;"+Environment.NewLine;
						break;
					// Any format not listed falls back to the numeric month day year layout.
					default:
						s+=@"document.getElementById(""spnFDate"+script.KeyTable+@""").innerHTML = (month + 1) + ' ' + day + ' ' + year;"+Environment.NewLine;
						break;
				}

				
				//finish the script
				s+=@"// -->"+Environment.NewLine+@"</script>";

				return s;
			}
		}

		/// <summary>
		/// Return the data that will be saved. (here serialized data only)
		/// </summary>
		public string ScriptData
		{
			get
			{
				string s;	

				s=fntName.Text;
				s+="¬";
				s+=((Prinevik.XSPUtil.PrinevikFontList.PrinevikFontDesc)fntSize.SelectedItem).HtmlString;
				s+="¬";
				s+=colFontColor.ColorName;
				s+="¬";
				// The format is saved as an integer, so the Script setter can restore it by
				// casting.
				s+=(int) SelectedFormat.format;
				s+="¬";
				s+=numDaysToAdd.Number;
				s+="¬";
				// A bool appends as "True" or "False", which bool.Parse accepts when the data is
				// loaded again.
				s+=chkRemember.Checked;

				return s;
			}
		}
		#endregion	//<- initialization code

		#region designer code
		private System.ComponentModel.Container components = null;
		private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox fntSize;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.Label label4;
		private Prinevik.XSitePro.Sylavel.NumberBox numDaysToAdd;
		private System.Windows.Forms.CheckBox chkRemember;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label lblTemplateDescription;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmScriptFutureDate));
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
			this.label4 = new System.Windows.Forms.Label();
			this.numDaysToAdd = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.chkRemember = new System.Windows.Forms.CheckBox();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(112, 200);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(192, 200);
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
			this.lblTemplateDescription.Size = new System.Drawing.Size(256, 48);
			this.lblTemplateDescription.TabIndex = 302;
			this.lblTemplateDescription.Text = "A script that will display a date in the future.  Optionally it will remember thi" +
				"s date when the user re-visits the page.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
			// 
			// fntName
			// 
			this.fntName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntName.Location = new System.Drawing.Point(48, 104);
			this.fntName.MaxDropDownItems = 20;
			this.fntName.Name = "fntName";
			this.fntName.Size = new System.Drawing.Size(120, 21);
			this.fntName.TabIndex = 307;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.TabIndex = 308;
			this.label1.Text = "Font:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// fntSize
			// 
			this.fntSize.Location = new System.Drawing.Point(176, 104);
			this.fntSize.Name = "fntSize";
			this.fntSize.Size = new System.Drawing.Size(88, 21);
			this.fntSize.TabIndex = 309;
			// 
			// colFontColor
			// 
			this.colFontColor.ColorName = "Black";
			this.colFontColor.IncludeNone = false;
			this.colFontColor.Location = new System.Drawing.Point(48, 136);
			this.colFontColor.Name = "colFontColor";
			this.colFontColor.Size = new System.Drawing.Size(216, 21);
			this.colFontColor.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 20);
			this.label3.TabIndex = 311;
			this.label3.Text = "Color:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 20);
			this.label2.TabIndex = 312;
			this.label2.Text = "Format:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboFormat
			// 
			this.cboFormat.Location = new System.Drawing.Point(48, 168);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(216, 21);
			this.cboFormat.TabIndex = 313;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(32, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 20);
			this.label4.TabIndex = 314;
			this.label4.Text = "Number of days to add:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// numDaysToAdd
			// 
			this.numDaysToAdd.Location = new System.Drawing.Point(160, 56);
			this.numDaysToAdd.Name = "numDaysToAdd";
			this.numDaysToAdd.Number = -1;
			this.numDaysToAdd.NumberAsFloat = -1F;
			this.numDaysToAdd.Size = new System.Drawing.Size(40, 20);
			this.numDaysToAdd.TabIndex = 315;
			this.numDaysToAdd.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numDaysToAdd, true);
			// 
			// chkRemember
			// 
			this.chkRemember.Location = new System.Drawing.Point(48, 80);
			this.chkRemember.Name = "chkRemember";
			this.chkRemember.Size = new System.Drawing.Size(200, 24);
			this.chkRemember.TabIndex = 316;
			this.chkRemember.Text = "Remember the date between visits";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRemember, true);
			// 
			// frmScriptFutureDate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 231);
			this.Controls.Add(this.chkRemember);
			this.Controls.Add(this.numDaysToAdd);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cboFormat);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.colFontColor);
			this.Controls.Add(this.fntSize);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fntName);
			this.Controls.Add(this.lblTemplateDescription);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScriptFutureDate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmScriptFutureDate_Closing);
			this.ResumeLayout(false);

		}
		#endregion	//<- designer code

		#region event handlers
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close lets the Closing handler see OK and leave it
			// unchanged.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		private void frmScriptFutureDate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any other way of closing, such as the title bar close box, is reported as Cancel.
			if(this.DialogResult!=DialogResult.OK)this.DialogResult=DialogResult.Cancel;
		}
		#endregion	//<- event handlers

		#region Format SubClass
		/// <summary>
		/// ScriptText and ScriptData read the format through this property, so they still work when
		/// nothing is selected in the list.
		/// </summary>
		private DateScriptFormat SelectedFormat
		{
			get
			{
				DateScriptFormat f=(DateScriptFormat) cboFormat.SelectedItem;
				if(f!=null)return f;
				// The fallback is month-name, day, four-digit year, the same default that the
				// constructor selects.
				return new DateScriptFormat("",EnumDateScriptFormat.MMM_dd_yyyy);
			}
		}
		#endregion //<- subs
	}
}
