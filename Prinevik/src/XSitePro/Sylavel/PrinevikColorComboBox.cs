/*
 * Presents the non-system known colors that have nonzero alpha as an owner-drawn drop-down list,
 * painting each entry in its own color and labeling it with its name or #RRGGBB hex. The color
 * list is built once in a static list and copied into each instance's items. ColorName converts
 * between the selection and a text form, and IncludeNone adds or removes a Color.Empty entry that
 * stands for no color. Selection changes and enabling repaint the control's BackColor with the
 * chosen color, or with the system control color when the control is disabled or nothing real is
 * chosen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace Prinevik.XSitePro.Sylavel
{
	public sealed class PrinevikColorComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Text form of the selection: a named non-system color gives its name, and any other color
		/// gives #RRGGBB from its red, green and blue bytes, so Color.FromArgb(16, 32, 48) yields
		/// "#102030"; alpha is dropped.
		/// </summary>
		public string ColorName
		{
			get
			{            
				Color c;
				// When no none entry is allowed, an empty selection reads as "Black"; when it is
				// allowed, the next line returns an empty string instead.
				if(!includeNone) if(this.SelectedItem==null || this.SelectedItem.Equals(Color.Empty)) return("Black");
				if(this.SelectedItem==null || this.SelectedItem.Equals(Color.Empty)) return("");
				c = (Color)this.SelectedItem;
				if(!c.IsNamedColor || c.IsSystemColor)
					return("#"+c.R.ToString("X2")+c.G.ToString("X2")+c.B.ToString("X2"));
				else
					return(c.Name);
			}
			// Does nothing in design mode; any exception from parsing or selecting is swallowed,
			// so a value that fails to parse leaves the selection as it was.
			set
			{
				try
				{
					if(!base.DesignMode)
					{
						// Hex text is parsed with the web color converter; a color not yet in the
						// list is inserted at the top so it can be selected.
						if(value.StartsWith("#")) //hex color
						{
							WebColorConverter colorConverter = new WebColorConverter();
							Color c = (Color)colorConverter.ConvertFromString(value);
							if(!this.Items.Contains(c))
								this.Items.Insert(0,c);
							this.SelectedItem = c;
						}
						else
						{
							// An empty string selects the none entry when it is allowed, and
							// otherwise falls back to black, matching the getter.
							if(value.Length==0) //empty
								if(includeNone)
								{
									this.BackColor = System.Drawing.SystemColors.Control;
									this.SelectedItem = Color.Empty;
								}
								else
								{
									if(this.Enabled) this.BackColor=Color.Black;
									this.SelectedItem = Color.Black;
								}
							else
							{
								// Any other text is treated as a color name; as with hex values,
								// an unlisted result is inserted at index 0 before it is selected.
								Color c = Color.FromName(value);
								if(!this.Items.Contains(c))
									this.Items.Insert(0,c);
								if(this.Enabled) this.BackColor = c;
								this.SelectedItem = c;
							}
						}
					}
				}
				catch(Exception) {}
			}
		}

		/// <summary>
		/// Uses the same fallback as the getter without the none entry: no selection, or the none
		/// entry, returns black.
		/// </summary>
		public Color getColorBlackIfNull() 
		{
			if(this.SelectedItem==null || this.SelectedItem.Equals(Color.Empty)) return(Color.Black);
			return((Color)this.SelectedItem);
		}

		/// <summary>
		/// Keeps Color.Empty at index 0 while true and removes it when false; the Contains checks
		/// stop a second set from inserting a duplicate.
		/// </summary>
		public bool IncludeNone
		{
			get
			{
				return(includeNone);
			}
			set
			{
				includeNone = value;
				if(includeNone)
				{
					if(!this.Items.Contains(Color.Empty))
						this.Items.Insert(0,Color.Empty);
				}
				else
				{
					if(this.Items.Contains(Color.Empty))
						this.Items.Remove(Color.Empty);
				}
			}
		}
    
		private bool includeNone = false;

		/// <summary>
		/// A disabled control shows the system control color rather than the selected color; a
		/// failed cast falls back to that same color before the base handler raises the event.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			try
			{
				if(!this.Enabled || this.SelectedItem == null || this.SelectedItem.Equals(Color.Empty))
					this.BackColor = System.Drawing.SystemColors.Control;
				else 
					this.BackColor=(Color)this.SelectedItem;
			}
			catch(Exception)
			{
				this.BackColor = System.Drawing.SystemColors.Control;
			}			
			base.OnEnabledChanged(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if(!this.Enabled || this.SelectedItem == null || this.SelectedItem.Equals(Color.Empty))
				this.BackColor = System.Drawing.SystemColors.Control;
			else 
				this.BackColor=(Color)this.SelectedItem;						
			base.OnSelectedIndexChanged(e);
		}


		/// <summary>
		/// Widest label width in pixels seen by OnMeasureItem; OnDropDown adds 30 to it to get the
		/// drop-down width.
		/// </summary>
		private int maxwid = 0;
		/// <summary>
		/// Shared by all instances and filled by the first constructor call; later instances reuse
		/// it.
		/// </summary>
		private static ArrayList colors = null;
		/// <summary>
		/// Cache for getDistance, keyed by color and shared across instances.
		/// </summary>
		private static Hashtable distances = new Hashtable();

		public PrinevikColorComboBox()
		{
			this.MaxDropDownItems = 20;
			this.IntegralHeight = true;
			this.Sorted = false;                
			this.DropDownStyle = ComboBoxStyle.DropDownList;            
			this.DrawMode= DrawMode.OwnerDrawFixed;

			// Builds the shared list only once: system colors and colors with zero alpha are left
			// out, and the rest are ordered by DefaultComparer.
			if(colors == null)
			{
				Array knownColors = System.Enum.GetValues(typeof(KnownColor));
				colors = new System.Collections.ArrayList(knownColors.Length);
				Color c;
				foreach (KnownColor kc in knownColors )
				{					
					c = Color.FromKnownColor(kc);
					if(!c.IsSystemColor && c.A > 0) colors.Add(c);
				}
				colors.Sort(new DefaultComparer());
			}

			this.Items.Clear();
			// Items are filled only outside design mode.
			if(!this.DesignMode) 
			{
				foreach (Color c in colors)	this.Items.Add(c);
			}		
		}

		/// <summary>
		/// Sum of the squared red, green and blue channels, ranging from 0 for black to 195075 for
		/// white; each color's result is cached after its first call.
		/// </summary>
		public static long getDistance(Color c)
		{
			if(distances.Contains(c)) return (long)distances[c];
			long dist = c.R*c.R + c.B*c.B + c.G*c.G;
			distances[c] = dist;
			return dist;
		}
          
		/// <summary>
		/// Sizes each item from its label text in the control font and records the widest label;
		/// the none entry is labeled "-- DEFAULT --".
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			if ( e.Index > -1 )
			{
				int wid = 0;
				string colorname = "-- DEFAULT --";
				Color c = (Color) this.Items[e.Index];
				if(c!=Color.Empty)
				{
					if(!c.IsNamedColor || c.IsSystemColor)
						colorname = "#"+c.R.ToString("X2")+c.G.ToString("X2")+c.B.ToString("X2");
					else
						colorname = c.Name;
				}

				Graphics graphics = this.CreateGraphics();
				e.ItemHeight = (int) graphics.MeasureString(colorname, this.Font).Height;
				wid = (int) graphics.MeasureString(colorname, this.Font).Width;
				if ( wid > maxwid ) maxwid = wid;
			} 
			base.OnMeasureItem(e);
		}
		 
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if( e.Index > -1 )
			{
				string colorname = "-- DEFAULT --";
				bool black = false;
				Color c = (Color) this.Items[e.Index];
				if(c!=Color.Empty)
				{
					if(!c.IsNamedColor || c.IsSystemColor)
						colorname = "#"+c.R.ToString("X2")+c.G.ToString("X2")+c.B.ToString("X2");
					else
						colorname = c.Name;
					if(this.Enabled)
						e.Graphics.FillRectangle(new SolidBrush((Color)this.Items[e.Index]), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height); 
					else
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Control), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height); 
					// Chooses black text on light fills. 65025 is 255 squared, so yellow
					// (255,255,0) at 130050 gets black text, while navy (0,0,128) at 16384 gets
					// white. Lime (0,255,0) sums to exactly 65025, so it is listed separately to
					// get black text too.
					long dist = getDistance(c);
					if(dist > 65025) black = true;
					else if(c == Color.Lime) black = true;
				} 
				else 
				{
					e.Graphics.FillRectangle(new SolidBrush(System.Drawing.SystemColors.Control), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height); 
					black = true;
				}

				Brush textBrush = Brushes.White;
				if(black) textBrush = Brushes.Black;
				e.Graphics.DrawString(colorname, this.Font, textBrush, e.Bounds.X, e.Bounds.Y);

				// The focus outline is drawn only while the list is open, in the same color as the
				// text.
				if(this.DroppedDown && (e.State & DrawItemState.Focus) > 0)
				{
					if(black)
						e.Graphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width-1, e.Bounds.Height-1);
					else
						e.Graphics.DrawRectangle(Pens.White, e.Bounds.X, e.Bounds.Y, e.Bounds.Width-1, e.Bounds.Height-1);
				}
			}
			base.OnDrawItem(e);
		}
    
		protected override void OnDropDown(EventArgs e)
		{
			this.DropDownWidth = maxwid + 30;
		}
    
		/// <summary>
		/// Orders colors by hue, then saturation, then packed ARGB value, with transparent first;
		/// equal colors compare as 0.
		/// </summary>
		private sealed class DefaultComparer : IComparer
		{
			public int Compare(object _a, object _b)
			{
				Color a = (Color)_a;
				Color b = (Color)_b;

				if ( a.Equals(b) )
					return 0;

				else if ( a == Color.Transparent )
					return -1;

				else if ( b == Color.Transparent )
					return 1;

				else if ( a.GetHue() > b.GetHue() )
					return 1;

				else if ( a.GetHue() < b.GetHue() )
					return -1;

				else if ( a.GetSaturation() > b.GetSaturation() )
					return 1;

				else if ( a.GetSaturation() < b.GetSaturation() )
					return -1;

				else if ( a.ToArgb() > b.ToArgb() )
					return 1;

				else if ( a.ToArgb() < b.ToArgb() )
					return -1;

				else
					return 0;
			}        
		}
	}
}
