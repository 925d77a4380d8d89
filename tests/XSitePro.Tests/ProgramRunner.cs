using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;

namespace XSitePro.Tests
{
	/// <summary>
	/// Starts the program's own executables as a user would: in a start-up folder of the test's own,
	/// under Mono, with text fed to standard input. A dialog is answered by a small driver that runs the
	/// program's Main in the same folder and clicks the named controls once the first form is idle.
	/// </summary>
	public static class ProgramRunner
	{
		public static string TestFolder
		{
			get { return Path.GetDirectoryName(typeof(ProgramRunner).Assembly.Location); }
		}

		public static string NewStartupFolder(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "xsp-" + name + "-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string CopyProgram(string fileName, string folder)
		{
			string target = Path.Combine(folder, fileName);
			File.Copy(Path.Combine(TestFolder, fileName), target, true);
			return target;
		}

		public static string Run(string exe, string args, string workingDir, string input, out int exitCode)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
			psi.WorkingDirectory = workingDir;
			psi.UseShellExecute = false;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			using (Process p = Process.Start(psi))
			{
				p.StandardInput.Write(input);
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				if (!p.WaitForExit(60000))
				{
					p.Kill();
					throw new TimeoutException(output);
				}
				exitCode = p.ExitCode;
				return output;
			}
		}

		const string DriverSource = @"
using System; using System.Reflection; using System.Windows.Forms;
class Driver
{
	[STAThread]
	static int Main(string[] args)
	{
		Assembly program = Assembly.LoadFrom(args[0]);
		bool done = false;
		Application.Idle += delegate
		{
			if (done || Application.OpenForms.Count == 0) return;
			done = true;
			Form form = Application.OpenForms[Application.OpenForms.Count - 1];
			for (int i = 1; i < args.Length; i++)
			{
				Control c = (Control)form.GetType().GetField(args[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
				if (c is RadioButton) ((RadioButton)c).Checked = true;
				else if (c is Button) ((Button)c).PerformClick();
				else c.Text = args[++i];
			}
		};
		object result = program.EntryPoint.Invoke(null, program.EntryPoint.GetParameters().Length == 0 ? null : new object[] { new string[0] });
		return result is int ? (int)result : 0;
	}
}";

		/// <summary>Writes Driver.exe into the folder; its arguments are the program and the controls to use.</summary>
		public static string WriteDriver(string folder)
		{
			string exe = Path.Combine(folder, "Driver.exe");
			CompilerParameters cp = new CompilerParameters(new string[] { "System.dll", "System.Windows.Forms.dll" }, exe);
			cp.GenerateExecutable = true;
			CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, DriverSource);
			if (cr.Errors.HasErrors)
				throw new InvalidOperationException(cr.Errors[0].ToString());
			return exe;
		}
	}
}
