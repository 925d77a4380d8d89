using System.Runtime.CompilerServices;

// The screens (uc_ProjectTree, uc_Website, ...) are internal: the tests drive them directly.
[assembly: InternalsVisibleTo("XSitePro.Tests")]
