namespace Prinevik.XSitePro
{
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// Lets one copy of the program run on this machine at a time. The running copy listens on a
	/// fixed loopback port, which the system refuses to a second process. (Under Mono a named Mutex
	/// or a file opened without sharing is not seen by another process.)
	/// </summary>
	internal sealed class SingleApplication
	{
		private const int port = 47813;
		private static TcpListener listener = null;

		private SingleApplication()
		{
		}

		/// <summary>
		/// Returns false when another copy already runs. The port stays held until this process
		/// ends.
		/// </summary>
		public static bool Run()
		{
			if (listener != null)
				return true;
			try
			{
				TcpListener l = new TcpListener(IPAddress.Loopback, port);
				l.Start();
				listener = l;
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
