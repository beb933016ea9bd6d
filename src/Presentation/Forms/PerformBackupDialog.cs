/*
 * Runs one backup of a BackupSet on a BackgroundWorker and shows its progress. Once the form is
 * shown, the worker builds a Snapshot, has Global.Engine analyze it, uploads each file the
 * analysis returns, and finally stores the snapshot. ProgressInfo reports tagged with phase 0
 * (analyzing) or phase 1 (uploading) drive the two progress bars, the time-left labels, a
 * one-second countdown timer and the details list. A cancelled run, including one whose folder is
 * missing, deletes what was recorded in myPartialBackupInfo on a second worker and closes with
 * DialogResult.Cancel. A completed run closes with DialogResult.OK.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Obledor.Backup.Model;

#endregion

namespace Obledor.Backup.Presentation.Forms {
    public class PerformBackupDialog : CloseToNotifyIconForm {

        #region Fields
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label uploadingLabel;
        private System.Windows.Forms.ProgressBar uploadingProgressBar;
        private System.Windows.Forms.Label analyzingLabel;
        private System.Windows.Forms.ProgressBar analyzingProgressBar;
        private System.ComponentModel.BackgroundWorker deleteBackgroundWorker;
        private System.Windows.Forms.Button hideButton;
        private System.Windows.Forms.Panel detailsPanel;
        private System.Windows.Forms.Button showDetailsButton;
        private System.Windows.Forms.Button hideDetailsButton;
        private System.Windows.Forms.GroupBox detailsGroupBox;
        private System.Windows.Forms.Label dowloadingLeftLabel;
        private System.Windows.Forms.Label uploadingLeftLabel;
        private System.Windows.Forms.ListView detailsListView;
        private System.Windows.Forms.ColumnHeader operationHeader;
        private System.Windows.Forms.ColumnHeader fileHeader;
        private System.Windows.Forms.ColumnHeader completedColumn;
        private System.Windows.Forms.Timer countdownTimer;
        private System.Windows.Forms.GroupBox mainGroupBox;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cancelButton;
        
        /// <summary>
        /// The same list instance goes to DoBackupFile during uploads and to DeletePartialBackup on
        /// cancel, so it must not be replaced between the two.
        /// </summary>
        List<string> myPartialBackupInfo = new List<string>();
        private BackupSet myBackupSet;
        /// <summary>
        /// Starts at -1, which matches no phase, so the first progress report always starts the
        /// phase clock.
        /// </summary>
        int myLastPhase = -1;
        ProgressPopup myCancelProgressPopup;
        /// <summary>
        /// Stays empty unless the backup folder was not found; in that case the dialog ends with
        /// DialogResult.Cancel and this text.
        /// </summary>
        string myError = "";
        /// <summary>
        /// Null until the first report; used to decide whether a report belongs to the same details
        /// row as the one before it.
        /// </summary>
        ProgressInfo myLastProgressInfo;
        /// <summary>
        /// Start of the current phase, the base for the time-left estimate.
        /// </summary>
        System.DateTime myCurrentPhaseStarted;

        #endregion


        public PerformBackupDialog() {
            InitializeComponent();
            this.Text = Global.ProductName;
            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
        }

        #region Properties

        public BackupSet BackupSet {
            get { return myBackupSet; }
            set { myBackupSet = value; }
        }

        /// <summary>
        /// Read after the dialog closes; it is non-empty only for the missing-folder case set in
        /// backgroundWorker_DoWork.
        /// </summary>
        public string Error {
            get  {
                return myError;
            }
        } 

        #endregion

        #region Form Events

        private void PerformBackupDialog_Load(object sender, EventArgs e) {
            // The designer text contains a {0} placeholder, so BackupSet must be assigned before
            // the form loads.
            mainGroupBox.Text = string.Format(mainGroupBox.Text, myBackupSet.Name);

            // The form starts collapsed: this subtracts the details panel height from the designer
            // height.
            HideDetails();
        }

        private void HideDetails() {
            hideDetailsButton.Visible = false;
            showDetailsButton.Visible = true;
            detailsPanel.Visible = false;
            // Height is adjusted relatively, so HideDetails and ShowDetails must alternate; only
            // one of the two buttons is visible at a time, which keeps them paired.
            this.Height -= this.detailsPanel.Height;
        }


        private void ShowDetails() {
            showDetailsButton.Visible = false;
            hideDetailsButton.Visible = true;
            detailsPanel.Visible = true;
            this.Height += this.detailsPanel.Height;
        } 

        private void PerformBackupDialog_Shown(object sender, EventArgs e) {
            // Starting in Shown rather than Load means the dialog is on screen before the first
            // progress report arrives.
            backgroundWorker.RunWorkerAsync();
        } 

        #endregion

        #region BackgroundWorker Events

        /// <summary>
        /// Runs on the worker thread and touches no controls. All UI changes go through
        /// ReportProgress to backgroundWorker_ProgressChanged.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            // Reset before any early return, so a cancel takes back only this backup's bytes.
            Global.CurrentStorageCount = 0;
            Snapshot mySnapshot;
            try {
                // If the folder is missing, e.Cancel makes the completion handler treat this like
                // a user cancel, so the delete worker runs with whatever the partial list holds
                // (empty at this point).
                mySnapshot = new Snapshot(myBackupSet);
            }//Makes the snapshot
            catch (DirectoryNotFoundException) {
                myError = string.Format("Unable able to backup the backup set [{0}] becauset the folder '{1}' could not be found.", myBackupSet.Name, myBackupSet.FolderPath);
                e.Cancel = true;
                return;
            }         


            // The worker and event args are passed in so analysis can report phase-0 progress.
            // Cancellation is only acted on at the checks after each engine call.
            List<BackupFile> determinedUploadIsNeeded = Global.Engine.AnalyzeFilesForBackup(mySnapshot, backgroundWorker, e);
            if (backgroundWorker.CancellationPending) {
                e.Cancel = true;
                return;
            }

            // The -1 percentage is never read; ProgressChanged uses only the ProgressInfo in
            // UserState.
            backgroundWorker.ReportProgress(-1, new ProgressInfo(0, mySnapshot.FileList.Count, mySnapshot.FileList.Count, "", -1, -1));

            // Accumulates bytes across all files through ref, alongside the snapshot's total
            // transfer size.
            long bytesTransferred = 0;

            //Backs up each file that the analysis found to need it
            foreach (BackupFile backupFile in determinedUploadIsNeeded) {
                Global.Engine.DoBackupFile(backupFile, backgroundWorker, e, myPartialBackupInfo,
                    mySnapshot.SizeOfTransfer, ref bytesTransferred);
                if (backgroundWorker.CancellationPending) {
                    e.Cancel = true;
                    return;
                }
            }

            backgroundWorker.ReportProgress(-1, new ProgressInfo(1, mySnapshot.SizeOfTransfer, mySnapshot.SizeOfTransfer, "", -1, -1));

            //Puts the snapshot after the backup has finished
            Global.Engine.PutSnapshot(mySnapshot);
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call. Phase 0 and phase 1 each own one
        /// bar, one percentage label and one time-left label.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            ProgressInfo progress = (ProgressInfo)e.UserState;

            if (progress.Phase != myLastPhase) {
                myCurrentPhaseStarted = DateTime.Now;
                myLastPhase = progress.Phase;
            }

            int totalPercentComplete;
            // Equal counts show exactly 100, which also covers 0 of 0. Otherwise the value is
            // rounded, for example 3 of 8 gives 37.5, which Convert.ToInt32 rounds to the even
            // neighbour, 38.
            if (progress.TotalCompletedOperations == progress.TotalOperations) totalPercentComplete = 100;
            else totalPercentComplete = Convert.ToInt32(100 * ((float)progress.TotalCompletedOperations / (float)progress.TotalOperations));

            ProgressBar controlProgressBar = null;
            string controlText = "";
            Label controlTotalPercenteLabel = null;
            Label controlTimeRemainingLabel = null;
            int currentListItemImageIndex = -1;


            #region Update The Progress Bar
            
            // The image index matches the imageList16 keys set in InitializeComponent: 0 for
            // analyze, 1 for upload.
            switch (progress.Phase) {
                case 0: //Analyzing
                    controlProgressBar = analyzingProgressBar;
                    controlText = "Analyzing";
                    controlTotalPercenteLabel = analyzingLabel;
                    controlTimeRemainingLabel = dowloadingLeftLabel;
                    currentListItemImageIndex = 0;
                    break;
                case 1: //Uploading
                    controlProgressBar = uploadingProgressBar;
                    controlText = "Uploading";
                    controlTotalPercenteLabel = uploadingLabel;
                    controlTimeRemainingLabel = uploadingLeftLabel;
                    currentListItemImageIndex = 1;
                    break;
                default:
                    break;
            }

            controlProgressBar.Value = totalPercentComplete;
            controlTotalPercenteLabel.Text = string.Format("{0} ({1}%)", controlText, totalPercentComplete);

            if (progress.TotalCompletedOperations > 0) {
                TimeSpan timeElapsed = new TimeSpan(DateTime.Now.Ticks - myCurrentPhaseStarted.Ticks);
                // Linear extrapolation: elapsed time per completed operation times the operations
                // remaining. For example, 20 s for 4 of 10 gives 5 s each, times 6, which is 30 s.
                TimeSpan timeLeft = new TimeSpan(timeElapsed.Ticks / progress.TotalCompletedOperations * (progress.TotalOperations - progress.TotalCompletedOperations));
                controlTimeRemainingLabel.Text = string.Format("{0}h:{1}m:{2}s left",
                    FormatAsDoubleDigits(timeLeft.Hours),
                    FormatAsDoubleDigits(timeLeft.Minutes),
                    FormatAsDoubleDigits(timeLeft.Seconds));
                CountdownInfo countdownInfo = new CountdownInfo();
                countdownInfo.Label = controlTimeRemainingLabel;
                countdownInfo.Left = timeLeft;
                // Each report replaces the countdown state, so the timer ticks down from the
                // newest estimate until the next report.
                countdownTimer.Tag = countdownInfo;
                countdownTimer.Enabled = true;
            }
            else {
                // With nothing completed there is no rate to extrapolate from, so the countdown
                // stops.
                controlTimeRemainingLabel.Text = "<unknown> left";
                countdownTimer.Enabled = false;
            }

            #endregion

            #region Update Details Listview

            // Reports with an empty item name change only the bars and leave the details list
            // alone.
            if (progress.CurrentItemName != "") {
                // An item with no operations is shown as 1 of 1 (100%) instead of dividing by
                // zero. This changes the report object itself, and that object is kept as
                // myLastProgressInfo.
                if (progress.CurrentItemOperations == 0) {
                    progress.CurrentItemOperations = 1;
                    progress.CurrentItemCompletedOperations = 1;
                }

                //If there is no previous item, or the current item name differs from the last one, add it

                if (myLastProgressInfo == null || (myLastProgressInfo != null && progress.CurrentItemName != myLastProgressInfo.CurrentItemName)) {
                    // A new row is added only when the item name differs from the previous report.
                    // Otherwise the last row's third cell (SubItems[2], after the operation text
                    // and file name) gets the new percentage. A name reported again after a
                    // different one gets a second row.
                    ListViewItem item = new ListViewItem();
                    item.Name = progress.CurrentItemName;
                    item.Text = controlText;
                    item.ImageIndex = currentListItemImageIndex;
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, progress.CurrentItemName));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item,
                        (Convert.ToInt32(100 * ((float)progress.CurrentItemCompletedOperations / (float)progress.CurrentItemOperations)).ToString()) + "%"));
                    this.detailsListView.Items.Add(item);
                    detailsListView.EnsureVisible(item.Index);
                }
                else {
                    //Otherwise update it
                    this.detailsListView.Items[this.detailsListView.Items.Count - 1].SubItems[2].Text =
                    (Convert.ToInt32(100 * ((float)progress.CurrentItemCompletedOperations / (float)progress.CurrentItemOperations)).ToString()) + "%";
                }
            }

            #endregion

            myLastProgressInfo = progress;
        }
        
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // An exception thrown in DoWork is rethrown here on the UI thread.
            if (e.Error != null) throw e.Error;

            if (e.Cancelled) {
                deleteBackgroundWorker.RunWorkerAsync();
            }
            else {
                // AllowClose lets this close actually end the form; otherwise the base form only
                // hides to the notification icon. It comes first: Mono closes a modal form as soon
                // as its DialogResult is set.
                this.AllowClose = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Runs off the UI thread so the cancel popup stays responsive while partial data is
        /// removed.
        /// </summary>
        private void deleteBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            Global.Engine.DeletePartialBackup(myPartialBackupInfo);
        }

        private void deleteBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) throw e.Error;

            // The popup exists only after a user cancel; the missing-folder path arrives here
            // without one.
            if (myCancelProgressPopup != null)
                myCancelProgressPopup.Close();

            // Set before DialogResult for the same reason as in the success path.
            this.AllowClose = true;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Button Events
        /// <summary>
        /// Cancellation is cooperative: the upload continues until the next CancellationPending
        /// check. Disabling the button prevents a second popup and a second request.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            myCancelProgressPopup = new ProgressPopup("Cancelling...", (Form)this);
            myCancelProgressPopup.Show();
            backgroundWorker.CancelAsync();
            cancelButton.Enabled = false;
        }
        private void hideDetailsButton_Click(object sender, EventArgs e) {
            HideDetails();
        }

        private void showDetailsButton_Click(object sender, EventArgs e) {
            ShowDetails();
        }

        /// <summary>
        /// AllowClose is still false here, so the base form hides instead of closing, and the
        /// worker keeps running.
        /// </summary>
        private void hideButton_Click(object sender, EventArgs e) {
            this.Close();
        } 
        #endregion
        #region Misc
        /// <summary>
        /// Pads 0 to 9 with a leading zero, for example 5 gives "05" and 12 gives "12".
        /// </summary>
        private string FormatAsDoubleDigits(int aDigit) {
            if (aDigit < 10) return "0" + aDigit.ToString();
            return aDigit.ToString();
        }

        /// <summary>
        /// Clears every selection at once, so rows can never stay highlighted.
        /// </summary>
        private void detailsListView_SelectedIndexChanged(object sender, EventArgs e) {
            foreach (ListViewItem item in this.detailsListView.SelectedItems) {
                item.Selected = false;
            }
        } 
        #endregion

        #region Countdown Timer

        /// <summary>
        /// Countdown state shared through the timer's Tag: the label to update and the time still
        /// left.
        /// </summary>
        private class CountdownInfo {
            public TimeSpan Left;
            public Label Label;
        }


        /// <summary>
        /// Fires every 1000 ms and takes one second off. The value is held at zero, so 00:00:00 is
        /// shown until the next report resets it.
        /// </summary>
        private void countdownTimer_Tick(object sender, EventArgs e) {
            CountdownInfo info = (CountdownInfo)this.countdownTimer.Tag;

            info.Left = info.Left.Subtract(new TimeSpan(0, 0, 1));
            if (info.Left.Ticks < 0) info.Left = new TimeSpan(0);
            info.Label.Text = string.Format("{0}h:{1}m:{2}s left",
                    FormatAsDoubleDigits(info.Left.Hours),
                    FormatAsDoubleDigits(info.Left.Minutes),
                    FormatAsDoubleDigits(info.Left.Seconds));
        } 

        #endregion

        #region Dispose & Design Code

        /// <summary>
        /// The components container owns countdownTimer, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformBackupDialog));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.uploadingLabel = new System.Windows.Forms.Label();
            this.uploadingProgressBar = new System.Windows.Forms.ProgressBar();
            this.analyzingLabel = new System.Windows.Forms.Label();
            this.analyzingProgressBar = new System.Windows.Forms.ProgressBar();
            this.deleteBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.detailsGroupBox = new System.Windows.Forms.GroupBox();
            this.detailsListView = new System.Windows.Forms.ListView();
            this.operationHeader = new System.Windows.Forms.ColumnHeader();
            this.fileHeader = new System.Windows.Forms.ColumnHeader();
            this.completedColumn = new System.Windows.Forms.ColumnHeader();
            this.hideButton = new System.Windows.Forms.Button();
            this.showDetailsButton = new System.Windows.Forms.Button();
            this.hideDetailsButton = new System.Windows.Forms.Button();
            this.dowloadingLeftLabel = new System.Windows.Forms.Label();
            this.uploadingLeftLabel = new System.Windows.Forms.Label();
            this.countdownTimer = new System.Windows.Forms.Timer(this.components);
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.detailsPanel.SuspendLayout();
            this.detailsGroupBox.SuspendLayout();
            this.mainGroupBox.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList16
            // 
            this.imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.Images.SetKeyName(0, "analyze_16.png");
            this.imageList16.Images.SetKeyName(1, "upload_16.png");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // uploadingLabel
            // 
            this.uploadingLabel.AutoSize = true;
            this.uploadingLabel.Location = new System.Drawing.Point(6, 68);
            this.uploadingLabel.Name = "uploadingLabel";
            this.uploadingLabel.Size = new System.Drawing.Size(78, 13);
            this.uploadingLabel.TabIndex = 3;
            this.uploadingLabel.Text = "Uploading (0%)";
            // 
            // uploadingProgressBar
            // 
            this.uploadingProgressBar.Location = new System.Drawing.Point(9, 84);
            this.uploadingProgressBar.Name = "uploadingProgressBar";
            this.uploadingProgressBar.Size = new System.Drawing.Size(618, 18);
            this.uploadingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.uploadingProgressBar.TabIndex = 5;
            // 
            // analyzingLabel
            // 
            this.analyzingLabel.AutoSize = true;
            this.analyzingLabel.Location = new System.Drawing.Point(6, 24);
            this.analyzingLabel.Name = "analyzingLabel";
            this.analyzingLabel.Size = new System.Drawing.Size(75, 13);
            this.analyzingLabel.TabIndex = 0;
            this.analyzingLabel.Text = "Analyzing (0%)";
            // 
            // analyzingProgressBar
            // 
            this.analyzingProgressBar.Location = new System.Drawing.Point(9, 40);
            this.analyzingProgressBar.Name = "analyzingProgressBar";
            this.analyzingProgressBar.Size = new System.Drawing.Size(618, 18);
            this.analyzingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analyzingProgressBar.TabIndex = 2;
            // 
            // deleteBackgroundWorker
            // 
            this.deleteBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.deleteBackgroundWorker_DoWork);
            this.deleteBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.deleteBackgroundWorker_RunWorkerCompleted);
            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.detailsGroupBox);
            this.detailsPanel.Location = new System.Drawing.Point(7, 185);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(640, 251);
            this.detailsPanel.TabIndex = 2;
            // 
            // detailsGroupBox
            // 
            this.detailsGroupBox.Controls.Add(this.detailsListView);
            this.detailsGroupBox.Location = new System.Drawing.Point(3, 3);
            this.detailsGroupBox.Name = "detailsGroupBox";
            this.detailsGroupBox.Size = new System.Drawing.Size(634, 245);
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
            this.detailsListView.Size = new System.Drawing.Size(622, 220);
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
            // hideButton
            // 
            this.hideButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.hideButton.Location = new System.Drawing.Point(7, 443);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new System.Drawing.Size(125, 23);
            this.hideButton.TabIndex = 3;
            this.hideButton.Text = "Run in Background";
            this.hideButton.UseVisualStyleBackColor = true;
            this.hideButton.Click += new System.EventHandler(this.hideButton_Click);
            // 
            // showDetailsButton
            // 
            this.showDetailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.showDetailsButton.Image = global::Obledor.Backup.Properties.Resources.show_details_16;
            this.showDetailsButton.Location = new System.Drawing.Point(294, 442);
            this.showDetailsButton.Name = "showDetailsButton";
            this.showDetailsButton.Size = new System.Drawing.Size(100, 25);
            this.showDetailsButton.TabIndex = 4;
            this.showDetailsButton.Text = "Show Details";
            this.showDetailsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showDetailsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.showDetailsButton.UseVisualStyleBackColor = true;
            this.showDetailsButton.Click += new System.EventHandler(this.showDetailsButton_Click);
            // 
            // hideDetailsButton
            // 
            this.hideDetailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.hideDetailsButton.Image = global::Obledor.Backup.Properties.Resources.hide_details_16;
            this.hideDetailsButton.Location = new System.Drawing.Point(294, 442);
            this.hideDetailsButton.Name = "hideDetailsButton";
            this.hideDetailsButton.Size = new System.Drawing.Size(100, 25);
            this.hideDetailsButton.TabIndex = 5;
            this.hideDetailsButton.Text = "Hide Details";
            this.hideDetailsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hideDetailsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.hideDetailsButton.UseVisualStyleBackColor = true;
            this.hideDetailsButton.Click += new System.EventHandler(this.hideDetailsButton_Click);
            // 
            // dowloadingLeftLabel
            // 
            this.dowloadingLeftLabel.Location = new System.Drawing.Point(542, 24);
            this.dowloadingLeftLabel.Name = "dowloadingLeftLabel";
            this.dowloadingLeftLabel.Size = new System.Drawing.Size(85, 13);
            this.dowloadingLeftLabel.TabIndex = 1;
            this.dowloadingLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uploadingLeftLabel
            // 
            this.uploadingLeftLabel.Location = new System.Drawing.Point(542, 68);
            this.uploadingLeftLabel.Name = "uploadingLeftLabel";
            this.uploadingLeftLabel.Size = new System.Drawing.Size(85, 13);
            this.uploadingLeftLabel.TabIndex = 4;
            this.uploadingLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // countdownTimer
            // 
            this.countdownTimer.Interval = 1000;
            this.countdownTimer.Tick += new System.EventHandler(this.countdownTimer_Tick);
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.Controls.Add(this.uploadingLabel);
            this.mainGroupBox.Controls.Add(this.uploadingProgressBar);
            this.mainGroupBox.Controls.Add(this.analyzingProgressBar);
            this.mainGroupBox.Controls.Add(this.uploadingLeftLabel);
            this.mainGroupBox.Controls.Add(this.analyzingLabel);
            this.mainGroupBox.Controls.Add(this.dowloadingLeftLabel);
            this.mainGroupBox.Location = new System.Drawing.Point(7, 67);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Size = new System.Drawing.Size(637, 115);
            this.mainGroupBox.TabIndex = 1;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "Backing up [{0}]";
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(114)))), ((int)(((byte)(137)))));
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = System.Drawing.Color.White;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(657, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.backup_48;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(7, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(54, 51);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(58, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(236, 29);
            this.label4.TabIndex = 0;
            this.label4.Text = "Performing Backup...";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.Location = new System.Drawing.Point(569, 443);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // PerformBackupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 474);
            this.Controls.Add(this.hideDetailsButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.mainGroupBox);
            this.Controls.Add(this.showDetailsButton);
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.hideButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PerformBackupDialog";
            this.ShowInTaskbar = true;
            this.Text = "PerformBackupDialog";
            this.Shown += new System.EventHandler(this.PerformBackupDialog_Shown);
            this.Load += new System.EventHandler(this.PerformBackupDialog_Load);
            this.detailsPanel.ResumeLayout(false);
            this.detailsGroupBox.ResumeLayout(false);
            this.mainGroupBox.ResumeLayout(false);
            this.mainGroupBox.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
} // End namespace
