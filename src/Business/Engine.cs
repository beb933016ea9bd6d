/*
 * Runs backup and restore against a remote object store. AnalyzeFilesForBackup picks the files
 * whose part 0 key is not yet stored. DoBackupFile splits each file into 200000-byte parts,
 * encrypts them and uploads them. DoRestoreFile downloads the parts in order, decrypts them and
 * writes the file back. Keys are built from the current user ID, backup set ID, file ID and part
 * number, so sets, snapshots and file parts share one flat key space that listing by prefix can
 * walk. The XML log is loaded lazily and the Rijndael cipher is built lazily, and both are cached
 * in fields for the engine's lifetime.
 */
namespace Obledor.Backup.Business {
    using System;
    using System.IO;
    using System.Xml;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;
    using System.Security.Cryptography;
    using System.Web.Services.Protocols;
    using Obledor.Backup.Model;
    
    public class Engine {
        /// <summary>
        /// Size in bytes of each uploaded chunk. A 450000-byte file becomes parts of 200000, 200000
        /// and 50000 bytes, and GetNumPartsForFile derives its part count from the same constant.
        /// </summary>
        private const int FILE_PART_LENGTH = 200000;
        /// <summary>
        /// Retry policy shared by the analysis, upload and download loops. A WebException with
        /// Timeout status is retried at once and any other WebException after 5 seconds, and
        /// neither counts against the limit. Any other exception waits 30 seconds and is rethrown
        /// on its tenth occurrence.
        /// </summary>
        private const int WEB_EXCEPTION_WAIT_TIME = 5000;
        private const int NON_WEB_EXCEPTION_WAIT_TIME = 30000;
        private const int MAX_NON_WEB_EXCEPTION_RETRIES = 10;
        /// <summary>
        /// One storage client used for every storage call in this class.
        /// </summary>
        private StorageService myStorageService = new StorageService();
        /// <summary>
        /// Filled by LoadLogFile and null until the first load.
        /// </summary>
        private XmlDocument myLogFile;
        /// <summary>
        /// Built once by InitRijndael and reused for every encrypt and decrypt.
        /// </summary>
        private Rijndael myRijndael;
        
        /// <summary>
        /// Makes a no-op call on the user service and then on the storage service. An exception
        /// from either one propagates to the caller.
        /// </summary>
        public void PingService() {
            Global.UserService.NoOp();
            this.myStorageService.NoOp();
        }
        
        /// <summary>
        /// Replaces the process-wide default proxy used by WebRequest, so it affects every later
        /// web request. Null selects the system proxy with the logged-on user's default
        /// credentials.
        /// </summary>
        public void ApplyProxySettings(ProxySettings aProxySettings) {
            if (aProxySettings == null) {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultCredentials;
            }
            else {
                // The address is "host:port/", so host proxy and port 8080 give "proxy:8080/". The
                // second argument makes local addresses bypass the proxy.
                WebRequest.DefaultWebProxy = new WebProxy((@aProxySettings.Host + (":" + (@aProxySettings.Port + "/"))), true);
                if (@aProxySettings.RequiresAuth) {
                    // A DOMAIN\name username is split at the first backslash, so "OFFICE\backup"
                    // gives domain "OFFICE" and user "backup". The length passed to Substring
                    // covers everything after that backslash.
                    if (@aProxySettings.Username.Contains("\\")) {
                        int indexOfSlash = @aProxySettings.Username.IndexOf("\\");
                        string domain = @aProxySettings.Username.Substring(0, indexOfSlash);
                        string username = @aProxySettings.Username.Substring((indexOfSlash + 1), (@aProxySettings.Username.Length - (domain.Length + 1)));
                        WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(username, @aProxySettings.Password, domain);
                    }
                    else {
                        WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(@aProxySettings.Username, @aProxySettings.Password);
                    }
                }
                else {
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultCredentials;
                }
            }
        }
        
        /// <summary>
        /// Stores only the sets flagged local, under a key unique to this user and machine,
        /// replacing whatever that key held. Each machine therefore writes only its own list.
        /// </summary>
        public void PutBackupSets(System.Collections.Generic.List<BackupSet> aList) {
            System.Collections.Generic.List<BackupSet> localBackupSets = new System.Collections.Generic.List<BackupSet>();
            foreach (BackupSet b in aList) {
                if (@b.IsLocal) {
                    localBackupSets.Add(b);
                }
            }
            byte[] localBackupSetsData = Utility.SerializeToByteArray(localBackupSets);
            this.myStorageService.PutObjectInline(this.MakeLocalBackupSetsKey(), null, localBackupSetsData);
        }
        
        /// <summary>
        /// With aLocalOnly set, reads only this machine's list. Otherwise it lists every key under
        /// the user's backupsets prefix, one per machine, and joins their deserialized lists in
        /// listing order.
        /// </summary>
        public System.Collections.Generic.List<BackupSet> GetBackupSets(bool aLocalOnly) {
            try {
                if (aLocalOnly) {
                    GetObjectResult result = this.myStorageService.GetObject(this.MakeLocalBackupSetsKey(), false, true);
                    return ((System.Collections.Generic.List<BackupSet>)(Utility.DeserializeFromByteArray(result.Data)));
                }
                else {
                    List<BackupSet> returnData = new List<BackupSet>();
                    List<ListEntry> entries = this.myStorageService.ListBucket(this.MakeAllBackupSetsPrefix());
                    foreach(ListEntry entry in entries) {
                        GetObjectResult result = this.myStorageService.GetObject(entry.Key, false, true);
                        List<BackupSet> backupSets = ((List<BackupSet>)(Utility.DeserializeFromByteArray(result.Data)));
                        returnData.AddRange(backupSets);
                    }
                    return returnData;
                }
            }
            catch (SoapException ex) {
                // A SoapException with exactly this message means the key is absent, which is
                // treated as having no backup sets. Any other SOAP fault is rethrown.
                if ((ex.Message == "The specified key does not exist.")) {
                    return new List<BackupSet>();
                }
                else {
                    throw ;
                }
            }
        }
        
        /// <summary>
        /// Walks the snapshot's file list and keeps the files with no stored part 0. It sets their
        /// NumParts and adds their sizes to the snapshot's SizeOfTransfer, so the snapshot is
        /// changed as well as the list returned. Progress is reported before and after each file as
        /// counts of files. On cancellation it sets Cancel and returns null.
        /// </summary>
        public System.Collections.Generic.List<BackupFile> AnalyzeFilesForBackup(Snapshot aSnapshot, System.ComponentModel.BackgroundWorker aBackgroundWorker, System.ComponentModel.DoWorkEventArgs aDoWorkEventArgs) {
            long count = 0;
            List<BackupFile> filesToBackup = new List<BackupFile>();
            foreach(BackupFile file in aSnapshot.FileList) {
                aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.Analyzing, ((long)(aSnapshot.FileList.Count)), count, Path.GetFileName(file.Path), 1, 0));
                int numberOfRetries = MAX_NON_WEB_EXCEPTION_RETRIES;
                // Retries the check for this file under the shared policy. Cancellation is tested
                // before each attempt, so a cancel waits at most one sleep.
                while (true) {
                    if (aBackgroundWorker.CancellationPending) {
                        aDoWorkEventArgs.Cancel = true;
                        return null;
                    }
                    try {
                        if (!(this.IsFileBackedUp(file))) {
                            file.NumParts = this.GetNumPartsForFile(file);
                            filesToBackup.Add(file);
                            aSnapshot.SizeOfTransfer += file.Size;
                        }
                        break;
                    }
                    catch (Exception e) {
                        if ((e is WebException)) {
                            if ((((WebException)(e)).Status != WebExceptionStatus.Timeout)) {
                                Thread.Sleep(WEB_EXCEPTION_WAIT_TIME);
                            }
                        }
                        else {
                            Thread.Sleep(NON_WEB_EXCEPTION_WAIT_TIME);
                            numberOfRetries--;
                            if ((numberOfRetries == 0)) {
                                throw ;
                            }
                        }
                    }
                }
                count++;
                aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.Analyzing, ((long)(aSnapshot.FileList.Count)), count, Path.GetFileName(file.Path), 1, 1));
            }
            return filesToBackup;
        }
        
        /// <summary>
        /// Uploads a file as encrypted parts numbered from 0, each carrying metadata with the part
        /// count and total size. After each part succeeds, usage counters and aCompleted grow by
        /// the plaintext length, and the part key is added to aPartialBackupInfo. A caller stopped
        /// by cancellation or an error can pass that list to DeletePartialBackup. A zero-length
        /// file uploads no parts.
        /// </summary>
        public void DoBackupFile(BackupFile aFile, BackgroundWorker aBackgroundWorker, DoWorkEventArgs aDoWorkEventArgs, List<string> aPartialBackupInfo, long aTotalSize, ref long aCompleted) {
            int numParts = GetNumPartsForFile(aFile);
            long bytesCompleted = 0;
            long filePartLength = 0;
            int partNumber = 0;
            long bytesCompletedThisFile = 0;
            aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.BackingUp, aTotalSize, aCompleted, Path.GetFileName(aFile.Path), aFile.Size, 0));
            using (FileStream fileStream = new FileStream(aFile.Path, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                while ((bytesCompleted < aFile.Size)) {
                    if (((bytesCompleted + FILE_PART_LENGTH) > aFile.Size)) {
                        filePartLength = (aFile.Size - bytesCompleted);
                    }
                    else {
                        filePartLength = FILE_PART_LENGTH;
                    }
                    // Allocates exactly filePartLength bytes, for example 50000 for the last part
                    // of a 450000-byte file.
                    byte[] filepart = new byte[(int)(filePartLength - 1) + 1];
                    // Seeking to bytesCompleted on each pass ties the read position to the bytes
                    // already uploaded.
                    fileStream.Seek(bytesCompleted, SeekOrigin.Begin);
                    fileStream.Read(filepart, 0, ((int)(filePartLength)));
                    // Uses the shared retry policy, and the part is encrypted again on each
                    // attempt. Cancellation returns mid-file, with the uploaded parts already
                    // recorded in aPartialBackupInfo.
                    int numberOfRetries = MAX_NON_WEB_EXCEPTION_RETRIES;
                    while (true) {
                        if (aBackgroundWorker.CancellationPending) {
                            aDoWorkEventArgs.Cancel = true;
                            return ;
                        }
                        try {
                            this.myStorageService.PutObjectInline(this.MakeFilePartKey(aFile, partNumber), this.MakeFilePartMetadata(aFile), this.Encrypt(filepart));
                            break;
                        }
                        catch (Exception e) {
                            if ((e is WebException)) {
                                if ((((WebException)(e)).Status != WebExceptionStatus.Timeout)) {
                                    Thread.Sleep(WEB_EXCEPTION_WAIT_TIME);
                                }
                            }
                            else {
                                Thread.Sleep(NON_WEB_EXCEPTION_WAIT_TIME);
                                numberOfRetries--;
                                if ((numberOfRetries == 0)) {
                                    throw ;
                                }
                            }
                        }
                    }
                    // These run only after the upload succeeds, and they count plaintext bytes,
                    // not the padded ciphertext.
                    Global.RecordStorageUsage(filePartLength);
                    Global.RecordTransferUsage(filePartLength);
                    Global.CurrentStorageCount += filePartLength;
                    aPartialBackupInfo.Add(this.MakeFilePartKey(aFile, partNumber));
                    bytesCompleted += filePartLength;
                    partNumber++;
                    // update total completed
                    aCompleted += filePartLength;
                    // update completed for this file
                    bytesCompletedThisFile += filePartLength;
                    aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.BackingUp, aTotalSize, aCompleted, Path.GetFileName(aFile.Path), aFile.Size, bytesCompletedThisFile));
                }
            }
        }
        
        /// <summary>
        /// Deletes the keys in list order without retrying, so an exception stops the loop and
        /// leaves the later keys in place.
        /// </summary>
        public void DeletePartialBackup(System.Collections.Generic.List<string> aPartialBackupInfo) {
            foreach (string partialBackup in aPartialBackupInfo) {
                this.myStorageService.DeleteObject(partialBackup);
            }
        }
        
        /// <summary>
        /// A local copy counts as current when the SHA-1 of aFile.Path joined with the local file's
        /// last-write time in UTC equals the file's ID. The hash is written as hyphen-separated hex
        /// pairs. A missing file returns false without hashing.
        /// </summary>
        public bool DoesFileExistLocally(BackupFile aFile, string aLocalPath) {
            if (!(File.Exists(aLocalPath))) {
                return false;
            }
            string stringToBeHashed = @aFile.Path + File.GetLastWriteTimeUtc(aLocalPath);
            string computedHash = BitConverter.ToString(new SHA1CryptoServiceProvider().ComputeHash(new UTF8Encoding().GetBytes(stringToBeHashed)));
            return (computedHash == @aFile.ID);
        }
        
        /// <summary>
        /// Creates the target directory if needed and reads the part count from part 0's metadata.
        /// It then writes each decrypted part to aPath in order.
        /// </summary>
        public void DoRestoreFile(BackupFile aFile, string aPath, BackgroundWorker aBackgroundWorker, DoWorkEventArgs aDoWorkEventArgs, long aTotalSize, ref long aCompleted) {
            if (!(Directory.Exists(Path.GetDirectoryName(aPath)))) {
                Directory.CreateDirectory(Path.GetDirectoryName(aPath));
            }
            aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.Restoring, aTotalSize, aCompleted, Path.GetFileName(aFile.Path), aFile.Size, 0));
            try {
                aFile.NumParts = int.Parse(this.GetMetadataValue("numparts", myStorageService.GetObject(this.MakeFilePartKey(aFile), true, false).Metadata));
            }
            catch (SoapException ex) {
                if ((ex.Message == "The specified key does not exist.")) {
                    aFile.NumParts = 0;
                }
                else {
                    throw ;
                }
            }
            // FileMode.Create truncates any existing file at aPath before the parts are written.
            using (FileStream fileStream = new FileStream(aPath, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                int bytesCompleted = 0;
                for (int i = 0; (i < aFile.NumParts); i++) {
                    byte[] filepart;
                    // Uses the shared retry policy. Cancellation returns with a partly written
                    // file left at aPath.
                    int numberOfRetries = MAX_NON_WEB_EXCEPTION_RETRIES;
                    while (true) {
                        if (aBackgroundWorker.CancellationPending) {
                            aDoWorkEventArgs.Cancel = true;
                            return ;
                        }
                        try {
                            filepart = this.Decrypt(myStorageService.GetObject(this.MakeFilePartKey(aFile, i), false, true).Data);
                            break;
                        }
                        catch (Exception e) {
                            if ((e is WebException)) {
                                if ((((WebException)(e)).Status != WebExceptionStatus.Timeout)) {
                                    Thread.Sleep(WEB_EXCEPTION_WAIT_TIME);
                                }
                            }
                            else {
                                Thread.Sleep(NON_WEB_EXCEPTION_WAIT_TIME);
                                numberOfRetries--;
                                if ((numberOfRetries == 0)) {
                                    throw ;
                                }
                            }
                        }
                    }
                    fileStream.Write(filepart, 0, filepart.Length);
                    // Transfer usage and progress count decrypted bytes, so they add up to the
                    // original file size.
                    Global.RecordTransferUsage(filepart.Length);
                    // update total completed
                    aCompleted += filepart.Length;
                    // update completed for this file
                    bytesCompleted += filepart.Length;
                    aBackgroundWorker.ReportProgress(-1, new ProgressInfo(ProgressInfo.ProgressOperation.Restoring, aTotalSize, aCompleted, Path.GetFileName(aFile.Path), aFile.Size, bytesCompleted));
                }
            }
        }
        
        /// <summary>
        /// Stores the serialized file list under the snapshot key, with its UTC timestamp and
        /// transfer size as metadata that GetSnapshots reads back.
        /// </summary>
        public void PutSnapshot(Snapshot aSnapshot) {
            this.myStorageService.PutObjectInline(this.MakeSnapshotKey(aSnapshot), this.MakeSnapshotMetadata(aSnapshot), Utility.SerializeToByteArray(aSnapshot.FileList));
        }
        
        /// <summary>
        /// Lists the snapshot keys for the set and builds one Snapshot per key from its metadata.
        /// With aGetData it also fetches and deserializes each file list; otherwise FileList is
        /// null.
        /// </summary>
        public System.Collections.Generic.List<Snapshot> GetSnapshots(BackupSet aBackupSet, bool aGetData) {
            List<Snapshot> returnData = new List<Snapshot>();
            List<ListEntry> snapshotEntries = this.myStorageService.ListBucket(string.Format("{0}.backupset{1}.snapshot", Global.User.ID, @aBackupSet.ID));
            foreach(ListEntry snapshotEntry in snapshotEntries) {
                string snapshotID = @snapshotEntry.Key.Substring(((snapshotEntry.Key.IndexOf("backup") + 6))).ToString();
                GetObjectResult result = this.myStorageService.GetObject(@snapshotEntry.Key, true, aGetData);
                // The timestamp is stored in UTC in the "u" format and converted to local time
                // here.
                DateTime dateTime = DateTime.Parse(this.GetMetadataValue("datetime", result.Metadata)).ToLocalTime();
                Snapshot snapshot = null;
                if (aGetData) {
                    snapshot = new Snapshot(snapshotID, @aBackupSet.ID, dateTime, ((List<BackupFile>)(Utility.DeserializeFromByteArray(result.Data))));
                }
                else {
                    snapshot = new Snapshot(snapshotID, @aBackupSet.ID, dateTime, null);
                }
                // long.Parse throws FormatException when the entry is missing, because
                // GetMetadataValue then returns an empty string.
                snapshot.SizeOfTransfer = long.Parse(this.GetMetadataValue("sizeoftransfer", result.Metadata));
                returnData.Add(snapshot);
            }
            return returnData;
        }
        
        /// <summary>
        /// Totals the snapshots' transfer sizes before deleting, because that metadata is gone once
        /// the keys are removed. It then deletes every key under the set's prefix and subtracts the
        /// total from recorded storage usage.
        /// </summary>
        public void DeleteBackupSet(BackupSet aBackupSet) {
            long sizeOfTransfer = 0;
            foreach (Snapshot snapshot in this.GetSnapshots(aBackupSet, false)) {
                sizeOfTransfer += snapshot.SizeOfTransfer;
            }
            List<ListEntry> entries = this.myStorageService.ListBucket(string.Format("{0}.backupset{1}", Global.User.ID, @aBackupSet.ID));
            foreach(ListEntry entry in entries) {
                this.myStorageService.DeleteObject(@entry.Key);
            }
            Global.RecordStorageUsage((-1 * sizeOfTransfer));
        }
        
        public void DeleteAll() {
            // An empty prefix lists every key the store returns, and each one is deleted, with a
            // progress line written to the console.
            List<ListEntry> entries = this.myStorageService.ListBucket("");
            int count = 0;
            foreach(ListEntry entry in entries) {
                Console.WriteLine("deleting entry {0} of {1} : {2}", ++count, entries.Count, @entry.Key);
                this.myStorageService.DeleteObject(@entry.Key);
            }
        }
        
        /// <summary>
        /// Loads the log if it is not cached, then appends an activity with local time, the type as
        /// its integer value and the message. It saves at once, so each entry reaches disk on its
        /// own call. ViewLogDialog uses that integer as an icon index.
        /// </summary>
        public void LogActivity(LogActivityType aType, string aMessage) {
            this.LoadLogFile();
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.Add("datetime", DateTime.Now.ToString("u"));
            attributes.Add("type", ((int)(aType)).ToString());
            attributes.Add("message", aMessage);
            this.myLogFile.DocumentElement.AppendChild(Utility.CreateElement(this.myLogFile, "activity", attributes));
            this.SaveLogFile();
        }
        
        /// <summary>
        /// Returns the cached document itself, so changes made by a caller alter the engine's copy.
        /// </summary>
        public XmlDocument GetLogFile() {
            this.LoadLogFile();
            return this.myLogFile;
        }
        
        /// <summary>
        /// Requires the log to have been loaded by an earlier call, since it writes straight into
        /// myLogFile.
        /// </summary>
        public void ClearLog() {
            this.myLogFile.LoadXml("<log/>");
            this.SaveLogFile();
        }
        
        /// <summary>
        /// Rounds up: 450000 bytes gives 2.25 and so 3 parts, and 0 bytes gives 0 parts.
        /// </summary>
        private int GetNumPartsForFile(BackupFile aFile) {
            return ((int)(Math.Ceiling((aFile.Size / ((double)(FILE_PART_LENGTH))))));
        }
        
        private string MakeLocalBackupSetsKey() {
            // One key per user and machine, so user 42 on machine PC1 gives "42.backupsets.PC1".
            return string.Format("{0}.backupsets.{1}", Global.User.ID, Global.LocalMachineName);
        }
        
        private string MakeAllBackupSetsPrefix() {
            // The trailing dot limits the listing to the per-machine backup set keys.
            return string.Format("{0}.backupsets.", Global.User.ID);
        }
        
        private string MakeFilePartKey(BackupFile aFile, int aPart) {
            // For example, user 42, set 5, file ID F and part 3 give "42.backupset5.fileF.3".
            return string.Format("{0}.backupset{1}.file{2}.{3}", new object[] {
                        Global.User.ID,
                        @aFile.BackupSetID,
                        @aFile.ID,
                        aPart});
        }
        
        /// <summary>
        /// Key of part 0, used both to detect a stored file and to read its metadata.
        /// </summary>
        private string MakeFilePartKey(BackupFile aFile) {
            return this.MakeFilePartKey(aFile, 0);
        }
        
        private string MakeSnapshotKey(Snapshot aSnapshot) {
            return string.Format("{0}.backupset{1}.snapshot{2}", new object[] {
                        Global.User.ID,
                        aSnapshot.BackupSetID,
                        aSnapshot.ID});
        }
        
        /// <summary>
        /// Every part carries the same entries, and restore reads them from part 0 only.
        /// </summary>
        private MetadataEntry[] MakeFilePartMetadata(BackupFile aFile) {
            MetadataEntry numPartsEntry = new MetadataEntry();
            numPartsEntry.Name = "numparts";
            numPartsEntry.Value = @aFile.NumParts.ToString();
            MetadataEntry totalSizeEntry = new MetadataEntry();
            totalSizeEntry.Name = "totalsize";
            totalSizeEntry.Value = @aFile.Size.ToString();
            MetadataEntry[] metadata = {
                    numPartsEntry,
                    totalSizeEntry};
            return metadata;
        }
        
        private MetadataEntry[] MakeSnapshotMetadata(Snapshot aSnapshot) {
            MetadataEntry timestampEntry = new MetadataEntry();
            timestampEntry.Name = "datetime";
            timestampEntry.Value = aSnapshot.DateTime.ToUniversalTime().ToString("u");
            MetadataEntry sizeOfTransferEntry = new MetadataEntry();
            sizeOfTransferEntry.Name = "sizeoftransfer";
            sizeOfTransferEntry.Value = @aSnapshot.SizeOfTransfer.ToString();
            MetadataEntry[] metadata = {
                    timestampEntry,
                    sizeOfTransferEntry};
            return metadata;
        }
        
        /// <summary>
        /// Returns the value of the first entry whose name matches, or an empty string when none
        /// does.
        /// </summary>
        private string GetMetadataValue(string aName, MetadataEntry[] aMetadata) {
            foreach (MetadataEntry entry in aMetadata) {
                if ((@entry.Name == aName)) {
                    return @entry.Value;
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// A file counts as backed up when a listing by its part 0 key returns any entry. Later
        /// parts are not checked.
        /// </summary>
        private bool IsFileBackedUp(BackupFile aFile) {
            List<ListEntry> list = this.myStorageService.ListBucket(this.MakeFilePartKey(aFile));
            return !((list.Count == 0));
        }
        
        /// <summary>
        /// Loads logfile.dat from the per-user application data folder once. A missing file starts
        /// an empty &lt;log/&gt; document instead.
        /// </summary>
        private void LoadLogFile() {
            if ((this.myLogFile == null)) {
                this.myLogFile = new XmlDocument();
                try {
                    this.myLogFile.Load(Path.Combine(Application.UserAppDataPath, "logfile.dat"));
                }
                catch (FileNotFoundException ) {
                    this.myLogFile.LoadXml("<log/>");
                }
            }
        }
        
        private void SaveLogFile() {
            this.myLogFile.Save(Path.Combine(Application.UserAppDataPath, "logfile.dat"));
        }
        
        /// <summary>
        /// FlushFinalBlock writes the final padded block, so output is longer than input. Under the
        /// default PKCS7 padding, a 200000-byte part becomes 200016 bytes.
        /// </summary>
        private byte[] Encrypt(byte[] aData) {
            this.InitRijndael();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, this.myRijndael.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(aData, 0, aData.Length);
            cryptoStream.Flush();
            cryptoStream.FlushFinalBlock();
            return memoryStream.ToArray();
        }
        
        /// <summary>
        /// Reverses Encrypt with the same key and IV. FlushFinalBlock removes the padding, so
        /// output length equals the original plaintext.
        /// </summary>
        private byte[] Decrypt(byte[] aData) {
            this.InitRijndael();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, this.myRijndael.CreateDecryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(aData, 0, aData.Length);
            cryptoStream.Flush();
            cryptoStream.FlushFinalBlock();
            return memoryStream.ToArray();
        }
        
        /// <summary>
        /// Derives the cipher once from the 48-byte SHA-384 hash of the crypto password the user
        /// service returns for the current user. Bytes 0 to 31 become the 256-bit key and bytes 32
        /// to 47 the 128-bit IV, so every part uses the same key and IV.
        /// </summary>
        private void InitRijndael() {
            if ((this.myRijndael == null)) {
                byte[] passwordHash = new SHA384Managed().ComputeHash(new UTF8Encoding().GetBytes(Global.UserService.GetCryptoPassword(Global.User.ID, Global.User.Password)));
                const int RijndaelKeyByteLength = 32;
                const int RijndaelIVByteLength = 16;
                byte[] keyBytes = new byte[RijndaelKeyByteLength];
                byte[] ivBytes = new byte[RijndaelIVByteLength];
                for (int i = 0; (i <= (RijndaelKeyByteLength - 1)); i++) {
                    keyBytes[i] = passwordHash[i];
                }
                for (int i = 0; (i <= (RijndaelIVByteLength - 1)); i++) {
                    ivBytes[i] = passwordHash[(i + RijndaelKeyByteLength)];
                }
                this.myRijndael = Rijndael.Create();
                this.myRijndael.Key = keyBytes;
                this.myRijndael.IV = ivBytes;
            }
        }
    }
}
