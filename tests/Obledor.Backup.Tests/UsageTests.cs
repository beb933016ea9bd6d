using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class UsageTests : TestBase
    {
        private const int MB = 1024 * 1024;

        [Fact]
        public void BackupCancelAndDeleteAreAccountedAndSentOnExit()
        {
            BackupSet kept = MakeBackupSet(MakeFolder("kept", "a.bin", 3 * MB));
            BackupSet cancelled = MakeBackupSet(MakeFolder("cancelled", "b.bin", 40 * MB));
            BackupSet missing = MakeBackupSet(System.IO.Path.Combine(Root, "missing{x}"));
            Global.User.BackupSets = new List<BackupSet> { kept, cancelled, missing };

            PerformBackup(kept);
            CancelOnceUploading();
            PerformBackup(cancelled);
            // a backup that fails on its missing folder takes nothing back
            PerformBackup(missing);

            // the cancelled backup leaves no parts behind and takes its stored bytes back
            Assert.Equal(0, CountStoredKeys("tester.backupset" + cancelled.ID));
            DataRow usage = SendUsageAsOnExit();
            Assert.Equal(3, (int)usage["storage"]);
            Assert.InRange((int)usage["transfer"], 3, 42);

            Global.Engine.DeleteBackupSet(kept);
            Assert.Equal(0, (int)SendUsageAsOnExit()["storage"]);
        }

        private static DataRow SendUsageAsOnExit()
        {
            Global.UpdateStorage();
            Global.UpdateTransfer();
            return Global.UserService.GetUsageInfo("tester", "pw").Tables[0].Rows[0];
        }

        /// <summary>
        /// Queues the set as the Backup button does and waits for the queue timer to back it up.
        /// </summary>
        private static void PerformBackup(BackupSet aBackupSet)
        {
            Queue<BackupSet> queue = (Queue<BackupSet>)GetField(TheMainForm, "myBackupQueue");
            queue.Enqueue(aBackupSet);
            DateTime timeout = DateTime.Now.AddMinutes(2);
            while (queue.Count > 0 && DateTime.Now < timeout)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Presses Cancel on the next backup dialog after its first part is uploaded.
        /// </summary>
        private static void CancelOnceUploading()
        {
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += delegate
            {
                PerformBackupDialog dialog = Global.Windowing.CurrentForm as PerformBackupDialog;
                if (dialog == null) return;
                timer.Dispose();
                bool pressed = false;
                ((BackgroundWorker)GetField(dialog, "backgroundWorker")).ProgressChanged += delegate (object sender, ProgressChangedEventArgs e)
                {
                    object progress = e.UserState;
                    if (!pressed && (int)progress.GetType().GetField("Phase").GetValue(progress) == 1
                        && (long)progress.GetType().GetField("TotalCompletedOperations").GetValue(progress) > 0)
                    {
                        pressed = true;
                        Call(dialog, "cancelButton_Click", dialog, EventArgs.Empty);
                    }
                };
            };
            timer.Start();
        }
    }
}
