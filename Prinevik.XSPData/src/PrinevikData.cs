/*
 * Holds application-wide state and settings behind one lazily created instance reached through
 * `the`, whose constructor creates the Previews, Data and Sites folders under the startup path.
 * The project list is loaded from the database once and then kept in step by addProject and
 * removeProject rather than reloaded. Settings come from the local machine registry, the Settings
 * table or files in the Data folder, and most reads swallow exceptions and fall back to a default.
 * It also provides a reversible string cipher and a helper that opens a URL outside the program.
 */
using System;
using System.Data;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Prinevik.XSPData.Database;
using System.Diagnostics;
using Prinevik.XSPData.Entity;
using System.Security.Principal;
using System.Security.AccessControl;

namespace Prinevik.XSPData
{
	public sealed class PrinevikData
	{
		private const string sKey = "ENCRYPTION_KEY_PLACEHOLDER";
		/// <summary>
		/// Null until ProjectCache is first read; after that the same list object is edited in
		/// place and never refreshed here.
		/// </summary>
		private ArrayList projectCachex = null;
		private bool isEval = false;
		private string registeredEmail = "";
		private bool isStaffCopy = false;
		private bool powerPackEnabled = false;
		private string appVersion = "";
		private static PrinevikData instance = null;
		private PrinevikMainForm theMainForm = null;

		private bool showPopupsInPreview = true;
		public static readonly string AppName = "XSite Pro";
		private ArrayList ignoredWords = null;
        private string defaultPrivacy = null;

		#region Instantiation/Finalisation

		/// <summary>
		/// Private so that the only route to an instance is `the`; each folder is created only if
		/// missing.
		/// </summary>
		private PrinevikData()
		{
			if (!Directory.Exists(PreviewFolder))
				Directory.CreateDirectory(PreviewFolder);
			if (!Directory.Exists(DataFolder))
				Directory.CreateDirectory(DataFolder);
			if (!Directory.Exists(SiteFolder))
				Directory.CreateDirectory(SiteFolder);
		}

		/// <summary>
		/// On finalisation, every file directly inside Previews is deleted, and only empty
		/// immediate subfolders of Data and Sites are removed; each entry's failure is ignored so
		/// one locked item does not stop the rest.
		/// </summary>
		~PrinevikData()
		{
			if (Directory.Exists(PrinevikData.the.PreviewFolder))
			{
				foreach (string file in Directory.GetFiles(PrinevikData.the.PreviewFolder))
					try { File.Delete(file); }
					catch (Exception) {}
			}

			if (Directory.Exists(PrinevikData.the.DataFolder))
			{
				foreach (string folder in Directory.GetDirectories(PrinevikData.the.DataFolder))
					try
					{
						if (Directory.GetFileSystemEntries(folder).Length == 0)
							Directory.Delete(folder);
					}
					catch (Exception) {}
			}

			if (Directory.Exists(PrinevikData.the.SiteFolder))
			{
				foreach (string folder in Directory.GetDirectories(PrinevikData.the.SiteFolder))
					try
					{
						if (Directory.GetFileSystemEntries(folder).Length == 0)
							Directory.Delete(folder);
					}
					catch (Exception) {}
			}
		}

		#endregion

		#region Project Methods

		private ArrayList ProjectCache
		{
			get
			{
				if (projectCachex == null)
				{
					Console.WriteLine("GETTING PROJECT LIST");
					// The "1=1" condition selects every project, ordered by Name.
					projectCachex = PrinevikDBProject.retrieve("1=1 ORDER BY [Name]");
				}
				return projectCachex;
			}
		}

		public ArrayList getProjectList()
		{
			// Returns a shallow clone so callers can reorder or remove entries without touching
			// the cache; the project objects themselves are shared.
			return (ArrayList)ProjectCache.Clone();
		}

		public PrinevikDBProject getProject(string name)
		{
			// Linear search returning the first exact, case-sensitive name match, or null when
			// none matches.
			foreach (PrinevikDBProject project in ProjectCache)
			{
				if (project.Name == name)
					return project;
			}
			return null;
		}

		public PrinevikDBProject getProject(int keyTable)
		{
			foreach (PrinevikDBProject project in ProjectCache)
			{
				if (project.KeyTable == keyTable)
					return project;
			}
			return null;
		}

		public void addProject(PrinevikDBProject p)
		{
			ProjectCache.Add(p);
			// Re-sorts after each add so the cache keeps the Name order of the initial query.
			ProjectCache.Sort(new PrinevikComparer("Name"));
		}

		public void removeProject(PrinevikDBProject p)
		{
			ProjectCache.Remove(p);
		}

		#endregion

		#region Properties

		public bool IsEvaluation
		{
			get{return isEval;}
			set{isEval = value;}
		}

		public bool IsTrialVersion
		{
			get
			{
				// A missing subkey makes OpenSubKey return null, and a missing or non-int value
				// also throws; all of these land in the catch and report a trial. Only a stored
				// int of 0 or less gives false.
				try
				{
					RegistryKey rk = Registry.LocalMachine;
					RegistryKey sk1 = rk.OpenSubKey("Software\\Selrelio Ltd\\" + AppName);
					int trial = (int)sk1.GetValue("TrialVersion");
					return (trial > 0);
				}
				catch (Exception)
				{}
				return true;
			}
		}

		public string RegisteredEmail
		{
			get{return registeredEmail;}
			set{registeredEmail = value;}
		}

		public bool IsStaffCopy
		{
			get{return isStaffCopy;}
			set{isStaffCopy = value;}
		}

		public bool PowerPackEnabled
		{
			get{return powerPackEnabled;}
			set{powerPackEnabled = value;}
		}

		public string AppVersion
		{
			get{return appVersion;}
			set{appVersion = value;}
		}

		public PrinevikMainForm TheMainForm
		{
			get{return theMainForm;}
			set{theMainForm = value;}
		}

		public long DatabaseVersion
		{
			get
			{
				// Read failures give 0 and write failures are dropped without notice, so callers
				// cannot tell a failed update from a successful one.
				try
				{
					return PrinevikServerSql.the.selectLong("SELECT TOP 1 DatabaseVersion FROM Settings");
				}
				catch (Exception)
				{}
				return 0;
			}
			set
			{
				try
				{
					PrinevikServerSql.the.executeNonQuery("UPDATE Settings SET DatabaseVersion = " + value);
				}
				catch (Exception)
				{}
			}
		}

		public string PreviewFolderUrl
		{
            
			// Turns backslashes into forward slashes and encodes only spaces as %20; other
			// characters that need escaping in a URL are left as they are.
			get{return "file:///"+PreviewFolder.Replace("\\", "/").Replace(" ", "%20");}
		}

		public string StartupFolder
		{
			get{return Application.StartupPath + "\\";}
		}

		public string PreviewFolder
		{
			get{return Application.StartupPath + "\\Previews\\";}
		}

		public string DataFolder
		{
			get{return Application.StartupPath + "\\Data\\";}
		}

		public string SiteFolder
		{
			get{return Application.StartupPath + "\\Sites\\";}
		}

		public string IgnoredWordsFilePath
		{
			get{return DataFolder + "IgnoredWords.txt";}
		}

		public bool ShowPopupsInPreview
		{
			get{return showPopupsInPreview;}
			set{showPopupsInPreview = value;}
		}

		public ArrayList IgnoredWords
		{
			get
			{
				// The file is re-read on every get and the field replaced. A missing file gives an
				// empty list, lines starting with "//" are skipped before trimming, and blank
				// lines are kept as empty strings.
				ignoredWords = new ArrayList(20);
				if (!File.Exists(PrinevikData.the.IgnoredWordsFilePath))
					return ignoredWords;
				using (StreamReader file = new StreamReader(PrinevikData.the.IgnoredWordsFilePath))
				{
					for (string line = file.ReadLine(); line != null; line = file.ReadLine())
					{
						if (line.StartsWith("//"))
						{
							continue;
						}
						ignoredWords.Add(line.Trim().ToLower());
					}
				}
				return ignoredWords;
			}
		}

		public string BackupPath
		{
			get
			{
				// The registry path is used only if that folder exists; otherwise the fallback
				// under My Documents is returned, and it is not created here.
				try
				{
					RegistryKey rk = Registry.LocalMachine;
					RegistryKey sk1 = rk.OpenSubKey("Software\\Selrelio Ltd\\" + AppName);
					string backupPath = (string)sk1.GetValue("BackupPath");
					if (Directory.Exists(backupPath))
						return backupPath;
				}
				catch (Exception)
				{}
				return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "\\XSitePro Backups";
			}
			set
			{
				// Writes under LocalMachine, and any failure, such as no write access, is ignored.
				try
				{
					RegistryKey rk = Registry.LocalMachine;
					RegistryKey sk1 = rk.CreateSubKey("Software\\Selrelio Ltd\\" + AppName);
					sk1.SetValue("BackupPath", value);
				}
				catch (Exception)
				{}
			}
		}

		public string DefaultPrivacy
		{
			get
			{
                // Read once from privacy.txt and cached. A missing file throws out of this getter,
                // and since nothing is cached the next call tries again.
                if( defaultPrivacy == null )
                {
                    using (StreamReader file = new StreamReader(DataFolder + "privacy.txt"))
                    {
                        defaultPrivacy = file.ReadToEnd();
                    }
                }
				return defaultPrivacy;
			}
		}

		public string SpellCheckDictPath
		{
			get
			{
				// Only American and International map to their own files; any other value or a
				// failure gives combined.dict.
				try
				{
					EnumSpellCheckerDictionary dict = SpellCheckerDictionary;
					if (dict == EnumSpellCheckerDictionary.American)
						return StartupFolder + "american.dict";
					else if (dict == EnumSpellCheckerDictionary.International)
						return StartupFolder + "international.dict";
				}
				catch (Exception)
				{}
				return StartupFolder + "combined.dict";
			}
		}

		public EnumSpellCheckerDictionary SpellCheckerDictionary
		{
			get
			{
				try
				{
					// The stored number is cast to the enum without range checking; a failed query
					// gives Combined.
					return (EnumSpellCheckerDictionary)PrinevikServerSql.the.selectLong("SELECT TOP 1 SpellCheckerLanguage FROM Settings");
				}
				catch (Exception)
				{}
				return EnumSpellCheckerDictionary.Combined;
			}
			set
			{
				try
				{
					PrinevikServerSql.the.executeNonQuery("UPDATE Settings SET SpellCheckerLanguage = " + (int)value);
				}
				catch (Exception)
				{}

			}
		}
		#endregion

		/// <summary>
		/// The 16-byte MD5 hash of sKey is the TripleDES key, with ECB mode. The input is
		/// ASCII-encoded, so any non-ASCII character becomes '?', and the ciphertext is returned as
		/// Base64.
		/// </summary>
		public static string EncryptMD5(string text)
		{
			string text2;
			System.Security.Cryptography.MD5CryptoServiceProvider md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
			System.Security.Cryptography.TripleDESCryptoServiceProvider des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
			byte[] md5Bytes = System.Text.Encoding.ASCII.GetBytes(text);

			byte[] key = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(sKey));
			md5Hash = null;
			des.Key = key;
			des.Mode = System.Security.Cryptography.CipherMode.ECB;
			text2 = System.Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(md5Bytes, 0, md5Bytes.Length));
			return text2;
		}
		/// <summary>
		/// Reverses EncryptMD5 with the same derived key and mode. Malformed Base64 or ciphertext
		/// made with another key throws to the caller.
		/// </summary>
		public static string DecryptMD5(string text)
		{
			string text2;
			System.Security.Cryptography.MD5CryptoServiceProvider md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
			System.Security.Cryptography.TripleDESCryptoServiceProvider des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

			byte[] key = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(sKey));
			md5Hash = null;
			des.Key = key;
			des.Mode = System.Security.Cryptography.CipherMode.ECB;
			byte[] md5Bytes = System.Convert.FromBase64String(text);
			text2 = System.Text.Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(md5Bytes, 0, md5Bytes.Length));
			return text2;
		}

        public void OpenWebPage(string url)
        {
            try
            {
                // Starting the URL as a process passes it to the system's default handler; if that
                // throws, the page is shown in the main form's preview instead, so TheMainForm
                // must already be set.
                Process ps = new Process();
                ps.StartInfo.FileName = url;
                ps.StartInfo.ErrorDialog = false;
                ps.Start();
            }catch( Exception )
            {
                TheMainForm.ShowPreview(url);
            }
        }

		/// <summary>
		/// Double-checked locking on the type object ensures one instance; the first access runs
		/// the constructor and so creates the working folders.
		/// </summary>
		public static PrinevikData the
		{
			get 
			{ 
				if (instance == null) 
				{ 
					lock (typeof(PrinevikData)) 
					{ 
						if (instance == null) 
							instance = new PrinevikData(); 
					} 
				} 
				return instance; 
			}
		}
	}
}
