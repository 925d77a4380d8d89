/*
 * A Windows Forms user control that pairs a color combo box with a "..." button that opens a full
 * color dialog. ColorName and IncludeNone pass straight through to the combo box, so the combo box
 * holds all selection state. A color picked in the dialog is written back through ColorName as a
 * "#RRGGBB" string. Each selection change in the combo box is raised again as ColorChanged,
 * carrying the combo box's current color name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel
{
	public class uc_ColorPicker : System.Windows.Forms.UserControl
	{
		private Prinevik.XSitePro.Sylavel.PrinevikColorComboBox comboBox1;
		private System.Windows.Forms.Button cboCustomColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_ColorPicker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public string ColorName
		{
			get
			{
				return comboBox1.ColorName;
			}
			set
			{
				comboBox1.ColorName = value;
			}
		}

		public bool IncludeNone
		{
			get
			{
				return comboBox1.IncludeNone;
			}
			set
			{
				comboBox1.IncludeNone = value;
			}
		}
		public Color getColorBlackIfNull()
		{
			return comboBox1.getColorBlackIfNull();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox1 = new Prinevik.XSitePro.Sylavel.PrinevikColorComboBox();
			this.cboCustomColor = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.Color.Black;
			this.comboBox1.ColorName = "Black";
			this.comboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.IncludeNone = false;
			this.comboBox1.Items.AddRange(new object[] {
														   System.Drawing.Color.Black,
														   System.Drawing.Color.DimGray,
														   System.Drawing.Color.Gray,
														   System.Drawing.Color.DarkGray,
														   System.Drawing.Color.Silver,
														   System.Drawing.Color.LightGray,
														   System.Drawing.Color.Gainsboro,
														   System.Drawing.Color.WhiteSmoke,
														   System.Drawing.Color.White,
														   System.Drawing.Color.RosyBrown,
														   System.Drawing.Color.IndianRed,
														   System.Drawing.Color.Brown,
														   System.Drawing.Color.Firebrick,
														   System.Drawing.Color.LightCoral,
														   System.Drawing.Color.Maroon,
														   System.Drawing.Color.DarkRed,
														   System.Drawing.Color.Red,
														   System.Drawing.Color.Snow,
														   System.Drawing.Color.MistyRose,
														   System.Drawing.Color.Salmon,
														   System.Drawing.Color.Tomato,
														   System.Drawing.Color.DarkSalmon,
														   System.Drawing.Color.Coral,
														   System.Drawing.Color.OrangeRed,
														   System.Drawing.Color.LightSalmon,
														   System.Drawing.Color.Sienna,
														   System.Drawing.Color.SeaShell,
														   System.Drawing.Color.Chocolate,
														   System.Drawing.Color.SaddleBrown,
														   System.Drawing.Color.SandyBrown,
														   System.Drawing.Color.PeachPuff,
														   System.Drawing.Color.Peru,
														   System.Drawing.Color.Linen,
														   System.Drawing.Color.Bisque,
														   System.Drawing.Color.DarkOrange,
														   System.Drawing.Color.BurlyWood,
														   System.Drawing.Color.Tan,
														   System.Drawing.Color.AntiqueWhite,
														   System.Drawing.Color.NavajoWhite,
														   System.Drawing.Color.BlanchedAlmond,
														   System.Drawing.Color.PapayaWhip,
														   System.Drawing.Color.Moccasin,
														   System.Drawing.Color.Orange,
														   System.Drawing.Color.Wheat,
														   System.Drawing.Color.OldLace,
														   System.Drawing.Color.FloralWhite,
														   System.Drawing.Color.DarkGoldenrod,
														   System.Drawing.Color.Goldenrod,
														   System.Drawing.Color.Cornsilk,
														   System.Drawing.Color.Gold,
														   System.Drawing.Color.Khaki,
														   System.Drawing.Color.LemonChiffon,
														   System.Drawing.Color.PaleGoldenrod,
														   System.Drawing.Color.DarkKhaki,
														   System.Drawing.Color.Beige,
														   System.Drawing.Color.LightGoldenrodYellow,
														   System.Drawing.Color.Olive,
														   System.Drawing.Color.Yellow,
														   System.Drawing.Color.LightYellow,
														   System.Drawing.Color.Ivory,
														   System.Drawing.Color.OliveDrab,
														   System.Drawing.Color.YellowGreen,
														   System.Drawing.Color.DarkOliveGreen,
														   System.Drawing.Color.GreenYellow,
														   System.Drawing.Color.Chartreuse,
														   System.Drawing.Color.LawnGreen,
														   System.Drawing.Color.DarkSeaGreen,
														   System.Drawing.Color.ForestGreen,
														   System.Drawing.Color.LimeGreen,
														   System.Drawing.Color.LightGreen,
														   System.Drawing.Color.PaleGreen,
														   System.Drawing.Color.DarkGreen,
														   System.Drawing.Color.Green,
														   System.Drawing.Color.Lime,
														   System.Drawing.Color.Honeydew,
														   System.Drawing.Color.SeaGreen,
														   System.Drawing.Color.MediumSeaGreen,
														   System.Drawing.Color.SpringGreen,
														   System.Drawing.Color.MintCream,
														   System.Drawing.Color.MediumSpringGreen,
														   System.Drawing.Color.MediumAquamarine,
														   System.Drawing.Color.Aquamarine,
														   System.Drawing.Color.Turquoise,
														   System.Drawing.Color.LightSeaGreen,
														   System.Drawing.Color.MediumTurquoise,
														   System.Drawing.Color.DarkSlateGray,
														   System.Drawing.Color.PaleTurquoise,
														   System.Drawing.Color.Teal,
														   System.Drawing.Color.DarkCyan,
														   System.Drawing.Color.Cyan,
														   System.Drawing.Color.Aqua,
														   System.Drawing.Color.LightCyan,
														   System.Drawing.Color.Azure,
														   System.Drawing.Color.DarkTurquoise,
														   System.Drawing.Color.CadetBlue,
														   System.Drawing.Color.PowderBlue,
														   System.Drawing.Color.LightBlue,
														   System.Drawing.Color.DeepSkyBlue,
														   System.Drawing.Color.SkyBlue,
														   System.Drawing.Color.LightSkyBlue,
														   System.Drawing.Color.SteelBlue,
														   System.Drawing.Color.AliceBlue,
														   System.Drawing.Color.DodgerBlue,
														   System.Drawing.Color.SlateGray,
														   System.Drawing.Color.LightSlateGray,
														   System.Drawing.Color.LightSteelBlue,
														   System.Drawing.Color.CornflowerBlue,
														   System.Drawing.Color.RoyalBlue,
														   System.Drawing.Color.MidnightBlue,
														   System.Drawing.Color.Lavender,
														   System.Drawing.Color.Navy,
														   System.Drawing.Color.DarkBlue,
														   System.Drawing.Color.MediumBlue,
														   System.Drawing.Color.Blue,
														   System.Drawing.Color.GhostWhite,
														   System.Drawing.Color.SlateBlue,
														   System.Drawing.Color.DarkSlateBlue,
														   System.Drawing.Color.MediumSlateBlue,
														   System.Drawing.Color.MediumPurple,
														   System.Drawing.Color.BlueViolet,
														   System.Drawing.Color.Indigo,
														   System.Drawing.Color.DarkOrchid,
														   System.Drawing.Color.DarkViolet,
														   System.Drawing.Color.MediumOrchid,
														   System.Drawing.Color.Thistle,
														   System.Drawing.Color.Plum,
														   System.Drawing.Color.Violet,
														   System.Drawing.Color.Purple,
														   System.Drawing.Color.DarkMagenta,
														   System.Drawing.Color.Magenta,
														   System.Drawing.Color.Fuchsia,
														   System.Drawing.Color.Orchid,
														   System.Drawing.Color.MediumVioletRed,
														   System.Drawing.Color.DeepPink,
														   System.Drawing.Color.HotPink,
														   System.Drawing.Color.LavenderBlush,
														   System.Drawing.Color.PaleVioletRed,
														   System.Drawing.Color.Crimson,
														   System.Drawing.Color.Pink,
														   System.Drawing.Color.LightPink});
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.MaxDropDownItems = 25;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(177, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// cboCustomColor
			// 
			this.cboCustomColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboCustomColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboCustomColor.Location = new System.Drawing.Point(179, 0);
			this.cboCustomColor.Name = "cboCustomColor";
			this.cboCustomColor.Size = new System.Drawing.Size(21, 21);
			this.cboCustomColor.TabIndex = 1;
			this.cboCustomColor.Text = "...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboCustomColor, true);
			this.cboCustomColor.Click += new System.EventHandler(this.cboCustomColor_Click);
			this.cboCustomColor.BackColorChanged += new System.EventHandler(this.cboCustomColor_BackColorChanged);
			// 
			// colorDialog1
			// 
			this.colorDialog1.AnyColor = true;
			this.colorDialog1.FullOpen = true;
			// 
			// uc_ColorPicker
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.cboCustomColor);
			this.DockPadding.Right = 23;
			this.Name = "uc_ColorPicker";
			this.Size = new System.Drawing.Size(200, 21);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.Resize += new System.EventHandler(this.uc_ColorPicker_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		private void cboCustomColor_Click(object sender, System.EventArgs e)
		{
			// Seeds the dialog with the combo box's current color.
			colorDialog1.Color = comboBox1.getColorBlackIfNull();
			if(colorDialog1.ShowDialog(this)== DialogResult.OK)
			{
				Color c = colorDialog1.Color;
				// Each channel is formatted as two uppercase hex digits and alpha is dropped, so
				// R=255, G=128, B=0 gives "#FF8000".
				string col = "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
				ColorName = col;
			}
		}

		private ColorChangedEventHandler event_ColorChanged;
		/// <summary>
		/// Add and remove are synchronized on the instance, so handlers added or removed at the
		/// same time from different threads are not lost.
		/// </summary>
		public event ColorChangedEventHandler ColorChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.event_ColorChanged += value; 
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{ 
				this.event_ColorChanged -= value; 
			}
		}	


		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(event_ColorChanged!=null)
				event_ColorChanged(this,new ColorChangedEventArgs(comboBox1.ColorName));
		}

		private void uc_ColorPicker_Resize(object sender, System.EventArgs e)
		{
			// Keeps the control at least 100 by 21. Setting Height or Width here raises Resize
			// again, but the second pass finds the minimum already met.
			if(Height<21)
				Height = 21;
			if(Width<100)
				Width  = 100;
		}

		private void cboCustomColor_BackColorChanged(object sender, System.EventArgs e)
		{
			// Resets both the button and the combo box to the system control color whenever the
			// button's back color changes.
			cboCustomColor.BackColor = comboBox1.BackColor = SystemColors.Control;
		}

	}

	/// <summary>
	/// Carries the color name that ColorChanged reports.
	/// </summary>
	public sealed class ColorChangedEventArgs:EventArgs
	{
		private string colorName;
		public ColorChangedEventArgs(string colorName)
		{
			this.colorName = colorName;
		}
		public string ColorName
		{
			get
			{
				return this.colorName;
			}
		}
	}

}
