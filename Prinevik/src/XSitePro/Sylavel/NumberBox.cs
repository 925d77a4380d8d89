/*
 * A TextBox that lets the user type only digits, backspace and a single decimal point, and exposes
 * its text as an int or a float. Both readers return -1 when the text does not parse, and both
 * setters clear the box for any value below zero. Every text change, whether typed or set, raises
 * NumberChanged.
 */
using System;
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel {
    public class NumberBox : System.Windows.Forms.TextBox
    {
        public event EventHandler NumberChanged;

        /// <summary>
        /// Parsed with the current culture, so "3.5" or "" reads as -1.
        /// </summary>
        public int Number
        {
            get
            {
                try {
                    return int.Parse(this.Text);
                }
                catch(System.Exception) {}
                return -1;
            }
            set
            {
                if(value > -1)
                    this.Text = value.ToString();
                else
                    this.Text = "";
            }
        }

        /// <summary>
        /// The invariant culture makes "." the separator whatever the system locale is, so "2.5"
        /// reads as 2.5 and 2.5 is written back as "2.5".
        /// </summary>
        public float NumberAsFloat {
            get
            {
                try {
                    return float.Parse(this.Text, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch(System.Exception) {}
                return -1;
            }
            set
            {
                if(value > -1)
                    this.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    this.Text = "";
            }
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            try {
                // Exceptions thrown while raising NumberChanged are caught and discarded.
                NumberChanged(this,e);
            }
            catch(System.Exception) {}
        }

        public NumberBox()
        {
            this.KeyPress += new KeyPressEventHandler(NumberBox_KeyPress);
            this.TextChanged += new EventHandler(textBox1_TextChanged);
        }

        private void NumberBox_KeyPress(object sender, KeyPressEventArgs kpe)
        {
            int c = (int)kpe.KeyChar;
            // Codes 48 to 57 are the characters '0' to '9' and 8 is backspace. A '.' is rejected
            // when the text already holds one, so typing '.' after "1.2" does nothing.
            if(!IsNumberInRange(c,48,57) && c != 8 && c != '.')
                kpe.Handled = true;
            else if(c == '.')
              kpe.Handled = this.Text.IndexOf(".") > -1;
        }

        private bool IsNumberInRange(int Val, int Min, int Max)
        {
            return (Val >= Min && Val <= Max);
        }
    }
}
