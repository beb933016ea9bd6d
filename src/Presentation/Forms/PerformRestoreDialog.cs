/*
 * Shows restore progress and runs the restore on a BackgroundWorker once the form is visible. The
 * worker first gathers the files in RestoreOptions that do not yet exist at their target path and
 * sums their sizes. It then restores each one through Global.Engine, passing the worker, the total
 * and a running done size by ref. Progress events update the overall bar, a time-left estimate
 * that a one-second timer counts down between reports, and a details list of items. RestoreOptions
 * must be set before Load, and Cancel shows a popup that the completion handler closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obledor.Backup.Model;

namespace Obledor.Backup.Presentation.Forms {
    public class PerformRestoreDialog : CloseToNotifyIconForm {
        private IContainer components;
        private Label downloadingLabel;
        private BackgroundWorker backgroundWorker;
        private Button cancelButton;
        private Panel detailsPanel;
        private GroupBox detailsGroupBox;
        private Button hideDetailsButton;
        private Button showDetailsButton;
        private Button hideButton;
        private ProgressBar downloadingProgressBar;
        private Label downloadingLeftLabel;
        private ListView detailsListView;
        private ColumnHeader operationHeader;
        private ColumnHeader fileHeader;
        private ColumnHeader completedColumn;
        private Timer countdownTimer;
        private PictureBox pictureBox1;
        private Panel headerPanel;
        private Label label4;
        private GroupBox mainGroupBox;
        /// <summary>
        /// Backing field for RestoreOptions; it is read on the worker thread while the restore
        /// runs.
        /// </summary>
        private RestoreOptions myRestoreOptions;

        /// <summary>
        /// Remaining time and the label to rewrite; stored in countdownTimer.Tag so each tick can
        /// count down from the latest estimate.
        /// </summary>
        class CountdownInfo {
            public TimeSpan Left;
            public Label Label;
        }

        /// <summary>
        /// Created only by cancelButton_Click and closed in the completion handler when the run
        /// ends cancelled.
        /// </summary>
        private ProgressPopup myCancelProgressPopup;


        /// <summary>
        /// Starts at -1 so the first report always counts as a new phase and sets
        /// myCurrentPhaseStarted.
        /// </summary>
        private int myLastPhase = -1;
        /// <summary>
        /// Previous report; its CurrentItemName decides whether a report adds a details row or
        /// updates the last one.
        /// </summary>
        private ProgressInfo myLastProgressInfo;
        private DateTime myCurrentPhaseStarted;

        public PerformRestoreDialog() {
            InitializeComponent();

            Text = Global.ProductName;
            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The show and hide details buttons share one location, so exactly one of them must be
        /// visible at a time.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformRestoreDialog));
            this.downloadingLabel = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.cancelButton = new System.Windows.Forms.Button();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.detailsGroupBox = new System.Windows.Forms.GroupBox();
            this.detailsListView = new System.Windows.Forms.ListView();
            this.operationHeader = new System.Windows.Forms.ColumnHeader();
            this.fileHeader = new System.Windows.Forms.ColumnHeader();
            this.completedColumn = new System.Windows.Forms.ColumnHeader();
            this.hideDetailsButton = new System.Windows.Forms.Button();
            this.showDetailsButton = new System.Windows.Forms.Button();
            this.hideButton = new System.Windows.Forms.Button();
            this.downloadingProgressBar = new System.Windows.Forms.ProgressBar();
            this.downloadingLeftLabel = new System.Windows.Forms.Label();
            this.countdownTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.detailsPanel.SuspendLayout();
            this.detailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.mainGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList16
            // 
            this.imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.Images.SetKeyName(0, "download_16.png");
            // 
            // downloadingLabel
            // 
            this.downloadingLabel.AutoSize = true;
            this.downloadingLabel.Location = new System.Drawing.Point(6, 25);
            this.downloadingLabel.Name = "downloadingLabel";
            this.downloadingLabel.Size = new System.Drawing.Size(92, 13);
            this.downloadingLabel.TabIndex = 0;
            this.downloadingLabel.Text = "Downloading (0%)";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.Location = new System.Drawing.Point(568, 379);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.detailsGroupBox);
            this.detailsPanel.Location = new System.Drawing.Point(6, 147);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(640, 225);
            this.detailsPanel.TabIndex = 2;
            // 
            // detailsGroupBox
            // 
            this.detailsGroupBox.Controls.Add(this.detailsListView);
            this.detailsGroupBox.Location = new System.Drawing.Point(3, 3);
            this.detailsGroupBox.Name = "detailsGroupBox";
            this.detailsGroupBox.Size = new System.Drawing.Size(634, 219);
            this.detailsGroupBox.TabIndex = 0;
            this.detailsGroupBox.TabStop = false;
            this.detailsGroupBox.Text = "Details";
            // 
            // detailsListView
            // 
            this.detailsListView.AutoArrange = false;
            this.detailsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.operationHeader,
            this.fileHeader,
            this.completedColumn});
            this.detailsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.detailsListView.Location = new System.Drawing.Point(6, 19);
            this.detailsListView.MultiSelect = false;
            this.detailsListView.Name = "detailsListView";
            this.detailsListView.ShowGroups = false;
            this.detailsListView.Size = new System.Drawing.Size(622, 194);
            this.detailsListView.SmallImageList = this.imageList16;
            this.detailsListView.TabIndex = 0;
            this.detailsListView.UseCompatibleStateImageBehavior = false;
            this.detailsListView.View = System.Windows.Forms.View.Details;
            this.detailsListView.SelectedIndexChanged += new System.EventHandler(this.detailsListView_SelectedIndexChanged);
            // 
            // operationHeader
            // 
            this.operationHeader.Text = "Operation";
            this.operationHeader.Width = 88;
            // 
            // fileHeader
            // 
            this.fileHeader.Text = "File";
            this.fileHeader.Width = 430;
            // 
            // completedColumn
            // 
            this.completedColumn.Text = "Completed";
            this.completedColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.completedColumn.Width = 80;
            // 
            // hideDetailsButton
            // 
            this.hideDetailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.hideDetailsButton.Image = global::Obledor.Backup.Properties.Resources.hide_details_16;
            this.hideDetailsButton.Location = new System.Drawing.Point(286, 378);
            this.hideDetailsButton.Name = "hideDetailsButton";
            this.hideDetailsButton.Size = new System.Drawing.Size(100, 25);
            this.hideDetailsButton.TabIndex = 5;
            this.hideDetailsButton.Text = "Hide Details";
            this.hideDetailsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hideDetailsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.hideDetailsButton.UseVisualStyleBackColor = true;
            this.hideDetailsButton.Click += new System.EventHandler(this.hideDetailsButton_Click);
            // 
            // showDetailsButton
            // 
            this.showDetailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.showDetailsButton.Image = global::Obledor.Backup.Properties.Resources.show_details_16;
            this.showDetailsButton.Location = new System.Drawing.Point(286, 378);
            this.showDetailsButton.Name = "showDetailsButton";
            this.showDetailsButton.Size = new System.Drawing.Size(100, 25);
            this.showDetailsButton.TabIndex = 4;
            this.showDetailsButton.Text = "Show Details";
            this.showDetailsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showDetailsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.showDetailsButton.UseVisualStyleBackColor = true;
            this.showDetailsButton.Click += new System.EventHandler(this.showDetailsButton_Click);
            // 
            // hideButton
            // 
            this.hideButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.hideButton.Location = new System.Drawing.Point(9, 379);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new System.Drawing.Size(125, 23);
            this.hideButton.TabIndex = 3;
            this.hideButton.Text = "Run in Background";
            this.hideButton.UseVisualStyleBackColor = true;
            this.hideButton.Click += new System.EventHandler(this.hideButton_Click);
            // 
            // downloadingProgressBar
            // 
            this.downloadingProgressBar.Location = new System.Drawing.Point(9, 41);
            this.downloadingProgressBar.Name = "downloadingProgressBar";
            this.downloadingProgressBar.Size = new System.Drawing.Size(622, 18);
            this.downloadingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.downloadingProgressBar.TabIndex = 1;
            // 
            // downloadingLeftLabel
            // 
            this.downloadingLeftLabel.Location = new System.Drawing.Point(549, 25);
            this.downloadingLeftLabel.Name = "downloadingLeftLabel";
            this.downloadingLeftLabel.Size = new System.Drawing.Size(85, 13);
            this.downloadingLeftLabel.TabIndex = 2;
            this.downloadingLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // countdownTimer
            // 
            this.countdownTimer.Interval = 1000;
            this.countdownTimer.Tick += new System.EventHandler(this.countdownTimer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.restore_48;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(7, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(54, 51);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(114)))), ((int)(((byte)(137)))));
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = System.Drawing.Color.White;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(660, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(58, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(241, 29);
            this.label4.TabIndex = 0;
            this.label4.Text = "Performing Restore...";
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.Controls.Add(this.downloadingLabel);
            this.mainGroupBox.Controls.Add(this.downloadingProgressBar);
            this.mainGroupBox.Controls.Add(this.downloadingLeftLabel);
            this.mainGroupBox.Location = new System.Drawing.Point(6, 67);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Size = new System.Drawing.Size(640, 74);
            this.mainGroupBox.TabIndex = 1;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "Restoring [{0}]";
            // 
            // PerformRestoreDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 411);
            this.Controls.Add(this.mainGroupBox);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.hideDetailsButton);
            this.Controls.Add(this.showDetailsButton);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PerformRestoreDialog";
            this.ShowInTaskbar = true;
            this.Text = "PerformRestoreDialog";
            this.Shown += new System.EventHandler(this.PerformRestoreDialog_Shown);
            this.Load += new System.EventHandler(this.PerformRestoreDialog_Load);
            this.detailsPanel.ResumeLayout(false);
            this.detailsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.mainGroupBox.ResumeLayout(false);
            this.mainGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        public RestoreOptions RestoreOptions {
            get { return myRestoreOptions; }
            set { myRestoreOptions = value; }
        }

        /// <summary>
        /// Fills the {0} placeholder of the group title with the backup set name, then collapses
        /// the details panel so the dialog opens compact.
        /// </summary>
        private void PerformRestoreDialog_Load(object sender, EventArgs e) {
            mainGroupBox.Text = String.Format(mainGroupBox.Text, myRestoreOptions.BackupSet.Name);
            HideDetails();
        }

        /// <summary>
        /// Starting on Shown rather than Load means progress reports never arrive before the window
        /// exists on screen.
        /// </summary>
        private void PerformRestoreDialog_Shown(object sender, EventArgs e) {
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            long totalSize = 0;
            long doneSize = 0;

            List<BackupFile> listToRestore = new List<BackupFile>();

            // get all item that have to be restored
            foreach (BackupFile backupFile in myRestoreOptions.FileList) {
                string path = backupFile.Path;
                if (!myRestoreOptions.OriginalLocation) {
                    // The colon is dropped so the drive letter becomes a folder: "C:\Docs\a.txt"
                    // under "D:\Restore" becomes "D:\Restore\C\Docs\a.txt".
                    path = myRestoreOptions.CustomLocationPath + "\\" + path.Replace(":", "");
                }
                // Files already present are skipped, and totalSize counts only the files still to
                // restore.
                if (!Global.Engine.DoesFileExistLocally(backupFile, path)) {
                    listToRestore.Add(backupFile);
                    totalSize += backupFile.Size;
                }
            }

            foreach (BackupFile backupFile in listToRestore) {
                string path = backupFile.Path;
                if (!myRestoreOptions.OriginalLocation) {
                    // Same target path rule as the first pass, so the restore writes where the
                    // existence check looked.
                    path = myRestoreOptions.CustomLocationPath + "\\" + path.Replace(":", "");
                }
                Global.Engine.DoRestoreFile(backupFile, path, backgroundWorker, e, totalSize, ref doneSize);

                // Cancellation is checked only between files; setting e.Cancel makes
                // RunWorkerCompleted see Cancelled.
                if (backgroundWorker.CancellationPending) {
                    e.Cancel = true;
                    return;
                }
            }
            // Final report with an empty item name, so the handler refreshes only the bar and
            // label and skips the time and details updates.
            backgroundWorker.ReportProgress(-1, new ProgressInfo(0, totalSize, totalSize, "", -1L, -1L));
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            ProgressInfo progressInfo = (ProgressInfo)e.UserState;

            // Resetting the start time on a phase change keeps the estimate based on the current
            // phase only.
            if (progressInfo.Phase != myLastPhase) {
                myCurrentPhaseStarted = DateTime.Now;
                myLastPhase = progressInfo.Phase;
            }

            int percentage;
            // Equal counts force 100, which also avoids a 0/0 division when there is nothing to
            // do; otherwise 250 of 1000 gives 25.
            if (progressInfo.TotalCompletedOperations == progressInfo.TotalOperations) {
                percentage = 100;
            }
            else {
                percentage = Convert.ToInt32(100 * ((float)progressInfo.TotalCompletedOperations / (float)progressInfo.TotalOperations));
            }
            downloadingProgressBar.Value = percentage;
            downloadingLabel.Text = String.Format("Downloading ({0}%)", percentage);

            if (progressInfo.CurrentItemName != "") {
                if (progressInfo.TotalCompletedOperations > 0) {
                    // Average time per completed operation times those remaining: 30 s for 250 of
                    // 1000 is 0.12 s each, times 750 gives 90 s, "00h:01m:30s left".
                    TimeSpan leftTimeSpan = new TimeSpan((((DateTime.Now - myCurrentPhaseStarted).Ticks / progressInfo.TotalCompletedOperations) * (progressInfo.TotalOperations - progressInfo.TotalCompletedOperations)));
                    downloadingLeftLabel.Text = String.Format("{0}h:{1}m:{2}s left", FormatAsDoubleDigits(leftTimeSpan.Hours), FormatAsDoubleDigits(leftTimeSpan.Minutes), FormatAsDoubleDigits(leftTimeSpan.Seconds));

                    CountdownInfo countdownInfo = new CountdownInfo();
                    countdownInfo.Label = downloadingLeftLabel;
                    countdownInfo.Left = leftTimeSpan;
                    // Replacing the Tag on each report restarts the countdown from the newest
                    // estimate.
                    countdownTimer.Tag = countdownInfo;
                    countdownTimer.Enabled = true;
                }
                else {
                    downloadingLeftLabel.Text = "<unknown> left";
                    countdownTimer.Enabled = false;
                }

                if (progressInfo.CurrentItemName != "") {
                    // An item reporting zero operations is shown as 1 of 1, so its row reads 100%
                    // instead of dividing by zero.
                    if (progressInfo.CurrentItemOperations == 0) {
                        progressInfo.CurrentItemOperations = 1;
                        progressInfo.CurrentItemCompletedOperations = 1;
                    }
                    // A new name adds a row. Otherwise the last row's Completed column
                    // (SubItems[2]) is updated, which assumes reports for one item arrive
                    // consecutively.
                    if (myLastProgressInfo == null || (myLastProgressInfo != null && progressInfo.CurrentItemName != myLastProgressInfo.CurrentItemName)) {
                        ListViewItem newItem = new ListViewItem();
                        newItem.Name = progressInfo.CurrentItemName;
                        newItem.Text = "Downloading";
                        newItem.ImageIndex = 0;
                        newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, progressInfo.CurrentItemName));
                        newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, (Convert.ToInt32(100 * ((float)progressInfo.CurrentItemCompletedOperations / (float)progressInfo.CurrentItemOperations))) + "%"));
                        detailsListView.Items.Add(newItem);
                        detailsListView.EnsureVisible(newItem.Index);
                    }
                    else {
                        detailsListView.Items[detailsListView.Items.Count - 1].SubItems[2].Text = (Convert.ToInt32(100 * ((float)progressInfo.CurrentItemCompletedOperations / (float)progressInfo.CurrentItemOperations))) + "%";
                    }
                }
            }

            myLastProgressInfo = progressInfo;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                // Rethrows the worker's exception on the UI thread instead of closing the dialog.
                throw e.Error;
            }
            else {
                // set before DialogResult, which closes a modal form at once on Mono
                AllowClose = true;
                if (e.Cancelled) {
                    // cancel succeeded
                    myCancelProgressPopup.Close();
                    DialogResult = DialogResult.Cancel;
                }
                else {
                    DialogResult = DialogResult.OK;
                }

                // we're done
                Close();
            }
        }

        /// <summary>
        /// Disabling the button keeps a second click from creating another popup; the worker stops
        /// after its current file.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            myCancelProgressPopup = new ProgressPopup("Cancelling...", this);
            myCancelProgressPopup.Show();
            backgroundWorker.CancelAsync();
            cancelButton.Enabled = false;
        }

        /// <summary>
        /// Pads values 0 to 9 with a leading zero, so 7 becomes "07".
        /// </summary>
        private string FormatAsDoubleDigits(int aDigit) {
            if (aDigit < 10) {
                return "0" + aDigit.ToString();
            }
            return aDigit.ToString();
        }

        /// <summary>
        /// Goes through the base form's Close handling; AllowClose is still unset here, unlike in
        /// the completion handler.
        /// </summary>
        private void hideButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void hideDetailsButton_Click(object sender, EventArgs e) {
            HideDetails();
        }

        private void showDetailsButton_Click(object sender, EventArgs e) {
            ShowDetails();
        }

        /// <summary>
        /// Shrinks the form by the panel height. It must alternate with ShowDetails, which it does
        /// because only the visible button can call either one.
        /// </summary>
        private void HideDetails() {
            hideDetailsButton.Visible = false;
            showDetailsButton.Visible = true;
            detailsPanel.Visible = false;
            Height -= detailsPanel.Height;
        }

        private void ShowDetails() {
            showDetailsButton.Visible = false;
            hideDetailsButton.Visible = true;
            detailsPanel.Visible = true;
            Height += detailsPanel.Height;
        }

        /// <summary>
        /// Clears any selection immediately so rows never stay highlighted.
        /// </summary>
        private void detailsListView_SelectedIndexChanged(object sender, EventArgs e) {
            // never, ever, select anything in the listview
            foreach (ListViewItem item in detailsListView.SelectedItems) {
                item.Selected = false;
            }
        }

        private void countdownTimer_Tick(object sender, EventArgs e) {
            CountdownInfo countdownInfo = (CountdownInfo)countdownTimer.Tag;
            // Counts down one second per tick and clamps at zero, so an overrun estimate shows
            // "00h:00m:00s left" rather than a negative time.
            countdownInfo.Left = countdownInfo.Left.Subtract(new TimeSpan(0, 0, 1));
            if (countdownInfo.Left.Ticks < 0) {
                countdownInfo.Left = new TimeSpan(0);
            }
            countdownInfo.Label.Text = String.Format("{0}h:{1}m:{2}s left", FormatAsDoubleDigits(countdownInfo.Left.Hours), FormatAsDoubleDigits(countdownInfo.Left.Minutes), FormatAsDoubleDigits(countdownInfo.Left.Seconds));
        }
    }
}
