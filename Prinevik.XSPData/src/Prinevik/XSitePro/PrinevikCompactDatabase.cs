using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Prinevik.XSitePro
{
	public sealed class PrinevikCompactDatabase
	{
		public static void CompactAccessDB(string connectionString, string mdwfilename)
		{
			/* Creates a reference to the JRO.JetEngine Type*/
			Type jro = Type.GetTypeFromProgID("JRO.JetEngine");

			/* Create an array with the source and destination connection strings*/
			string tempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".mdb");
			object[] oPara = { connectionString, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tempFile + ";Jet OLEDB:Engine Type=5" };

			/* Creates an instance of the JRO.JetEngine Type*/
			object oJet = Activator.CreateInstance(jro);

			/* InvokeMember CompactDatabase, passing it the Array containing the source and destination connection strings*/
			oJet.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, oJet, oPara);

			/* Copies the compacted database over the old file and removes the temporary one*/
			File.Copy(tempFile, mdwfilename, true);
			File.Delete(tempFile);

			/* Releases the COM object*/
			System.Runtime.InteropServices.Marshal.ReleaseComObject(oJet);
			oJet = null;
		}
	}
}
