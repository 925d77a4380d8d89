using System;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel {
    /// <summary>
    /// A TextBox for a web address (a link target, a host's or control panel's URL) that reports
    /// every change of the address through Url_Changed.
    /// </summary>
    public class UrlBox : System.Windows.Forms.TextBox
    {
        public event EventHandler Url_Changed;

        public UrlBox()
        {
            this.TextChanged += new EventHandler(UrlBox_TextChanged);
        }

        private void UrlBox_TextChanged(object sender, System.EventArgs e)
        {
            if(Url_Changed != null)
                Url_Changed(this,e);
        }
    }
}
