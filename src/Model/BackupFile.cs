/*
 * Represents one file of a backup set, recording its path, owning set ID and size, with an ID
 * hashed from the path and last-write time.
 */
using System;
using System.Text;

using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obledor.Backup.Model
{
    [Serializable]
    public class BackupFile:ModelObject
    {
        private string myBackupSetID;
        private string myPath;
        private int myNumParts = -1;
        private long mySize;

        public BackupFile(string aPath, string aBackupSetID) : base(MakeFileID(aPath))
        {
            myPath = aPath;
            myBackupSetID = aBackupSetID;
            // Size is read from disk at construction, so the file must exist then.
            mySize = new FileInfo(myPath).Length;
        }

        public string Path { get { return myPath; } }
        public string BackupSetID { get { return myBackupSetID; } }
        public int NumParts { get { return myNumParts; } set { myNumParts = value; } }
        public long Size { get { return mySize; } }

        private static string MakeFileID(string aPath)
        {
            // An unchanged file keeps the same ID; rewriting it changes the timestamp and so the
            // ID, shown as hyphenated hex pairs.
            DateTime aLastWriteTimeUtc = File.GetLastWriteTimeUtc(aPath);
            string aFileDateTime = aPath + aLastWriteTimeUtc;

            SHA1CryptoServiceProvider mySHA1 = new SHA1CryptoServiceProvider();
            string aFileHash = BitConverter.ToString(mySHA1.ComputeHash(new UTF8Encoding().GetBytes(aFileDateTime)));

            return aFileHash;
        }
    }
}
