/*
 * Wraps a storage provider so callers can list, read, write and delete objects in one fixed bucket
 * without handling request signing. Each public operation takes one timestamp from MakeTimeStamp
 * and passes it both to the provider and to MakeSignature. MakeSignature signs the operation name
 * joined to that timestamp as ISO 8601 UTC text, using the current global user's ID and password.
 * All calls share the one provider instance, whose timeout is set once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Globalization;

namespace Obledor.Backup.Business
{
    public class StorageService
    {
        private const string ACCESS_KEY = "YOUR_ACCESS_KEY_ID";
        private const string TIMESTAMP_FORMAT = @"yyyy-MM-dd\THH:mm:ss.fff\Z";
        private const string BUCKET_NAME = "obledor.backup";

        private StorageProvider myStorageProvider = new StorageProvider();

        public StorageService()
        {
            // The provider's Timeout is set to 300000 before any request is made.
            myStorageProvider.Timeout = 300000;
        }

        public void NoOp() {
            // Ignore any resulting fault
            try {
                // Empty arguments are sent, so the service may answer with a fault. Only
                // SoapException is swallowed; any other exception still reaches the caller.
                myStorageProvider.ListAllMyBuckets("", new DateTime(), false, "");
            }
            catch (System.Web.Services.Protocols.SoapException) { }
        }

        public List<ListEntry> ListBucket(string aPrefix) {
            DateTime timestamp = MakeTimeStamp();
            List<ListEntry> result = new List<ListEntry>();
            string marker = string.Empty;
            // Pages through the bucket up to 1000 keys at a time. Every page reuses the same
            // timestamp and signature.
            while (true) {
                ListBucketResult listResult = myStorageProvider.ListBucket(
                   BUCKET_NAME,
                   aPrefix,
                   marker,
                   1000,
                   true,
                   ACCESS_KEY,
                   timestamp,
                   true,
                   MakeSignature("ListBucket", timestamp),
                   null);

                // A page with no Contents ends the loop, so an empty bucket or prefix gives an
                // empty list.
                if (listResult.Contents == null) break;

                foreach (ListEntry entry in listResult.Contents)
                    result.Add(entry);

                if (!listResult.IsTruncated) break;
                // The next page starts after the last key of this page. For example, a truncated
                // page ending in "b/9" sets the marker to "b/9".
                marker = listResult.Contents[listResult.Contents.Length - 1].Key;
            }
            return result;
        }

        public GetObjectResult GetObject(string aKey, bool aGetMetadata, bool aGetData) {
            DateTime timestamp = MakeTimeStamp();
            return myStorageProvider.GetObject(
               BUCKET_NAME,
               aKey,
               aGetMetadata,
               aGetData,
               aGetData,
               ACCESS_KEY,
               timestamp,
               true,
               MakeSignature("GetObject", timestamp),
               null);
        }

        public void PutObjectInline(string aKey, MetadataEntry[] aMetadata,
           byte[] aData) {
            DateTime timestamp = MakeTimeStamp();

            myStorageProvider.PutObjectInline(
               BUCKET_NAME,
               aKey,
               aMetadata,
               aData,
               aData.LongLength,
               null,
               StorageClass.STANDARD,
               true,
               ACCESS_KEY,
               timestamp,
               true,
               MakeSignature("PutObjectInline", timestamp),
               null);
        }

        public void DeleteObject(string aKey) {
            DateTime timestamp = MakeTimeStamp();

            myStorageProvider.DeleteObject(
               BUCKET_NAME,
               aKey,
               ACCESS_KEY,
               timestamp,
               true,
               MakeSignature("DeleteObject", timestamp),
               null);
        }

        private string MakeSignature(string aMethodName, DateTime aTimeStamp) {
            // The signed text is the method name followed directly by the timestamp, for example
            // "GetObject" plus the formatted timestamp.
            return Global.UserService.MakeSignature(Global.User.ID, Global.User.Password,
                            aMethodName + FormatAsIso8601(aTimeStamp));
        }

        private string FormatAsIso8601(DateTime aDateTime) {
            // The value is converted to UTC before the literal Z is appended. For example,
            // 14:05:07.123 local at UTC+2 becomes 12:05:07.123 with Z after it.
            return aDateTime.ToUniversalTime().ToString(TIMESTAMP_FORMAT, CultureInfo.InvariantCulture);
        }

        private DateTime MakeTimeStamp() {
            DateTime now = DateTime.Now;
            // Rebuilding from the parts drops ticks below one millisecond. The timestamp sent then
            // matches the millisecond precision of the signed string.
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 
                now.Millisecond, DateTimeKind.Local);
        }
    }
}
