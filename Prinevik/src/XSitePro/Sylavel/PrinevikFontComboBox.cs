/*
 * Offers a fixed set of font family names in an owner-drawn drop-down list, keeping only installed
 * families that support a regular style. Each name is drawn in its own typeface at 10 points.
 * OnMeasureItem records the widest rendered name in maxwid, which OnDropDown uses to widen the
 * list, and OnDrawItem keeps the most recently created font in nfont.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel 
{
	public sealed class PrinevikFontComboBox : System.Windows.Forms.ComboBox
	{
		private Font nfont;
		private int maxwid = 0;

		public PrinevikFontComboBox()
		{
			this.MaxDropDownItems = 20;            
			this.IntegralHeight = true;
			this.Sorted = false;                
			this.DropDownStyle = ComboBoxStyle.DropDownList;            
			this.DrawMode= DrawMode.OwnerDrawFixed;

			// Candidate names; Populate keeps only those present on the system.
			ArrayList list = new ArrayList();
			list.Add("Arial");
			list.Add("Courier");
			list.Add("Courier New");
			list.Add("Tahoma");
			list.Add("Times New Roman");
			list.Add("Verdana");
			list.Add("Arial Black");
			list.Add("Arial Narrow");
			list.Add("Broadway BT");
			list.Add("Century Gothic");
			list.Add("Century Schoolbook");
			list.Add("Cooper Black");
			list.Add("Franklin Gothic Medium");
			list.Add("Garamond");
			list.Add("Georgia");
			list.Add("Haettenschweiler");
			list.Add("Harrington");
			list.Add("Impact");
			list.Add("Kristen ITC");
			list.Add("Lucida Sans Unicode");
			list.Add("Modern");
			list.Add("Microsoft Sans Serif");
			list.Add("Rockwell Extra Bold");
			list.Add("Stencil");
			list.Add("Trebuchet MS");
			Populate(list);
		}

		/// <summary>
		/// Items follow the order of the installed families, not the order of the candidate list,
		/// and a name must match a family name exactly; the first item is selected if any matched.
		/// </summary>
		private void Populate(ArrayList fonts)
		{						
			this.Items.Clear();
			FontFamily[] ffamilies = FontFamily.Families;
			foreach ( FontFamily ffamily in ffamilies )
				if ( fonts.Contains(ffamily.Name) ) 
					if ( ffamily.IsStyleAvailable(FontStyle.Regular) )
						this.Items.Add( ffamily.Name);			
			if ( this.Items.Count > 0) this.SelectedIndex = 0;
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{

			try
			{
				// Exceptions while measuring, such as a font that cannot be created, are ignored
				// and leave maxwid unchanged.
				if (e.Index > -1)
				{
					int wid = 0;
					string fontlabel = this.Items[e.Index].ToString();
					Graphics graphics = this.CreateGraphics();
					wid = (int) graphics.MeasureString(fontlabel, new Font(fontlabel, 10.0f)).Width;
					if ( wid > maxwid ) maxwid = wid;
				}
			} 
			catch(Exception) {}
			 
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if ( e.Index > -1 )
			{
				string fontname = this.Items[e.Index].ToString();
				try 
				{
					// A family that fails to create falls back to Arial so the name is still
					// drawn.
					nfont = new Font(fontname, 10.0f);
				} 
				catch (Exception) 
				{
					nfont = new Font("Arial", 10.0f);
				}

				// Unfocused items use window colors, or control and gray-text colors when the
				// control is disabled; the focused item uses highlight colors.
				if (( e.State & DrawItemState.Focus ) == 0 )
				{
					if ( this.Enabled ) 
					{
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
						e.Graphics.DrawString(fontname, nfont, new SolidBrush(System.Drawing.SystemColors.WindowText), e.Bounds.X, e.Bounds.Y);
					} 
					else 
					{
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Control), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
						e.Graphics.DrawString(fontname, nfont, new SolidBrush(System.Drawing.SystemColors.GrayText), e.Bounds.X, e.Bounds.Y);
					}
				} 
				else 
				{
					e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Highlight), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.DrawString(fontname, nfont, new SolidBrush(System.Drawing.SystemColors.HighlightText), e.Bounds.X, e.Bounds.Y);
				}
			}
			base.OnDrawItem(e);
		}

		/// <summary>
		/// Width is the widest measured name plus 30 pixels.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			this.DropDownWidth = maxwid + 30;
		}
	}
}
