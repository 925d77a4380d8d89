/*
 * List box that previews one line of text in several fonts. Each item is a FontItem, and every row
 * draws the same RenderText with that item's font and brush, at a height measured from a sample
 * string in that font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel 
{
	public class PrinevikRichTextListBox : System.Windows.Forms.ListBox
	{
		/// <summary>
		/// Pairs a font, created in points, with a brush of its color.
		/// </summary>
		public class FontItem
		{
			private Font font;
			private SolidBrush brush;

			public Font Font
			{
				get { return font; }
			}

			public SolidBrush Brush
			{
				get { return brush; }
			}

			/// <summary>
			/// Maps the point size to an HTML heading level: 14 pt gives 3 and 8 pt gives 6, while
			/// sizes below 7.5 fall through to 1.
			/// </summary>
			public int HtmlHeadingSize
			{
				get 
				{
					if (font.Size >= 24) return 1;
					if (font.Size >= 18) return 2;
					if (font.Size >= 13.5) return 3;
					if (font.Size >= 12) return 4;
					if (font.Size >= 10) return 5;
					if (font.Size >= 7.5) return 6;
					return 1;
				}
			}
			
			public FontItem(string name, float pointSize, Color color, System.Drawing.FontStyle fs)
			{
				brush = new SolidBrush(color);					
				font = new Font(name, pointSize, fs, GraphicsUnit.Point);
			}

		}

		private string renderText = "";

		public PrinevikRichTextListBox()
		{
			InitializeComponent();	
		}

		/// <summary>
		/// Keeps only the text before the first newline and repaints only when the stored text
		/// changes.
		/// </summary>
		public string RenderText
		{
			get { return renderText; }
			set 
			{ 
				int n = value.IndexOf(Environment.NewLine);
				if ( n > -1 ) value = value.Substring(0, n);
				if (renderText == value) return;
				renderText = value;			
				Refresh();
			}
		}

		public override int SelectedIndex
		{
			get{ return base.SelectedIndex;	}
			set 
			{
				base.SelectedIndex = value; 
			}
		}

		private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			try 
			{
				e.DrawBackground(); 				
				// Items must be FontItem; any other item, or a drawing failure, is written to the
				// console outside design mode, and the focus rectangle is still drawn.
				FontItem fItem = (FontItem) Items[e.Index];				
				e.Graphics.DrawString(renderText, fItem.Font, fItem.Brush, e.Bounds.X+1, e.Bounds.Y+1);				
			} 
			catch(Exception ex) 
			{
				if (!DesignMode) Console.WriteLine(ex.Message);
			}
			e.DrawFocusRectangle();
		}

		private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			
			try
			{
				FontItem fItem = (FontItem) Items[e.Index];
				Font f = fItem.Font;
				// Measuring "Ay" gives a height that covers both tall letters and descenders.
				e.ItemHeight = (int) e.Graphics.MeasureString("Ay", f).Height;
			}
			catch(Exception ex)
			{
				if (!DesignMode) Console.WriteLine(ex.Message);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Sets variable-height owner drawing and wires the measure and draw handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.IntegralHeight = false;
			this.MeasureItem += new MeasureItemEventHandler(this.listBox1_MeasureItem);
			this.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
