// Stand-in for Keyoti.RapidSpell's RapidSpellDialog (a commercial spell checker that cannot be had):
// only the members the editor uses. It checks the text of TextBoxBaseToCheck word by word with
// WeCantSpell.Hunspell and Debian's hunspell dictionaries (/usr/share/hunspell: en_US for the
// "american" dictionary, en_GB for "international", either for "combined"), selects each unknown word in the box,
// offers suggestions, writes the chosen replacement into the box and raises WordChanged; words added
// are kept one a line in UserDictionaryFile.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeCantSpell.Hunspell;
using Keyoti.RapidSpell.Event;

namespace Keyoti.RapidSpell
{
	public enum LanguageType
	{
		English
	}

	public enum SuggestionsMethodType
	{
		HashingSuggestions,
		PhoneticSuggestions,
		Hybrid
	}

	/// <summary>
	/// The texts of the dialog.
	/// </summary>
	public class DialogTexts
	{
		public string AddButtonText = "Add", CancelButtonText = "Cancel", ChangeAllButtonText = "Change All",
			ChangeButtonText = "Change", CheckCompletePopUpText = "The spelling check is complete.",
			CheckCompletePopUpTitle = "Spelling", CheckingSpellingText = "Checking Document...", DialogTitleText = "Spelling",
			FindingSuggestionsLabelText = "", FindSuggestionsLabelText = "", FinishedCheckingSelectionPopUpText = "",
			FinishedCheckingSelectionPopUpTitle = "", IgnoreAllButtonText = "Ignore All", IgnoreButtonText = "Ignore",
			InDictionaryLabelText = "In Dictionary:", NoSuggestionsText = "No Suggestions.",
			NotInDictionaryLabelText = "Not In Dictionary:", RemoveDuplicateWordText = "", ResumeButtonText = "Resume",
			SuggestionsLabelText = "Suggestions:";
	}

	public class RapidSpellDialog : Component
	{
		public delegate void SpellCheckEventHandler(object sender, SpellCheckEventArgs e);
		public delegate void WordChangedEventHandler(object sender, WordChangedEventArgs e);

		public event SpellCheckEventHandler SpellCheckFinished;
		public event WordChangedEventHandler WordChanged;

		/// <summary>
		/// Of these flags, this stub reads only IgnoreCapitalizedWords,
		/// IgnoreURLsAndEmailAddresses, IgnoreWordsWithDigits, Modal, ShowFinishedBoxAtEnd,
		/// QueryTextBoxMultiline, ShowInTaskbar, MinimizeBox and TopMost. The rest, such as
		/// IgnoreXML, which in RapidSpell skips markup, have no effect here.
		/// </summary>
		public bool AllowMixedCase, AlwaysShowDialog, CheckCompoundWords, IgnoreCapitalizedWords, IgnoreURLsAndEmailAddresses,
			IgnoreWordsWithDigits, IgnoreXML, IncludeUserDictionaryInSuggestions, LookIntoHyphenatedText, MinimizeBox, Modal,
			QueryTextBoxMultiline, SeparateHyphenWords, ShowFinishedBoxAtEnd, ShowInTaskbar, SuggestSplitWords, TopLevel,
			TopMost, V2Parser, WarnDuplicates;
		public int ConsiderationRange;
		public string DictFilePath, UserDictionaryFile;
		public LanguageType GUILanguage, LanguageParser;
		public SuggestionsMethodType SuggestionsMethod;
		public Icon Icon;
		public Point Location;
		public Form MdiParent, ModalOwner;
		public Control Parent;
		/// <summary>
		/// Ignored by this stub, which checks only TextBoxBaseToCheck; RapidSpell can check such
		/// third-party text components.
		/// </summary>
		public object ThirdPartyTextComponentToCheck;
		public TextBoxBase TextBoxBaseToCheck;
		private DialogTexts texts = new DialogTexts();
		public DialogTexts Texts { get { return texts; } }

		/// <summary>The folder Debian installs the hunspell dictionaries into.</summary>
		public static string HunspellFolder = "/usr/share/hunspell/";
		private static Hashtable wordLists = new Hashtable();

		private WordList[] words;
		private Hashtable ignored;
		private int position;
		private Form frm;
		private TextBox txtWord;
		private ListBox lstSuggestions;
		private Label lblState;
		private Button cmdChange, cmdChangeAll, cmdIgnore, cmdIgnoreAll, cmdAdd, cmdCancel;
		private string badWord;

		/// <summary>
		/// Checks the text of TextBoxBaseToCheck from its start, showing the dialog at the first unknown word.
		/// </summary>
		public void Check()
		{
			// In this stub the dictionary file is never opened, and only the end of its name picks
			// hunspell word lists; RapidSpell loads its words from DictFilePath. For example,
			// "C:\dict\American.dict" gives en_US, and any other path, or none, gives both en_US
			// and en_GB.
			string dict = DictFilePath == null ? "" : DictFilePath.ToLower();
			if (dict.EndsWith("american.dict"))
				words = new WordList[] { wordList("en_US") };
			else if (dict.EndsWith("international.dict"))
				words = new WordList[] { wordList("en_GB") };
			else
				words = new WordList[] { wordList("en_US"), wordList("en_GB") };
			ignored = new Hashtable();
			if (UserDictionaryFile != null && File.Exists(UserDictionaryFile))
				foreach (string line in File.ReadAllLines(UserDictionaryFile))
					if (line.Trim().Length > 0)
						ignored[line.Trim()] = true;
			position = 0;
			buildForm();
			if (Modal)
			{
				if (nextWord())
					frm.ShowDialog(ModalOwner);
			}
			else
			{
				frm.Show();
				nextWord();
			}
		}

		private static WordList wordList(string lang)
		{
			WordList list = (WordList)wordLists[lang];
			if (list == null)
			{
				list = WordList.CreateFromFiles(HunspellFolder + lang + ".dic", HunspellFolder + lang + ".aff");
				wordLists[lang] = list;
			}
			return list;
		}

		private bool known(string word)
		{
			foreach (WordList list in words)
				if (list.Check(word))
					return true;
			return false;
		}

		/// <summary>
		/// Selects the next unknown word from position on and lists its suggestions; false at the end of the text.
		/// </summary>
		private bool nextWord()
		{
			string text = TextBoxBaseToCheck.Text;
			Match m = Regex.Match(text.Substring(Math.Min(position, text.Length)), @"(https?://|www\.)\S+|[\w.+-]+@[\w-]+\.[\w.]+|[\w']+");
			for (; m.Success; m = m.NextMatch())
			{
				string word = m.Value.Trim('\'');
				if (IgnoreURLsAndEmailAddresses && (word.IndexOf('@') >= 0 || word.IndexOf('/') >= 0 || word.StartsWith("www.")))
					continue;
				if (word.Length == 0 || ignored.ContainsKey(word) || (IgnoreWordsWithDigits && Regex.IsMatch(word, @"\d"))
					|| (IgnoreCapitalizedWords && word == word.ToUpper()) || known(word))
					continue;
				badWord = word;
				int start = position + m.Index + m.Value.IndexOf(word);
				position = start;
				TextBoxBaseToCheck.Select(start, word.Length);
				// Under Mono a hidden RichTextBox does not report a selection made by code; the
				// editors follow the word being checked through SelectionChanged, so it is raised here.
				if (TextBoxBaseToCheck is RichTextBox && !TextBoxBaseToCheck.Visible)
					typeof(RichTextBox).GetMethod("OnSelectionChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(TextBoxBaseToCheck, new object[] { EventArgs.Empty });
				txtWord.Text = word;
				lstSuggestions.Items.Clear();
				// Suggestions always come from hunspell on the first word list, whatever
				// SuggestionsMethod says, whereas RapidSpell chooses its suggestion method from
				// that setting.
				foreach (string s in words[0].Suggest(word))
					lstSuggestions.Items.Add(s);
				if (lstSuggestions.Items.Count > 0)
					lstSuggestions.SelectedIndex = 0;
				else
					lstSuggestions.Items.Add(texts.NoSuggestionsText);
				lblState.Text = texts.NotInDictionaryLabelText;
				return true;
			}
			badWord = null;
			lblState.Text = texts.CheckCompletePopUpText;
			txtWord.Text = "";
			lstSuggestions.Items.Clear();
			cmdChange.Enabled = cmdChangeAll.Enabled = cmdIgnore.Enabled = cmdIgnoreAll.Enabled = cmdAdd.Enabled = false;
			if (SpellCheckFinished != null)
				SpellCheckFinished(this, new SpellCheckEventArgs());
			// When ShowFinishedBoxAtEnd is set, this stub shows no pop-up: the dialog stays open
			// with the completion text in its label. RapidSpell shows a finished message box
			// instead.
			if (!ShowFinishedBoxAtEnd && frm.Visible)
				frm.Close();
			return false;
		}

		private void change(bool all)
		{
			if (badWord == null)
				return;
			string replacement = txtWord.Text;
			if (replacement == badWord && lstSuggestions.SelectedItem != null && (string)lstSuggestions.SelectedItem != texts.NoSuggestionsText)
				replacement = (string)lstSuggestions.SelectedItem;
			TextBoxBaseToCheck.SelectedText = replacement;
			if (all)
				TextBoxBaseToCheck.Text = TextBoxBaseToCheck.Text.Substring(0, position) + Regex.Replace(TextBoxBaseToCheck.Text.Substring(position), @"\b" + Regex.Escape(badWord) + @"\b", replacement);
			position += replacement.Length;
			if (WordChanged != null)
				WordChanged(this, new WordChangedEventArgs(new BadWord(badWord, position - replacement.Length), replacement, all));
			nextWord();
		}

		private void buildForm()
		{
			frm = new Form();
			frm.Name = "RapidSpellDialog";
			frm.Text = texts.DialogTitleText;
			frm.Icon = Icon;
			frm.ShowInTaskbar = ShowInTaskbar;
			frm.MinimizeBox = MinimizeBox;
			frm.MaximizeBox = false;
			frm.TopMost = TopMost;
			frm.StartPosition = FormStartPosition.Manual;
			frm.Location = Location;
			frm.ClientSize = new Size(360, 200);
			lblState = new Label();
			lblState.SetBounds(8, 8, 250, 16);
			txtWord = new TextBox();
			txtWord.Name = "txtWord";
			txtWord.Multiline = QueryTextBoxMultiline;
			txtWord.SetBounds(8, 28, 250, 40);
			Label lblSuggestions = new Label();
			lblSuggestions.Text = texts.SuggestionsLabelText;
			lblSuggestions.SetBounds(8, 74, 250, 16);
			lstSuggestions = new ListBox();
			lstSuggestions.Name = "lstSuggestions";
			lstSuggestions.SetBounds(8, 92, 250, 100);
			frm.Controls.AddRange(new Control[] { lblState, txtWord, lblSuggestions, lstSuggestions });
			cmdIgnore = addButton("cmdIgnore", texts.IgnoreButtonText, 28);
			cmdIgnoreAll = addButton("cmdIgnoreAll", texts.IgnoreAllButtonText, 56);
			cmdAdd = addButton("cmdAdd", texts.AddButtonText, 84);
			cmdChange = addButton("cmdChange", texts.ChangeButtonText, 112);
			cmdChangeAll = addButton("cmdChangeAll", texts.ChangeAllButtonText, 140);
			cmdCancel = addButton("cmdCancel", texts.CancelButtonText, 168);
			cmdIgnore.Click += new EventHandler(ignore_Click);
			cmdIgnoreAll.Click += new EventHandler(ignore_Click);
			cmdAdd.Click += new EventHandler(add_Click);
			cmdChange.Click += new EventHandler(change_Click);
			cmdChangeAll.Click += new EventHandler(change_Click);
			cmdCancel.Click += new EventHandler(cancel_Click);
			frm.CancelButton = cmdCancel;
		}

		private Button addButton(string name, string text, int top)
		{
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.SetBounds(268, top, 84, 24);
			frm.Controls.Add(b);
			return b;
		}

		private void ignore_Click(object sender, EventArgs e)
		{
			if (badWord == null)
				return;
			if (sender == cmdIgnoreAll)
				ignored[badWord] = true;
			position += badWord.Length;
			nextWord();
		}

		private void add_Click(object sender, EventArgs e)
		{
			if (badWord == null)
				return;
			if (UserDictionaryFile != null)
				File.AppendAllText(UserDictionaryFile, badWord + Environment.NewLine);
			ignore_Click(cmdIgnoreAll, e);
		}

		private void change_Click(object sender, EventArgs e)
		{
			change(sender == cmdChangeAll);
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			frm.Close();
		}
	}
}

namespace Keyoti.RapidSpell.Event
{
	public class SpellCheckEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The misspelt word and where it stood in the checked text.
	/// </summary>
	public class BadWord
	{
		public string Word;
		public int StartIndex;

		public BadWord(string word, int startIndex)
		{
			Word = word;
			StartIndex = startIndex;
		}
	}

	public class WordChangedEventArgs : EventArgs
	{
		public BadWord BadWord;
		public string Replacement;
		public bool All;

		public WordChangedEventArgs(BadWord badWord, string replacement, bool all)
		{
			BadWord = badWord;
			Replacement = replacement;
			All = all;
		}
	}
}
