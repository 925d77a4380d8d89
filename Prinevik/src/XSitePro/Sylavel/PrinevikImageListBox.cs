/*
 * Owner-drawn list box that shows image file paths from a directory as their pictures, with
 * variable row heights. addDirectory appends paths and discards the image cache, and Images
 * rebuilds the whole cache on its next read so that its indexes match the item indexes.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel
{
	public class PrinevikImageListBox : System.Windows.Forms.ListBox
	{
		ArrayList images = null;
		
		public PrinevikImageListBox()
		{
			InitializeComponent();
		}

		public void addDirectory(string dir)
		{
			addDirectory(dir, false);
		}

		/// <summary>
		/// Uses the same selection rule as the image combo box: .gif, .jpg and .jpeg files,
		/// optionally only those with a sibling directory of the same base name. Each batch is
		/// sorted and appended, and the first item is then selected.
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
			catch(Exception) 
			{

			}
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
		/// Built once from all items and then returned unchanged until addDirectory clears it;
		/// unreadable files get a blank 16 by 16 bitmap to keep positions aligned.
		/// </summary>
		public ArrayList Images
		{
			get
			{
				if ( images != null ) return images;
				images = new ArrayList(this.Items.Count);
				Image img;
				foreach(string s in this.Items) 
				{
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
				Rectangle rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
				// Images that fit the margin box, including an exact fit, are drawn unscaled;
				// taller ones are scaled to the box height, keeping their aspect ratio.
				if ( rect.Height >= img.Height ) 
					e.Graphics.DrawImageUnscaled(img, rect);
				else 
				{
					rect.Width = (int) Math.Round(img.Width * ((double)rect.Height / (double)img.Height));
					e.Graphics.DrawImage(img, rect);
				}
				// The focus outline is drawn whenever the item has focus, and any drawing error is
				// ignored.
				if (( e.State & DrawItemState.Focus ) > 0 )
					e.Graphics.DrawRectangle(SystemPens.Highlight, rect.X, rect.Y, rect.Width-1, rect.Height);
			}
			catch(Exception) {}
		}

		private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			try 
			{
				// Item height is the image height plus 2, capped at ItemHeight plus 2; with
				// ItemHeight 16, a 40-pixel image gets 18.
				Image img = (Image) Images[e.Index];
				e.ItemHeight = img.Height + 2;
				if ( e.ItemHeight > this.ItemHeight + 2) e.ItemHeight = this.ItemHeight + 2;
			} 
			catch (Exception) {}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
