/*
 * Makes uniquely named temporary folders and serves a folder's files over HTTP on the loopback
 * address. ServeFolder takes a port from FreePort, starts an HttpListener on it and runs a
 * background thread that answers each request with the file's bytes or a 404 until the returned
 * Stopper is disposed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DVMPro.Tests
{
    /// <summary>Temporary folders and a small HTTP file server on 127.0.0.1 for the tests.</summary>
    static class TestUtil
    {
        public static string NewTempDir()
        {
            // The Guid in "N" format is 32 hex digits with no hyphens, so each call gets a folder
            // of its own and tests do not share files.
            string dir = Path.Combine(Path.GetTempPath(), "dvmtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port, which is read back from the bound
            // endpoint before the listener is stopped.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Serves the files of a folder until disposed.</summary>
        public static IDisposable ServeFolder(string folder, out string baseUrl)
        {
            int port = FreePort();
            baseUrl = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            var thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // Disposing the Stopper makes GetContext throw, and the thread ends here.
                    try { ctx = listener.GetContext(); } catch { return; }
                    // The request path has its leading slash trimmed and its escapes decoded, then
                    // is joined to the folder; for example, /sw64/3/Core.dll maps to
                    // folder/sw64/3/Core.dll.
                    string path = Path.Combine(folder, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/')));
                    if (File.Exists(path))
                    {
                        byte[] data = File.ReadAllBytes(path);
                        ctx.Response.ContentLength64 = data.Length;
                        ctx.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                        ctx.Response.StatusCode = 404;
                    // Closing the response sends it in both branches, with the file's bytes or
                    // with the 404 status.
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            thread.Start();
            return new Stopper(listener);
        }

        class Stopper : IDisposable
        {
            readonly HttpListener _l;
            public Stopper(HttpListener l) { _l = l; }
            public void Dispose() { _l.Stop(); _l.Close(); }
        }
    }
}
