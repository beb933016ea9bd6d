using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class ScheduleTests : TestBase
    {
        private static BackupSet MakeScheduledSet(BackupFrequency aFrequency, DayOfWeek aDay, WeekOfMonth aWeek, DateTime aTime)
        {
            BackupSet backupSet = MakeBackupSet("/data");
            backupSet.Frequency = aFrequency;
            backupSet.DayOfWeek = aDay;
            backupSet.WeekOfMonth = aWeek;
            backupSet.Time = aTime;
            return backupSet;
        }

        [Theory]
        [InlineData(BackupFrequency.None, WeekOfMonth.First, "None")]
        [InlineData(BackupFrequency.Daily, WeekOfMonth.First, "Daily (2:30 PM)")]
        [InlineData(BackupFrequency.Weekly, WeekOfMonth.First, "Weekly (Tue at 2:30 PM)")]
        [InlineData(BackupFrequency.Monthly, WeekOfMonth.First, "Monthly (1st Tue at 2:30 PM)")]
        [InlineData(BackupFrequency.Monthly, WeekOfMonth.Fourth, "Monthly (4th Tue at 2:30 PM)")]
        [InlineData(BackupFrequency.Monthly, WeekOfMonth.Last, "Monthly (last Tue at 2:30 PM)")]
        public void ScheduleColumnShowsTheSchedule(BackupFrequency aFrequency, WeekOfMonth aWeek, string anExpected)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            BackupSet backupSet = MakeScheduledSet(aFrequency, DayOfWeek.Tuesday, aWeek, new DateTime(2000, 1, 1, 14, 30, 0));
            Assert.Equal(anExpected, backupSet.GetScheduleString());
        }

        [Fact]
        public void ScheduleDialogShowsAndChangesTheSchedule()
        {
            BackupSet backupSet = MakeScheduledSet(BackupFrequency.Monthly, DayOfWeek.Friday, WeekOfMonth.Fourth, new DateTime(2000, 1, 1, 7, 15, 0));
            using (BackupScheduleDialog dialog = new BackupScheduleDialog(backupSet))
            {
                Assert.True(((RadioButton)GetField(dialog, "monthlyRadioButton")).Checked);
                Assert.Equal("Fourth", ((ComboBox)GetField(dialog, "monthlyWeekDropDown")).SelectedItem);
                Assert.Equal("Friday", ((ComboBox)GetField(dialog, "monthlyDayOfWeekDropDown")).SelectedItem);

                ((RadioButton)GetField(dialog, "weeklyRadioButton")).Checked = true;
                ((ComboBox)GetField(dialog, "weeklyDayOfWeekDropDown")).SelectedIndex = 3;
                Call(dialog, "okButton_Click", dialog, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal(BackupFrequency.Weekly, backupSet.Frequency);
            Assert.Equal(DayOfWeek.Wednesday, backupSet.DayOfWeek);
            Assert.Equal(new TimeSpan(7, 15, 0), backupSet.Time.TimeOfDay);
        }

        [Fact]
        public void ScheduleTimerQueuesLocalSetsWhoseTimeHasCome()
        {
            Queue<BackupSet> queue = (Queue<BackupSet>)GetField(TheMainForm, "myBackupQueue");
            DateTime now;
            BackupSet daily, weekly, otherDay, otherTime, otherMachine;
            do
            {
                queue.Clear();
                now = DateTime.Now;
                daily = MakeScheduledSet(BackupFrequency.Daily, DayOfWeek.Monday, WeekOfMonth.First, now);
                weekly = MakeScheduledSet(BackupFrequency.Weekly, now.DayOfWeek, WeekOfMonth.First, now);
                otherDay = MakeScheduledSet(BackupFrequency.Weekly, now.AddDays(1).DayOfWeek, WeekOfMonth.First, now);
                otherTime = MakeScheduledSet(BackupFrequency.Daily, DayOfWeek.Monday, WeekOfMonth.First, now.AddMinutes(1));
                Global.LocalMachineName = "OTHERPC";
                otherMachine = MakeScheduledSet(BackupFrequency.Daily, DayOfWeek.Monday, WeekOfMonth.First, now);
                Global.LocalMachineName = "TESTPC";
                Global.User.BackupSets = new List<BackupSet> { daily, weekly, otherDay, otherTime, otherMachine };

                Call(TheMainForm, "scheduleTimer_Tick", TheMainForm, EventArgs.Empty);
            }
            while (DateTime.Now.Minute != now.Minute);

            Assert.Equal(new[] { daily, weekly }, queue.ToArray());
            queue.Clear();
        }

        [Theory]
        [InlineData("2026-12-03", WeekOfMonth.First, true)]
        [InlineData("2026-12-10", WeekOfMonth.First, false)]
        [InlineData("2026-12-24", WeekOfMonth.Fourth, true)]
        [InlineData("2026-12-24", WeekOfMonth.Last, false)]
        [InlineData("2026-12-31", WeekOfMonth.Last, true)]
        [InlineData("2026-12-31", WeekOfMonth.Fourth, false)]
        [InlineData("2027-02-25", WeekOfMonth.Fourth, true)]
        [InlineData("2027-02-25", WeekOfMonth.Last, true)]
        public void MonthlyScheduleMatchesTheWeekOfTheMonth(string aDate, WeekOfMonth aWeek, bool anExpected)
        {
            Assert.Equal(anExpected, (bool)Call(TheMainForm, "IsWeekOfMonthSame", DateTime.Parse(aDate), aWeek));
        }
    }
}
