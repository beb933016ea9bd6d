namespace Obledor.Backup.Model
{
    public enum BackupFrequency
    {
        None,
        Daily,
        Weekly,
        Monthly
    }

    /// <summary>
    /// In the order of the drop-down in the schedule dialogs.
    /// </summary>
    public enum WeekOfMonth
    {
        First,
        Second,
        Third,
        Fourth,
        Last
    }

    /// <summary>
    /// The value is the index of the activity's icon in the log dialog.
    /// </summary>
    public enum LogActivityType
    {
        New,
        Schedule,
        Delete,
        BackupStart,
        BackupComplete,
        BackupCancel,
        RestoreStart,
        RestoreComplete,
        RestoreCancel
    }

    public enum MainView
    {
        Simple,
        Advanced
    }
}
