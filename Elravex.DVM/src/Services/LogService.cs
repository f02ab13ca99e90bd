/*
 * Appends lines to SALES.LOG in the DVM data folder, and each batch goes out as one CRLF-ended
 * block. Once the file grows past MaxFileSize it is copied to SALES.LOG.OLD and emptied. WriteLog
 * and WriteLogs add a timestamp line first, while AppendLog and AppendLogs write the text as
 * given. All file errors are swallowed.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using Elravex.DVM.Services;

namespace Elravex.DVM.Services
{
	public static class LogService
	{
		public static long MaxFileSize = 1048576; // Default 1MB

		static string s_logfile;
		static string s_logfile_old;

		static LogService()
		{
			try
			{
				var data_location = DVMService.DATA_LOCATION;
				// If the data location is null, or reading it throws, both paths stay null and
				// WriteLogs then writes nothing.
				if (data_location != null) {
					s_logfile = data_location + "\\SALES.LOG";
					s_logfile_old = data_location + "\\SALES.LOG.OLD";
				}
			}
			catch(Exception)
			{
			}
		}

		public static void WriteLog(string log)
		{
			WriteLogs(log);
		}

		public static void AppendLog(string log)
		{
			AppendLogs(log);
		}

		public static void WriteLogs(params string[] logs)
		{
			if (s_logfile == null)
				return;
			var dateLogs = logs.ToList();
			// The timestamp is its own first line, so WriteLogs("a", "b") writes three lines: the
			// bracketed timestamp, "a", then "b".
			dateLogs.Insert(0, DateTime.Now.ToString("[yyyy/MM/dd HH:mm:ss]"));
			AppendLogs(dateLogs.ToArray());
		}

		public static void AppendLogs(params string[] logs)
		{
			try
			{
				// Rotation runs before the write, so new lines land in the emptied file. Only one
				// old file is kept, because each rotation overwrites SALES.LOG.OLD.
				if (File.Exists(s_logfile) && (new FileInfo(s_logfile)).Length > MaxFileSize)
				{
					File.WriteAllBytes(s_logfile_old, File.ReadAllBytes(s_logfile));
					File.WriteAllText(s_logfile, "");
				}
				var sb = new StringBuilder();
				sb.Append(string.Join("\r\n", logs));
				sb.Append("\r\n");
				if (File.Exists(s_logfile))
					File.AppendAllText(s_logfile, sb.ToString());
				else
					File.WriteAllText(s_logfile, sb.ToString());

			}
			catch (Exception)
			{
			}
		}

		public static void WriteException(Exception ex)
		{
			WriteLog(ex.Message + ex.StackTrace);
		}
	}
}
