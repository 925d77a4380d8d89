/*
 * A drop-down list for picking one bullet glyph, where each entry pairs a glyph with a display
 * name. The list shows both, but the Text property reads and writes only the glyph. Setting Text
 * selects the matching entry, or a fixed entry when no glyph matches.
 */
using System;
using System.Windows.Forms;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for PrinevikBulletCombo.
	/// </summary>
	public class PrinevikBulletCombo : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Pairs a bullet glyph with its display name; the combo box shows each item through
		/// ToString.
		/// </summary>
		private class BulletComboItem
		{
			public string bullet;
			public string name;

			public BulletComboItem( string bullet, string name )
			{
				this.bullet = bullet;
				this.name = name;
			}

			/// <summary>
			/// An empty bullet shows as a blank row instead of " ()", so the first entry reads as
			/// no bullet.
			/// </summary>
			public override string ToString()
			{
				if ( bullet == "" )
					return "";
				else
					return bullet + " (" + name + ")";
			}
		}

		public PrinevikBulletCombo()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			// Index 0 is the empty entry meaning no bullet. The Text setter's fallback depends on
			// index 5 being Hollow Circle, so inserting items earlier in the list shifts that
			// choice.
			this.Items.Add( new BulletComboItem( "", "" ) );
			this.Items.Add( new BulletComboItem( "·", "Dot" ) );
			this.Items.Add( new BulletComboItem( "▪", "Square" ) );
			this.Items.Add( new BulletComboItem( "•", "Bullet" ) );
			this.Items.Add( new BulletComboItem( "●", "Circle" ) );
			this.Items.Add( new BulletComboItem( "◦", "Hollow Circle" ) );
			this.Items.Add( new BulletComboItem( "▫", "Hollow Square" ) );
			this.Items.Add( new BulletComboItem( "□", "Large Hollow Square" ) );
			this.Items.Add( new BulletComboItem( "◊", "Lozenge" ) );
			this.Items.Add( new BulletComboItem( "∆", "Triangle" ) );
			this.Items.Add( new BulletComboItem( "~", "Wave" ) );
			this.Items.Add( new BulletComboItem( "≈", "Double Wave" ) );
			this.Items.Add( new BulletComboItem( ">", "Chevron" ) );
			this.Items.Add( new BulletComboItem( "»", "Double Chevron" ) );
			this.Items.Add( new BulletComboItem( "+", "Plus" ) );
			this.Items.Add( new BulletComboItem( "=", "Equals" ) );
			this.Items.Add( new BulletComboItem( "-", "Minus" ) );
			this.Items.Add( new BulletComboItem( "−", "Dash 1" ) );
			this.Items.Add( new BulletComboItem( "―", "Dash 2" ) );
			this.Items.Add( new BulletComboItem( "—", "Dash 3" ) );
			this.Items.Add( new BulletComboItem( "†", " Dagger" ) );
			this.Items.Add( new BulletComboItem( "‡", "Double Dagger" ) );
			this.Items.Add( new BulletComboItem( "#", "Hash" ) );
			this.Items.Add( new BulletComboItem( "∞", "Infinity" ) );
			this.Items.Add( new BulletComboItem( "¤", "Currency" ) );
			this.Items.Add( new BulletComboItem( "§", "Section" ) );

			SelectedIndex = 0;
		}

		/// <summary>
		/// Text means the glyph alone, not the shown label. The getter returns the selected item's
		/// bullet, or "" when nothing is selected.
		/// </summary>
		public override string Text
		{
			get
			{
				if ( this.SelectedItem == null )
					return "";
				else
					return ((BulletComboItem)this.SelectedItem).bullet;
			}
			set
			{
				if ( value == null )
					value = "";
					
				// Only the first character is kept, e.g. "•x" becomes "•", since each glyph in the
				// list is one character.
				if ( value.Length > 1 )
					value = value.Substring(0,1);

				if ( ((BulletComboItem)this.SelectedItem).bullet == value ) return;

				// find matching item in collection
				foreach ( BulletComboItem item in this.Items )
					if ( item.bullet == value )
					{
						this.SelectedItem = item;
						return;
					}
					
				// A glyph not in the list selects index 5, the Hollow Circle entry. Null or ""
				// never reach here, because they match the empty entry.
				SelectedIndex = 5;  // User defined... set to hollow
			}
		}
	}
}
