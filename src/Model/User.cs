using System;
using System.Collections.Generic;

namespace Obledor.Backup.Model
{
    /// <summary>
    /// The logged-in account; serialized to userdata.dat for the next start.
    /// </summary>
    [Serializable]
    public class User
    {
        private string myID = "";
        private string myPassword = "";
        private bool myRememberPassword;
        private bool myLoginAutomatically;
        private ProxySettings myProxySettings;
        private List<BackupSet> myBackupSets = new List<BackupSet>();
        private int myTrialDaysLeft;

        public string ID
        {
            get { return myID; }
            set { myID = value; }
        }

        public string Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }

        public bool RememberPassword
        {
            get { return myRememberPassword; }
            set { myRememberPassword = value; }
        }

        public bool LoginAutomatically
        {
            get { return myLoginAutomatically; }
            set { myLoginAutomatically = value; }
        }

        /// <summary>
        /// Null when the system proxy is used.
        /// </summary>
        public ProxySettings ProxySettings
        {
            get { return myProxySettings; }
            set { myProxySettings = value; }
        }

        public List<BackupSet> BackupSets
        {
            get { return myBackupSets; }
            set { myBackupSets = value; }
        }

        public int TrialDaysLeft
        {
            get { return myTrialDaysLeft; }
            set { myTrialDaysLeft = value; }
        }
    }
}
