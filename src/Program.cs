/*
 * Starts the Windows Forms application. When the command line contains "/up", it first asks the
 * process whose id is given to close, waits for it, and deletes the ".old" copy of the application
 * file. It then registers a handler that shows unhandled exceptions in message boxes and runs
 * FrmMain on this STA thread until the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace TelvaLio
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var hasAdminPassword = false;
            if (File.Exists(Define.AdminFilePath))
            {
                hasAdminPassword = true;
            }

            // IndexOf scans the whole command line, so "/up" matches anywhere, case-insensitively;
            // the id is then read from args[2], where args[0] is the executable path, as in
            // "app.exe /up 1234".
            if (Environment.CommandLine.IndexOf("/up", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                // A missing or non-numeric args[2], or an id with no running process, throws and
                // is swallowed, so the delete below still runs.
                try
                {
                    var args = Environment.GetCommandLineArgs();
                    var processId = Convert.ToInt32(args[2]);
                    var pro = System.Diagnostics.Process.GetProcessById(processId);
                    pro.CloseMainWindow();
                    // WaitForExit has no timeout, so startup blocks here until that process ends.
                    pro.WaitForExit();
                }
                catch { }

                // Replace changes every ".exe" in the name, e.g. "App.exe" becomes "App.old".
                BelmeniaReference.FileAccess.DeleteFileSync(Define.ApplicationFileName.Replace(".exe", ".old"));
            }

            AppDomain currentDomain = AppDomain.CurrentDomain;
            //Add the handler to handle non-UI thread exceptions to the event. 
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());

        }
        /// <summary>
        /// Only one level of InnerException is shown; the cast throws if ExceptionObject is not an
        /// Exception. Showing the boxes does not stop the runtime from ending the process
        /// afterwards.
        /// </summary>
        public static void MyHandler(Object sender, UnhandledExceptionEventArgs args)
        {
            var exception = (Exception)args.ExceptionObject;
            MessageBox.Show("MyHandler caught : " + exception.Message + "\r\n" + exception.StackTrace + "\r\n" + exception.Source + "\r\n" + exception.TargetSite);
            if (exception.InnerException != null)
            {
                MessageBox.Show("\r\nMyHandler caught : " + exception.InnerException.Message + "\r\n" + exception.InnerException.StackTrace + "\r\n" + exception.InnerException.Source + "\r\n" + exception.InnerException.TargetSite);
            }
        }

    }
}
