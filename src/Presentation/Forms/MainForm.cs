using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Obledor.Backup.Model;


namespace Obledor.Backup.Presentation.Forms
{
	public partial class MainForm : CloseToNotifyIconForm
	{
		private const string MACHINE_SEPARATOR = ":";
		
		// the URL to download updates from; the OBLEDOR_UPDATE_URL environment variable replaces it
		private static readonly string AUTO_UPDATE_URL = Environment.GetEnvironmentVariable("OBLEDOR_UPDATE_URL") ?? "http://www.vault-app.example/app_download/updates.xml";

		// progress popup dialog
		private ProgressPopup myCommonProgressDialog;
		
		// selected backup set
		private BackupSet mySelectedBackupSet;
		
		// Backup queue
		private Queue<BackupSet> myBackupQueue = new Queue<BackupSet>();
		private bool myBackingUp = false;
		
		// newly created backup sets
		private List<BackupSet> myNewlyCreatedBackupSets = new List<BackupSet>();
		
		#region Constructor

		/// <summary>
		/// constructor
		/// </summary>
		public MainForm(bool aStartMinimized)
		{
			// initialize ui
			InitializeComponent();

			// Mono hangs at exit while the tray icon is shown, so it is hidden first
			AppDomain.CurrentDomain.ProcessExit += delegate { notifyIcon.Visible = false; };

			// set properties
			Global.Windowing.MainForm = this;
			Global.Windowing.CurrentForm = this;

			// start minimized
			if (aStartMinimized) Global.Windowing.MinimizeToNotifyIcon(false);	
		}

		#endregion
		
		#region Methods
		
		public void ShowBalloonTip()
		{
			notifyIcon.ShowBalloonTip(0, Global.ProductName, "Running in background", ToolTipIcon.Info);
		}
		
		#region Events

		/// <summary>
		/// load event
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// init text
			this.Text = Global.ProductName;
			notifyIcon.Text = Global.ProductName;
			openToolStripMenuItem.Text = string.Format(openToolStripMenuItem.Text, Global.ProductName);
			
			// allow drag/drop
			listView.AllowDrop = true;
			
			// enable/disable controls
			EnableDisableControls();
		}
		
		#region Exit Events
		
		/// <summary>
		/// close menu items
		/// </summary>
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Global.Windowing.MinimizeToNotifyIcon();
		}

		// exit menu item selected
		// on quit context menu item selected
		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExitApplication();
		}

		/// <summary>
		/// exit app
		/// </summary>
		private void ExitApplication()
		{
			ExitApplication(false);
		}

		private void ExitApplication(bool aRestart)
		{
			// update storage
			Global.UpdateStorage();
			Global.UpdateTransfer();
			
			// save configuration
			Global.SaveConfiguration();

			// close
			this.AllowClose = true;
			this.Close();
			
			// restart
			if (aRestart) Application.Restart();
			else Application.Exit();			
		}
		
		#endregion
	
		/// <summary>
		/// context menu item handlers
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Global.Windowing.RestoreFromNotifyIcon();
		}
		
		/// <summary>
		/// notify icon events
		/// </summary>
		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			Global.Windowing.RestoreFromNotifyIcon();
		}
		
		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) Global.Windowing.Activate();
		}

		/// <summary>
		/// creates a new backup set
		/// </summary>
		private void newToolbarButton_Click(object sender, EventArgs e)
		{
			New();
		}

		/// <summary>
		/// creates a new backup set
		/// </summary>
		private void New()
		{
			// create new backup set
			using (NewBackupSetDialog newBackupSetDialog = new NewBackupSetDialog())
			{
				if (newBackupSetDialog.ShowDialog() == DialogResult.OK)
				{
					// create new backup set
					AddNewBackupSet(newBackupSetDialog.BackupSet);

					// refresh list
					RefreshListView();

					// put back online
					PutBackupSets();
				}
			}
		}
		
		private void AddNewBackupSet(BackupSet aBackupSet)
		{
			// add to local in memory copy
			Global.User.BackupSets.Add(aBackupSet);

			// log it
			Global.Engine.LogActivity(LogActivityType.New, string.Format("Created new backup set [{0}]", aBackupSet.Name));

			// add to newly created backup sets
			myNewlyCreatedBackupSets.Add(aBackupSet);
		}
		
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// enable/disable controls
			EnableDisableControls();
		}

		private void backupToolbarButton_Click(object sender, EventArgs e)
		{
			Backup();
		}
		
		private void Backup()
		{
			try
			{
				// set cursor
				Cursor.Current = Cursors.WaitCursor;
				
				// ping service
				Global.Engine.PingService();
			}
			catch (WebException ex)
			{
				// show message
				Global.ShowServiceUnavailableMessageBox(ex.Message);
				
				// return
				return;
			}
			finally
			{
				// restore cursor
				Cursor.Current = Cursors.Default;
			}
			
			// add to backup queue
			lock(this) myBackupQueue.Enqueue(GetSelectedBackupSet());
		}

		private void restoreToolbarButton_Click(object sender, EventArgs e)
		{
			Restore();
		}
		
		private void Restore()
		{
			try
			{
				// set cursor
				Cursor.Current = Cursors.WaitCursor;
				
				// ping service
				Global.Engine.PingService();
			}
			catch (WebException ex)
			{
				// show message
				Global.ShowServiceUnavailableMessageBox(ex.Message);
				
				// return
				return;
			}
			finally
			{
				// restore cursor
				Cursor.Current = Cursors.Default;
			}
			
			// disable quit
			quitToolStripMenuItem.Enabled = false;

			// show restore dialog
			using (RestoreDialog restoreDialog = new RestoreDialog())
			{
				// set properties
				restoreDialog.BackupSet = GetSelectedBackupSet();
					
				// show
				DialogResult dialogResult = restoreDialog.ShowDialog();
				
				// error?
				if (restoreDialog.Error != "") 
				{
					MessageBox.Show(restoreDialog.Error, Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					GetBackupSets();
				}
					
				// dialog result
				if (dialogResult == DialogResult.OK)
				{
					// log activity
					Global.Engine.LogActivity(LogActivityType.RestoreStart, string.Format("Started restore of [{0}]", restoreDialog.BackupSet.Name));
					
					// show notification
					notifyIcon.ShowBalloonTip(0, Global.ProductName, "Restoring [" + restoreDialog.BackupSet.Name + "]", ToolTipIcon.Info);

					// perform restore
					DialogResult performRestoreDialogResult;
					using (PerformRestoreDialog performRestoreDialog = new PerformRestoreDialog())
					{
						// set properties
						performRestoreDialog.RestoreOptions = restoreDialog.RestoreOptions;

						// show
						Global.Windowing.CurrentForm = performRestoreDialog;
						performRestoreDialogResult = performRestoreDialog.ShowDialog();
					}
					Global.Windowing.CurrentForm = this;

					// enable/disable controls
					EnableDisableControls();

					// cancelled?
					if (performRestoreDialogResult == DialogResult.Cancel)
					{
						// log cancel
						Global.Engine.LogActivity(LogActivityType.RestoreCancel, string.Format("Restore of [{0}] cancelled", restoreDialog.BackupSet.Name));
						
						// show notification
						notifyIcon.ShowBalloonTip(0, Global.ProductName, "Cancelled restore of [" + restoreDialog.BackupSet.Name + "]", ToolTipIcon.Warning);
					}
					else
					{
						// log complete
						Global.Engine.LogActivity(LogActivityType.RestoreComplete, string.Format("Completed restore of [{0}]", restoreDialog.BackupSet.Name));
						
						// show notification
						notifyIcon.ShowBalloonTip(0, Global.ProductName, "Finished restoring [" + restoreDialog.BackupSet.Name + "]", ToolTipIcon.Info);
					}
				}
			}

			// eanble quit
			quitToolStripMenuItem.Enabled = true;
		}

		private void iconsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// set simple view
			Global.GetConfiguration().View = MainView.Simple;
			
			// enable/disable controls
			EnableDisableControls();
		}

		private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// set advanced view
			Global.GetConfiguration().View = MainView.Advanced;
			
			// enable/disable controls
			EnableDisableControls();
		}

		private void deleteToolbarButton_Click(object sender, EventArgs e)
		{
			Delete();
		}
		
		/// <summary>
		/// deletes the selected backup set
		/// </summary>
		private void Delete()
		{
			// show delete backup set dialog
			using (DeleteDialog deleteDialog = new DeleteDialog())
			{
				// set properties
				deleteDialog.BackupSet = GetSelectedBackupSet();
			
				// dialog result
				if (deleteDialog.ShowDialog() == DialogResult.OK)
				{
					// store selected backupset in class
					mySelectedBackupSet = GetSelectedBackupSet();
					
					// disable controls
					Disable();

					// show progress dialog
					myCommonProgressDialog = new ProgressPopup("Deleting...", this);
					myCommonProgressDialog.Show();
					
					// delete backup set in the background
					deleteBackgroundWorker.RunWorkerAsync();
				}
			}
		}

		private void deleteBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// delete backup set
			Global.Engine.DeleteBackupSet(mySelectedBackupSet);
			
			// log activity
			Global.Engine.LogActivity(LogActivityType.Delete, string.Format("Deleted backup set [{0}]", mySelectedBackupSet.Name));
		}
		
		private void deleteBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// error occurred?
			if (e.Error != null) throw e.Error;
			
			// close progress popup
			myCommonProgressDialog.Close();
			
			// remove from local list
			Global.User.BackupSets.Remove(mySelectedBackupSet);

			// refresh list
			RefreshListView();
			
			// enable controls
			Enable();
			
			// restore focus
			this.Focus();
			
			// put back online
			PutBackupSets();
			
			// clear selected backup set
			mySelectedBackupSet = null;

			// enable/disable controls
			EnableDisableControls();
		}

		/// <summary>
		/// returns the selected backup set
		/// </summary>
		private BackupSet GetSelectedBackupSet()
		{
			// nothing selected?
			if (listView.SelectedItems.Count == 0) return null;
			
			// using ids
			foreach(BackupSet backupSet in Global.User.BackupSets)
				if (backupSet.ID == listView.SelectedItems[0].Name) return backupSet;

			// none found
			return null;
		}
		
		/// <summary>
		/// enables/disables the various controls
		/// </summary>
		public void EnableDisableControls()
		{
			// set vars
			bool backupSetSelected = listView.SelectedItems.Count == 1;
			bool localBackupSetSelected = false;
			if (backupSetSelected)
			{
				try
				{
					localBackupSetSelected = (listView.SelectedItems[0].Group.Name == Global.LocalMachineName);
				}
				catch (NullReferenceException) {}
			}

			// update ui
			backupToolbarButton.Enabled = backupSetSelected && localBackupSetSelected;
			backupContextMenuItem.Enabled = backupSetSelected && localBackupSetSelected;
			scheduleToolbarButton.Enabled = backupSetSelected && localBackupSetSelected;
			scheduleContextMenuItem.Enabled = backupSetSelected && localBackupSetSelected;
			restoreToolbarButton.Enabled = backupSetSelected && GetSelectedBackupSet().LastBackup != DateTime.MinValue;
			restoreContextMenuItem.Enabled = backupSetSelected && GetSelectedBackupSet().LastBackup != DateTime.MinValue;
			deleteToolbarButton.Enabled = backupSetSelected && localBackupSetSelected;
			deleteContextMenuItem.Enabled = backupSetSelected && localBackupSetSelected;
			detailsToolStripMenuItem.Checked = Global.GetConfiguration().View == MainView.Advanced;
			iconsToolStripMenuItem.Checked = Global.GetConfiguration().View == MainView.Simple;
			otherMachinesToolStripMenuItem.Checked = Global.GetConfiguration().ViewOtherComputers;
			otherMachinesRefreshToolStripMenuItem.Enabled = Global.GetConfiguration().ViewOtherComputers;
			
			// change listview view
			if (Global.GetConfiguration().View == MainView.Simple) 
			{
				if (listView.View != System.Windows.Forms.View.LargeIcon)
					listView.View = System.Windows.Forms.View.LargeIcon;
			}
			else if (Global.GetConfiguration().View == MainView.Advanced) 
			{
				if (listView.View != System.Windows.Forms.View.Details)
					listView.View = System.Windows.Forms.View.Details;
			}
		}

		private void PerformBackup(BackupSet aBackupSet)
		{
			// disable quite menu item
			quitToolStripMenuItem.Enabled = false;
			
			// log activity
			Global.Engine.LogActivity(LogActivityType.BackupStart, string.Format("Started backup of [{0}]", aBackupSet.Name));

			// show notification
			notifyIcon.ShowBalloonTip(0, Global.ProductName, "Backing up [" + aBackupSet.Name + "]", ToolTipIcon.Info);

			// backup
			using (PerformBackupDialog performBackupDialog = new PerformBackupDialog())
			{
				// set properties
				performBackupDialog.BackupSet = aBackupSet;
			
				// show
				Global.Windowing.CurrentForm = performBackupDialog;
				DialogResult dialogResult = performBackupDialog.ShowDialog();
				
				// cancelled?
				if (dialogResult == DialogResult.Cancel)
				{
					// undo recorded storage usage
					Global.RecordStorageUsage(-1L * Global.CurrentStorageCount);
					
					// restore current form to main form
					Global.Windowing.CurrentForm = this;

					// error?
					if (performBackupDialog.Error == "") 
					{
						// log cancel
						Global.Engine.LogActivity(LogActivityType.BackupCancel, string.Format("Backup of [{0}] cancelled", aBackupSet.Name));

						// show notification
						notifyIcon.ShowBalloonTip(0, Global.ProductName, "Cancelled backup of [" + aBackupSet.Name + "]", ToolTipIcon.Warning);
					}
					else
					{
						// log cancel
						Global.Engine.LogActivity(LogActivityType.BackupCancel, performBackupDialog.Error);

						// show notification
						notifyIcon.ShowBalloonTip(0, Global.ProductName, performBackupDialog.Error, ToolTipIcon.Error);
					}
				}
				else
				{
					// and update last backup
					aBackupSet.LastBackup = DateTime.Now.ToUniversalTime();
					
					// save results
					Global.Engine.PutBackupSets(Global.User.BackupSets);
					
					// refresh list
					RefreshListView();
					
					// restore current form to main form
					Global.Windowing.CurrentForm = this;

					// log complete
					Global.Engine.LogActivity(LogActivityType.BackupComplete, string.Format("Completed backup of [{0}]", aBackupSet.Name));
								
					// show notification
					notifyIcon.ShowBalloonTip(0, Global.ProductName, "Finished backing up", ToolTipIcon.Info);
				}
			}

			// remove from queue
			// must lock to make sure backupFromQueueTimer_Tick is not accessing Queue value
			lock(this) 
			{
				myBackupQueue.Dequeue();
				myBackingUp = false;
			}

			// refresh list
			RefreshListView();
			
			// re-enable quit menu item
			quitToolStripMenuItem.Enabled = true;
		}
		
		private void scheduleTimer_Tick(object sender, EventArgs e)
		{
			// get current time
			DateTime now = DateTime.Now;
			
			// iterate through each backup set
			foreach (BackupSet backupSet in Global.User.BackupSets)
			{
				// is it on this local computer?
				if (backupSet.IsLocal && !myBackupQueue.Contains(backupSet))
				{
					// get time
					DateTime time = backupSet.Time;
			
					// what type of backup set?
					switch (backupSet.Frequency)
					{
						case BackupFrequency.Daily:
							// time to back up?
							if (now.TimeOfDay.Hours == time.TimeOfDay.Hours && now.TimeOfDay.Minutes == time.TimeOfDay.Minutes)
							{
								// add to queue
								lock(this) myBackupQueue.Enqueue(backupSet);
							}
							break;
					
						case BackupFrequency.Weekly:
							// time to backup?
							if (now.TimeOfDay.Hours == time.TimeOfDay.Hours && now.TimeOfDay.Minutes == time.TimeOfDay.Minutes && now.DayOfWeek == backupSet.DayOfWeek)
							{
								// add to queue
								lock(this) myBackupQueue.Enqueue(backupSet);
							}
							break;
					
						case BackupFrequency.Monthly:
							// time to backup?
							if (now.TimeOfDay.Hours == time.TimeOfDay.Hours && now.TimeOfDay.Minutes == time.TimeOfDay.Minutes 
								&& now.DayOfWeek == backupSet.DayOfWeek && IsWeekOfMonthSame(now, backupSet.WeekOfMonth))
							{
								// add to queue
								lock(this) myBackupQueue.Enqueue(backupSet);
							}
							break;
					}
				}
			}
		}

		private bool IsWeekOfMonthSame(DateTime aDate, WeekOfMonth aWeekOfMonth)
		{	
			int weekForwards = -1;
			for (DateTime dt = aDate; dt.Month == aDate.Month; dt = dt.AddDays(-7)) weekForwards++;
					
			int weekBackwards = -1;
			for (DateTime dt = aDate; dt.Month == aDate.Month; dt = dt.AddDays(7)) weekBackwards++;

			switch (aWeekOfMonth)
			{
				case WeekOfMonth.First:
					if (weekForwards == 0) return true;
					break;
				
				case WeekOfMonth.Second:
					if (weekForwards == 1) return true;
					break;
				
				case WeekOfMonth.Third:
					if (weekForwards == 2) return true;
					break;
				
				case WeekOfMonth.Fourth:
					if (weekForwards == 3) return true;
					break;
				
				case WeekOfMonth.Last:
					if (weekBackwards == 0) return true;
					break;
			}
			
			return false;
		}

		private void PutBackupSets()
		{
			// disable controls
			Disable();

			// show progress dialog
			myCommonProgressDialog = new ProgressPopup("Saving backup sets...", this);
			myCommonProgressDialog.Show();
					
			// put backup sets in the background
			putBackupSetsBackgroundWorker.RunWorkerAsync();
		}

		private void putBackupSetsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// put backup sets
			Global.Engine.PutBackupSets(Global.User.BackupSets);
		}

		private void putBackupSetsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// error occurred?
			if (e.Error != null) throw e.Error;
			
			// hide progress dialog
			myCommonProgressDialog.Close();

			// enable controls
			Enable();
			
			// restore focus
			this.Focus();
			
			// was a backup set newly created?
			if (myNewlyCreatedBackupSets.Count > 0)
			{
				// show message box
				DialogResult result;
				if (myNewlyCreatedBackupSets.Count == 1)
				{
					result = MessageBox.Show("Your backup set has been created. Would you like to backup this data now?", Global.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else
				{
					result = MessageBox.Show("Your backup sets have been created. Would you like to backup this data now?", Global.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				
				// yes?
				if (result == DialogResult.Yes)
				{	
					// build list
					List<BackupSet> backupSetList;
					lock(this)
					{
						// build backup set list
						backupSetList = new List<BackupSet>();
						foreach(BackupSet backupSet in myNewlyCreatedBackupSets) backupSetList.Add(backupSet);
						
						// clear out the watch list
						myNewlyCreatedBackupSets.Clear();
						
						// add backup sets to backup queue
						foreach (BackupSet backupSet in backupSetList) myBackupQueue.Enqueue(backupSet);
					}
				}
				else
				{
					// clear out the watch list
					myNewlyCreatedBackupSets.Clear();
				}
			}
		}

		private void MainForm_Shown(object sender, System.EventArgs e)
		{
			// try to deserialize user credentials for automatic login
			bool showLoginDialog = false;
			User user = null;
			try
			{
				// deserialize
				user = (User)Utility.DeserializeFromFile(Path.Combine(Application.UserAppDataPath, "userdata.dat"));
				
				// automatic login?
				if (user.LoginAutomatically == false) showLoginDialog = true;
			}
			catch (FileNotFoundException)
			{
				showLoginDialog = true;
			}
			
			// automatic login?
			if (showLoginDialog == false)
			{
				// show progress dialog
				myCommonProgressDialog = new ProgressPopup("Logging in...", this);
				myCommonProgressDialog.Show();

				// start background worker that logs in and get's backupsets
				loginBackgroundWorker.RunWorkerAsync(user);
			}
			else
			{
				// show login dialog
				ShowLoginDialog(user);
			}
		}
		
		private void ShowLoginDialog(User aUser)
		{
			// show login dialog
			using (LoginDialog loginDialog = new LoginDialog(aUser))
			{
				if (loginDialog.ShowDialog() == DialogResult.Cancel)
				{
					// exit application
					ExitApplication();
				}
				else
				{
					// save user file
					Global.User = loginDialog.User;
					string passwd = "";
					if (Global.User.RememberPassword == false)
					{
						// store password
						passwd = Global.User.Password;
						
						// clear password
						Global.User.Password = "";								
					}
					Utility.SerializeToFile(Global.User, Path.Combine(Application.UserAppDataPath, "userdata.dat"));
					
					// restore passwrod
					if (Global.User.RememberPassword == false)
						Global.User.Password = passwd;

					// init after login
					InitAfterLogin();
				}
			}
		}

		private void loginBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// set user
				Global.User = (User)e.Argument;
				
				// apply settings
				Global.Engine.ApplyProxySettings(Global.User.ProxySettings);
			
				// service available?
				Global.Engine.PingService();
				
				// validate user
				e.Result = Global.UserService.ValidateUser(Global.User.ID, Global.User.Password);
			}
			catch (WebException ex)
			{
				// set result
				e.Result = ex;
			}
		}

		private void loginBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// error occurred
			if (e.Error != null) throw e.Error;
			
			// hide progress dialog
			myCommonProgressDialog.Close();
			
			// error occurred?
			if (e.Result is WebException)
			{
				// show message
				Global.ShowServiceUnavailableMessageBox(((WebException)e.Result).Message);
				
				// show login dialog
				ShowLoginDialog(Global.User);
			}
			else
			{
				// get result
				int result = (int)e.Result;
				
				// valid
				if (result == 0) 
				{
					InitAfterLogin();
				}
				
				// invalid username
				else if (result == 1)
				{
					// show message box
					MessageBox.Show("Could not login. The username does not exist.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// show login dialog
					ShowLoginDialog(Global.User);
				}
				
				// invalid password
				else if (result == 2)
				{
					// show message box
					MessageBox.Show("Could not login. The password supplied was invalid.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// show login dialog
					ShowLoginDialog(Global.User);
				}
				
				// not activated
				else if (result == 3)
				{
					// show message box
					MessageBox.Show("Could not login. The account has not been activated. Please check your email for an activation link.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// show login dialog
					ShowLoginDialog(Global.User);
				}		
				
				// cancelled
				else if (result == 4)
				{
					// show message box
					MessageBox.Show("Could not login. The account has been cancelled.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// show login dialog
					ShowLoginDialog(Global.User);
				}		
				
				// unpaid
				else if (result == 5)
				{
					// show message box
					MessageBox.Show("Could not login. The account is unpaid. Please login to your account on the IxroDor website to make the outstanding payment(s).", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// show login dialog
					ShowLoginDialog(Global.User);
				}
				else
				{
					// trial verson
					int daysLeft = result - 9900;

					// trial has expired?
					if (daysLeft == 0)
					{
						// show trial version expired notification dialog
						TrialExpiredDialog trialVersionExpiredDialog = new TrialExpiredDialog();
						trialVersionExpiredDialog.ShowDialog();
						
						// exit application
						ExitApplication();
					}
					else
					{
						// show message box
						MessageBox.Show("There are " + daysLeft + " days remaining in your trial period.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						
						// init after login
						Global.User.TrialDaysLeft = daysLeft;
						InitAfterLogin();
					}
				}
			}
		}

		private void InitAfterLogin()
		{
			// download auto update
			string updateContent;
			using (StreamReader sr = new StreamReader(WebRequest.Create(AUTO_UPDATE_URL).GetResponse().GetResponseStream(), Encoding.ASCII))
			{
				updateContent = sr.ReadToEnd();
				sr.Close();
			}
			XmlDocument updateXmlDocument = new XmlDocument();
			updateXmlDocument.XmlResolver = null;
			updateXmlDocument.LoadXml(updateContent);
					
			// auto update available?
			Version remoteVersion = new Version(updateXmlDocument.SelectSingleNode("ixrodor_app_update/version").InnerText.Trim());
			if (remoteVersion > new Version(Global.ProductVersion))
			{
				// ask about update
				DialogResult result = MessageBox.Show("An update is available: "
					+ updateXmlDocument.SelectSingleNode("ixrodor_app_update/description").InnerText
					+ ".\nIt is recommended that you install this update.\n\nWould you like to install this update?", "IxroDor"
					, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					// show progress dialog
					myCommonProgressDialog = new ProgressPopup("Installing updates...", this);
					myCommonProgressDialog.Show();

					// start download in the background
					autoUpdateBackgroundWorker.RunWorkerAsync(updateXmlDocument);
				
					// return
					return;
				}
			}

			// set local machine name
			Global.LocalMachineName = Dns.GetHostName();
			
			// refresh backup sets
			GetBackupSets();
			
			// start schedule timer
			scheduleTimer.Enabled = true;
		}
		
		private void GetBackupSets()
		{
			// disable controls
			Disable();
			
			// show progress dialog
			myCommonProgressDialog = new ProgressPopup("Loading backup sets...", this);
			myCommonProgressDialog.Show();

			// refresh backup sets
			getBackupSetsBackgroundWorker.RunWorkerAsync();
		}

		private void getBackupSetsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// get backup sets
			Global.User.BackupSets = Global.Engine.GetBackupSets(!Global.GetConfiguration().ViewOtherComputers);
		}

		private void getBackupSetsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// error occurred?
			if (e.Error != null) throw e.Error;
			
			// hide progress dialog
			myCommonProgressDialog.Close();
			
			// enable controls
			Enable();
			
			// restore focus
			this.Focus();
			
			// refresh list
			RefreshListView();

			// enable/disable controls
			EnableDisableControls();
		}
		
		private void backupFromQueueTimer_Tick(object sender, EventArgs e)
		{
			// backup from queue
			if (myBackingUp == false && myBackupQueue.Count > 0)
			{
				lock(this) 
				{
					myBackingUp = true;
					PerformBackup(myBackupQueue.Peek());
				}
			}
		}
		
		// refresh list view
		private void RefreshListView()
		{
			// set show groups
			listView.ShowGroups = Global.GetConfiguration().ViewOtherComputers;
			
			// clear and fill list view
			listView.Items.Clear();
			listView.Groups.Clear();
			
			// add default group
			ListViewGroup localMachineListViewGroup = new ListViewGroup();
			localMachineListViewGroup.Name = Global.LocalMachineName;
			localMachineListViewGroup.Header = Global.LocalMachineName + " (This Computer)";
			listView.Groups.Add(localMachineListViewGroup);
			
			// build and add list view items
			ListViewItem listViewItem;
			ListViewGroup group;
			foreach (BackupSet backupSet in Global.User.BackupSets)
			{
				// build item
				listViewItem = new ListViewItem();
				listViewItem.Name = backupSet.ID;
				listViewItem.Text = backupSet.Name;
				listViewItem.ImageIndex = 0;
				listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, backupSet.GetLastBackupUpString()));
				listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, backupSet.GetScheduleString()));
				
				// find group
				group = null;
				foreach (ListViewGroup lsvg in listView.Groups)
				{
					if (lsvg.Name == backupSet.GetMachineName())
					{
						group = lsvg;
						break;
					}
				}

				// add new group
				if (group == null && Global.GetConfiguration().ViewOtherComputers)
				{
					group = new ListViewGroup(backupSet.GetMachineName());
					group.Name = backupSet.GetMachineName();
					group.Header = backupSet.GetMachineName();
					listView.Groups.Add(group);
				}
				
				// set group and list view item
				if (group != null)
				{
					listViewItem.Group = group;
					listView.Items.Add(listViewItem);
				}
			}

			// enable/disable controls
			EnableDisableControls();
		}

		private void scheduleToolbarButton_Click(object sender, EventArgs e)
		{
			Schedule();
		}

		private void Schedule()
		{
			// show schedule dialog
			BackupScheduleDialog backupScheduleDialog = new BackupScheduleDialog(GetSelectedBackupSet());
			if (backupScheduleDialog.ShowDialog() == DialogResult.OK)
			{
				// log activity
				Global.Engine.LogActivity(LogActivityType.Schedule, string.Format("Changed backup schedule for [{0}]", backupScheduleDialog.BackupSet.Name));
				
				// save results
				PutBackupSets();

				// refresh list
				RefreshListView();
			
				// enable/disable controls
				EnableDisableControls();
			}
		}

		private void listView_DragDrop(object sender, DragEventArgs e)
		{
			// get paths
			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
			
			// build path list
			StringBuilder pathList = new StringBuilder();
			foreach(string path in paths) pathList.Append("   [" + Path.GetFileName(path) + "]" + Environment.NewLine);
			
			// show message box
			DialogResult result = MessageBox.Show(string.Format("You have dragged the following folder(s) onto {0}.\n\n{1}\nWould you like to create backup sets out of these folders?", Global.ProductName, pathList.ToString()),
				Global.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				// build and add backup sets
				BackupSet backupSet;
				foreach(string path in paths)
				{
					backupSet = new BackupSet(System.Guid.NewGuid().ToString(), Path.GetFileName(path));
					backupSet.FolderPath = path;
					AddNewBackupSet(backupSet);
				}

				// refresh list
				RefreshListView();

				// put back online
				PutBackupSets();
			}
		}
		
		private void listView_DragEnter(object sender, DragEventArgs e)
		{
			if (ShouldAllowDropOrPaste(e.Data)) e.Effect = DragDropEffects.Link;
		}
		
		private bool ShouldAllowDropOrPaste(IDataObject aDataObject)
		{
			bool result = false;
			if (aDataObject.GetDataPresent(DataFormats.FileDrop)) 
			{
				string[] paths = (string[])aDataObject.GetData(DataFormats.FileDrop);
				result = true;
				foreach(string path in paths) if (!Directory.Exists(path)) result = false;	
			}
			return result;
		}

		private void logToolbarButton_Click(object sender, EventArgs e)
		{
			Log();
		}
		
		private void Log()
		{
			// show view log dialog
			using (ViewLogDialog viewLogDialog = new ViewLogDialog())
			{
				// show
				viewLogDialog.ShowDialog();
			}
		}

		private void usageToolbarButton_Click(object sender, EventArgs e)
		{
			Usage();
		}
		
		private void Usage()
		{
			try
			{
				// set cursor
				Cursor.Current = Cursors.WaitCursor;
				
				// ping service
				Global.Engine.PingService();
			}
			catch (WebException ex)
			{
				// show message
				Global.ShowServiceUnavailableMessageBox(ex.Message);
				
				// return
				return;
			}
			finally
			{
				// restore cursor
				Cursor.Current = Cursors.Default;
			}

			// show usage dialog
			using (ViewUsageDialog viewUsageDialog = new ViewUsageDialog())
			{
				// show
				viewUsageDialog.ShowDialog();
			}
		}

		private void newContextMenuItem_Click(object sender, EventArgs e)
		{
			New();
		}

		private void scheduleContextMenuItem_Click(object sender, EventArgs e)
		{
			Schedule();
		}

		private void backupContextMenuItem_Click(object sender, EventArgs e)
		{
			Backup();
		}

		private void restoreContextMenuItem_Click(object sender, EventArgs e)
		{
			Restore();
		}

		private void deleteContextMenuItem_Click(object sender, EventArgs e)
		{
			Delete();
		}

		private void logContextMenuItem_Click(object sender, EventArgs e)
		{
			Log();
		}

		private void usageContextMenuItem_Click(object sender, EventArgs e)
		{
			Usage();
		}

		private void listView_KeyDown(object sender, KeyEventArgs e)
		{
			if (GetSelectedBackupSet() != null && GetSelectedBackupSet().IsLocal && e.KeyCode == Keys.Delete) Delete();
		}
		
		private void Enable()
		{
			foreach (Control control in this.Controls) control.Enabled = true;
		}
		
		private void Disable()
		{
			foreach (Control control in this.Controls) control.Enabled = false;
		}

		private void otherMachinesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// set
			Global.GetConfiguration().ViewOtherComputers = !Global.GetConfiguration().ViewOtherComputers;
			
			// refresh backup sets
			GetBackupSets();
		}

		private void otherMachinesRefreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GetBackupSets();
			
			// enable/disable controls
			EnableDisableControls();
		}

		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			if (Global.User != null && Global.User.BackupSets != null)
			{
				// refresh list
				RefreshListView();
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new AboutDialog().ShowDialog();
		}

		private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("http://www.vault-app.example/help.aspx");
		}
		
		private void autoUpdateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// get xml document
			XmlDocument updateXmlDocument = (XmlDocument)e.Argument;
			
			// get installer url
			string msiUrl = updateXmlDocument.SelectSingleNode("ixrodor_app_update/url").InnerText.Trim();

			// get remote version
			Version remoteVersion = new Version(updateXmlDocument.SelectSingleNode("ixrodor_app_update/version").InnerText.Trim());

			// get local msi name
			string localMsiPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), "IxroDor_Update_" + remoteVersion.ToString() + ".msi");

			// download update msi
			WebClient webClient = new WebClient();
			webClient.DownloadFile(msiUrl, localMsiPath);

			// perform install
			ProcessStartInfo processStartInfo = new ProcessStartInfo("msiexec", string.Format("/i {0} /quiet", Path.GetFileName(localMsiPath)));
			processStartInfo.WorkingDirectory = Path.GetDirectoryName(localMsiPath);
			Process process = Process.Start(processStartInfo);
			
			// wait for process to finish
			process.WaitForExit();
		}
		
		private void autoUpdateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// hide progress dialog
			myCommonProgressDialog.Close();
			
			// show messagebox
			MessageBox.Show("IxroDor has been successfully updated and will now restart.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			
			// exit app
			ExitApplication(true);
		}		
		#endregion
	
		#endregion
		
	}
}
