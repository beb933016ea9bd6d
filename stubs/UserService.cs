// Stand-in for the vendor's account service (accounts, billing, sign-in, usage and error reports),
// a web service that can't be reached here. Accounts are read from accounts.txt in DataFolder, an ID
// and a password per line; usage and error reports are kept as files beside it.
// A known account answers "unpaid" (5): only a test's own call may set another answer through
// KnownAccountAnswer.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Obledor.Backup.Domain
{
    public class UserService
    {
        private const int PLAN_STORAGE_ALLOWANCE_MB = 2048;
        private const int PLAN_TRANSFER_ALLOWANCE_MB = 4096;
        private const string PLAN_NAME = "Standard";

        private static string myDataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("obledor-stand-ins", "account"));

        private static int myKnownAccountAnswer = 5;

        public static string DataFolder
        {
            get { return myDataFolder; }
            set { myDataFolder = value; }
        }

        /// <summary>
        /// What ValidateUser answers for a known account with the right password.
        /// </summary>
        public static int KnownAccountAnswer
        {
            get { return myKnownAccountAnswer; }
            set { myKnownAccountAnswer = value; }
        }

        public void NoOp()
        {
        }

        /// <summary>
        /// 1: unknown ID; 2: wrong password; otherwise KnownAccountAnswer.
        /// </summary>
        public int ValidateUser(string anID, string aPassword)
        {
            string password;
            if (!ReadAccounts().TryGetValue(anID, out password)) return 1;
            if (password != aPassword) return 2;
            return myKnownAccountAnswer;
        }

        public string GetCryptoPassword(string anID, string aPassword)
        {
            return Hmac(aPassword, "crypto:" + anID);
        }

        public string MakeSignature(string anID, string aPassword, string aText)
        {
            return Hmac(aPassword, aText);
        }

        public void UpdateStorage(string anID, string aPassword, long aBytes)
        {
            long[] usage = ReadUsage(anID);
            usage[0] += aBytes;
            WriteUsage(anID, usage);
        }

        public void UpdateTransfer(string anID, string aPassword, long aBytes)
        {
            long[] usage = ReadUsage(anID);
            usage[1] += aBytes;
            WriteUsage(anID, usage);
        }

        public DataSet GetUsageInfo(string anID, string aPassword)
        {
            long[] usage = ReadUsage(anID);
            DateTime now = DateTime.Now;
            DateTime fromDate = new DateTime(now.Year, now.Month, 1);

            DataTable table = new DataTable("usage");
            table.Columns.Add("storage", typeof(int));
            table.Columns.Add("transfer", typeof(int));
            table.Columns.Add("monthly_storage_allowance_mb", typeof(int));
            table.Columns.Add("monthly_transfer_allowance_mb", typeof(int));
            table.Columns.Add("plan_name", typeof(string));
            table.Columns.Add("from_date", typeof(DateTime));
            table.Columns.Add("till_date", typeof(DateTime));
            table.Columns.Add("cur_date", typeof(DateTime));
            table.Rows.Add((int)(usage[0] / (1024 * 1024)), (int)(usage[1] / (1024 * 1024)),
                PLAN_STORAGE_ALLOWANCE_MB, PLAN_TRANSFER_ALLOWANCE_MB, PLAN_NAME, fromDate, fromDate.AddMonths(1), now);

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }

        public void PostErrorReport(string anID, string aPassword, string aReport)
        {
            Directory.CreateDirectory(myDataFolder);
            File.AppendAllText(Path.Combine(myDataFolder, "errorreports.txt"),
                string.Format("--- {0:u} {1}\n{2}\n", DateTime.Now, anID, aReport));
        }

        private Dictionary<string, string> ReadAccounts()
        {
            Dictionary<string, string> accounts = new Dictionary<string, string>();
            string path = Path.Combine(myDataFolder, "accounts.txt");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] fields = line.Trim().Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length == 2) accounts[fields[0]] = fields[1].Trim();
                }
            }
            return accounts;
        }

        /// <summary>
        /// Stored bytes and transferred bytes of one account.
        /// </summary>
        private long[] ReadUsage(string anID)
        {
            string path = GetUsagePath(anID);
            if (!File.Exists(path)) return new long[2];
            string[] fields = File.ReadAllText(path).Split(' ');
            return new long[] { long.Parse(fields[0]), long.Parse(fields[1]) };
        }

        private void WriteUsage(string anID, long[] aUsage)
        {
            Directory.CreateDirectory(myDataFolder);
            File.WriteAllText(GetUsagePath(anID), aUsage[0] + " " + aUsage[1]);
        }

        private string GetUsagePath(string anID)
        {
            return Path.Combine(myDataFolder, "usage-" + Uri.EscapeDataString(anID) + ".txt");
        }

        private static string Hmac(string aKey, string aText)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(aKey ?? "")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(aText)));
            }
        }
    }
}
