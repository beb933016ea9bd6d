using System.IO;
using System.Windows.Forms;

namespace Obledor.Backup
{
    /// <summary>
    /// Runs the main window unless another start of the program is running already. A lock on the
    /// first byte of a file in the user's app data folder tells, and it excludes other processes on
    /// Mono too, where a named Mutex does not.
    /// </summary>
    public static class SingleInstance
    {
        public static void Run(Form aForm)
        {
            using (FileStream lockFile = new FileStream(Path.Combine(Application.UserAppDataPath, "instance.lock"),
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                try
                {
                    lockFile.Lock(0, 1);
                }
                catch (IOException)
                {
                    // another instance is running
                    aForm.Dispose();
                    return;
                }

                Application.Run(aForm);
            }
        }
    }
}
