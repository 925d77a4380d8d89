/*
 * Changes the case of text. ToSentenceCase capitalises only the first character. ToTitleCase
 * lowercases the input, then a regex replace calls ReplaceM for each word and each sentence-ending
 * mark. Minor words such as "of" stay lowercase except after the start or a mark. The two share
 * the static firstMatch flag, which ToTitleCase resets before each replace.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace Prinevik.XSPUtil
{
    public sealed class PrinevikTitleCase
    {
        /// <summary>
        /// Is set to true at the start and after each . ? : ; or !, so the next word is capitalised
        /// even if it is a minor word.
        /// </summary>
        private static bool firstMatch = false;
        private static ArrayList ignoredWords = null;
        /// <summary>
        /// Built on first access and reused afterwards. The checks are case-sensitive, which works
        /// because the input is lowercased first.
        /// </summary>
        private static ArrayList IgnoredWords
        {
            get
            {
                if (ignoredWords == null)
                {
                    ignoredWords = new ArrayList();
                    ignoredWords.Add("of");
                    ignoredWords.Add("a");
                    ignoredWords.Add("the");
                    ignoredWords.Add("and");
                    ignoredWords.Add("an");
                    ignoredWords.Add("or");
                    ignoredWords.Add("nor");
                    ignoredWords.Add("but");
                    ignoredWords.Add("is");
                    ignoredWords.Add("it");
                    ignoredWords.Add("if");
                    ignoredWords.Add("at");
                    ignoredWords.Add("for");
                    ignoredWords.Add("in");
                    ignoredWords.Add("to");
                    ignoredWords.Add("with");
                }
                return ignoredWords;
            }
        }
        public static String ToSentenceCase(String input)
        {
            // Trims first. Example: " hELLO World" becomes "Hello world".
            input = input.Trim();
            if (input.Length == 0)
                return "";
            else if (input.Length == 1)
                return input.ToUpper();
            else
                return input.Substring(0, 1).ToUpper() + input.Substring(1).ToLower();
        }

        public static String ToTitleCase(String input)
        {
            // Matches either one punctuation mark or a word. Group 2 holds the first letter and
            // group 3 the rest, and an apostrophe followed by a letter stays inside the word, as
            // in "don't".
            Regex rgx = new Regex("[\\.\\?\\:\\;\\!]|(\\b(\\w)((?:\\w|'\\w)+)?\\b)",
                RegexOptions.IgnoreCase | RegexOptions.Multiline);

            MatchEvaluator evlMatch = new MatchEvaluator(ReplaceM);
            string strLcase = input.ToLower();
            firstMatch = true;
            // Example: "the lord of the rings. a tale" becomes "The Lord of the Rings. A Tale".
            return rgx.Replace(strLcase, evlMatch);

        }

        public static String ReplaceM(Match m)
        {
            if (m.Value == "." || m.Value == "?" ||
                m.Value == ":" || m.Value == ";" ||
                m.Value == "!")
            {
                firstMatch = true;
                return m.Value;
            }
            else
            {
                // Rebuilds the lowercase word from its groups so it can be checked against the
                // minor-word list.
                string remainder = m.Groups[2].Value + m.Groups[3].Value;
                if (!firstMatch)
                {
                    if (PrinevikTitleCase.IgnoredWords.Contains(remainder))
                        return remainder;
                }
                else
                    firstMatch = false;
                return m.Groups[2].Value.ToUpper() + m.Groups[3].Value;
            }
        }
    }
}
