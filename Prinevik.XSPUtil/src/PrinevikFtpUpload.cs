/*
 * Publishes generated site files to FTP servers and reports progress to registered listeners.
 * uploadAll walks projects, uploadProject walks the sites in a project, and uploadWebSite handles
 * one site. For a site, it connects, enters or creates the remote folder, reads the server's table
 * of file name and CRC pairs, and uploads only missing or changed files followed by a fresh table.
 * Each site run is recorded in a publishing result that is saved in a finally block. The listener
 * list and the current result are static. The FTP event handlers use the result to append the
 * command log of the site being uploaded.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Runtime.Remoting.Messaging;

using Rebex.Net;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Summary description for PrinevikFtpUpload.
	/// </summary>
	public sealed class PrinevikFtpUpload
	{
		/// <summary>
		/// Count calls set the size of a progress level, and Update calls pass the zero-based index
		/// of the item being started. HasUserCancelled is polled between steps, and Finished
		/// reports whether the run completed.
		/// </summary>
		public interface PrinevikFtpListener
		{
			void PrinevikFtpListener_SetProjectCount (int projects);
			void PrinevikFtpListener_SetWebsiteCount (int websites);
			void PrinevikFtpListener_SetWebpageCount (int webpages);
			void PrinevikFtpListener_ProjectUpdate (string project, int totalValue);
			void PrinevikFtpListener_WebsiteUpdate (string website, int projectValue);
			void PrinevikFtpListener_WebpageUpdate (string webpage, int websiteValue);
			void PrinevikFtpListener_StatusUpdate (string status);
			void PrinevikFtpListener_Finished (bool complete);
			bool PrinevikFtpListener_HasUserCancelled ();
			void PrinevikFtpListener_Log (string logLine);
			void PrinevikFtpListener_Error (string error);
		}

		private static ArrayList listeners = new ArrayList ();

		/// <summary>
		/// A single listener returning true cancels. The check runs only at fixed points, so a
		/// transfer already in progress finishes first.
		/// </summary>
		private static bool HasAnyoneCancelled ()
		{
			foreach (PrinevikFtpListener listener in listeners)
				if (listener.PrinevikFtpListener_HasUserCancelled ())
					return true;
			return false;
		}

		private static void SendFinished (bool complete)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_Finished (complete);
		}

		private static void SendProjectCount (int projects)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_SetProjectCount (projects);
		}

		private static void SendWebsiteCount (int websites)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_SetWebsiteCount (websites);
		}

		private static void SendWebpageCount (int webpages)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_SetWebpageCount (webpages);
		}

		private static void SendProjectUpdate (string project, int totalValue)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_ProjectUpdate (project, totalValue);
		}

		private static void SendWebsiteUpdate (string website, int projectValue)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_WebsiteUpdate (website, projectValue);
		}

		private static void SendWebpageUpdate (string webpage, int websiteValue)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_WebpageUpdate (webpage, websiteValue);
		}

		private static void SendStatusUpdate (string status)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_StatusUpdate (status);
		}

		/// <summary>
		/// Besides broadcasting, this overload appends the text as a line of the saved Results.
		/// </summary>
		private static void SendStatusUpdate (string status, PrinevikDBPublishingResult pubResult)
		{
			pubResult.Results += status + Environment.NewLine;
			SendStatusUpdate (status);
		}
		
		private static void SendLogMessage (string log)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_Log (log);
		}

		private static void SendLogMessage (string log, PrinevikDBPublishingResult pubResult)
		{
			pubResult.Results += log + Environment.NewLine;
			SendLogMessage (log);
		}

		private static void SendErrorMessage (string error)
		{
			foreach (PrinevikFtpListener listener in listeners)
				listener.PrinevikFtpListener_Error (error);
		}

		/// <summary>
		/// Also sets Success to false, so one failed file marks the whole site run as failed even
		/// though uploading continues.
		/// </summary>
		private static void SendErrorMessage (string error, PrinevikDBPublishingResult pubResult)
		{
			pubResult.Success = false;
			pubResult.Results += error + Environment.NewLine;
			SendErrorMessage (error);
		}

		/// <summary>
		/// Duplicates are ignored, and listeners are called in the order they were added.
		/// </summary>
		public static void addListener (PrinevikFtpListener listener)
		{
			if (!listeners.Contains (listener))
				listeners.Add (listener);
		}

		public static void removeListener (PrinevikFtpListener listener)
		{
			listeners.Remove (listener);
		}

		/// <summary>
		/// Connects, sets passive mode, logs in and disconnects. Any exception is shown in an error
		/// box and gives false.
		/// </summary>
		public static bool testFtpLogin (string host, string un, string pw, bool passive)
		{
			try
			{
				Ftp ftpClient = new Ftp ();
				ftpClient.Connect (host.Trim ());

				ftpClient.Passive = passive;

				ftpClient.Login (un, pw);

				ftpClient.Disconnect ();
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "FTP Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			MessageBox.Show ("Successfully connected to " + host, "FTP Connection Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

			return true;
		}

		/// <summary>
		/// finishWhenDone is false when called from uploadProject, so only the outermost call sends
		/// Finished.
		/// </summary>
		public static void uploadWebSite (PrinevikDBWebSite ws, bool finishWhenDone)
		{
			string host = ws.PublishingDetail.FtpServer;

			SendWebpageUpdate ("", -1);
			SendStatusUpdate ("");

			// These three early exits (no server, missing output folder, empty folder) happen
			// before a result is created, so nothing is saved for them.
			if (host.Length == 0)
			{
				if (finishWhenDone)
					SendFinished (false);
				return;
			}

			string localpath = ws.OutputDir;

			if (!Directory.Exists (localpath))
			{
				if (finishWhenDone)
					SendFinished (false);
				return;
			}

			DirectoryInfo di = new DirectoryInfo (localpath);
			// GetFiles without arguments lists only files directly in the folder, so subfolders
			// are not uploaded.
			FileInfo[] localFiles = di.GetFiles ();

			if (localFiles.Length == 0)
			{
				if (finishWhenDone)
					SendFinished (false);
				return;
			}

			// entries from the entity
			string ftpun = ws.PublishingDetail.FtpUsername;
			string ftppw = ws.PublishingDetail.FtpPassword;
			string ftpdir = ws.PublishingDetail.FtpDirectory;

			// Set before Connect so the handlers attached below log the whole session into this
			// result. It stays set until the finally block.
			pubResult = new PrinevikDBPublishingResult ();
			pubResult.assignKeyTable ();
			pubResult.DtPublished = DateTime.Now;
			pubResult.KeyWebSite = ws.KeyTable;
			pubResult.Success = true;
			pubResult.FilesUploaded = 0;
			pubResult.MillisTaken = 0;
			pubResult.FtpLog = "";
			pubResult.Results = " ";
			pubResult.FtpServer = host;
			pubResult.FtpUsername = ftpun;
			try
			{
				SendStatusUpdate ("Connecting to " + host + "...", pubResult);

				Ftp ftpClient = new Ftp ();

				ftpClient.CommandSent += new FtpCommandSentEventHandler (CommandSentHandler);
				ftpClient.ResponseRead += new FtpResponseReadEventHandler (ResponseReadHandler);

				ftpClient.Passive = ws.PublishingDetail.UsePassiveMode;

				ftpClient.Connect (host.Trim ());
				ftpClient.Login (ftpun, ftppw);

				SendStatusUpdate ("Connected, setting directory...", pubResult);

				// If ChangeDirectory fails, the method tries to create the folder and ignores a
				// failure there. A second ChangeDirectory failure reaches the outer catch.
				if (ftpdir.Length > 0)
				{
					try
					{
						ftpClient.ChangeDirectory (ftpdir);
					}
					catch (FtpException)
					{
						try
						{
							ftpClient.CreateDirectory (ftpdir);
						}
						catch (FtpException)
						{
						}

						ftpClient.ChangeDirectory (ftpdir);
					}
				}

				if (HasAnyoneCancelled ())
				{
					ftpClient.Disconnect ();
					SendLogMessage ("Cancelled - " + ws.Name, pubResult);
					pubResult.Success = false;
					if (finishWhenDone)
						SendFinished (false);
					return;
				}
    
				SendStatusUpdate ("Getting remote file list...", pubResult);
    
				// The remote listing is taken once and used only to check file names.
				FtpList remoteList = ftpClient.GetList ();

				// get the server's list of file checksums
				string crcFileName = "XSitePro.crc";

				// Local working copy of the checksum table, shared by the download, the rewrites
				// and the final delete.
				string crcFilePath = PrinevikData.the.DataFolder + crcFileName;

				Hashtable serverCrcs = new Hashtable ();

				try
				{
					File.Delete (crcFilePath);
					ftpClient.SetTransferType (FtpTransferType.Binary);
					ftpClient.GetFile (crcFileName, crcFilePath);

					using (FileStream fs = new FileStream (crcFilePath, FileMode.Open))
					{
						using (BinaryReader br = new BinaryReader (fs))
						{
							string fname;
							long crcv;

							// The table is a sequence of a length-prefixed string and an Int64.
							// The loop has no exit: reading past the end throws, which the empty
							// catch absorbs and keeps the entries already read. A failed download
							// leaves the table empty, so every existing file counts as unknown and
							// is replaced.
							for (;;)
							{
								fname = br.ReadString ();
								crcv = br.ReadInt64 ();
								serverCrcs[fname] = crcv;
							}
						}
					}
				}
				catch (Exception)
				{
				}

				if (HasAnyoneCancelled ())
				{
					ftpClient.Disconnect ();
					SendLogMessage ("Cancelled - " + ws.Name, pubResult);
					pubResult.Success = false;
					if (finishWhenDone)
						SendFinished (false);
					return;
				}

				SendStatusUpdate ("Comparing files...", pubResult);
    
				ArrayList uploadList = new ArrayList ();

				Hashtable localCrcs = new Hashtable ();

				// Each local file is uploaded if it is absent on the server, has no entry in the
				// server table, or its CRC differs. For example, with a local CRC of 42, a server
				// entry of 42 skips the file, and an entry of 17 replaces it.
				foreach (FileInfo fileInfo in localFiles)
				{
					string fileName = fileInfo.Name;

					long crcValue = PrinevikCrc.CRC (fileInfo);

					localCrcs[fileName] = crcValue;

					bool fileExists = false;

					// Names are compared exactly with string.Equals, so a difference in case
					// counts as a missing file.
					foreach (FtpItem item in remoteList)
					{
						if (fileName.Equals (item.Name))
						{
							fileExists = true;
							break;
						}
					}

					if (!fileExists)
					{
						SendStatusUpdate (fileName + " not found on server - will be uploaded.", pubResult);

						uploadList.Add (fileInfo);
					}
					else
					{
						if (serverCrcs[fileName] == null)
						{
							SendStatusUpdate ("Unknown version of " + fileName + " found on server - will be replaced.", pubResult);
							uploadList.Add (fileInfo);
						}
						else
						{
							long serverCrcValue = (long) serverCrcs[fileName];
							
							if (serverCrcValue != crcValue)
							{
								SendStatusUpdate ("Older version of " + fileName + " found on server - will be replaced.", pubResult);
								uploadList.Add (fileInfo);
							}
							else
							{
								SendStatusUpdate ("Same version of " + fileName + " found on server - ignoring.", pubResult);
							}
						}
					}
				}

				SendStatusUpdate ("", pubResult);
        
				// When nothing changed, no file is sent, including the checksum table, and Success
				// stays true.
				if (uploadList.Count == 0)
				{
					SendStatusUpdate ("Nothing To Do", pubResult);
					SendWebpageCount (0);
					SendWebpageUpdate ("", 0);
				}
				else
				{
					// The new checksum list is written only when something is uploaded and goes
					// last, after the pages. It is written again just before it is sent, without
					// the files that failed, so the next run replaces those files.
					FileInfo crcInfo = null;
					// If the table cannot be written, crcInfo stays null, the changed files are
					// still uploaded, and the server keeps its old table.
					try
					{
						WriteCrcFile (crcFilePath, localCrcs);
						crcInfo = new FileInfo (crcFilePath);
						uploadList.Add (crcInfo);
					}
					catch (Exception)
					{
					}

					// This count includes the checksum file.
					SendWebpageCount (uploadList.Count);

					int count = 0;
            
					foreach (FileInfo uploadInfo in uploadList)
					{    
						if (HasAnyoneCancelled ())
						{
							ftpClient.Disconnect ();
							SendLogMessage ("Cancelled - " + ws.Name, pubResult);
							pubResult.Success = false;
							if (finishWhenDone)
								SendFinished (false);
							return;
						}

						// The post-increment reports the first file as 0. After the loop, count
						// equals the number of files attempted.
						SendWebpageUpdate (uploadInfo.Name, count++);

						SendStatusUpdate ("Uploading " + uploadInfo.Name + "...", pubResult);

						try
						{
							if (uploadInfo == crcInfo)
								WriteCrcFile (crcFilePath, localCrcs);
							ftpClient.SetTransferType (FtpTransferType.Binary);
							ftpClient.PutFile (uploadInfo.FullName, uploadInfo.Name);
							pubResult.FilesUploaded++;
							SendStatusUpdate (uploadInfo.Name + " Done.", pubResult);
						}
						catch (FtpException fx)
						{
							// The status goes only to listeners. The error overload records the
							// message once in Results, and the loop moves on to the next file.
							SendStatusUpdate (fx.Message);
							SendErrorMessage (ws.Name + ", " + uploadInfo.Name + " - " + fx.Message, pubResult);
							// Without its entry, the uploaded table makes the next run take the
							// "unknown version" branch for this file.
							localCrcs.Remove (uploadInfo.Name);
						}
						catch (Exception ex)
						{
							SendStatusUpdate (ex.Message);
							SendErrorMessage (ws.Name + ", " + uploadInfo.Name + " - " + ex.Message, pubResult);
							localCrcs.Remove (uploadInfo.Name);
						}
					}

					SendWebpageUpdate ("", count);
				}
    
				// Finished(true) is sent even if some files failed. Those failures show only
				// through Success and Results.
				ftpClient.Disconnect ();

				SendLogMessage ("Finished - " + ws.Name, pubResult);

				if (finishWhenDone)
					SendFinished (true);

				// Reached only on the normal path, so cancel and error paths leave the working
				// copy behind. The next run deletes it before downloading.
				File.Delete (crcFilePath);
			}
			catch (FtpException fx)
			{
				SendStatusUpdate (fx.Message);
				SendErrorMessage (ws.Name + " - " + fx.Message, pubResult);
				SendErrorMessage (fx.StackTrace, pubResult);
				if (finishWhenDone)
					SendFinished (false);
			}
			catch (Exception ex)
			{
				SendStatusUpdate (ex.Message);
				SendErrorMessage (ws.Name + " - " + ex.Message, pubResult);
				SendErrorMessage (ex.StackTrace, pubResult);
				if (finishWhenDone)
					SendFinished (false);
			}
			finally
			{
				// Also runs for the cancel returns, so cancelled runs are saved with Success
				// false. Clearing the field stops later handler events from writing into a saved
				// result.
				pubResult.MillisTaken = (DateTime.Now - pubResult.DtPublished).TotalMilliseconds;
				pubResult.save ();

				pubResult = null;

				ws.resetDtLastPublished ();
			}
		}

		/// <summary>
		/// Counts the eligible sites first to set the progress range, then uploads them with the
		/// same filter. A site's own cancel returns only from that site, and this loop sees the
		/// cancel on its next check.
		/// </summary>
		public static void uploadProject (PrinevikDBProject project, bool includeNonLiveSites, bool finishWhenDone)
		{
			int count = 0;
			foreach (PrinevikDBWebSite ws in project.WebSites)
				if (ws.Live || includeNonLiveSites)
					count++;
			SendWebsiteCount (count);
			
			count = 0;
			foreach (PrinevikDBWebSite ws in project.WebSites)
			{    
				if (HasAnyoneCancelled ())
				{
					if (finishWhenDone)
						SendFinished (false);
					return;
				}

				if (ws.Live || includeNonLiveSites)
				{
					SendWebsiteUpdate (ws.Name, count++);
					uploadWebSite (ws, false);
				}
			}

			SendWebsiteUpdate ("", count);

			if (finishWhenDone)
				SendFinished (true);
		}

		/// <summary>
		/// The includeNonLiveSites flag applies to both projects and their sites. Finished is
		/// always sent here, because the calls below pass false.
		/// </summary>
		public static void uploadAll (ArrayList projects, bool includeNonLiveSites)
		{
			int count = 0;
			foreach (PrinevikDBProject prj in projects)
				if (prj.Live || includeNonLiveSites)
					count++;
			SendProjectCount (count);
			
			count = 0;
			foreach (PrinevikDBProject prj in projects)
			{    
				if (HasAnyoneCancelled ())
				{
					SendFinished (false);
					return;
				}

				if (prj.Live || includeNonLiveSites)
				{
					SendProjectUpdate (prj.Name, count++);
					uploadProject (prj, includeNonLiveSites, false);
				}
			}

			SendProjectUpdate ("", count);
			SendFinished (true);
		}

		/// <summary>
		/// Writes the format read back during download. The delete is needed because
		/// FileMode.CreateNew throws if the file already exists.
		/// </summary>
		private static void WriteCrcFile (string path, Hashtable table)
		{
			File.Delete (path);
			using (BinaryWriter bw = new BinaryWriter (new FileStream (path, FileMode.CreateNew)))
			{
				foreach (string fname in table.Keys)
				{
					bw.Write (fname);
					bw.Write ((long) table[fname]);
				}
			}
		}

		/// <summary>
		/// Holds the current result only during uploadWebSite, from its creation until the finally
		/// block.
		/// </summary>
		private static PrinevikDBPublishingResult pubResult = null;

		private static void CommandSentHandler (Object sender, FtpCommandSentEventArgs args)
		{
			string command = args.Command;
			// The password is masked before it reaches either the saved log or the listeners.
			if (command.StartsWith ("PASS"))
				command = "PASS ********";

			if (pubResult != null)
				pubResult.FtpLog += command + Environment.NewLine;
			SendLogMessage (command);
		}

		private static void ResponseReadHandler (Object sender, FtpResponseReadEventArgs args)
		{
			if (pubResult != null)
				pubResult.FtpLog += args.Response + Environment.NewLine;
			SendLogMessage (args.Response);
		}
	}
}
