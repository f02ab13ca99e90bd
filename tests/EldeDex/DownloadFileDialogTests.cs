/*
 * Serves a temp folder over a local HTTP test server and runs DownloadFileDialog twice. The first
 * list has two files that exist, one going into a subfolder the test never creates. The second
 * list includes a file the server does not have.
 */
using System.IO;
using EldeDex.Net;
using Xunit;

namespace DVMPro.Tests.EldeDex
{
    public class DownloadFileDialogTests
    {
        [Fact]
        public void DownloadsEveryListedFileAndFailsOnMissingOne()
        {
            string served = TestUtil.NewTempDir(), target = TestUtil.NewTempDir();
            File.WriteAllText(Path.Combine(served, "a.txt"), "first");
            // These are 70000 zero bytes, matching the size passed with b.bin below; a.txt is
            // passed 0.
            File.WriteAllBytes(Path.Combine(served, "b.bin"), new byte[70000]);
            string url;
            using (TestUtil.ServeFolder(served, out url))
            {
                var dlg = new DownloadFileDialog { UserName = "user", DownKey = "key" };
                dlg.AddDownList(url + "a.txt", Path.Combine(target, "a.txt"), 0);
                // The test never creates the sub folder, so the file check below relies on the
                // download making it.
                dlg.AddDownList(url + "b.bin", Path.Combine(target, "sub", "b.bin"), 70000);
                // IsSuccess and the target files are checked only after ShowDialog returns.
                dlg.ShowDialog();
                Assert.True(dlg.IsSuccess);
                Assert.Equal("first", File.ReadAllText(Path.Combine(target, "a.txt")));
                Assert.Equal(70000, new FileInfo(Path.Combine(target, "sub", "b.bin")).Length);

                var bad = new DownloadFileDialog();
                bad.AddDownList(url + "a.txt", Path.Combine(target, "c.txt"), 0);
                bad.AddDownList(url + "missing.txt", Path.Combine(target, "missing.txt"), 0);
                bad.ShowDialog();
                // One missing URL sets IsSuccess to false even though a.txt is served, and nothing
                // is written at the missing file's target.
                Assert.False(bad.IsSuccess);
                Assert.False(File.Exists(Path.Combine(target, "missing.txt")));
            }
        }
    }
}
