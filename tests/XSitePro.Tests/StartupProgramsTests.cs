/*
 * Runs the restore tool and the uninstaller as separate processes in start-up folders of their own
 * and checks the files they leave behind. The restore tests build Data, DataBeforeRestore and a
 * backup folder. They check that the old data moves aside, replacing the earlier saved copy, and
 * that the backup becomes Data; or, without a usable argument, that Data stays as it was. The
 * uninstaller tests fill four folders and a licence file, then drive the uninstall dialog with the
 * given control names. Confirming a choice must end with exit code 1, and cancelling must end with
 * 0.
 */
using System.IO;
using Xunit;

namespace XSitePro.Tests
{
	public class RestoreToolTests
	{
		[Fact]
		public void RestoreKeepsOldDataAndCopiesTheBackup()
		{
			string dir = ProgramRunner.NewStartupFolder("restore");
			string exe = ProgramRunner.CopyProgram("Prinevik.XSiteRestore.exe", dir);
			Directory.CreateDirectory(Path.Combine(dir, "Data"));
			// Data holds the current files, DataBeforeRestore an earlier saved copy, and backup a
			// database file and a Templates subfolder.
			File.WriteAllText(Path.Combine(dir, "Data", "old.txt"), "old");
			Directory.CreateDirectory(Path.Combine(dir, "DataBeforeRestore"));
			File.WriteAllText(Path.Combine(dir, "DataBeforeRestore", "older.txt"), "older");
			string backup = Path.Combine(dir, "backup");
			Directory.CreateDirectory(Path.Combine(backup, "Templates"));
			File.WriteAllText(Path.Combine(backup, "SiteGenerator.sg"), "db");
			File.WriteAllText(Path.Combine(backup, "Templates", "t.xse"), "template");

			int code;
			// The backup folder is the tool's only argument, quoted because the path may contain
			// spaces.
			string output = ProgramRunner.Run(exe, "\"" + backup + "\"", dir, "\n\n", out code);

			Assert.Contains("Restore Successful", output);
			// The old Data moves into DataBeforeRestore and replaces its earlier content rather
			// than merging with it.
			Assert.True(File.Exists(Path.Combine(dir, "DataBeforeRestore", "old.txt")));
			Assert.False(File.Exists(Path.Combine(dir, "DataBeforeRestore", "older.txt")));
			Assert.False(File.Exists(Path.Combine(dir, "Data", "old.txt")));
			Assert.Equal("db", File.ReadAllText(Path.Combine(dir, "Data", "SiteGenerator.sg")));
			// The backup's subfolders are copied into Data as well.
			Assert.Equal("template", File.ReadAllText(Path.Combine(dir, "Data", "Templates", "t.xse")));
		}

		[Fact]
		public void WithoutArgumentItOnlyExplains()
		{
			string dir = ProgramRunner.NewStartupFolder("restore-noarg");
			string exe = ProgramRunner.CopyProgram("Prinevik.XSiteRestore.exe", dir);
			Directory.CreateDirectory(Path.Combine(dir, "Data"));
			File.WriteAllText(Path.Combine(dir, "Data", "keep.txt"), "keep");

			int code;
			string output = ProgramRunner.Run(exe, "", dir, "\n", out code);

			Assert.Contains("should not be run directly", output);
			Assert.True(File.Exists(Path.Combine(dir, "Data", "keep.txt")));
			// Without an argument, not even the folder for the saved copy is created.
			Assert.False(Directory.Exists(Path.Combine(dir, "DataBeforeRestore")));
		}

		[Fact]
		public void MissingBackupFolderFails()
		{
			string dir = ProgramRunner.NewStartupFolder("restore-missing");
			string exe = ProgramRunner.CopyProgram("Prinevik.XSiteRestore.exe", dir);
			Directory.CreateDirectory(Path.Combine(dir, "Data"));
			File.WriteAllText(Path.Combine(dir, "Data", "keep.txt"), "keep");

			int code;
			// Points at a folder that does not exist.
			string output = ProgramRunner.Run(exe, "\"" + Path.Combine(dir, "nothing") + "\"", dir, "\n", out code);

			Assert.Contains("Restore Failed", output);
			Assert.Contains("source dir doesn't exist", output);
			// the data is put back, so a second try cannot replace the saved copy with an empty folder
			Assert.Equal("keep", File.ReadAllText(Path.Combine(dir, "Data", "keep.txt")));
		}
	}

	public class UninstallerTests
	{
		/// <summary>
		/// Returns the folder and gives back the driver's path through out; every folder holds
		/// f.txt containing its own name.
		/// </summary>
		static string PrepareInstall(out string driver)
		{
			string dir = ProgramRunner.NewStartupFolder("uninstall");
			ProgramRunner.CopyProgram("DeXSite.exe", dir);
			driver = ProgramRunner.WriteDriver(dir);
			foreach (string sub in new string[] { "Data", "Sites", "editor", "Previews" })
			{
				Directory.CreateDirectory(Path.Combine(dir, sub));
				File.WriteAllText(Path.Combine(dir, sub, "f.txt"), sub);
			}
			File.WriteAllText(Path.Combine(dir, "Prinevik.XSitePro.frmMain.lic"), "licence");
			return dir;
		}

		static int Uninstall(string dir, string driver, string controls)
		{
			int code;
			string output = ProgramRunner.Run(driver, "\"" + Path.Combine(dir, "DeXSite.exe") + "\" " + controls, dir, "", out code);
			// Only exit codes 0 and 1 are accepted; the output becomes the failure message.
			Assert.True(code == 0 || code == 1, output);
			return code;
		}

		[Fact]
		public void RemoveCompletelyDeletesEverything()
		{
			string driver;
			string dir = PrepareInstall(out driver);
			// Removing everything exits with 1 and leaves none of the four folders or the licence
			// file.
			Assert.Equal(1, Uninstall(dir, driver, "rdoDelete cmdContinue"));
			foreach (string sub in new string[] { "Data", "Sites", "editor", "Previews" })
				Assert.False(Directory.Exists(Path.Combine(dir, sub)), sub);
			Assert.False(File.Exists(Path.Combine(dir, "Prinevik.XSitePro.frmMain.lic")));
		}

		[Fact]
		public void LeaveDataFilesKeepsData()
		{
			string driver;
			string dir = PrepareInstall(out driver);
			// Keeping data files leaves only Data; the other folders and the licence file are
			// removed.
			Assert.Equal(1, Uninstall(dir, driver, "rdoKeep cmdContinue"));
			Assert.True(File.Exists(Path.Combine(dir, "Data", "f.txt")));
			foreach (string sub in new string[] { "Sites", "editor", "Previews" })
				Assert.False(Directory.Exists(Path.Combine(dir, sub)), sub);
			Assert.False(File.Exists(Path.Combine(dir, "Prinevik.XSitePro.frmMain.lic")));
		}

		[Fact]
		public void CancelDeletesNothing()
		{
			string driver;
			string dir = PrepareInstall(out driver);
			// Cancelling exits with 0 and every folder and the licence file remain.
			Assert.Equal(0, Uninstall(dir, driver, "cmdCancel"));
			foreach (string sub in new string[] { "Data", "Sites", "editor", "Previews" })
				Assert.True(Directory.Exists(Path.Combine(dir, sub)), sub);
			Assert.True(File.Exists(Path.Combine(dir, "Prinevik.XSitePro.frmMain.lic")));
		}
	}
}
