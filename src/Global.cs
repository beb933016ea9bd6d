using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obledor.Backup.Business;
using Obledor.Backup.Domain;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation;

namespace Obledor.Backup
{
    /// <summary>
    /// What the whole program shares: the services, the logged-in user, the window state, the view
    /// configuration, and the usage not yet reported to the account service.
    /// </summary>
    public static class Global
    {
        private static readonly UserService myUserService = new UserService();
        private static readonly Engine myEngine = new Engine();
        private static readonly Windowing myWindowing = new Windowing();
        private static readonly object myUsageLock = new object();
        private static User myUser;
        private static string myLocalMachineName;
        private static long myCurrentStorageCount;
        private static long myStorageUsage;
        private static long myTransferUsage;
        private static Configuration myConfiguration;

        public static string ProductName
        {
            get { return ((AssemblyProductAttribute)GetAssemblyAttribute(typeof(AssemblyProductAttribute))).Product; }
        }

        public static string ProductVersion
        {
            get { return ((AssemblyInformationalVersionAttribute)GetAssemblyAttribute(typeof(AssemblyInformationalVersionAttribute))).InformationalVersion; }
        }

        public static UserService UserService
        {
            get { return myUserService; }
        }

        public static Engine Engine
        {
            get { return myEngine; }
        }

        public static Windowing Windowing
        {
            get { return myWindowing; }
        }

        public static User User
        {
            get { return myUser; }
            set { myUser = value; }
        }

        public static string LocalMachineName
        {
            get { return myLocalMachineName; }
            set { myLocalMachineName = value; }
        }

        /// <summary>
        /// Bytes stored by the backup in progress, taken back from the usage when it is cancelled.
        /// </summary>
        public static long CurrentStorageCount
        {
            get { return myCurrentStorageCount; }
            set { myCurrentStorageCount = value; }
        }

        public static void RecordStorageUsage(long aBytes)
        {
            lock (myUsageLock) myStorageUsage += aBytes;
        }

        public static void RecordTransferUsage(long aBytes)
        {
            lock (myUsageLock) myTransferUsage += aBytes;
        }

        /// <summary>
        /// Sends the stored bytes recorded since the last update to the account service.
        /// </summary>
        public static void UpdateStorage()
        {
            lock (myUsageLock)
            {
                if (myStorageUsage == 0) return;
                myUserService.UpdateStorage(myUser.ID, myUser.Password, myStorageUsage);
                myStorageUsage = 0;
            }
        }

        /// <summary>
        /// Sends the transferred bytes recorded since the last update to the account service.
        /// </summary>
        public static void UpdateTransfer()
        {
            lock (myUsageLock)
            {
                if (myTransferUsage == 0) return;
                myUserService.UpdateTransfer(myUser.ID, myUser.Password, myTransferUsage);
                myTransferUsage = 0;
            }
        }

        public static Configuration GetConfiguration()
        {
            if (myConfiguration == null)
            {
                try
                {
                    myConfiguration = (Configuration)Utility.DeserializeFromFile(GetConfigurationPath());
                }
                catch (FileNotFoundException)
                {
                    myConfiguration = new Configuration();
                }
            }
            return myConfiguration;
        }

        public static void SaveConfiguration()
        {
            Utility.SerializeToFile(GetConfiguration(), GetConfigurationPath());
        }

        public static void ShowServiceUnavailableMessageBox(string aMessage)
        {
            MessageBox.Show("The " + ProductName + " service could not be reached. Please check your internet connection and proxy settings, then try again.\n\n" + aMessage,
                ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static string GetConfigurationPath()
        {
            return Path.Combine(Application.UserAppDataPath, "configuration.dat");
        }

        private static object GetAssemblyAttribute(Type anAttributeType)
        {
            return typeof(Global).Assembly.GetCustomAttributes(anAttributeType, false)[0];
        }
    }
}
