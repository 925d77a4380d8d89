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
		if (args[0] == ""--call"")
			return Call(args);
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

	static int Call(string[] args)
	{
		string probe = args[4];
		AppDomain.CurrentDomain.AssemblyResolve += delegate(object s, ResolveEventArgs e)
		{
			string file = System.IO.Path.Combine(probe, new AssemblyName(e.Name).Name);
			if (System.IO.File.Exists(file + "".dll"")) return Assembly.LoadFrom(file + "".dll"");
			if (System.IO.File.Exists(file + "".exe"")) return Assembly.LoadFrom(file + "".exe"");
			return null;
		};
		try
		{
			Assembly.LoadFrom(args[1]).GetType(args[2], true).GetMethod(args[3], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
			return 0;
		}
		catch (TargetInvocationException ex)
		{
			Console.Error.WriteLine(ex.InnerException);
			return 1;
		}
	}
}";

		static string compiledDriver;

		/// <summary>Writes Driver.exe into the folder; its arguments are the program and the controls to use.</summary>
		public static string WriteDriver(string folder)
		{
			if (compiledDriver == null)
			{
				string exe = Path.Combine(NewStartupFolder("driver"), "Driver.exe");
				CompilerParameters cp = new CompilerParameters(new string[] { "System.dll", "System.Windows.Forms.dll" }, exe);
				cp.GenerateExecutable = true;
				CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, DriverSource);
				if (cr.Errors.HasErrors)
					throw new InvalidOperationException(cr.Errors[0].ToString());
				compiledDriver = exe;
			}
			string target = Path.Combine(folder, "Driver.exe");
			File.Copy(compiledDriver, target, true);
			return target;
		}

		/// <summary>
		/// Runs a public static test method in a process of its own whose start-up folder
		/// (Application.StartupPath, and so PrinevikData's Data, Sites and Previews) is the given folder.
		/// The method's exception fails the calling test with its text.
		/// </summary>
		public static void RunInStartupFolder(string folder, Action scenario)
		{
			string driver = WriteDriver(folder);
			int code;
			string output = Run(driver, "--call \"" + typeof(ProgramRunner).Assembly.Location + "\" " + scenario.Method.DeclaringType.FullName
				+ " " + scenario.Method.Name + " \"" + TestFolder + "\"", folder, "", out code);
			if (code != 0)
				throw new Xunit.Sdk.XunitException("In the start-up folder " + folder + ":\n" + output);
		}
	}
}
