using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obledor.Backup;
using Obledor.Backup.Business;
using Obledor.Backup.Domain;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obledor.Backup.Tests
{
    /// <summary>
    /// Each test gets its own storage and account folders, a logged-in test account with a valid
    /// answer, and the program's main window, which the dialogs expect.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected static readonly MainForm TheMainForm;
        protected readonly string Root;

        static TestBase()
        {
            // exceptions in a form's handlers reach the test instead of an exception dialog
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            Global.LocalMachineName = "TESTPC";
            TheMainForm = new MainForm(false);
        }

        protected TestBase()
        {
            Root = Path.Combine(Path.GetTempPath(), "obledor-tests-" + Guid.NewGuid().ToString("N"));
            StorageProvider.DataFolder = Path.Combine(Root, "storage");
            UserService.DataFolder = Path.Combine(Root, "account");
            Directory.CreateDirectory(UserService.DataFolder);
            File.WriteAllText(Path.Combine(UserService.DataFolder, "accounts.txt"), "tester pw\n");
            UserService.KnownAccountAnswer = 0;

            Global.LocalMachineName = "TESTPC";
            Global.User = new User();
            Global.User.ID = "tester";
            Global.User.Password = "pw";
        }

        public void Dispose()
        {
            // what the test recorded goes to its own folder
            Global.UpdateStorage();
            Global.UpdateTransfer();
            UserService.KnownAccountAnswer = 5;
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Makes a folder under Root with the given files; sizes are in bytes of random data.
        /// </summary>
        protected string MakeFolder(string aName, params object[] aPathsAndSizes)
        {
            string folder = Path.Combine(Root, aName);
            Random random = new Random(aName.GetHashCode());
            for (int i = 0; i < aPathsAndSizes.Length; i += 2)
            {
                string path = Path.Combine(folder, (string)aPathsAndSizes[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                byte[] data = new byte[(int)aPathsAndSizes[i + 1]];
                random.NextBytes(data);
                File.WriteAllBytes(path, data);
            }
            return folder;
        }

        protected static BackupSet MakeBackupSet(string aFolder)
        {
            BackupSet backupSet = new BackupSet(Guid.NewGuid().ToString(), Path.GetFileName(aFolder));
            backupSet.FolderPath = aFolder;
            return backupSet;
        }

        protected static DialogResult BackUp(BackupSet aBackupSet)
        {
            using (PerformBackupDialog dialog = new PerformBackupDialog())
            {
                dialog.BackupSet = aBackupSet;
                return dialog.ShowDialog();
            }
        }

        protected static BackgroundWorker NewWorker()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            return worker;
        }

        protected static int CountStoredKeys(string aPrefix)
        {
            return new StorageService().ListBucket(aPrefix).Count;
        }

        protected static object GetField(object anObject, string aName)
        {
            Type type = anObject.GetType();
            while (type.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic) == null) type = type.BaseType;
            return type.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(anObject);
        }

        protected static object Call(object anObject, string aName, params object[] anArguments)
        {
            Type type = anObject.GetType();
            while (type.GetMethod(aName, BindingFlags.Instance | BindingFlags.NonPublic) == null) type = type.BaseType;
            try
            {
                return type.GetMethod(aName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(anObject, anArguments);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
