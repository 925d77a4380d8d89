/*
 * Builds a small toolbar strip with an Add button, a drop-down arrow beside it and a Del button,
 * draws their hover and pressed highlights itself, and turns clicks into events for the host.
 * Clicking the Add panel, its label or its icon raises Add_Clicked, while clicking the arrow opens
 * a context menu. Each menu item either raises its own event or opens a modal template dialog
 * whose page name and HTML are passed on through AddTemplateWebPage_Clicked. The website last
 * given to setWebsite, null by default, is handed to those dialogs. DeleteEnabled switches the Del
 * button on or off and swaps its icon.
 */
namespace Prinevik.XSitePro;

using System;
using System.Drawing;
using System.Windows.Forms;
using Prinevik.XSitePro.PageLayout;
using Prinevik.XSPUtil;

internal sealed class uc_PageAdding : Panel
{
    /// <summary>
    /// These captions serve as both the menu text and the dispatch key, because menuItem1_Click
    /// matches on item.Text against these same constants.
    /// </summary>
    private const string BLANK_PAGE    = "Blank Page";
    private const string PRODUCT_PAGE  = "Product Page";
    private const string ARTICLE_PAGE  = "Article Page";
    private const string CATEGORY_BREAK = "Category Heading";
    private const string EXTERNAL_LINK  = "External Link";
    private const string MPCW           = "Multi Page Creation Wizard";

    private ContextMenu ctxTemplatePages;
    private PictureBox cboAddTemplate;
    private Panel pnlAdd;
    private Panel pnlDel;
    private Label lblDel;
    private PictureBox picDel;
    private Label lblAdd;
    private PictureBox picAdd;
    private Image delImage;
    private Image delImageDisabled;
    private Image addTemplateImage;

    private uc_Website uc_ws = null;

    public uc_PageAdding()
    {
        this.InitializeComponent();
        new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);

        // The images are captured before the design-mode return so that DeleteEnabled can swap
        // icons in every case. The arrow's image is removed from its PictureBox so that
        // cboAddTemplate_Paint can draw it over the custom background.
        this.delImage = this.picDel.Image;
        this.addTemplateImage = this.cboAddTemplate.Image;
        this.cboAddTemplate.Image = null;
        this.delImageDisabled = PrinevikToolBar.GetDisabledImage(this.picDel.Image);

        if (this.DesignMode) return;

        this.BackColor = Color.Transparent;

        // The counter also advances for each separator, so every Index matches the real menu
        // position: Blank 0, Product 1, Article 2, separator 3, Category 4, External 5, separator
        // 6, Wizard 7.
        int i = 0;
        var menuItem = new MenuItem(BLANK_PAGE);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);

        menuItem = new MenuItem(PRODUCT_PAGE);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);

        menuItem = new MenuItem(ARTICLE_PAGE);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);

        this.ctxTemplatePages.MenuItems.Add("-"); i++;

        menuItem = new MenuItem(CATEGORY_BREAK);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);

        menuItem = new MenuItem(EXTERNAL_LINK);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);

        this.ctxTemplatePages.MenuItems.Add("-"); i++;

        menuItem = new MenuItem(MPCW);
        menuItem.Index = i++;
        menuItem.Click += this.menuItem1_Click;
        this.ctxTemplatePages.MenuItems.Add(menuItem);
    }

    /// <summary>
    /// Each button's label and icon are wired to the same Click and mouse handlers as their panel,
    /// so pointing at or clicking any part behaves as one button. Add spans x 1–61 with the arrow
    /// at x 48–59 inside it, and Del spans x 66–113.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.Resources.ResourceManager(typeof(uc_PageAdding));

        this.ctxTemplatePages = new ContextMenu();
        this.pnlDel = new Panel();
        this.lblDel = new Label();
        this.picDel = new PictureBox();
        this.pnlAdd = new Panel();
        this.cboAddTemplate = new PictureBox();
        this.lblAdd = new Label();
        this.picAdd = new PictureBox();
        this.pnlDel.SuspendLayout();
        this.pnlAdd.SuspendLayout();
        this.SuspendLayout();

        // pnlDel
        this.pnlDel.BackColor = Color.Transparent;
        this.pnlDel.Controls.Add(this.lblDel);
        this.pnlDel.Controls.Add(this.picDel);
        this.pnlDel.Location = new Point(66, 1);
        this.pnlDel.Name = "pnlDel";
        this.pnlDel.Size = new Size(48, 22);
        this.pnlDel.TabIndex = 1;
        this.pnlDel.Click += this.pnlDel_Click;
        this.pnlDel.Paint += this.pnlDel_Paint;
        this.pnlDel.MouseEnter += this.pnlDel_MouseEnter;
        this.pnlDel.MouseLeave += this.pnlDel_MouseLeave;
        this.pnlDel.MouseDown += this.pnlDel_MouseDown;

        // lblDel
        this.lblDel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold,
            GraphicsUnit.Point, 0);
        this.lblDel.Location = new Point(18, 1);
        this.lblDel.Name = "lblDel";
        this.lblDel.Size = new Size(25, 20);
        this.lblDel.TabIndex = 3;
        this.lblDel.Text = "Del";
        this.lblDel.TextAlign = ContentAlignment.MiddleCenter;
        this.lblDel.Click += this.pnlDel_Click;
        this.lblDel.MouseEnter += this.pnlDel_MouseEnter;
        this.lblDel.MouseLeave += this.pnlDel_MouseLeave;
        this.lblDel.MouseDown += this.pnlDel_MouseDown;

        // picDel
        this.picDel.Image = (Image) resources.GetObject("picDel.Image");
        this.picDel.Location = new Point(2, 3);
        this.picDel.Name = "picDel";
        this.picDel.Size = new Size(16, 16);
        this.picDel.TabIndex = 2;
        this.picDel.TabStop = false;
        this.picDel.Click += this.pnlDel_Click;
        this.picDel.MouseEnter += this.pnlDel_MouseEnter;
        this.picDel.MouseLeave += this.pnlDel_MouseLeave;
        this.picDel.MouseDown += this.pnlDel_MouseDown;

        // pnlAdd
        this.pnlAdd.BackColor = Color.Transparent;
        this.pnlAdd.Controls.Add(this.cboAddTemplate);
        this.pnlAdd.Controls.Add(this.lblAdd);
        this.pnlAdd.Controls.Add(this.picAdd);
        this.pnlAdd.Location = new Point(1, 1);
        this.pnlAdd.Name = "pnlAdd";
        this.pnlAdd.Size = new Size(61, 22);
        this.pnlAdd.TabIndex = 0;
        this.pnlAdd.Click += this.pnlAdd_Click;
        this.pnlAdd.Paint += this.pnlAdd_Paint;
        this.pnlAdd.MouseEnter += this.pnlAdd_MouseEnter;
        this.pnlAdd.MouseLeave += this.pnlAdd_MouseLeave;
        this.pnlAdd.MouseDown += this.pnlAdd_MouseDown;

        // cboAddTemplate
        this.cboAddTemplate.ContextMenu = this.ctxTemplatePages;
        this.cboAddTemplate.Image = (Image) resources.GetObject("cboAddTemplate.Image");
        this.cboAddTemplate.Location = new Point(48, 1);
        this.cboAddTemplate.Name = "cboAddTemplate";
        this.cboAddTemplate.Size = new Size(12, 20);
        this.cboAddTemplate.TabIndex = 2;
        this.cboAddTemplate.TabStop = false;
        this.cboAddTemplate.Click += this.cboAddTemplate_Click;
        this.cboAddTemplate.Paint += this.cboAddTemplate_Paint;
        this.cboAddTemplate.MouseEnter += this.pnlAdd_MouseEnter;
        this.cboAddTemplate.MouseLeave += this.pnlAdd_MouseLeave;
        this.cboAddTemplate.MouseDown += this.pnlAdd_MouseDown;

        // lblAdd
        this.lblAdd.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold,
            GraphicsUnit.Point, 0);
        this.lblAdd.Location = new Point(18, 1);
        this.lblAdd.Name = "lblAdd";
        this.lblAdd.Size = new Size(25, 20);
        this.lblAdd.TabIndex = 1;
        this.lblAdd.Text = "Add";
        this.lblAdd.TextAlign = ContentAlignment.MiddleCenter;
        this.lblAdd.Click += this.pnlAdd_Click;
        this.lblAdd.MouseEnter += this.pnlAdd_MouseEnter;
        this.lblAdd.MouseLeave += this.pnlAdd_MouseLeave;
        this.lblAdd.MouseDown += this.pnlAdd_MouseDown;

        // picAdd
        this.picAdd.Image = (Image) resources.GetObject("picAdd.Image");
        this.picAdd.Location = new Point(2, 3);
        this.picAdd.Name = "picAdd";
        this.picAdd.Size = new Size(16, 16);
        this.picAdd.TabIndex = 0;
        this.picAdd.TabStop = false;
        this.picAdd.Click += this.pnlAdd_Click;
        this.picAdd.MouseEnter += this.pnlAdd_MouseEnter;
        this.picAdd.MouseLeave += this.pnlAdd_MouseLeave;
        this.picAdd.MouseDown += this.pnlAdd_MouseDown;

        // uc_PageAdding
        this.BackColor = SystemColors.Control;
        this.Controls.Add(this.pnlAdd);
        this.Controls.Add(this.pnlDel);
        this.Name = "uc_PageAdding";
        this.Size = new Size(115, 24);
        this.Resize += this.uc_PageAdding_Resize;
        this.pnlDel.ResumeLayout(false);
        this.pnlAdd.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    public event EventHandler Add_Clicked;
    public event EventHandler AddCategory_Clicked;
    public event EventHandler AddExternalLink_Clicked;
    public event EventHandler Del_Clicked;
    public event EventHandler MPCW_Clicked;
    /// <summary>
    /// The sender is the clicked MenuItem rather than this control, and this class always passes
    /// true for useParentOfCurrent.
    /// </summary>
    public event AddTemplateWebPageEventHandler AddTemplateWebPage_Clicked;

    internal sealed class AddTemplateWebPageEventArgs : EventArgs
    {
        public readonly string PageName;
        public readonly string Html;

        public AddTemplateWebPageEventArgs(string pageName, string html)
        {
            this.PageName = pageName;
            this.Html = html;
        }
    }

    public delegate void AddTemplateWebPageEventHandler(object sender,
        AddTemplateWebPageEventArgs e, bool useParentOfCurrent);

    /// <summary>
    /// Setting false greys the Del panel and shows the disabled icon that the constructor
    /// generated.
    /// </summary>
    public bool DeleteEnabled
    {
        get => this.pnlDel.Enabled;
        set
        {
            this.pnlDel.Enabled = value;
            this.picDel.Image = value ? this.delImage : this.delImageDisabled;
        }
    }

    private void menuItem1_Click(object sender, EventArgs e)
    {
        var item = (MenuItem) sender;

        // Null is tested first, so the Length check that follows is never reached with null text.
        // Empty or missing text falls back to the plain Add action.
        if (item.Text == null || item.Text == BLANK_PAGE || item.Text.Length == 0)
            this.Add_Clicked(this, e);
        else if (item.Text == PRODUCT_PAGE)
        {
            // The event fires only when the dialog returns OK. The form is disposed afterwards
            // whatever the result.
            var frmPage = new Prinevik.XSPHtmlEdit.Templates.frmProductPageEntry();
            frmPage.Uc_Ws = this.uc_ws;
            if (frmPage.ShowDialog(this) == DialogResult.OK)
                this.AddTemplateWebPage_Clicked(item,
                    new AddTemplateWebPageEventArgs(frmPage.PageName, frmPage.Html), true);
            frmPage.Dispose();
        }
        else if (item.Text == ARTICLE_PAGE)
        {
            var frmPage = new Prinevik.XSPHtmlEdit.Templates.frmArticlePageEntry();
            frmPage.Uc_Ws = this.uc_ws;
            if (frmPage.ShowDialog(this) == DialogResult.OK)
                this.AddTemplateWebPage_Clicked(item,
                    new AddTemplateWebPageEventArgs(frmPage.PageName, frmPage.Html), true);
            frmPage.Dispose();
        }
        else if (item.Text == CATEGORY_BREAK)
            this.AddCategory_Clicked(this, e);
        else if (item.Text == EXTERNAL_LINK)
            this.AddExternalLink_Clicked(this, e);
        else if (item.Text == MPCW)
            this.MPCW_Clicked(this, e);
    }

    public void setWebsite(uc_Website uc_ws) => this.uc_ws = uc_ws;

    /// <summary>
    /// At y 21 the menu opens just below the 20-pixel-high arrow.
    /// </summary>
    private void cboAddTemplate_Click(object sender, EventArgs e)
        => this.ctxTemplatePages.Show(this.cboAddTemplate, new Point(0, 21));

    private void pnlAdd_Paint(object sender, PaintEventArgs e)
    {
        // The border is sized from the clip rectangle, so only a repaint covering the whole panel
        // is drawn. Partial repaints keep the previous pixels, which keeps the border on the
        // panel's edge.
        if (e.ClipRectangle.Width < this.pnlAdd.Width ||
            e.ClipRectangle.Height < this.pnlAdd.Height) return;

        if (this.pnlAdd.Enabled)
        {
            // The fill is the highlight colour set by the mouse handlers, or transparent when
            // idle. A highlighted button gets a black border and an idle one a grey border.
            e.Graphics.FillRectangle(new SolidBrush(this.pnlAdd.BackColor), e.ClipRectangle);
            if (this.pnlAdd.BackColor != Color.Transparent)
                e.Graphics.DrawRectangle(Pens.Black, 0, 0,
                    e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            else
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0,
                    e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
        else
        {
            e.Graphics.FillRectangle(Brushes.Transparent, e.ClipRectangle);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0,
                e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
    }

    private void cboAddTemplate_Paint(object sender, PaintEventArgs e)
    {
        if (e.ClipRectangle.Width < this.cboAddTemplate.Width ||
            e.ClipRectangle.Height < this.cboAddTemplate.Height) return;

        // This follows pnlAdd.Enabled so the arrow matches the Add button's state. Its single
        // left-edge line divides it from the Add label.
        if (this.pnlAdd.Enabled)
        {
            e.Graphics.FillRectangle(new SolidBrush(this.cboAddTemplate.BackColor), e.ClipRectangle);
            if (this.cboAddTemplate.BackColor != Color.Transparent)
                e.Graphics.DrawLine(Pens.Black, 0, 0, 0, e.ClipRectangle.Height - 1);
            else
                e.Graphics.DrawLine(Pens.Gray, 0, 0, 0, e.ClipRectangle.Height - 1);
        }
        else
        {
            e.Graphics.FillRectangle(Brushes.Transparent, e.ClipRectangle);
            e.Graphics.DrawLine(Pens.Gray, 0, 0, 0, e.ClipRectangle.Height - 1);
        }

        // The icon is drawn last so it sits above the fill, in both the enabled and disabled
        // states.
        e.Graphics.DrawImageUnscaled(this.addTemplateImage, 4, 3);
    }

    private void pnlAdd_Click(object sender, EventArgs e) => this.Add_Clicked(this, e);

    private void pnlAdd_MouseDown(object sender, MouseEventArgs e)
    {
        var c = Color.FromArgb(254, 149, 82);
        // The Add panel and the arrow share one colour so they light up together as a single
        // button.
        this.pnlAdd.BackColor = this.cboAddTemplate.BackColor = c;
    }

    private void pnlAdd_MouseEnter(object sender, EventArgs e)
    {
        var c = Color.FromArgb(255, 210, 148);
        this.pnlAdd.BackColor = this.cboAddTemplate.BackColor = c;
    }

    private void pnlAdd_MouseLeave(object sender, EventArgs e)
    {
        // Transparent is what the paint handlers treat as idle, which selects the grey border.
        this.pnlAdd.BackColor = this.cboAddTemplate.BackColor = Color.Transparent;
    }

    private void pnlDel_Paint(object sender, PaintEventArgs e)
    {
        if (e.ClipRectangle.Width < this.pnlDel.Width ||
            e.ClipRectangle.Height < this.pnlDel.Height) return;

        if (this.pnlDel.Enabled)
        {
            e.Graphics.FillRectangle(new SolidBrush(this.pnlDel.BackColor), e.ClipRectangle);
            if (this.pnlDel.BackColor != Color.Transparent)
                e.Graphics.DrawRectangle(Pens.Black, 0, 0,
                    e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            else
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0,
                    e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
        else
        {
            e.Graphics.FillRectangle(Brushes.Transparent, e.ClipRectangle);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0,
                e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
    }

    private void pnlDel_Click(object sender, EventArgs e) => this.Del_Clicked(this, e);

    private void pnlDel_MouseDown(object sender, MouseEventArgs e)
    {
        var c = Color.FromArgb(254, 149, 82);
        // Unlike Add, only the Del panel itself changes colour, since it has no separate arrow.
        this.pnlDel.BackColor = c;
    }

    private void pnlDel_MouseEnter(object sender, EventArgs e)
    {
        var c = Color.FromArgb(255, 210, 148);
        this.pnlDel.BackColor = c;
    }

    private void pnlDel_MouseLeave(object sender, EventArgs e)
        => this.pnlDel.BackColor = Color.Transparent;

    /// <summary>
    /// Invalidating with children included forces full-size repaints, so the borders are redrawn at
    /// the new size.
    /// </summary>
    private void uc_PageAdding_Resize(object sender, EventArgs e) => this.Invalidate(true);
}
