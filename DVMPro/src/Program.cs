/*
 * Records command-line arguments in Globals, then runs the Starter form as the Windows Forms
 * message loop.
 */
using System;
using System.Windows.Forms;

namespace DVMPro
{
    internal static class Program
    {
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                foreach (String arg in args)
                {
                    // An argument containing a colon, such as a drive-qualified path, is taken as
                    // the start file; a later one overwrites an earlier one.
                    if (arg.Contains(":"))
                    {
                        Globals.StartFilePath = arg;
                    }
                    else
                    {
                        // Other arguments are joined with no separator, so "-a" and "-b" become
                        // "-a-b".
                        Globals.RunOptions += arg;
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DVMPro.Forms.Starter());
        }
    }
}
