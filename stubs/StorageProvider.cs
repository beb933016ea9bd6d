// Stand-in for the online storage server's SOAP proxy (StorageProvider and its message types).
// The server can't be reached here, so this keeps each bucket's objects as files in a folder on
// this machine: one file per object, holding its metadata and its data. Only the members that
// StorageService calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Services.Protocols;

namespace Obledor.Backup.Business
{
    public enum StorageClass
    {
        STANDARD
    }

    public class MetadataEntry
    {
        public string Name;
        public string Value;
    }

    public class ListEntry
    {
        public string Key;
    }

    public class ListBucketResult
    {
        public ListEntry[] Contents;
        public bool IsTruncated;
    }

    public class GetObjectResult
    {
        public MetadataEntry[] Metadata;
        public byte[] Data;
    }

    public class StorageProvider
    {
        private static string myDataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("obledor-stand-ins", "storage"));

        private int myTimeout = 100000;

        /// <summary>
        /// The folder that holds one subfolder per bucket; a test points it at its own folder.
        /// </summary>
        public static string DataFolder
        {
            get { return myDataFolder; }
            set { myDataFolder = value; }
        }

        public int Timeout
        {
            get { return myTimeout; }
            set { myTimeout = value; }
        }

        public string[] ListAllMyBuckets(string anAccessKeyId, DateTime aTimestamp, bool aTimestampSpecified, string aSignature)
        {
            if (!Directory.Exists(myDataFolder))
            {
                return new string[0];
            }
            string[] buckets = Directory.GetDirectories(myDataFolder);
            for (int i = 0; i < buckets.Length; i++)
            {
                buckets[i] = Path.GetFileName(buckets[i]);
            }
            return buckets;
        }

        public ListBucketResult ListBucket(string aBucket, string aPrefix, string aMarker, int aMaxKeys, bool aMaxKeysSpecified,
            string anAccessKeyId, DateTime aTimestamp, bool aTimestampSpecified, string aSignature, string aCredential)
        {
            List<string> keys = new List<string>();
            string bucketFolder = GetBucketFolder(aBucket);
            if (Directory.Exists(bucketFolder))
            {
                foreach (string file in Directory.GetFiles(bucketFolder))
                {
                    string key = Uri.UnescapeDataString(Path.GetFileName(file));
                    if (key.StartsWith(aPrefix ?? "", StringComparison.Ordinal)
                        && (string.IsNullOrEmpty(aMarker) || string.CompareOrdinal(key, aMarker) > 0))
                    {
                        keys.Add(key);
                    }
                }
            }
            keys.Sort(StringComparer.Ordinal);

            ListBucketResult result = new ListBucketResult();
            result.IsTruncated = aMaxKeysSpecified && keys.Count > aMaxKeys;
            if (result.IsTruncated)
            {
                keys.RemoveRange(aMaxKeys, keys.Count - aMaxKeys);
            }
            result.Contents = new ListEntry[keys.Count];
            for (int i = 0; i < keys.Count; i++)
            {
                result.Contents[i] = new ListEntry();
                result.Contents[i].Key = keys[i];
            }
            return result;
        }

        public GetObjectResult GetObject(string aBucket, string aKey, bool aGetMetadata, bool aGetData, bool anInlineData,
            string anAccessKeyId, DateTime aTimestamp, bool aTimestampSpecified, string aSignature, string aCredential)
        {
            string path = GetObjectPath(aBucket, aKey);
            if (!File.Exists(path))
            {
                throw new SoapException("The specified key does not exist.", SoapException.ClientFaultCode);
            }

            GetObjectResult result = new GetObjectResult();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                MetadataEntry[] metadata = new MetadataEntry[reader.ReadInt32()];
                for (int i = 0; i < metadata.Length; i++)
                {
                    metadata[i] = new MetadataEntry();
                    metadata[i].Name = reader.ReadString();
                    metadata[i].Value = reader.ReadString();
                }
                byte[] data = reader.ReadBytes(reader.ReadInt32());
                if (aGetMetadata) result.Metadata = metadata;
                if (aGetData) result.Data = data;
            }
            return result;
        }

        public void PutObjectInline(string aBucket, string aKey, MetadataEntry[] aMetadata, byte[] aData, long aContentLength,
            object anAccessControlList, StorageClass aStorageClass, bool aStorageClassSpecified,
            string anAccessKeyId, DateTime aTimestamp, bool aTimestampSpecified, string aSignature, string aCredential)
        {
            Directory.CreateDirectory(GetBucketFolder(aBucket));
            MetadataEntry[] metadata = aMetadata ?? new MetadataEntry[0];
            using (BinaryWriter writer = new BinaryWriter(File.Create(GetObjectPath(aBucket, aKey))))
            {
                writer.Write(metadata.Length);
                foreach (MetadataEntry entry in metadata)
                {
                    writer.Write(entry.Name);
                    writer.Write(entry.Value);
                }
                writer.Write((int)aContentLength);
                writer.Write(aData, 0, (int)aContentLength);
            }
        }

        public void DeleteObject(string aBucket, string aKey,
            string anAccessKeyId, DateTime aTimestamp, bool aTimestampSpecified, string aSignature, string aCredential)
        {
            File.Delete(GetObjectPath(aBucket, aKey));
        }

        private string GetBucketFolder(string aBucket)
        {
            return Path.Combine(myDataFolder, Uri.EscapeDataString(aBucket));
        }

        /// <summary>
        /// Every character of the key but letters, digits and "-._~" is escaped, so any key makes
        /// one file name and reads back unchanged.
        /// </summary>
        private string GetObjectPath(string aBucket, string aKey)
        {
            return Path.Combine(GetBucketFolder(aBucket), Uri.EscapeDataString(aKey));
        }
    }
}
