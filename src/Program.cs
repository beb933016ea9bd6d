using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obledor.Backup
{
    static class Program
    {
        [STAThread]
        static void Main(string[] argv)
        {
            try
            {
                SubMain(argv);
            }
            catch (Exception ex)
            {
                HandleUnhandledException(ex);
            }
        }

        // the real stuff goes here
        public static void SubMain(string[] argv)
        {
            // log exceptions not catched elsewhere
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            // Exceptions thrown on the UI message loop arrive here rather than at
            // AppDomain.UnhandledException; both routes end in the same report-and-exit path.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnGuiUnhandedException);

            // this needs to be done before any control is created
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // process command line parameters
            // "/M" - the application was run by the operating system upon its startup

            bool minimized = false;
            foreach (string item in argv)
            {
                // Matching is case-insensitive and any position counts, so "/m" anywhere in the
                // arguments starts the window minimized.
                if (item.ToUpper() == "/M")
                {
                    minimized = true;
                }
            }

            {
                Form tempform1 = new Obledor.Backup.Presentation.Forms.MainForm(minimized);
                // Whatever SingleInstance.Run does, control only returns here after it finishes,
                // so the explicit return ends SubMain.
                SingleInstance.Run(tempform1);
                return;
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException(e.ExceptionObject);
        }

        private static void OnGuiUnhandedException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }

        private static void HandleUnhandledException(object o)
        {
            string additionalinformation = "";

            // There is no catch: if building or posting the report throws, the finally block still
            // shows the message and exits, but without the "sent" sentence.
            try
            {
                StringBuilder report = new StringBuilder();
                Exception ex = o as Exception;

                // Non-CLS exceptions reach the AppDomain handler as plain objects, so the report
                // then has only the type and ToString.
                if (ex != null)
                {
                    report.AppendLine("Error in BigSafeBox v" + Global.ProductVersion + "\n");

                    report.AppendLine("TYPE\n" + ex.GetType());
                    report.AppendLine("\nMESSAGE\n" + ex.Message);
                    report.AppendLine("\nFULLTEXT\n" + ex.ToString());

                    if (ex.InnerException != null)
                    {
                        report.AppendLine("InnerExceptionString - " + ex.InnerException.ToString());
                    }
                }
                else
                {
                    report.AppendLine("Error in BigSafeBox v" + Global.ProductVersion + "\n");

                    report.AppendLine("\nTYPE\n" + o.GetType());
                    report.AppendLine("\nFULLTEXT\n" + o.ToString());
                }

                // post error report

                Global.UserService.PostErrorReport(Global.User.ID, Global.User.Password, report.ToString());

                // Set only after PostErrorReport returns, so the message claims the report was
                // sent only when the call did not throw.
                additionalinformation = "Details of the error have been sent to the support team.";
            }
            finally
            {
                MessageBox.Show(
                    "There was an unexpected error in " + Global.ProductName + ". " + additionalinformation + " The application will now exit.",
                    Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Exit code 1 ends the process from any thread, including the AppDomain handler,
                // where returning would let the runtime terminate anyway.
                Environment.Exit(1);
            }
        }
    }
}
