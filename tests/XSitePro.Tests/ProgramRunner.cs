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
	/// program's Main in the same folder (see WriteDriver).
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
				// Read as it comes, so that a program left hanging is stopped after a minute.
				System.Text.StringBuilder output = new System.Text.StringBuilder();
				p.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
				p.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
				p.BeginOutputReadLine();
				p.BeginErrorReadLine();
				p.StandardInput.Write(input);
				p.StandardInput.Close();
				if (!p.WaitForExit(60000))
				{
					p.Kill();
					throw new TimeoutException(output.ToString());
				}
				p.WaitForExit();
				exitCode = p.ExitCode;
				lock (output)
					return output.ToString();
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
		Probe(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(args[0])));
		Assembly program = Assembly.LoadFrom(args[0]);
		System.Collections.Hashtable seen = new System.Collections.Hashtable();
		int i = 1;
		Application.Idle += delegate
		{
			if (Application.OpenForms.Count == 0) return;
			Form form = Application.OpenForms[Application.OpenForms.Count - 1];
			if (seen.ContainsKey(form)) return;
			seen[form] = true;
			Console.WriteLine(""FORM "" + (form.Name.Length > 0 ? form.Name : form.GetType().Name) + "": "" + Texts(form));
			if (form.GetType().Name == ""MessageBoxForm"") { form.BeginInvoke(new MethodInvoker(form.Close)); return; }
			for (; i < args.Length && args[i] != ""--next""; i++)
			{
				if (args[i] == ""--close"") { form.Close(); continue; }
				Control c = (Control)form.GetType().GetField(args[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
				if (c is RadioButton) ((RadioButton)c).Checked = true;
				else if (c is Button) ((Button)c).PerformClick();
				else c.Text = args[++i];
			}
			i++;
		};
		System.Threading.Thread watcher = new System.Threading.Thread(delegate()
		{
			System.Collections.Hashtable shown = new System.Collections.Hashtable();
			for (;;)
			{
				try
				{
					foreach (Form f in Application.OpenForms)
						if (f.Name.Length > 0 && !shown.ContainsKey(f.Name)) { shown[f.Name] = true; Console.WriteLine(""SHOWN "" + f.Name); }
				}
				catch (Exception) {}
				System.Threading.Thread.Sleep(5);
			}
		});
		watcher.IsBackground = true;
		watcher.Start();
		object result = program.EntryPoint.Invoke(null, program.EntryPoint.GetParameters().Length == 0 ? null : new object[] { new string[0] });
		return result is int ? (int)result : 0;
	}

	/// <summary>Assemblies (also those named by type name, e.g. in resources) are looked for in the folder.</summary>
	static void Probe(string probe)
	{
		AppDomain.CurrentDomain.AssemblyResolve += delegate(object s, ResolveEventArgs e)
		{
			string file = System.IO.Path.Combine(probe, new AssemblyName(e.Name).Name);
			if (System.IO.File.Exists(file + "".dll"")) return Assembly.LoadFrom(file + "".dll"");
			if (System.IO.File.Exists(file + "".exe"")) return Assembly.LoadFrom(file + "".exe"");
			return null;
		};
	}

	/// <summary>The form's title, a message box's message and the texts of its controls.</summary>
	static string Texts(Control c)
	{
		string s = c.Text;
		FieldInfo message = c.GetType().GetField(""msgbox_text"", BindingFlags.Instance | BindingFlags.NonPublic);
		if (message != null) s += "" | "" + message.GetValue(c);
		foreach (Control child in c.Controls)
		{
			string t = Texts(child);
			if (t.Length > 0) s += "" | "" + t;
		}
		return s;
	}

	static int Call(string[] args)
	{
		Probe(args[4]);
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

		/// <summary>
		/// Writes Driver.exe into the folder. Its arguments are the program, then what to do with each
		/// form that comes up (idle), group by group separated by --next: a control name clicks a button
		/// or checks a radio button, a control name and a value sets a text, --close closes the form.
		/// It prints "FORM name: texts" for each form it meets and "SHOWN name" for each form seen open,
		/// and closes message boxes (printing their message).
		/// </summary>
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
			// The tests' binding redirects (e.g. System.Resources.Extensions, which embedded resources name) serve the programs too.
			string config = typeof(ProgramRunner).Assembly.Location + ".config";
			if (File.Exists(config))
				File.Copy(config, target + ".config", true);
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
