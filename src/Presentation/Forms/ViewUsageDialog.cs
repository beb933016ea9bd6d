/*
 * Fetches the user's usage data on a background worker when the dialog is shown, then draws it as
 * a horizontal stacked bar chart of storage, data transfer and elapsed billing days. Each row is a
 * fraction of its allowance or of the billing period. When the form is shown, a progress popup
 * opens and the worker starts. DoWork stores the fetched DataSet in a field, and
 * RunWorkerCompleted reads the first row of the first table on the UI thread to build the chart.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Obledor.Backup.Domain;
using ZedGraph;

namespace Obledor.Backup.Presentation.Forms {
    public partial class ViewUsageDialog : BaseForm {
        /// <summary>
        /// Written in DoWork on the worker thread and read only in RunWorkerCompleted, after the
        /// worker has finished.
        /// </summary>
        private DataSet myUsage;
        private DateTime myNow;
        /// <summary>
        /// Created in the Shown handler and closed when the worker completes.
        /// </summary>
        private ProgressPopup myCommonProgressDialog;
        public ViewUsageDialog() {
            InitializeComponent();
            headerPanel.Paint += PaintHeaderPanel;
            Text = Global.ProductName;
        }

        /// <summary>
        /// The popup is shown before the worker starts, so it stays visible for the whole fetch.
        /// </summary>
        private void ViewUsageDialog_Shown(object sender, EventArgs e) {
            myCommonProgressDialog = new ProgressPopup("Getting usage information...", this);
            myCommonProgressDialog.Show();
            getUsageBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. Any exception thrown here
        /// reaches RunWorkerCompleted through e.Error.
        /// </summary>
        private void getUsageBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            myNow = DateTime.Now.ToUniversalTime();
            myUsage = Global.UserService.GetUsageInfo(Global.User.ID, Global.User.Password);
        }

        private void getUsageBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Rethrows a fetch failure on the UI thread before any column is read.
            if (e.Error != null) {
                throw e.Error;
            }
            myCommonProgressDialog.Close();
            blankPanel.Visible = false;
            // These direct casts require the storage and transfer columns to hold boxed ints.
            int mStorageMB = (int)myUsage.Tables[0].Rows[0]["storage"];
            int mTransferMB = (int)myUsage.Tables[0].Rows[0]["transfer"];            
            // Usage becomes a fraction of the allowance. For example, 1500 MB used against a 1000
            // MB allowance gives 1.5.
            double mStoragePercentage = double.Parse(myUsage.Tables[0].Rows[0]["storage"].ToString()) /
                                        double.Parse(myUsage.Tables[0].Rows[0]["monthly_storage_allowance_mb"].ToString());
            double mTransferPercentage = double.Parse(myUsage.Tables[0].Rows[0]["transfer"].ToString()) / 
                                         double.Parse(myUsage.Tables[0].Rows[0]["monthly_transfer_allowance_mb"].ToString());

            DateTime mCurDate = (DateTime)(myUsage.Tables[0].Rows[0]["cur_date"]);
            // cur_date is cut to midnight and moved on one day, so the current day counts as
            // elapsed. If from_date is the start of day 1 and cur_date is the afternoon of day 10,
            // the next day is the start of day 11. That gives 10 elapsed days, and over a 30-day
            // period the fraction is 0.333.
            DateTime mCurDate2 = new DateTime(mCurDate.Year, mCurDate.Month, mCurDate.Day);
            DateTime mCurDateNextDay = mCurDate2.AddDays(1);
            TimeSpan mBillingPeriod = ((DateTime)myUsage.Tables[0].Rows[0]["till_date"]).Subtract(((DateTime)myUsage.Tables[0].Rows[0]["from_date"]));
            TimeSpan mBillingPeriodElapsed = mCurDateNextDay.Subtract(((DateTime)myUsage.Tables[0].Rows[0]["from_date"]));
            double mPercentageDaysElapsed = (double)mBillingPeriodElapsed.Days / (double)mBillingPeriod.Days;

            double mStorageOver = 0;
            double mTransferOver = 0;
            
            // The used segment is capped at 1 and the excess is kept for a separate overage
            // segment. For example, 1.5 splits into 1 and 0.5.
            if (mStoragePercentage > 1) {
                mStorageOver = mStoragePercentage - 1;
                mStoragePercentage = 1;
            }

            if (mTransferPercentage > 1) {
                mTransferOver = mTransferPercentage - 1;
                mTransferPercentage = 1;
            }

            GraphPane mGraphPane = chart.GraphPane;
            mGraphPane.Title.Text = string.Format(
                "Usage to Date for Period {0}\nCurrent Plan: '{1}' | Storage: {2}MB | Data Transfer: {3}MB",
                ((DateTime)myUsage.Tables[0].Rows[0]["from_date"]).ToString("MMM d, yyyy") + " to " + ((DateTime)myUsage.Tables[0].Rows[0]["till_date"]).Subtract(new TimeSpan(24, 0, 0)).ToString("MMM d, yyyy"),
                myUsage.Tables[0].Rows[0]["plan_name"].ToString(),
                myUsage.Tables[0].Rows[0]["monthly_storage_allowance_mb"].ToString(),
                myUsage.Tables[0].Rows[0]["monthly_transfer_allowance_mb"].ToString() );
            chart.GraphPane.XAxis.Title.Text = "";
            chart.GraphPane.YAxis.Title.Text = "";
            // Every series uses Y positions 3, 2 and 1, one per row, and is non-zero in only one
            // row. Stacked in order, the used and unused segments fill each row up to exactly 1.
            BarItem mStoragePercentageUsed = chart.GraphPane.AddBar("", new double[3] { 0, 0, mStoragePercentage }, new double[] { 3, 2, 1 }, Color.SteelBlue);
            BarItem mStGraphMBUsed = chart.GraphPane.AddBar("", new double[3] { 0, mTransferPercentage, 0 }, new double[] { 3, 2, 1 }, Color.SteelBlue);
            BarItem mStGraphDaysElapsed = chart.GraphPane.AddBar("", new double[3] { mPercentageDaysElapsed, 0, 0 },  new double[] { 3, 2, 1 }, Color.SteelBlue);
            BarItem mStGraphMBUn = chart.GraphPane.AddBar("", new double[3] { 0, 0, 1 - mStoragePercentage }, new double[] { 3, 2, 1 }, Color.FromArgb(197,217,233));
            BarItem mTrGraphMBUn = chart.GraphPane.AddBar("", new double[3] { 0, 1 - mTransferPercentage, 0 }, new double[] { 3, 2, 1 }, Color.FromArgb(197, 217, 233));
            BarItem mDaysGraphUn = chart.GraphPane.AddBar("", new double[3] { 1 - mPercentageDaysElapsed, 0, 0 }, new double[] { 3, 2, 1 }, Color.FromArgb(197, 217, 233));

            // The unused segment is 0 once the value is capped, so the overage stacks past 1. The
            // full fraction is restored so the axis maximum below can include it.
            if (mStorageOver > 0) {
                BarItem mStGraphMBOverBar = chart.GraphPane.AddBar("", new double[3] { 0, 0, mStorageOver }, new double[] { 3, 2, 1 }, Color.Pink);
                mStGraphMBOverBar.Bar.Fill = new Fill(Color.White, Color.Red, 45F);
                mStoragePercentage = mStoragePercentage + mStorageOver;
            }
            if (mTransferOver > 0) {
                BarItem mTrGraphMBOverBar = chart.GraphPane.AddBar("", new double[3] { 0, mTransferOver, 0 }, new double[] { 3, 2, 1 }, Color.Pink);
                mTrGraphMBOverBar.Bar.Fill = new Fill(Color.White, Color.Red, 45F);
                mTransferPercentage = mTransferPercentage + mTransferOver;
            }

            mStoragePercentageUsed.Bar.Fill = new Fill(Color.White, Color.SteelBlue, 45F);
            mStGraphMBUsed.Bar.Fill = new Fill(Color.White, Color.SteelBlue, 45F);
            mStGraphDaysElapsed.Bar.Fill = new Fill(Color.White, Color.SteelBlue, 45F);
            mStGraphMBUn.Bar.Fill = new Fill(Color.White, Color.FromArgb(197, 217, 233), 45F);
            mTrGraphMBUn.Bar.Fill = new Fill(Color.White, Color.FromArgb(197, 217, 233), 45F);
            mDaysGraphUn.Bar.Fill = new Fill(Color.White, Color.FromArgb(197, 217, 233), 45F);

            // A text Y axis with a Y bar base lays the stacked bars out horizontally. Each label
            // carries its raw figure.
            chart.GraphPane.YAxis.Type = AxisType.Text;
            chart.GraphPane.YAxis.Scale.TextLabels = new string[] { 
                string.Format("Days Elapsed ({0} days)", mBillingPeriodElapsed.Days),
                string.Format("Data Transferred ({0} MB)", mTransferMB),
                string.Format("Storage Used ({0} MB)", mStorageMB)  };
            chart.GraphPane.YAxis.Scale.IsReverse = false;
            chart.GraphPane.BarSettings.Base = BarBase.Y;
            chart.GraphPane.BarSettings.Type = BarType.Stack;
            
            chart.AxisChange();

            // The X scale is set after AxisChange, so these fixed bounds replace the automatic
            // ones.
            chart.GraphPane.XAxis.Scale.Min = 0;
            double mMax = 0;
            mMax = Math.Max(mMax, mStoragePercentage);
            mMax = Math.Max(mMax, mTransferPercentage);
            if (mMax <= 1) {
                chart.GraphPane.XAxis.Scale.Max = 1;
            } else {
                // The maximum is rounded up to the next 0.2 step above 1. For example, 1.5 gives
                // ceil(0.5 / 0.2) = 3, so the maximum is 1.6.
                chart.GraphPane.XAxis.Scale.Max = 1 + 0.2 * Math.Ceiling((mMax - 1) / 0.2F);
            }
            chart.GraphPane.XAxis.Scale.MajorStep = 0.2F;

            // Keeps the fixed point sizes below instead of scaling fonts with the pane size.
            chart.GraphPane.IsFontsScaled = false;
            chart.GraphPane.Title.FontSpec.Size = 11F;            
            chart.GraphPane.YAxis.Scale.FontSpec.Size = 9F;
            chart.GraphPane.XAxis.Scale.FontSpec.Size = 9F;
            chart.GraphPane.YAxis.Scale.Align = AlignP.Inside;
            chart.GraphPane.XAxis.Scale.Format = "0%";
            chart.GraphPane.Border.IsVisible = false;
            // Forces a repaint so the newly built chart is drawn.
            chart.Invalidate();
        }
    }
}
