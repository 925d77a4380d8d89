/*
 * Asks Windows to trim the current process's working set through a P/Invoke declaration of
 * SetProcessWorkingSetSize, which FlushMemory calls.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Prinevik.XSPData.Database;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPData
{
	public abstract class PrinevikGarbageCollect
	{
		[DllImport("kernel32.dll", EntryPoint="SetProcessWorkingSetSize")]
		public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

		public static void FlushMemory()
		{
			// Passing -1 for both minimum and maximum asks the kernel to page out as much of the
			// working set as it can; the call is made only on NT-family platforms.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
		}
	}
}
