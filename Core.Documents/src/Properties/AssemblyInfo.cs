using System.Runtime.CompilerServices;

// The tests write documents through Document.WriteXml: SaveAs names the WPF save dialog, which Mono
// lacks, so under Mono it fails before it runs.
[assembly: InternalsVisibleTo("DVMPro.Tests")]
