/*
 * Analyses one HTML file for search-engine use. The constructor does all of the work: it reads the
 * file line by line, removes script and style content, decodes entities, splits the text into
 * lowercase words and counts each one. Image ALT text is added to the counts, and words from
 * PrinevikData.the.IgnoredWords are removed. The counts are then regrouped by frequency in
 * descending order, so getTopWords can read the most frequent words first. GetWords relies on the
 * inTag field, which carries an unclosed tag from one line to the next.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using HtmlHandlingClasses;
using System.Web;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
    public sealed class PrinevikSEOAnalyse
    {
        /// <summary>
        /// Counts every word occurrence, including repeats, ALT text and words later removed as
        /// ignored.
        /// </summary>
        public readonly int WordCount;
        public readonly long PageSize;
        public readonly string PlainText;

        /// <summary>
        /// Maps an occurrence count to the list of words with that count, ordered from the highest
        /// count down by ReverseIntComparer.
        /// </summary>
        private SortedList list = null;
        public Find find = null;
        private string fullDocument = "";
        /// <summary>
        /// Is true while GetNextWord is inside a tag whose closing '&gt;' has not been reached yet.
        /// It keeps that state across lines.
        /// </summary>
        private bool inTag = false;        

        public PrinevikSEOAnalyse(string filePath)
        {
            SortedList dictionary = new SortedList();
            FileInfo fileInfo = new FileInfo(filePath);
            // Size of the file on disk in bytes, not the length of the decoded text.
            this.PageSize = fileInfo.Length;
            fileInfo = null;

            StringBuilder full = null;
            StringBuilder plainText;
            using (StreamReader reader = new StreamReader(filePath))
            {
                full = new StringBuilder(5000);
                plainText = new StringBuilder(5000);
                string line = reader.ReadLine();
                bool inScript = false;
                while (line != null)
                {
                    // The raw line is kept for Find before any cleaning, so the HTML parse sees
                    // the whole document.
                    full.Append(line);
                    full.Append(System.Environment.NewLine);
                    // inScript carries an open script or style block across lines. It must run
                    // before HtmlDecode so that encoded angle brackets in text are not taken for
                    // tags.
                    line = RemoveScripts(line, ref inScript);
                    line = HttpUtility.HtmlDecode(line);
                    // These punctuation marks become spaces so they separate words. Quotes, dots
                    // and commas at a word's edges are trimmed later by GetNextWord.
                    line = line.Replace(':', ' ');
                    line = line.Replace(';', ' ');
                    line = line.Replace('(', ' ');
                    line = line.Replace(')', ' ');
                    line = line.Replace('!', ' ');
                    line = line.Replace('?', ' ');
                    line = line.Replace('/', ' ');
                    line = line.Replace('\\', ' ');
                    string[] words = GetWords(line);

                    foreach (string untrimmedWord in words)
                    {
                        this.WordCount++;
                        string word = untrimmedWord.ToLower();

                        if (dictionary.ContainsKey(word))
                            dictionary[word] = (int)dictionary[word] + 1;
                        else
                            dictionary[word] = 1;

                        // PlainText gets only body words, in lowercase and space-separated. ALT
                        // words are counted but not added here.
                        plainText.Append(word);
                        plainText.Append(" ");
                    }

                    line = reader.ReadLine();
                }
                if (full != null)
                    fullDocument = full.ToString();
                this.PlainText = plainText.ToString();
            }

            try
            {
                // If parsing fails, find stays null, the file path is written to the console, and
                // the ALT words are skipped.
                this.find = new Find(fullDocument);
            }
            catch ( Exception ex)
            {
                Console.WriteLine(filePath);
            }

            // add image words
            if (find != null)
            foreach (HtmlImageSpec image in find.Images)
            {
                if (image.ALT != null && image.ALT.Length > 0)
                {
                    string[] alttags = GetWords(image.ALT);
                    foreach (string untrimmedWord in alttags)
                    {
                        this.WordCount++;
                        string word = untrimmedWord.ToLower();

                        if (dictionary.ContainsKey(word))
                            dictionary[word] = (int)dictionary[word] + 1;
                        else
                            dictionary[word] = 1;
                    }
                }
            }

            // take out ignored words
            foreach (string ignoredWord in PrinevikData.the.IgnoredWords)
                dictionary.Remove(ignoredWord);

            // Inverts the word-to-count dictionary. Words with equal counts share one list, in the
            // dictionary's sorted key order.
            list = new SortedList(new ReverseIntComparer());
            foreach (DictionaryEntry de in dictionary)
                if (list.ContainsKey(de.Value))
                    ((ArrayList)list[de.Value]).Add(de.Key);
                else
                {
                    ArrayList words = new ArrayList(5);
                    words.Add(de.Key);
                    list.Add(de.Value, words);
                }
        }

		public string FormattedPageSize()
		{
			return FormattedPageSize(PageSize);
		}

		public static string FormattedPageSize(long PageSize)
		{
            // A size of -1 shows as "?". Division truncates, so 1536 bytes shows as "1 Kb".
            if (PageSize == -1L)
                return "?";
            else if (PageSize < 1024)
                return PageSize.ToString() + " bytes";
			else if (PageSize < 1024 * 1024)
				return (PageSize / 1024).ToString() + " Kb";
			else
				return (PageSize / 1024 / 1024).ToString() + " Mb";
		}

        /// <summary>
        /// Adds whole frequency groups and only checks the limit after each group, so the result
        /// can exceed count. For example, with count 3 and groups of two and four words, six
        /// entries are returned. Each entry pairs a word with its count.
        /// </summary>
        public ArrayList getTopWords(int count)
        {
            int i = 0;
            ArrayList result = new ArrayList();
            foreach (DictionaryEntry de in list)
            {
                foreach (string word in (ArrayList)de.Value)
                {
                    result.Add(new DictionaryEntry(word, de.Key));
                    i++;
                }

                if (i >= count)
                {
                    break;
                }
            }
            return result;
        }
        #region helpers
        public sealed class ReverseIntComparer : IComparer
        {
            public int Compare(Object a, Object b)
            {
                // Subtracting in reverse order gives descending order. Keys that are not ints
                // compare as equal.
                if (a is int && b is int)
                    return ((int)b - ((int)a));
                else
                    return 0;
            }
        }

        /// <summary>
        /// Drops the code of script and style blocks from a line, so that only text a reader sees
        /// is counted; inScript carries an open block over to the next line.
        /// </summary>
        private static string RemoveScripts(string line, ref bool inScript)
        {
            // Searches the lowercased copy so that tag names match in any case. Text is cut from
            // the original so its case is kept.
            StringBuilder kept = new StringBuilder();
            string lower = line.ToLower();
            int i = 0;
            while (i < line.Length)
            {
                if (inScript)
                {
                    int end = FirstOf(lower, "</script", "</style", i);
                    if (end < 0)
                        break;
                    // The closing tag is left in the kept text. GetWords later skips it as a tag.
                    inScript = false;
                    i = end;
                }
                else
                {
                    int start = FirstOf(lower, "<script", "<style", i);
                    if (start < 0)
                    {
                        kept.Append(line.Substring(i));
                        break;
                    }
                    kept.Append(line.Substring(i, start - i));
                    // If the opening tag's '>' is not on this line, the rest of the line is
                    // dropped. The next line is then handled as block content until a closing tag
                    // is found.
                    int open = line.IndexOf('>', start);
                    inScript = true;
                    if (open < 0)
                        break;
                    i = open + 1;
                }
            }
            return kept.ToString();
        }

        private static int FirstOf(string s, string a, string b, int from)
        {
            int i = s.IndexOf(a, from, StringComparison.Ordinal);
            int j = s.IndexOf(b, from, StringComparison.Ordinal);
            // Returns the earlier of the two positions, or -1 when neither string is found.
            return (i < 0 || (j >= 0 && j < i)) ? j : i;
        }

        private string[] GetWords(string line)
        {
            ArrayList words = new ArrayList();
            int i = 0;
            string word;
            char[] characters = line.ToCharArray();
            // GetNextWord advances i and returns null at the end of the line.
            while ((word = GetNextWord(line, characters, ref i)) != null)
                words.Add(word);
            return (string[])words.ToArray(typeof(string));
        }

        private string GetNextWord(string line, char[] characters, ref int i)
        {
            while (i < characters.Length)
            {
                // Skips whitespace and whole tags. A tag that does not close on this line leaves
                // inTag set for the next line.
                if (Char.IsWhiteSpace(characters[i]))
                    i++;
                else if (inTag || characters[i] == '<')
                {
                    inTag = true;
                    while (i < characters.Length && characters[i] != '>') i++;
                    if (i < characters.Length && characters[i] == '>')
                    {
                        inTag = false;
                        i++;
                    }
                }
                else
                {
                    break;
                }
            }
            if (i >= characters.Length) return null;
            int start = i;
            while (i < characters.Length && !(Char.IsWhiteSpace(characters[i]) || characters[i] == '<')) i++;
            string word = line.Substring(start, i - start);
            // Leading quotes, dots and commas are trimmed down to at least one character. Trailing
            // ones can be trimmed to nothing: "'hello.," becomes "hello", and "..." becomes empty.
            for (; word.Length > 1 && (word.StartsWith("'") || word.StartsWith(".") || word.StartsWith(",")); word = word.Substring(1))
            { }
            for (; word.Length > 0 && (word.EndsWith("'") || word.EndsWith(".") || word.EndsWith(",")); word = word.Substring(0, word.Length - 1))
            { }
            // An empty word is skipped by moving on to the next word.
            if (word.Length == 0) return GetNextWord(line, characters, ref i);
            return word;
        }

        #endregion helpers
    }

}
