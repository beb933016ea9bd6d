using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obledor.Backup.Business;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class BackupRestoreTests : TestBase
    {
        [Fact]
        public void OlderSnapshotRestoresToAnotherFolderByteForByte()
        {
            string folder = MakeFolder("data", "empty.txt", 0, "big.bin", 450000, "sub/n.txt", 10);
            byte[] original = File.ReadAllBytes(Path.Combine(folder, "big.bin"));
            BackupSet backupSet = MakeBackupSet(folder);

            Assert.Equal(DialogResult.OK, BackUp(backupSet));
            // 450,000 bytes go up encrypted in three parts of at most 200,000 bytes, the empty file in none
            Assert.Equal(4, CountStoredKeys("tester.backupset" + backupSet.ID + ".file"));
            string bigFileID = new BackupFile(Path.Combine(folder, "big.bin"), backupSet.ID).ID;
            byte[] firstPart = new StorageService().GetObject("tester.backupset" + backupSet.ID + ".file" + bigFileID + ".0", false, true).Data;
            Assert.Equal(200016, firstPart.Length);
            Assert.NotEqual(original.Take(200000), firstPart.Take(200000));

            // snapshot times are kept to the second
            System.Threading.Thread.Sleep(1100);
            File.WriteAllBytes(Path.Combine(folder, "big.bin"), new byte[] { 1, 2, 3 });
            File.SetLastWriteTimeUtc(Path.Combine(folder, "big.bin"), System.DateTime.UtcNow.AddMinutes(1));
            Assert.Equal(DialogResult.OK, BackUp(backupSet));

            List<Snapshot> snapshots = Global.Engine.GetSnapshots(backupSet, true);
            snapshots.Sort();
            Assert.Equal(2, snapshots.Count);
            RestoreOptions options = new RestoreOptions();
            options.BackupSet = backupSet;
            options.FileList = snapshots[1].FileList;
            options.OriginalLocation = false;
            options.CustomLocationPath = Path.Combine(Root, "restored");
            using (PerformRestoreDialog dialog = new PerformRestoreDialog())
            {
                dialog.RestoreOptions = options;
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }

            string restored = options.CustomLocationPath + folder;
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(restored, "big.bin")));
            Assert.Empty(File.ReadAllBytes(Path.Combine(restored, "empty.txt")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "sub/n.txt")), File.ReadAllBytes(Path.Combine(restored, "sub/n.txt")));
        }

        [Fact]
        public void SecondBackupUploadsOnlyChangedFilesAndRestoreSkipsUnchangedOnes()
        {
            string folder = MakeFolder("data", "a.txt", 100, "b.bin", 300000);
            BackupSet backupSet = MakeBackupSet(folder);
            Assert.Equal(DialogResult.OK, BackUp(backupSet));

            Snapshot unchanged = new Snapshot(backupSet);
            Assert.Empty(Global.Engine.AnalyzeFilesForBackup(unchanged, NewWorker(), new DoWorkEventArgs(null)));
            Assert.Equal(0, unchanged.SizeOfTransfer);
            BackupFile a = unchanged.FileList.Single(f => f.Path.EndsWith("a.txt"));
            Assert.True(Global.Engine.DoesFileExistLocally(a, a.Path));

            File.SetLastWriteTimeUtc(a.Path, System.DateTime.UtcNow.AddMinutes(1));
            Snapshot changed = new Snapshot(backupSet);
            List<BackupFile> toUpload = Global.Engine.AnalyzeFilesForBackup(changed, NewWorker(), new DoWorkEventArgs(null));
            Assert.Equal(a.Path, toUpload.Single().Path);
            Assert.Equal(100, changed.SizeOfTransfer);
            Assert.False(Global.Engine.DoesFileExistLocally(a, a.Path));
        }

        [Fact]
        public void BackupSetsAreSavedPerMachineAndReadForThisOrAllMachines()
        {
            // no sets stored yet
            Assert.Empty(Global.Engine.GetBackupSets(true));
            Assert.Empty(Global.Engine.GetBackupSets(false));

            Global.LocalMachineName = "OTHERPC";
            BackupSet other = MakeBackupSet("/other");
            Global.Engine.PutBackupSets(new List<BackupSet> { other });
            Global.LocalMachineName = "TESTPC";
            BackupSet mine = MakeBackupSet("/mine");
            Global.Engine.PutBackupSets(new List<BackupSet> { mine, other });

            BackupSet local = Global.Engine.GetBackupSets(true).Single();
            Assert.Equal(mine.ID, local.ID);
            Assert.Equal("/mine", local.FolderPath);
            Assert.True(local.IsLocal);
            List<BackupSet> all = Global.Engine.GetBackupSets(false);
            Assert.Equal(new[] { "OTHERPC", "TESTPC" }, all.Select(b => b.GetMachineName()).OrderBy(n => n));
            Assert.False(all.Single(b => b.ID == other.ID).IsLocal);
        }

        [Fact]
        public void DeletingASetRemovesItsStoredObjectsAndDeleteAllEmptiesTheStorage()
        {
            BackupSet first = MakeBackupSet(MakeFolder("first", "a.txt", 10, "b.bin", 250000));
            BackupSet second = MakeBackupSet(MakeFolder("second", "c.txt", 10));
            BackUp(first);
            BackUp(second);
            Assert.Equal(4, CountStoredKeys("tester.backupset" + first.ID));

            Global.Engine.DeleteBackupSet(first);

            Assert.Equal(0, CountStoredKeys("tester.backupset" + first.ID));
            Assert.Equal(2, CountStoredKeys("tester.backupset" + second.ID));

            Global.Engine.PutBackupSets(new List<BackupSet> { second });
            Global.Engine.DeleteAll();
            Assert.Equal(0, CountStoredKeys(""));
        }
    }
}
