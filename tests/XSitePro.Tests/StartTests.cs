/*
 * Starts the main executable through a driver written into a start-up folder of the test's own,
 * passes it control names and actions on the command line, and checks the driver's output lines
 * and the exit code. One test lowers the database's version beforehand and checks afterwards that
 * the start raised it to 31. Another keeps a first instance open to check that a second start is
 * turned away, and a third puts plain text in place of the database.
 */
using System.Diagnostics;
using System.IO;
using Prinevik.XSPData;
using Prinevik.XSPData.Database;
using Xunit;

namespace XSitePro.Tests
{
	/// <summary>
	/// The main program's start (frmMain.Main), run as a user would in a start-up folder of the test's
	/// own: the driver answers the dialogs and reports the forms it saw.
	/// </summary>
	public class StartTests
	{
		static string Program
		{
			get { return Path.Combine(ProgramRunner.TestFolder, "XSitePro.exe"); }
		}

		static string Start(string dir, string actions, out int code)
		{
			string driver = ProgramRunner.WriteDriver(dir);
			// The actions follow the quoted program path in the driver's arguments.
			return ProgramRunner.Run(driver, "\"" + Program + "\" " + actions, dir, "", out code);
		}

		[Fact]
		public void StartUpdatesAnOlderDatabaseAndEndsAtTheRegistration()
		{
			string dir = DataTests.FreshStartupFolder("start");
			ProgramRunner.RunInStartupFolder(dir, MakeDatabaseOlder);

			int code;
			// The registration code typed here is expected to be rejected with "INVALID CODE"
			// before --close.
			string output = Start(dir, "txtRegisteredUser someone@example.com txtCode1 ABCD txtCode2 EFGH txtCode3 IJKL cmdUnlock --close", out code);

			Assert.Contains("SHOWN frmSplash", output);
			Assert.Contains("FORM frmRegistration", output);
			Assert.Contains("INVALID CODE", output);
			Assert.DoesNotContain("frmError", output);
			Assert.True(code == 0, "exit code " + code + "\n" + output);
			ProgramRunner.RunInStartupFolder(dir, DatabaseIsCurrent);
		}

		/// <summary>A database of version 29, before the spell checker's setting was added.</summary>
		static void MakeDatabaseOlder()
		{
			// Dropping the column and setting version 29 makes the start run its upgrade steps;
			// DatabaseIsCurrent then expects the column back with the value 3.
			PrinevikServerSql.the.executeNonQuery("ALTER TABLE Settings DROP COLUMN SpellCheckerLanguage");
			PrinevikData.the.DatabaseVersion = 29;
		}

		static void DatabaseIsCurrent()
		{
			Assert.Equal(31, PrinevikData.the.DatabaseVersion);
			Assert.Equal(3, PrinevikServerSql.the.selectLong("SELECT SpellCheckerLanguage FROM Settings"));
		}

		[Fact]
		public void ASecondStartSaysTheProgramIsAlreadyRunning()
		{
			string dir = DataTests.FreshStartupFolder("start-twice");
			// Started directly rather than through Start, so its output can be read while it still
			// runs.
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + ProgramRunner.WriteDriver(dir) + "\" \"" + Program + "\"");
			psi.WorkingDirectory = dir;
			psi.UseShellExecute = false;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.RedirectStandardOutput = true;
			using (Process first = Process.Start(psi))
			{
				try
				{
					string line;
					// Reads until the first instance reports its registration form; a null line
					// means it ended early, and NotNull fails.
					while ((line = first.StandardOutput.ReadLine()) != null && !line.StartsWith("FORM frmRegistration"))
					{
					}
					Assert.NotNull(line);

					int code;
					string output = Start(dir, "", out code);

					Assert.Contains("XSite Pro is already running", output);
					Assert.DoesNotContain("frmRegistration", output);
					Assert.Equal(0, code);
				}
				finally
				{
					// The first instance is killed even when an assertion fails.
					first.Kill();
				}
			}
		}

		[Fact]
		public void ABrokenDatabaseIsReportedWithTheReason()
		{
			string dir = DataTests.FreshStartupFolder("start-broken");
			// Replaces the database file with text that cannot be opened as a database.
			File.WriteAllText(Path.Combine(dir, "Data", "SiteGenerator.sg"), "This is no database at all, just some text to fill the header.");

			int code;
			string output = Start(dir, "--close", out code);

			Assert.Contains("FORM frmError", output);
			Assert.Contains("not a database", output);
			Assert.DoesNotContain("frmRegistration", output);
		}
	}
}
