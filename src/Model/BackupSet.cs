/*
 * Models one backup set: a source folder, a schedule and the time of the last backup, with
 * readable strings for display. The name is stored as a single string, the machine name, then a
 * colon, then the display name. Name and GetMachineName each split this string at the first colon,
 * and IsLocal compares the machine part with the local machine. Setting Name always prefixes the
 * local machine name, including the call made from the constructor.
 */
using System;

namespace Obledor.Backup.Model
{
    [Serializable]
    public class BackupSet : ModelObject
    {
        private string myFolderPath;
        private BackupFrequency myFrequency;
        private DayOfWeek myDayOfWeek;
        private WeekOfMonth myWeekOfMonth;
        private DateTime myTime;
        private DateTime myLastBackup;

        private const string MACHINE_SEPARATOR = ":";
        /// <summary>
        /// Before Name is set, this bare separator gives an empty machine name and an empty display
        /// name.
        /// </summary>
        private string myName = MACHINE_SEPARATOR;

        public BackupSet(string anID, string aName) : base(anID) {
            Name = aName;
        }

        public string GetLastBackupUpString() {
            // DateTime.MinValue marks a set that has never been backed up.
            if (myLastBackup == DateTime.MinValue)
                return "Never";

            // ToLocalTime converts a UTC or Unspecified value, treating Unspecified as UTC, and
            // leaves a Local value unchanged.
            TimeSpan ts = DateTime.Now.Subtract(myLastBackup.ToLocalTime());
            // Uses whole days with integer division. For example, 45 days gives "1 months ago", 10
            // days gives "1 weeks ago" and 3 days gives "3 days ago".
            if (ts.Days > 30)
                return (ts.Days / 30) + " months ago";
            else if (ts.Days > 7)
                return (ts.Days / 7) + " weeks ago";
            else if (ts.Days > 1)
                return ts.Days + " days ago";
            else if (DateTime.Now.Date > myLastBackup.ToLocalTime().Date)
                return "Yesterday";
            else
                return "Today";
        }

        public string GetScheduleString() {
            switch (myFrequency) {
                case BackupFrequency.None:
                    return "None";
                case BackupFrequency.Daily:
                    // ToShortTimeString follows the current culture, so the text differs by
                    // locale.
                    return string.Format("Daily ({0})", myTime.ToShortTimeString());
                case BackupFrequency.Weekly:
                    return string.Format("Weekly ({0} at {1})", GetShortDayString(myDayOfWeek), 
                        myTime.ToShortTimeString());
                case BackupFrequency.Monthly:
                    // For example, the second week, Tuesday, at 9:00 AM gives "Monthly (2nd Tue at
                    // 9:00 AM)".
                    return string.Format("Monthly ({0} {1} at {2})", 
                        GetShortWeekOfMonthString(myWeekOfMonth), GetShortDayString(myDayOfWeek), 
                        myTime.ToShortTimeString());
                default:
                    // An enum value not listed here gives null.
                    return null;
            }
        }

        public string GetMachineName() {
            int pos = myName.IndexOf(MACHINE_SEPARATOR);
            // Takes the text before the first colon. For "PC1:Docs" this is "PC1".
            return myName.Substring(0, pos);
        }

        private string GetShortDayString(DayOfWeek aDayOfWeek) {
            switch (aDayOfWeek) {
                case DayOfWeek.Monday:
                    return "Mon";
                case DayOfWeek.Tuesday:
                    return "Tue";
                case DayOfWeek.Wednesday:
                    return "Wed";
                case DayOfWeek.Thursday:
                    return "Thu";
                case DayOfWeek.Friday:
                    return "Fri";
                case DayOfWeek.Saturday:
                    return "Sat";
                case DayOfWeek.Sunday:
                    return "Sun";
                default:
                    return null;
            }
        }

        private string GetShortWeekOfMonthString(WeekOfMonth aWeekOfMonth) {
            switch (aWeekOfMonth) {
                case WeekOfMonth.First:
                    return "1st";
                case WeekOfMonth.Second:
                    return "2nd";
                case WeekOfMonth.Third:
                    return "3rd";
                case WeekOfMonth.Fourth:
                    return "4th";
                case WeekOfMonth.Last:
                    return "last";
                default:
                    return null;
            }
        }

        public string Name {
            get { return GetDisplayName(); }
            // Any value is prefixed with this machine's name, so "Docs" set on PC1 is stored as
            // "PC1:Docs".
            set { myName = Global.LocalMachineName + MACHINE_SEPARATOR + value; }
        }

        public string FolderPath {
            get { return myFolderPath; }
            set { myFolderPath = value; }
        }

        public BackupFrequency Frequency {
            get { return myFrequency; }
            set { myFrequency = value; }
        }

        public DayOfWeek DayOfWeek {
            get { return myDayOfWeek; }
            set { myDayOfWeek = value; }
        }

        public WeekOfMonth WeekOfMonth {
            get { return myWeekOfMonth; }
            set { myWeekOfMonth = value; }
        }

        public DateTime Time {
            get { return myTime; }
            set { myTime = value; }
        }

        public DateTime LastBackup {
            get { return myLastBackup; }
            set { myLastBackup = value; }
        }

        public bool IsLocal {
            get { return GetMachineName() == Global.LocalMachineName; }
        }

        private string GetDisplayName() {
            // Skips past the first colon only, so a display name that itself holds a colon is
            // returned whole.
            int pos = myName.IndexOf(MACHINE_SEPARATOR) + MACHINE_SEPARATOR.Length;
            return myName.Substring(pos, myName.Length - pos);
        }
    }
}
