// Stand-in for the CAD program (a CAD host with the program's drawing add-in) that the start
// window's CAD button starts as NewDVM-CAD.exe, with the chosen CAD version as its argument.
// A CAD host can't be had here: this program only records how it was started, one line per start
// in NewDVM-CAD.log beside it (time, arguments, working folder), and ends.
using System;
using System.IO;

namespace CadHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewDVM-CAD.log");
            File.AppendAllText(log, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}{3}",
                DateTime.Now, string.Join(" ", args), Environment.CurrentDirectory, Environment.NewLine));
            return 0;
        }
    }
}
