using System.Runtime.CompilerServices;

// The tests start the program as Program.Main does and reach Globals, the settings and the windows' parts.
[assembly: InternalsVisibleTo("DVMPro.Tests")]
