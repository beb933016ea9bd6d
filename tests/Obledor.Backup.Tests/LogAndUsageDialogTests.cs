using System;
using System.Linq;
using System.Windows.Forms;
using Obledor.Backup.Business;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;
using ZedGraph;

namespace Obledor.Backup.Tests
{
    public class LogAndUsageDialogTests : TestBase
    {
        [Fact]
        public void LogDialogListsEntriesInOrderWithTheirTypeAndClearStaysCleared()
        {
            ClearWithDialog();
            Global.Engine.LogActivity(LogActivityType.New, "Created new backup set [a]");
            Global.Engine.LogActivity(LogActivityType.BackupCancel, "Backup of [a] cancelled");

            using (ViewLogDialog dialog = new ViewLogDialog())
            {
                dialog.Show();
                ListView list = (ListView)GetField(dialog, "logListView");
                Assert.Equal(new[] { "Created new backup set [a]", "Backup of [a] cancelled" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { 0, 5 }, list.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
                Assert.True(DateTime.Parse(list.Items[1].SubItems[1].Text) > DateTime.Now.AddMinutes(-1));
            }
            // written to logfile.dat, as a new start reads it
            Assert.Equal(2, new Engine().GetLogFile().SelectNodes("/log/activity").Count);

            ClearWithDialog();
            Assert.Equal(0, new Engine().GetLogFile().SelectNodes("/log/activity").Count);
            using (ViewLogDialog dialog = new ViewLogDialog())
            {
                dialog.Show();
                Assert.Empty(((ListView)GetField(dialog, "logListView")).Items);
            }
        }

        private static void ClearWithDialog()
        {
            using (ViewLogDialog dialog = new ViewLogDialog())
            {
                dialog.Show();
                Call(dialog, "clearLogButton_Click", dialog, EventArgs.Empty);
            }
        }

        [Fact]
        public void UsageDialogDrawsTheThreeRowsWithARedBarPastTheAllowance()
        {
            // 3000 MB stored on a 2048 MB plan, 100 MB transferred
            Global.UserService.UpdateStorage("tester", "pw", 3000L * 1024 * 1024);
            Global.UserService.UpdateTransfer("tester", "pw", 100L * 1024 * 1024);

            using (ViewUsageDialog dialog = new ViewUsageDialog())
            {
                dialog.Show();
                Panel blankPanel = (Panel)GetField(dialog, "blankPanel");
                DateTime timeout = DateTime.Now.AddSeconds(30);
                while (blankPanel.Visible && DateTime.Now < timeout) Application.DoEvents();

                GraphPane pane = ((ZedGraphControl)GetField(dialog, "chart")).GraphPane;
                Assert.False(blankPanel.Visible);
                Assert.Equal(BarType.Stack, pane.BarSettings.Type);
                Assert.Equal(BarBase.Y, pane.BarSettings.Base);
                Assert.StartsWith("Days Elapsed", pane.YAxis.Scale.TextLabels[0]);
                Assert.Equal("Data Transferred (100 MB)", pane.YAxis.Scale.TextLabels[1]);
                Assert.Equal("Storage Used (3000 MB)", pane.YAxis.Scale.TextLabels[2]);
                // six bars, and the red one past the storage allowance: 3000 / 2048 = 1.46 of it
                Assert.Equal(7, pane.CurveList.Count);
                BarItem over = (BarItem)pane.CurveList[6];
                Assert.Equal(System.Drawing.Color.Red, over.Bar.Fill.Color);
                Assert.Equal(3000.0 / 2048 - 1, over.Points[2].X, 6);
                Assert.Equal(1.6, pane.XAxis.Scale.Max, 6);
                Assert.Contains("Storage: 2048MB", pane.Title.Text);
            }
        }
    }
}
