/*
 * Owner-drawn drop-down list whose items are image file paths gathered from a directory and drawn
 * as their pictures. addDirectory appends paths and clears the image cache. Images loads bitmaps
 * lazily in item order so that its indexes match the item indexes, and the measure and draw
 * handlers read from it.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel
{
	public class PrinevikImageComboBox : System.Windows.Forms.ComboBox
	{
		ArrayList images = null;

		public PrinevikImageComboBox()
		{
			InitializeComponent();
		}

		public void addDirectory(string dir)
		{
			addDirectory(dir, false);
		}

		/// <summary>
		/// Collects .gif, .jpg and .jpeg files; with onlyIfSubDirWithSameName set, a file such as
		/// dir/logo.gif is kept only if dir/logo is also a directory. The batch is sorted by path
		/// and appended to the existing items, then the first item is selected; the exception
		/// raised on an empty list is ignored.
		/// </summary>
		public void addDirectory(string dir, bool onlyIfSubDirWithSameName)
		{
			ArrayList al = new ArrayList();
			ArrayList dirs = new ArrayList(Directory.GetDirectories(dir));
				
			foreach(string s in Directory.GetFiles(dir, "*.gif"))
				if ( !onlyIfSubDirWithSameName 
					|| dirs.Contains(Path.Combine(Path.GetDirectoryName(s), Path.GetFileNameWithoutExtension(s))))
					al.Add(s);

			foreach(string s in Directory.GetFiles(dir, "*.jpg"))
				if ( !onlyIfSubDirWithSameName 
					|| dirs.Contains(Path.Combine(Path.GetDirectoryName(s), Path.GetFileNameWithoutExtension(s))))
					al.Add(s);

			foreach(string s in Directory.GetFiles(dir, "*.jpeg"))
				if ( !onlyIfSubDirWithSameName 
					|| dirs.Contains(Path.Combine(Path.GetDirectoryName(s), Path.GetFileNameWithoutExtension(s))))
					al.Add(s);

			al.Sort();
			this.Items.AddRange(al.ToArray());
			images = null;
			try 
			{ 
				this.SelectedIndex = 0; 
			} 
			catch(Exception) {}
		}
 
		/// <summary>
		/// Setting the index is ignored in design mode.
		/// </summary>
		public override int SelectedIndex
		{
			get { return base.SelectedIndex; }
			set 
			{
				if(!base.DesignMode) base.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Reuses the cache while its count matches the item count; otherwise it loads only the
		/// missing entries from the end. A file that fails to load gets a blank 16 by 16 bitmap so
		/// that positions stay aligned.
		/// </summary>
		public ArrayList Images
		{
			get
			{
				if ( images != null && images.Count == this.Items.Count ) return images;
				if ( images == null ) images = new ArrayList(this.Items.Count);
				Image img;
				for (int i = images.Count; i < this.Items.Count; i++) 
				{
					string s = (string) this.Items[i];
					try 
					{
						img = new Bitmap(s);  
						images.Add(img);
					} 
					catch (Exception) 
					{
						img = new Bitmap(16,16);
						images.Add(img);
					}
				}
				return images;
			}
		}

		private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			try 
			{
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
				Image img = (Image) Images[e.Index];
				// Leaves a one-pixel margin inside the item bounds.
				Rectangle rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
				if ( rect.Height > img.Height )
					e.Graphics.DrawImageUnscaled(img, rect);
				else 
				{
					// Images taller than the margin box are scaled to its height, keeping their
					// aspect ratio: a 40 by 20 image in a box 10 high is drawn 20 wide.
					rect.Width = (int) Math.Round(img.Width * ((double)rect.Height / (double)img.Height));
					e.Graphics.DrawImage(img, rect);
				}
				if ( this.DroppedDown && (( e.State & DrawItemState.Focus ) > 0 ) )
					e.Graphics.DrawRectangle(SystemPens.Highlight, rect);
			}
			catch(Exception) {}
		}

		private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			Image img = (Image) Images[e.Index];
			e.ItemHeight = img.Height + 2;
			// Item height is the image height plus 2, but never more than the control's ItemHeight
			// plus 2.
			if ( e.ItemHeight > this.ItemHeight ) e.ItemHeight = this.ItemHeight + 2;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DropDownStyle = ComboBoxStyle.DropDownList;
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
