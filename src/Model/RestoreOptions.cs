using System.Collections.Generic;

namespace Obledor.Backup.Model
{
    /// <summary>
    /// What the restore dialog chose: the files of one snapshot and where they go.
    /// </summary>
    public class RestoreOptions
    {
        private BackupSet myBackupSet;
        private List<BackupFile> myFileList;
        private bool myOriginalLocation = true;
        private string myCustomLocationPath = "";

        public BackupSet BackupSet
        {
            get { return myBackupSet; }
            set { myBackupSet = value; }
        }

        public List<BackupFile> FileList
        {
            get { return myFileList; }
            set { myFileList = value; }
        }

        public bool OriginalLocation
        {
            get { return myOriginalLocation; }
            set { myOriginalLocation = value; }
        }

        public string CustomLocationPath
        {
            get { return myCustomLocationPath; }
            set { myCustomLocationPath = value; }
        }
    }
}
