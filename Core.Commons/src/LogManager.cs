using System;
using System.Diagnostics;

namespace Core.Commons {
    /// <summary>
    /// Log of the exceptions the core libraries catch. It writes the same text as
    /// Elravex.DVM's LogService.WriteException; the program that hosts the libraries points Writer
    /// at its own log (DVMService.Initialize sets LogService.WriteLog). Until then the text goes to
    /// the trace listeners.
    /// </summary>
    public static class LogManager {
        public static Action<string> Writer;

        public static void WriteException(Exception ex) {
            var text = ex.Message + ex.StackTrace;
            if (Writer != null) Writer(text);
            else Trace.WriteLine(text);
        }
    }
}
