// Stand-in for the Rebex FTP client library (Rebex.Net), with only the members the program calls.
// The FTP work is handed on to the NuGet package FluentFTP. Connect takes "host" or "host:port";
// the connection and log-in are made by Login. Every failure comes out as FtpException, and the
// commands sent and replies read are raised as CommandSent and ResponseRead.
using System;
using System.Collections;
using FluentFTP;

namespace Rebex.Net
{
	public enum FtpTransferType
	{
		Ascii,
		Binary
	}

	public class FtpException : Exception
	{
		public FtpException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public class FtpCommandSentEventArgs : EventArgs
	{
		private string command;

		public FtpCommandSentEventArgs(string command)
		{
			this.command = command;
		}

		public string Command
		{
			get { return command; }
		}
	}

	public class FtpResponseReadEventArgs : EventArgs
	{
		private string response;

		public FtpResponseReadEventArgs(string response)
		{
			this.response = response;
		}

		public string Response
		{
			get { return response; }
		}
	}

	public delegate void FtpCommandSentEventHandler(object sender, FtpCommandSentEventArgs e);
	public delegate void FtpResponseReadEventHandler(object sender, FtpResponseReadEventArgs e);

	public class FtpItem
	{
		private string name;

		public FtpItem(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}

	/// <summary>The items of one directory listing.</summary>
	public class FtpList : ReadOnlyCollectionBase
	{
		internal void Add(FtpItem item)
		{
			InnerList.Add(item);
		}

		public FtpItem this[int index]
		{
			get { return (FtpItem)InnerList[index]; }
		}
	}

	public class Ftp
	{
		private FtpClient client = new FtpClient();
		private bool passive = true;

		public event FtpCommandSentEventHandler CommandSent;
		public event FtpResponseReadEventHandler ResponseRead;

		public Ftp()
		{
			client.Config.LogPassword = false;
			client.Config.LogUserName = true;
			client.Config.LogHost = true;
			client.LegacyLogger = new Action<FtpTraceLevel, string>(log);
		}

		/// <summary>Passive (the default) or active data connections.</summary>
		public bool Passive
		{
			get { return passive; }
			set
			{
				passive = value;
				client.Config.DataConnectionType = value ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
			}
		}

		public void Connect(string serverName)
		{
			int colon = serverName.LastIndexOf(':');
			if (colon > 0)
			{
				client.Host = serverName.Substring(0, colon);
				client.Port = int.Parse(serverName.Substring(colon + 1));
			}
			else
			{
				client.Host = serverName;
				client.Port = 21;
			}
		}

		public void Login(string userName, string password)
		{
			client.Credentials = new System.Net.NetworkCredential(userName, password);
			try
			{
				client.Connect();
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
		}

		public void Disconnect()
		{
			try
			{
				client.Disconnect();
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
		}

		public void ChangeDirectory(string remotePath)
		{
			try
			{
				client.SetWorkingDirectory(remotePath);
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
		}

		public void CreateDirectory(string remotePath)
		{
			bool created;
			try
			{
				created = client.CreateDirectory(remotePath);
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
			if (!created)
				throw new FtpException("Directory " + remotePath + " already exists.", null);
		}

		public FtpList GetList()
		{
			FtpList list = new FtpList();
			try
			{
				foreach (FtpListItem item in client.GetListing())
					list.Add(new FtpItem(item.Name));
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
			return list;
		}

		public void SetTransferType(FtpTransferType type)
		{
			FtpDataType dataType = type == FtpTransferType.Binary ? FtpDataType.Binary : FtpDataType.ASCII;
			client.Config.DownloadDataType = dataType;
			client.Config.UploadDataType = dataType;
		}

		/// <summary>Downloads a file of the current remote directory; returns its length.</summary>
		public long GetFile(string remotePath, string localPath)
		{
			FtpStatus status;
			try
			{
				status = client.DownloadFile(localPath, remotePath, FtpLocalExists.Overwrite);
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
			if (status != FtpStatus.Success)
				throw new FtpException("Could not download " + remotePath + ".", null);
			return new System.IO.FileInfo(localPath).Length;
		}

		/// <summary>Uploads a file into the current remote directory, replacing one of the same name.</summary>
		public long PutFile(string localPath, string remotePath)
		{
			FtpStatus status;
			try
			{
				status = client.UploadFile(localPath, remotePath, FtpRemoteExists.Overwrite);
			}
			catch (Exception ex)
			{
				throw wrap(ex);
			}
			if (status != FtpStatus.Success)
				throw new FtpException("Could not upload " + remotePath + ".", null);
			return new System.IO.FileInfo(localPath).Length;
		}

		private static FtpException wrap(Exception ex)
		{
			Exception inner = ex;
			// FluentFTP puts the server's reply in the innermost exception.
			while (inner.InnerException != null)
				inner = inner.InnerException;
			return new FtpException(inner.Message, ex);
		}

		/// <summary>Turns FluentFTP's log lines of commands and replies into the two events.</summary>
		private void log(FtpTraceLevel level, string line)
		{
			string text = line.Trim();
			// FluentFTP adds the time taken to a reply, as in "226 Transfer complete. [6ms]".
			text = System.Text.RegularExpressions.Regex.Replace(text, @" \[<?[0-9.]+[a-z]+\]$", "");
			if (text.StartsWith("Command:"))
			{
				if (CommandSent != null)
					CommandSent(this, new FtpCommandSentEventArgs(text.Substring(8).Trim()));
			}
			else if (text.StartsWith("Response:"))
			{
				if (ResponseRead != null)
					ResponseRead(this, new FtpResponseReadEventArgs(text.Substring(9).Trim()));
			}
		}
	}
}
