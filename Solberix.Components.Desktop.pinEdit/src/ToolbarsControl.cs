/*
 * Keeps toolbars in a Visual Basic Collection keyed by each toolbar's Id, and GetString flattens
 * them into one string: per toolbar, a position letter followed by its item keys joined together,
 * with toolbars separated by semicolons. Position is one value for the whole set, so every segment
 * gets the same letter. ToolbarItemControl holds one item's id, key, name and image number.
 */
using Microsoft.VisualBasic;

namespace Solberix.Components.Desktop.pinEdit
{
    public class ToolbarsControl
    {
        private Collection objToolbars;
        public ToolbarsControl()
        {
            this.objToolbars = new Collection();
        }

        private string m_sPosition;
        public string Position
        {
            get { return this.m_sPosition; }
            set { this.m_sPosition = value; }
        }

        public object Add(ToolbarControl objToolbar)
        {
            // Adding a second toolbar with an Id already present makes Collection.Add throw, so
            // Ids must be unique.
            this.objToolbars.Add(objToolbar, objToolbar.Id);
            return null;
        }

        public Collection Items()
        {
            // Returns the stored collection itself, so changes made through it affect later
            // GetString calls.
            return this.objToolbars;
        }

        public object GetString()
        {
            int i = 0;
            ToolbarControl objToolbar;
            ToolbarItemControl objItem;
            string sPosition;
            string sReturn = "";

            sPosition = "";

            foreach (ToolbarControl objToolbar_loopVariable in this.objToolbars)
            {
                objToolbar = objToolbar_loopVariable;
                // The separator goes before every toolbar but the first; an empty collection
                // yields "".
                if (i > 0)
                {
                    sReturn += ";";
                }
                // The comparison is ordinal and case-sensitive: only exactly "TOP" gives "T",
                // while "top" or null give "B". With "TOP", toolbars with keys a,b and c yield
                // "Tab;Tc".
                if (string.CompareOrdinal(m_sPosition, "TOP") == 0)
                {
                    sPosition = "T";
                }
                else
                {
                    sPosition = "B";
                }

                sReturn += sPosition;

                foreach (ToolbarItemControl objItem_loopVariable in objToolbar.Items())
                {
                    objItem = objItem_loopVariable;
                    sReturn += objItem.Key;
                }
                i += 1;
            }
            return sReturn;
        }
    }

    // ToolbarItemControl

    public class ToolbarItemControl
    {
        private string m_sKey;
        private string m_sName;
        private int m_iImage;
        private string m_sId;
        /// <summary>
        /// The values are fixed here; the class has no setters.
        /// </summary>
        public ToolbarItemControl(string sId, string sKey, string sName, int iImage)
        {
            this.m_sKey = sKey;
            this.m_sName = sName;
            this.m_iImage = iImage;
            this.m_sId = sId;
        }

        public string Id
        {
            get { return this.m_sId; }
        }

        public string Name
        {
            get { return this.m_sName; }
        }

        public string Key
        {
            get { return this.m_sKey; }
        }

        public int Image
        {
            get { return this.m_iImage; }
        }
    }
}
