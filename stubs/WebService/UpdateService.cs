// Stand-in for the product's update web service: the SOAP operations and file downloads behind
// ServiceSoapClient, answered from a folder (layout: see Program.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace WebService
{
    public class UpdateService : IDisposable
    {
        public const string Namespace = "http://dvm-service.example/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        const string XsdNs = "http://www.w3.org/2001/XMLSchema";

        readonly HttpListener _listener = new HttpListener();
        readonly object _logLock = new object();

        public string Folder { get; private set; }
        public string BaseUrl { get; private set; }

        public UpdateService(string folder, int port)
        {
            Folder = Path.GetFullPath(folder);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }

        void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Replace('\\', '/');
                string host = "http://" + ctx.Request.Url.Authority + "/";
                if (path.StartsWith("/files/", StringComparison.OrdinalIgnoreCase))
                    SendFile(ctx, Inside(Folder, path.Substring("/files/".Length)));
                else if (path.StartsWith("/newest/", StringComparison.OrdinalIgnoreCase))
                    SendFile(ctx, Newest(path.Substring("/newest/".Length)));
                else if (ctx.Request.HttpMethod == "POST")
                    Soap(ctx, host);
                else
                    ctx.Response.StatusCode = 404;
            }
            catch (Exception err)
            {
                Console.Error.WriteLine(err);
                try { ctx.Response.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                try { ctx.Response.Close(); } catch (Exception) { }
            }
        }

        static void SendFile(HttpListenerContext ctx, string file)
        {
            if (file == null || !File.Exists(file))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>The full path of a relative path below a folder, or null where it leaves it.</summary>
        static string Inside(string folder, string relative)
        {
            string root = Path.GetFullPath(folder).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relative.Replace('\\', '/').TrimStart('/')));
            return full.StartsWith(root, StringComparison.Ordinal) ? full : null;
        }

        #region Releases

        class Release
        {
            public int Version;
            public bool Test;
            public string Dir;
        }

        /// <summary>The version folders of one kind (sw, sw64, db, dbfiles), oldest first.</summary>
        IEnumerable<Release> Releases(string kind, bool withTest)
        {
            string dir = Path.Combine(Folder, kind);
            if (!Directory.Exists(dir))
                return Enumerable.Empty<Release>();
            var list = new List<Release>();
            foreach (string sub in Directory.GetDirectories(dir))
            {
                string name = Path.GetFileName(sub);
                bool test = name.EndsWith("t", StringComparison.OrdinalIgnoreCase);
                int version;
                if (int.TryParse(test ? name.Substring(0, name.Length - 1) : name, NumberStyles.None, CultureInfo.InvariantCulture, out version)
                    && (withTest || !test))
                    list.Add(new Release { Version = version, Test = test, Dir = sub });
            }
            return list.OrderBy(r => r.Version).ThenBy(r => r.Test);
        }

        /// <summary>Files of a release as Windows relative paths, without the folder's own notes.</summary>
        static IEnumerable<string> Files(Release release)
        {
            return Directory.GetFiles(release.Dir, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(release.Dir.Length + 1).Replace('/', '\\'))
                .Where(f => f != "regist.txt" && f != "remark.txt")
                .OrderBy(f => f, StringComparer.Ordinal);
        }

        /// <summary>Each path of the releases newer than a version, with the newest release holding it.</summary>
        List<KeyValuePair<string, Release>> NewestFiles(string kind, int version, bool withTest)
        {
            var newest = new Dictionary<string, Release>(StringComparer.OrdinalIgnoreCase);
            var order = new List<string>();
            foreach (Release release in Releases(kind, withTest).Where(r => r.Version > version))
            {
                foreach (string file in Files(release))
                {
                    if (!newest.ContainsKey(file))
                        order.Add(file);
                    newest[file] = release;
                }
            }
            return order.Select(f => new KeyValuePair<string, Release>(f, newest[f]))
                .OrderBy(p => p.Value.Version).ThenBy(p => p.Key, StringComparer.Ordinal).ToList();
        }

        /// <summary>/newest/&lt;kind&gt;/&lt;released|test&gt;/&lt;path&gt;: the file from the newest release holding it.</summary>
        string Newest(string rest)
        {
            string[] parts = rest.Split(new[] { '/' }, 3);
            if (parts.Length < 3 || !IsKind(parts[0]))
                return null;
            Release release = Releases(parts[0], parts[1] == "test")
                .LastOrDefault(r => Inside(r.Dir, parts[2]) != null && File.Exists(Inside(r.Dir, parts[2])));
            return release == null ? null : Inside(release.Dir, parts[2]);
        }

        static bool IsKind(string kind)
        {
            return kind == "sw" || kind == "sw64" || kind == "db" || kind == "dbfiles";
        }

        #endregion

        #region Operations

        DataSet SWUpdateList(string kind, int version, string host)
        {
            var ds = new DataSet("NewDataSet");
            DataTable table = ds.Tables.Add("Table");
            table.Columns.Add("filePath", typeof(string));
            table.Columns.Add("updateUrl", typeof(string));
            table.Columns.Add("regist", typeof(bool));
            table.Columns.Add("version", typeof(int));
            foreach (var file in NewestFiles(kind, version, false))
            {
                string registList = Path.Combine(file.Value.Dir, "regist.txt");
                bool regist = File.Exists(registList) && File.ReadAllLines(registList)
                    .Any(l => string.Equals(l.Trim().Replace('/', '\\'), file.Key, StringComparison.OrdinalIgnoreCase));
                string url = string.Format("{0}files/{1}/{2}/", host, kind, Path.GetFileName(file.Value.Dir));
                table.Rows.Add(file.Key, url, regist, file.Value.Version);
            }
            return ds;
        }

        DataSet DBUpdateInfo(int version)
        {
            var ds = new DataSet("NewDataSet");
            DataTable table = ds.Tables.Add("Table");
            table.Columns.Add("distDate", typeof(DateTime));
            table.Columns.Add("remark", typeof(string));
            foreach (Release release in Releases("db", false).Where(r => r.Version > version))
            {
                string remark = Path.Combine(release.Dir, "remark.txt");
                table.Rows.Add(Directory.GetLastWriteTime(release.Dir), File.Exists(remark) ? File.ReadAllText(remark) : "");
            }
            return ds;
        }

        DataSet DBUpdateListByFile(int version, bool isTestMode, string host)
        {
            var ds = new DataSet("NewDataSet");
            DataTable files = ds.Tables.Add("Table");
            files.Columns.Add("fileNM", typeof(string));
            DataTable info = ds.Tables.Add("Table1");
            info.Columns.Add("fileUrl", typeof(string));
            info.Columns.Add("DBVersion", typeof(int));
            List<Release> releases = Releases("db", isTestMode).ToList();
            foreach (Release release in releases.Where(r => r.Version > version))
            {
                foreach (string zip in Directory.GetFiles(release.Dir, "*.zip").OrderBy(f => f, StringComparer.Ordinal))
                    files.Rows.Add(Path.GetFileName(release.Dir) + "/" + Path.GetFileName(zip));
            }
            info.Rows.Add(host + "files/db/", releases.Count > 0 ? releases.Max(r => r.Version) : 0);
            return ds;
        }

        DataSet FileUpdateList(int version, bool isTestMode, string host)
        {
            var ds = new DataSet("NewDataSet");
            DataTable files = ds.Tables.Add("Table");
            files.Columns.Add("fileNM", typeof(string));
            DataTable info = ds.Tables.Add("Table1");
            info.Columns.Add("fileUrl", typeof(string));
            foreach (var file in NewestFiles("dbfiles", version, isTestMode))
                files.Rows.Add(file.Key);
            info.Rows.Add(string.Format("{0}newest/dbfiles/{1}/", host, isTestMode ? "test" : "released"));
            return ds;
        }

        bool InsertConnectLog(int nationID, int type, string client)
        {
            lock (_logLock)
            {
                File.AppendAllText(Path.Combine(Folder, "connect.log"), string.Format(CultureInfo.InvariantCulture,
                    "{0:yyyy-MM-dd HH:mm:ss}\tnationID={1}\ttype={2}\tclient={3}\n", DateTime.Now, nationID, type, client));
            }
            return true;
        }

        byte[] ThumbNailImage(string fileSubPath)
        {
            string file = Inside(Path.Combine(Folder, "thumbnail"), fileSubPath ?? "");
            return file != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        #endregion

        #region SOAP

        void Soap(HttpListenerContext ctx, string host)
        {
            var request = new XmlDocument();
            request.Load(ctx.Request.InputStream);
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNs);
            XmlElement call = request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
            string op = call == null ? "" : call.LocalName;
            object result;
            switch (op)
            {
                case "GetSWUpdateList": result = SWUpdateList("sw", Int(call, "version"), host); break;
                case "GetSWUpdateList64": result = SWUpdateList("sw64", Int(call, "version"), host); break;
                case "GetDBUpdateInfo": result = DBUpdateInfo(Int(call, "version")); break;
                case "GetDBUpdateListByFile": result = DBUpdateListByFile(Int(call, "version"), Bool(call, "isTestMode"), host); break;
                case "GetFileUpdateList": result = FileUpdateList(Int(call, "version"), Bool(call, "isTestMode"), host); break;
                case "InsertConnectLog":
                    result = InsertConnectLog(Int(call, "nationID"), Int(call, "type"), ctx.Request.RemoteEndPoint.ToString());
                    break;
                case "GetThumbNailImage": result = ThumbNailImage(Param(call, "fileSubPath")); break;
                default:
                    Reply(ctx, 500, w =>
                    {
                        w.WriteStartElement("soap", "Fault", SoapNs);
                        w.WriteElementString("faultcode", "soap:Client");
                        w.WriteElementString("faultstring", "The stand-in service does not answer '" + op + "'.");
                        w.WriteEndElement();
                    });
                    return;
            }
            Reply(ctx, 200, w =>
            {
                w.WriteStartElement(op + "Response", Namespace);
                if (result != null)
                {
                    w.WriteStartElement(op + "Result", Namespace);
                    if (result is DataSet)
                    {
                        ((DataSet)result).WriteXmlSchema(w);
                        ((DataSet)result).WriteXml(w, XmlWriteMode.DiffGram);
                    }
                    else if (result is byte[])
                    {
                        w.WriteAttributeString("xsi", "type", XsiNs, "xsd:base64Binary");
                        byte[] bytes = (byte[])result;
                        w.WriteBase64(bytes, 0, bytes.Length);
                    }
                    else
                        w.WriteString(XmlConvert.ToString((bool)result));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        static void Reply(HttpListenerContext ctx, int status, Action<XmlWriter> body)
        {
            var stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, XsiNs);
                w.WriteAttributeString("xmlns", "xsd", null, XsdNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            byte[] data = stream.ToArray();
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }

        static string Param(XmlElement call, string name)
        {
            XmlElement e = call.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == name);
            return e == null ? null : e.InnerText;
        }

        static int Int(XmlElement call, string name)
        {
            return XmlConvert.ToInt32(Param(call, name) ?? "0");
        }

        static bool Bool(XmlElement call, string name)
        {
            return XmlConvert.ToBoolean(Param(call, name) ?? "false");
        }

        #endregion
    }
}
