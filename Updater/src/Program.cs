/*
 * Updates an installed application from a web service and then restarts it. It takes the
 * application's process name, a registry key name and the service address, reads the installed
 * version under that key, and asks the service for newer files. Once every path is checked, the
 * user agrees and no acad process remains, it kills the application and downloads the files into
 * UpdateFiles. It then copies them over the install, registers flagged files and stores the
 * highest version. Main restarts the application only when this whole sequence succeeds.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Updater
{
    static class Program
    {
        static string _processName;
        static string _rootRegistry;
        static string _wsAddr;

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args == null || args.Length < 3)
            {
                MessageBox.Show("매개변수가 올바르지 않습니다.");
                return;
            }

            // Order matters: the process name also names the executable that is restarted from the
            // startup folder.
            _processName = args[0];
            _rootRegistry = args[1];
            _wsAddr = args[2];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Update())
            {
                // This runs only when Update returns true; when nothing is offered, the check
                // fails or the user declines, the application is not started from here.
                Process.Start(Path.Combine(Application.StartupPath, _processName + ".exe"));
            }
        }

        private static void WriteEventLog(string message, EventLogEntryType type, int eventId)
        {
            try
            {
                // 로컬에 설치하든 오프라인이든 같아야한다. - 기본 value는 3488
                const short eventCategory = 3488;
                // Failures while writing the log are swallowed, so logging can never stop the
                // update.
                EventLog.WriteEntry(Application.ProductName, message, type, eventId, eventCategory);
            }
            catch (Exception) { }
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                // The base ends in exactly one separator, so a folder such as C:\App\UpdateFilesX
                // does not pass as inside C:\App\UpdateFiles.
                string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // GetFullPath resolves dot segments: for the base C:\App, the path C:\App\..\x.dll
                // becomes C:\x.dll and fails the prefix test.
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool Update()
        {
            var userVersionVal = IO.Registry.GetValueInSoftwareOfLocalMachine(_rootRegistry, "SWVersion");
            // A missing version counts as 0, so the request is made with version 0.
            int userVersion = (userVersionVal == null) ? 0 : Convert.ToInt32(userVersionVal);

            var ws = new BRADANEXWebService.ServiceSoapClient();
            ws.Endpoint.Address = new System.ServiceModel.EndpointAddress(_wsAddr);
            System.Data.DataSet dsUpdate;
            try
            {
                // An 8-byte pointer means a 64-bit process, which asks for the 64-bit file list.
                if (IntPtr.Size == 8)
                {
                    dsUpdate = ws.GetSWUpdateList64(userVersion);
                }
                else
                {
                    dsUpdate = ws.GetSWUpdateList(userVersion);
                }
            }
            catch (Exception err)
            {
                // A service error is logged and ends the run without prompting or touching any
                // file.
                WriteEventLog(string.Format("{0}\r\n{1}", err.Message, "Update Failure"), EventLogEntryType.Warning, 1003);
                return false;
            }

            if (dsUpdate != null && dsUpdate.Tables.Count > 0 && dsUpdate.Tables[0].Rows.Count > 0)
            {
                string downloadPath = Application.StartupPath + @"\UpdateFiles\";

                foreach (System.Data.DataRow row in dsUpdate.Tables[0].Rows)
                {
                    var relativePath = row["filePath"].ToString();
                    // Each relative path is used under both folders, so it must resolve inside
                    // each one; a single bad row ends the run before the prompt, so nothing is
                    // killed, downloaded or copied.
                    if (!IsInsideFolder(downloadPath, downloadPath + relativePath)
                        || !IsInsideFolder(Application.StartupPath, Application.StartupPath + @"\" + relativePath))
                    {
                        WriteEventLog(string.Format("{0}\r\n{1}", "Invalid file path: " + relativePath, "Update Failure"), EventLogEntryType.Warning, 1003);
                        return false;
                    }
                }

                // 소프트웨어 업데이트 확인
                if (UI.TopMostMessageBox.Show("There is a new update. Would you like to update now?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;

                // The check repeats after every OK, so the loop ends only when no acad process
                // remains or the user cancels.
                while (Process.GetProcessesByName("acad").Count() > 0)
                {
                    if (MessageBox.Show("For updates, you must shut down AutoCAD. After shutting down AutoCAD, Click the 'OK' button.", "Update", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        return false;
                }

                Process[] procs = Process.GetProcessesByName(_processName);
                foreach (var process in procs)
                {
                    process.Kill();
                }

                var downloader = new EldeDex.Net.DownloadFileDialog();

                // 다운로드 목록 정리
                foreach (System.Data.DataRow row in dsUpdate.Tables[0].Rows)
                {
                    // The download source is the row's URL prefix joined with its relative path;
                    // the target keeps the same relative path under UpdateFiles.
                    downloader.AddDownList(row["updateUrl"].ToString() + row["filePath"].ToString(), downloadPath + row["filePath"].ToString(), 0);
                }

                downloader.ShowDialog();

                if (!downloader.IsSuccess)
                    return false;

                foreach (System.Data.DataRow dr in dsUpdate.Tables[0].Rows)
                {
                    var righePath = dr["filePath"].ToString();
                    // Rows for Updater.exe are downloaded but never copied over the install.
                    if (Path.GetFileName(righePath) == "Updater.exe")
                    {
                        continue;
                    }
                    
                    var filePath = downloadPath + righePath;
                    var targetPath = Application.StartupPath + @"\" + righePath;
                    if (Path.GetExtension(targetPath) == ".deploy")
                        targetPath = targetPath.Substring(0, targetPath.Length - 7);

                    string targetDirectoryPath = Path.GetDirectoryName(targetPath);
                    if (!Directory.Exists(targetDirectoryPath))
                    {
                        Directory.CreateDirectory(targetDirectoryPath);
                    }
                    File.Copy(filePath, targetPath, true);
                    File.Delete(filePath);

                    if (Convert.ToBoolean(dr["regist"]))
                    {
                        // regsvr32 runs silently in a hidden window and Shell waits for it, so
                        // registrations happen one after another in row order.
                        Microsoft.VisualBasic.Interaction.Shell("regsvr32 /s \"" + targetPath + "\"", Microsoft.VisualBasic.AppWinStyle.Hide, true);
                    }
                }

                // The highest version among the rows is stored, so the next run sends that number
                // to the service.
                IO.Registry.SetValueInSoftwareOfLocalMachine(_rootRegistry, "SWVersion", dsUpdate.Tables[0].AsEnumerable().Max(v => v.Field<int>("version")));

                return true;
            }

            return false;
        }
    }



    /// <summary>
    /// Exposes a raw window handle as IWin32Window, the owner type that WinForms dialogs accept.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
