/*
 * Measures how often a search term appears in a block of text and shows the result as a list row.
 * The constructor computes the word count, the number of matches and the term's density. getLVI
 * turns those values into a ListViewItem with the name, word count, frequency and density columns.
 */
using System;
using Prinevik.XSPData.Entity;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Prinevik.XSPUtil
{
    public sealed class SEOData
    {
        public readonly string Name;
        public readonly int Frequency = 0;
        public readonly int WordCount;
        public readonly Percent Density;
        private bool highlightLVI = false;

        public SEOData(string searchArea, string searchTerm, string name)
        {
            this.Name = name;

            // Newlines become spaces, so the word count and the match pattern see a single line.
            searchArea = searchArea.Replace(System.Environment.NewLine, " ");
            searchArea = searchArea.Trim();
            searchTerm = searchTerm.Trim();

            if (searchArea.Length == 0)
            {
                this.WordCount = 0;
                this.Density = new Percent(0f);
            }
            else
            {
                // Counts words by splitting on spaces only and dropping empty entries.
                this.WordCount = searchArea.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
                // Padding with spaces lets a term at the very start or end still have the
                // separator that the pattern needs on both sides.
                searchArea = " " + searchArea + " ";
                // The term must be surrounded by spaces, quotes, dots, semicolons, colons, commas
                // or whitespace. The match is case-sensitive.
                string targetPattern = "[ '\\.;:,\\s]+" + Regex.Escape(searchTerm) + "[ '\\.;:,\\s]+";
                Regex target = new Regex(targetPattern);
                MatchCollection searchs = target.Matches(searchArea);
                this.Frequency = searchs.Count;
                int searchWordCount = searchTerm.Split(" ".ToCharArray()).Length;
                // Density is term words times matches divided by all words. For example, a
                // two-word term found 3 times in 200 words gives 6/200 = 0.03.
                this.Density = new Percent((((float)searchWordCount) * ((float)Frequency)) / ((float)WordCount));
            }
        }

        public bool HighlightLVI
        {
            get { return highlightLVI; }
            set { this.highlightLVI = value; }
        }

        public ListViewItem getLVI()
        {
            return getLVI(Color.White);
        }

        public ListViewItem getLVI(Color bgColor)
        {
            ListViewItem lvi = new ListViewItem(
                new string[] {   
                    this.Name,
                    this.WordCount.ToString(),
                    this.Frequency.ToString(),
                    this.Density.ToString()
                }
            );
            // Highlighted rows get red text. The background defaults to white through the overload
            // without arguments.
            if (highlightLVI)
                lvi.ForeColor = Color.Red;
            lvi.BackColor = bgColor;
            return lvi;
        }
    }
}
