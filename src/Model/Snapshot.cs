/*
 * Captures a backup set's files at one moment, either by scanning its folder now or by rebuilding
 * from stored values, and sorts newest first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obledor.Backup.Model
{
    public class Snapshot:ModelObject,IComparable<Snapshot>
    {
        private string myBackupSetID;
        private DateTime myDateTime;
        private List<BackupFile> myFileList=new List<BackupFile>();
        private long mySizeOfTransfer=0;
        public Snapshot(BackupSet aBackupSet) : base(Guid.NewGuid().ToString())
        {
            myDateTime = DateTime.Now;
            myBackupSetID = aBackupSet.ID;
            // Walks every subfolder recursively, turning each file found into a BackupFile with
            // its own hash-based ID.
            foreach (string aPath in Directory.GetFiles(aBackupSet.FolderPath, "*.*", SearchOption.AllDirectories))
            {
                myFileList.Add(new BackupFile(aPath,aBackupSet.ID));
            }
        }

        public Snapshot(string anID, string aBackupSetID, DateTime aDateTime, List<BackupFile> aFileList) : base(anID)
        {
            myBackupSetID = aBackupSetID;
            myDateTime = aDateTime;
            // The given list is stored as is rather than rebuilt from disk.
            myFileList = aFileList;
        }

        public int CompareTo(Snapshot aSnapshot)
        {
            // Reversed ordering: a later snapshot compares as smaller, so sorting a list puts the
            // most recent first.
            if(this.DateTime>aSnapshot.DateTime)
                return -1;
            else if(this.DateTime<aSnapshot.DateTime)
                return 1;
            else
                return 0;
        }

        public DateTime DateTime { get { return myDateTime; } }
        public string BackupSetID { get { return myBackupSetID; } }
        public List<BackupFile> FileList { get { return myFileList; } }
        public long SizeOfTransfer { get { return mySizeOfTransfer; } set { mySizeOfTransfer=value; } }

        public override string ToString()
        {
            // Uses a 12-hour clock with an AM/PM marker and spelled-out day and month names.
            return myDateTime.ToString("dddd, dd MMMM yyyy hh:mm tt");
        }
    }
}
