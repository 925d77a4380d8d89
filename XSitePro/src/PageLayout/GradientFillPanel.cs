/*
 * Paints a panel as a gradient from BackColor to BackColor2 inside a rounded outline with a
 * one-pixel border. Each property setter invalidates the panel so changes repaint, and
 * OnPaintBackground builds the outline with getPath, fills it and strokes it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Prinevik.XSitePro.PageLayout
{
	/// <summary>Which corners of a GradientFillPanel are rounded.</summary>
	public enum CornerCurveMode
	{
		None,
		TopLeft_TopRight,
		All
	}

	/// <summary>
	/// A panel filled with a gradient from BackColor to BackColor2, with rounded corners and a border.
	/// </summary>
	public class GradientFillPanel : Panel
	{
		private Color backColor2 = Color.White;
		private Color borderColor = Color.Black;
		private int curvature = 0;
		private CornerCurveMode curveMode = CornerCurveMode.All;
		private LinearGradientMode gradientMode = LinearGradientMode.Vertical;

		public GradientFillPanel()
		{
			// Double-buffered user painting avoids flicker, and ResizeRedraw repaints the whole
			// panel on each resize.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
		}

		public Color BackColor2
		{
			get { return backColor2; }
			set { backColor2 = value; Invalidate(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		/// <summary>The radius of the rounded corners, in pixels.</summary>
		public int Curvature
		{
			get { return curvature; }
			set { curvature = value; Invalidate(); }
		}

		public CornerCurveMode CurveMode
		{
			get { return curveMode; }
			set { curveMode = value; Invalidate(); }
		}

		public LinearGradientMode GradientMode
		{
			get { return gradientMode; }
			set { gradientMode = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Clearing to the parent's colour makes the areas outside the rounded corners match
			// what lies behind the panel.
			if (Parent != null)
				e.Graphics.Clear(Parent.BackColor);
			// One pixel smaller so the right and bottom border lines fall inside the panel; a
			// panel 1 pixel wide or high draws nothing.
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			if (r.Width <= 0 || r.Height <= 0) return;
			using (GraphicsPath path = getPath(r))
			using (LinearGradientBrush brush = new LinearGradientBrush(r, BackColor, backColor2, gradientMode))
			using (Pen pen = new Pen(borderColor))
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				e.Graphics.FillPath(brush, path);
				e.Graphics.DrawPath(pen, path);
			}
		}

		private GraphicsPath getPath(Rectangle r)
		{
			// d is the corner diameter, capped by the smaller side: curvature 10 on a 99 by 49
			// rectangle gives 20, curvature 40 gives 49. Zero or negative curvature gives square
			// corners.
			int d = Math.Min(curvature * 2, Math.Min(r.Width, r.Height));
			bool top = curveMode != CornerCurveMode.None && d > 0;
			bool bottom = curveMode == CornerCurveMode.All && d > 0;
			GraphicsPath path = new GraphicsPath();
			// Corners go clockwise from top left; a square corner is a zero-length line adding
			// just the corner point. TopLeft_TopRight rounds only the top two.
			if (top) path.AddArc(r.Left, r.Top, d, d, 180, 90);
			else path.AddLine(r.Left, r.Top, r.Left, r.Top);
			if (top) path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
			else path.AddLine(r.Right, r.Top, r.Right, r.Top);
			if (bottom) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
			else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
			if (bottom) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
			else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
			path.CloseFigure();
			return path;
		}
	}
}
