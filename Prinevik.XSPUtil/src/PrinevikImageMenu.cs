using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Will add images and colors to menu items. 
	/// Create a PrinevikImageMenu object, then for each item to be worked on call the Add function
	///  BEFORE you set the Events for that menu item: calling the add function changes the Owner Draw mode.
	///  
	/// Here is what this object give you:
	/// 
	/// *  PrinevikImageMenu draws the menu items itself, all
	///		the regular events will still fire the same
	///	*  Notes:
	///		*	This class uses MenuItemNumber to identify the position of MenuItems.
	///		*	The MenuItems DrawItem event fires when its time to drawn each menu item
	///		*	The MenuItems MeasureItem event fires when its time to measure each menu item.
	///		*	Shortcuts are only shown when MenuItem.ShowShortcut is set.
	/// 
	/// This class adds NO new events.  ALL events that were being passed
	/// 	are handled in the traditional way.
	/// </summary>
	public sealed class PrinevikImageMenu 
	{
  		struct LocalMenuItem 
		{							// Used to save values in an ArrayList
			public int MenuItemNumber;
			public System.Windows.Forms.MenuItem MenuItem;
			public System.Drawing.Image Image;
			public System.Drawing.Rectangle ImageRectangle;
			public int TextLeft;
			public int TextTopPosition;
			public System.Drawing.Font  Font;
			public System.Drawing.Color TextColor;
			public int Height;
			public int Width;
			public bool IsSeperator;
			public String Shortcut;
		}

		ArrayList	_MenuItems;					// the Local menu Item Structs
		Font		_Font;
		Color		_TextColor;

		const int NORMALITEMHEIGHT	= 20;			// Normal Menu Item Height
		const int SEPITEMHEIGHT	= 12;				// Seperator Menu Item Height
		const int EXTRAWIDTH = 30;					// Size needed to extra added to items width
		const int SHORTCUTEXTRAWIDTH  = 10;			// Spacing size needed for shortcut on right
		const int ICONSIZE16 = 16;					// Number of Pixels in largest standard icon size
		const int ICONWIDTH = 16;					// Number of Pixels the larging menu icon support
		const int ICONHEIGHT = 16;					//   is expected to scale too.
		System.Windows.Forms.DrawItemEventHandler dieh;	// Needed to remove handler
		System.Windows.Forms.MeasureItemEventHandler mieh;	// Needed to remove handler

		/// <summary>
		/// Create a PrinevikImageMenu Object.
		/// </summary>
		public PrinevikImageMenu()
		{
			_MenuItems = new ArrayList();
			_Font = SystemInformation.MenuFont;
			_TextColor  = SystemColors.MenuText;
			if(_Font.Size > 12.0f)
				_Font = new Font( _Font.Name, 12.0f, _Font.Style );
			dieh = new DrawItemEventHandler( DrawItemHandler ); 
			mieh = new MeasureItemEventHandler( MesaureItemHandler ); 
		}

		static int LastTopPosition;
		/// <summary>
		/// Will add a MenuItem and its Image for owner drwan, measuement.
		/// Uses Default Font and TextColor for Images
		/// </summary>
		/// <param name="MenuItem">MenuItem to add images for</param>
		/// <param name="Image">Image to add to this MenuItem</param>
		/// <param name="MenuItemNumber">Index = 0</param>
		/// <param name="IsSeperator">Indicates if a MenuItem is a menu item end seperator (menu items with VS "-")</param>
		public void Add( MenuItem MenuItem, Image Image, int MenuItemNumber, bool IsSeperator )
		{
			Add(MenuItem, Image, MenuItemNumber, IsSeperator, _Font, _TextColor);
		}
		/// <summary>
		/// Will add a MenuItem and its Image for owner drwan, measuement.
		/// Uses Default TextColor for Images
		/// </summary>
		/// <param name="MenuItem">MenuItem to add images for</param>
		/// <param name="Image">Image to add to this MenuItem</param>
		/// <param name="MenuItemNumber">Index = 0</param>
		/// <param name="IsSeperator">Indicates if a MenuItem is a menu item end seperator (menu items with VS "-")</param>
		/// <param name="Font">The font to use with this MenuItem</param>
		public void Add( MenuItem MenuItem, Image Image, int MenuItemNumber, bool IsSeperator, Font Font )
		{
			Add(MenuItem, Image, MenuItemNumber, IsSeperator, Font, _TextColor);
		}

		/// <summary>
		/// Will add a MenuItem and its Image for owner drwan, measuement.
		/// </summary>
		/// <param name="MenuItem">MenuItem to add images for</param>
		/// <param name="Image">Image to add to this MenuItem</param>
		/// <param name="MenuItemNumber">Index = 0</param>
		/// <param name="IsSeperator">Indicates if a MenuItem is a menu item end seperator (menu items with VS "-")</param>
		/// <param name="Font">The font to use with this MenuItem</param>
		/// <param name="TextColor">Color to use with the text for this MenuItem</param>
		public void Add( MenuItem MenuItem, Image Image, int MenuItemNumber, bool IsSeperator, Font Font, Color TextColor )
		{
			LocalMenuItem localMenuItem = new LocalMenuItem();
			if ( MenuItemNumber == 0 )											// top of menu index
				LastTopPosition = 0;
			else 																// following positions
				if ( IsSeperator )
				{
				LastTopPosition += SEPITEMHEIGHT;
				}
				else
				{
				LastTopPosition += NORMALITEMHEIGHT;
				}
			Rectangle ir;
			if (IsSeperator)
				ir = new Rectangle(2, LastTopPosition, ICONWIDTH, ICONHEIGHT);	
			else
				ir = new Rectangle(2, LastTopPosition + 2, ICONWIDTH, ICONHEIGHT);
			MenuItem.OwnerDraw = true;							// Want this to be called
			localMenuItem.MenuItemNumber = MenuItemNumber;		// save so we can match up in measure/draw
			localMenuItem.Font = Font;							// save so we can match up in measure/draw
			localMenuItem.MenuItem = MenuItem;					// Has VS.NET Object
			localMenuItem.Image = Image;						// Actual Image
			localMenuItem.TextLeft = NORMALITEMHEIGHT;			// default text spot is place for button and image
			localMenuItem.TextTopPosition = LastTopPosition;
			localMenuItem.ImageRectangle = ir;					// Full Button rectangle
			localMenuItem.TextColor = TextColor;
			localMenuItem.IsSeperator = IsSeperator;
			// The shortcut is only shown in the owner draw menu when
			//  MenuItem.ShowShortcut = true
			if (MenuItem.ShowShortcut && MenuItem.Shortcut != Shortcut.None)
			{
				localMenuItem.Shortcut = MenuItem.Shortcut.ToString();
				localMenuItem.Shortcut = localMenuItem.Shortcut.Replace("Ctrl", "Ctrl+");
				localMenuItem.Shortcut = localMenuItem.Shortcut.Replace("Alt", "Alt+");
				localMenuItem.Shortcut = localMenuItem.Shortcut.Replace("Shift", "Shift+");
			}
			else
				localMenuItem.Shortcut = null;
			_MenuItems.Add(localMenuItem);
			MenuItem.DrawItem += dieh;  		// Add Events for drawing
			MenuItem.MeasureItem += mieh; 	// Add Events for Measurment
		}

		/// <summary>
		/// Removeds all MenuItems from this object (eventually destroying it).
		/// </summary>
		public void Clear()
		{
			foreach ( LocalMenuItem localMenuItem in _MenuItems ) // Remove Events for this MenuItem
				{
				localMenuItem.MenuItem.DrawItem -= dieh; 
				localMenuItem.MenuItem.MeasureItem -= mieh;
				}
			_MenuItems.Clear();
		}

		static ImageAttributes ia = null;
		private static ImageAttributes getIa()
		{
			if(ia == null)
			{
				ia = new ImageAttributes();
				ColorMatrix cmPale = new ColorMatrix(
					new float[][]
						{
							new float[]{.5f,.5f,.5f,0,0},
							new float[]{.3f,.3f,.3f,0,0},
							new float[]{.3f,.3f,.3f,0,0},
							new float[]{0,0,0,1,0,0},
							new float[]{0,0,0,0,1,0},
							new float[]{0,0,0,0,0,1}});
				ia.SetColorMatrix(cmPale);
			}return ia;
		}
		/// <summary>
		/// This handles the drawing of the MenuItem.  Nothing need to be called directly.
		///  The MenuItem is found by the fact that the "sender" object is the MenuItem
		///  in the struct, and then this object draws the icon and the text!
		/// </summary>
		/// <param name="LI">The LocalMenuItem that is needed</param>
		/// <param name="e">The straight forward DrawItemEventArgs</param>
		void DoDraw(LocalMenuItem LI, DrawItemEventArgs e)
		{
			e.DrawBackground();
			System.Drawing.Graphics g = e.Graphics;
			if ( e.BackColor != SystemColors.Highlight )	// Are we Activated?
				{
				g.FillRectangle( SystemBrushes.Menu , e.Bounds );
				}
			else
			{
				LI.TextColor = SystemColors.HighlightText ;
			}
			System.Windows.Forms.MenuItem mi = LI.MenuItem;
			bool drawn = false;
			SizeF s = e.Graphics.MeasureString( LI.MenuItem.Text, _Font );
			PointF p = new PointF( LI.TextLeft, LI.TextTopPosition + ((NORMALITEMHEIGHT-s.Height)/2.0f) );
			float h = s.Height;
			if ( LI.Image != null )	
				if ( mi.Enabled )
					g.DrawImage( LI.Image, LI.ImageRectangle );
				else
					g.DrawImage( LI.Image, LI.ImageRectangle, 0, 0, LI.Image.Width, LI.Image.Height, GraphicsUnit.Pixel, getIa() );
			else
				if (LI.IsSeperator)
				{
					g.DrawLine(new Pen(LI.TextColor, 1f), p.X , p.Y + 11, p.X + LI.Width+EXTRAWIDTH, p.Y + 11);
					drawn = true;
				}
			if (!drawn)
			{
				if ( LI.MenuItem.Enabled )
					g.DrawString(LI.MenuItem.Text.Replace("&", ""), LI.Font, new System.Drawing.SolidBrush(LI.TextColor), p);
				else
					g.DrawString(LI.MenuItem.Text.Replace("&",""), LI.Font, new System.Drawing.SolidBrush(SystemColors.GrayText) , p);
				if (LI.Shortcut != null)
				{
					SizeF shortcutSize = e.Graphics.MeasureString(LI.Shortcut, LI.Font);
					PointF sp = new PointF(e.Bounds.Width - SHORTCUTEXTRAWIDTH - shortcutSize.Width, LI.TextTopPosition + ((NORMALITEMHEIGHT-s.Height)/2.0f));
					g.DrawString(LI.Shortcut, LI.Font, new System.Drawing.SolidBrush(LI.TextColor), sp);
				}
			}
		}
		/// <summary>
		/// This handles the measuring of the MenuItem.  Nothing need to be called directly.
		///  The MenuItem is found by the fact that the "sender" object is the MenuItem
		///  in the struct, and then this object measures the height and width!
		/// </summary>
		/// <param name="LI">The LocalMenuItem that is needed</param>
		/// <param name="e">The straight forward MeasureItemEventArgs</param>
		void DoMeasure(LocalMenuItem LI, MeasureItemEventArgs e)
		{
			string[] tmpText = LI.MenuItem.Text.Split(",".ToCharArray());
			SizeF s = e.Graphics.MeasureString( tmpText[0].Replace("&",""), LI.Font );	
			e.ItemWidth = (int) s.Width + EXTRAWIDTH ;
			if (LI.Shortcut != null)
			{
				s = e.Graphics.MeasureString(LI.Shortcut, LI.Font);
				e.ItemWidth += (int) s.Width;
			}
			if (LI.MenuItem.Text == "-" )
				e.ItemHeight = SEPITEMHEIGHT ;
			else
				e.ItemHeight = NORMALITEMHEIGHT ;
			LI.Height = e.ItemHeight;
			LI.Width = e.ItemWidth;
			for (int i = 0; i < _MenuItems.Count; i++)
				if (((LocalMenuItem)_MenuItems[i]).MenuItem == LI.MenuItem)
				{
					_MenuItems[i] = LI;
					break;
				}
		}
		/// <summary>
		/// The actual event the function that is handled for the MenuItem drawing
		///  This will eventually pass off to the ModuleLevel DoDraw Function, but it will
		///  find the "sender" MenuItem in the LocalMenuItemStruct
		/// </summary>
		/// <param name="sender">Any MenuItem</param>
		/// <param name="e">The MenuItem DRawItemEventArgs</param>
		public void DrawItemHandler(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			foreach ( LocalMenuItem localMenuItem in _MenuItems )
				if ( localMenuItem.MenuItem == sender )
					{
						DoDraw(localMenuItem, e);
						break;
					}
		}
		/// <summary>
		/// The actual event the function that is handled for the MenuItem measuring
		///  This will eventually pass off to the ModuleLevel DoMeasure Function, but it will
		///  find the "sender" MenuItem in the LocalMenuItemStruct
		/// </summary>
		/// <param name="sender">Any MenuItem</param>
		/// <param name="e">The MenuItem MeasureItemEventArgs</param>
		public void MesaureItemHandler(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			foreach ( LocalMenuItem localMenuItem in _MenuItems )
				if ( localMenuItem.MenuItem == sender )
					{
						DoMeasure(localMenuItem, e);
						break;
					}
		}

	}
}
