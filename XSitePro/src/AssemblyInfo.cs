using System.Reflection;

// The splash and the About box show the title, version and copyright given here.
[assembly: AssemblyTitle("XSite Pro")]
[assembly: AssemblyCopyright("Copyright (c) 2004 Selrelio Ltd.")]
[assembly: AssemblyVersion("1.0.0.0")]
