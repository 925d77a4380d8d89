/*
 * Restores an application's Data folder from a backup directory given as the first argument, with
 * paths resolved against the current directory. Main moves the existing Data aside, recreates it
 * empty and fills it through FileCopy, putting the old folder back if copying throws. After the
 * user presses Enter it starts XSitePro.exe; any exception is shown instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace Prinevik.XSiteRestore
{
	class RestoreProgram
	{
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// With no arguments it prints guidance and exits before any folder is touched.
				if (args.Length == 0)
				{
					Console.WriteLine("XSite Restore should not be run directly,");
					Console.WriteLine("please use the backup and restore process within the application");
					Console.WriteLine();
					Console.WriteLine("Press Enter To Continue");
					Console.ReadLine();
					return;
				}

				string backupDir = args[0];
				Console.WriteLine("Restoring from " + backupDir);

				// The existing "Data" directory is kept as "DataBeforeRestore" so it can be put back if needed.
				string outputDir = Path.Combine(Environment.CurrentDirectory,"Data");
				string outputDirBeforeRestore = Path.Combine(Environment.CurrentDirectory,"DataBeforeRestore");
				// A leftover copy from an earlier run is removed first, because Directory.Move
				// throws when the target already exists.
				if(Directory.Exists(outputDirBeforeRestore)) 
					Directory.Delete(outputDirBeforeRestore, true);
				Directory.Move(outputDir, outputDirBeforeRestore);
				Directory.CreateDirectory(outputDir);

				// The backup is copied into the emptied Data folder; an exception partway
				// through removes the partial Data and moves the old contents back from DataBeforeRestore.
				try
				{
					FileCopy(backupDir, outputDir, true);
				}
				catch
				{
					Directory.Delete(outputDir, true);
					Directory.Move(outputDirBeforeRestore, outputDir);
					// Rethrowing hands the error to the outer catch, which reports the restore as
					// failed.
					throw;
				}
				Console.WriteLine();
				Console.WriteLine();
				Console.WriteLine("Restore Successful");
				Console.WriteLine();
				Console.WriteLine("Press Enter To Continue");
				Console.ReadLine();

				//Restart XSite
				Process.Start(Path.Combine(Environment.CurrentDirectory,"XSitePro.exe"));
			}
			catch(Exception ex)
			{
				Console.WriteLine("Restore Failed");
				Console.WriteLine(ex.Message);
				Console.WriteLine("Press Enter To Continue");
				Console.ReadLine();
			}
		}

		/// <summary>
		/// Copies the files of srcdir into destdir, then, when recursive, handles each subdirectory
		/// by calling itself for a same-named folder under destdir.
		/// </summary>
		static void FileCopy(string srcdir, string destdir, bool recursive) 
		{
			if (!Directory.Exists(destdir)) 
				Directory.CreateDirectory(destdir);

			DirectoryInfo dir = new DirectoryInfo(srcdir);

			if (!dir.Exists) 
				throw new ArgumentException("source dir doesn't exist -> " + srcdir); 

			FileInfo[] files = dir.GetFiles();
 
			foreach (FileInfo f in files) 
			{
				string name = Path.Combine(destdir, f.Name);
				// With overwrite false an existing file of that name throws, which aborts the
				// whole restore.
				f.CopyTo(name, false);
				// One dot per copied file serves as progress output.
				Console.Write('.');
			}
			files=null;

			if (!recursive) return; //pop out 

			DirectoryInfo[] dirs=dir.GetDirectories();
			foreach (DirectoryInfo d in dirs) 
			{
				string name = Path.Combine(destdir, d.Name); 
				FileCopy(d.FullName, name, recursive); 
			}
			dirs=null;
			dir=null;
		}
	}
}
