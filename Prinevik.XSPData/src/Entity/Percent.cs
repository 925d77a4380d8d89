using System;

namespace Prinevik.XSPData.Entity {
    /// <summary>
    /// A percent is a float between 0-1
    /// </summary>
    public sealed class Percent
    {
        private float x = 0;
        public float Float { get { return x; } set { x = value; } }

        public Percent(float x){ this.x = x; }

        /// <summary>
        /// show the percent with 1 decimal point
        /// </summary>
        /// <returns>string representation of the percent</returns>
        public override string ToString()
        {
            return ToString(1);
        }

        public string ToString(int decimalplaces)
        {
            // The "F" format follows the current culture, so the ".0" trim only works where the
            // decimal mark is a dot. For example, 0.5 gives "50.0", which becomes "50%".
            string s = (x * 100).ToString("F" + decimalplaces.ToString());
            if(s.EndsWith(".0"))
                s = s.Substring(0, s.Length-2);
            return s + "%";
        }

        public static Percent Parse(string str)
        {
            if(str.EndsWith("%"))
                return new Percent(float.Parse(str.Substring(0, str.Length-1))/100);
            return new Percent(float.Parse(str)/100);
        }
    } //end of Percent
}
