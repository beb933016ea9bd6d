using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

namespace Obledor.Backup.Presentation.Forms
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if ((components != null)) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code

		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private ToolStrip toolBar;
		private ToolStripButton newToolbarButton;
		private ListView listView;
		private Panel panel1;
		private ToolStripButton backupToolbarButton;
		private ColumnHeader lastBackupColum;
		private ColumnHeader scheduleColumn;
		private ColumnHeader nameColumn;
		private ToolStripButton deleteToolbarButton;
		private ToolStripButton restoreToolbarButton;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem iconsToolStripMenuItem;
		private ToolStripMenuItem detailsToolStripMenuItem;
		private System.ComponentModel.BackgroundWorker deleteBackgroundWorker;
		private NotifyIcon notifyIcon;
        private ContextMenuStrip notifyIconContextMenu;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private Timer scheduleTimer;
        private System.ComponentModel.BackgroundWorker putBackupSetsBackgroundWorker;
        private System.ComponentModel.BackgroundWorker getBackupSetsBackgroundWorker;
        private Timer backupFromQueueTimer;
        private ToolStripButton scheduleToolbarButton;
        private ToolStripButton logToolbarButton;
        private ToolStripButton usageToolbarButton;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem newContextMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem scheduleContextMenuItem;
        private ToolStripMenuItem backupContextMenuItem;
        private ToolStripMenuItem restoreContextMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem deleteContextMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem logContextMenuItem;
        private ToolStripMenuItem usageContextMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem advancedToolStripMenuItem;
        private ToolStripMenuItem otherMachinesToolStripMenuItem;
        private ToolStripMenuItem otherMachinesRefreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private System.ComponentModel.BackgroundWorker loginBackgroundWorker;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem onlineHelpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private System.ComponentModel.BackgroundWorker autoUpdateBackgroundWorker;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherMachinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherMachinesRefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.newToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.scheduleToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.backupToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.restoreToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.logToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.usageToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.backupContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.logContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usageContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.lastBackupColum = new System.Windows.Forms.ColumnHeader();
            this.scheduleColumn = new System.Windows.Forms.ColumnHeader();
            this.deleteBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleTimer = new System.Windows.Forms.Timer(this.components);
            this.putBackupSetsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.getBackupSetsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.backupFromQueueTimer = new System.Windows.Forms.Timer(this.components);
            this.loginBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.autoUpdateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainMenu.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.notifyIconContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList16
            // 
            this.imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.Images.SetKeyName(0, "backupset_16.png");
            // 
            // imageList32
            // 
            this.imageList32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.Images.SetKeyName(0, "backupset_32.png");
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainMenu.Size = new System.Drawing.Size(586, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iconsToolStripMenuItem,
            this.detailsToolStripMenuItem,
            this.toolStripSeparator5,
            this.advancedToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // iconsToolStripMenuItem
            // 
            this.iconsToolStripMenuItem.Checked = true;
            this.iconsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.iconsToolStripMenuItem.Name = "iconsToolStripMenuItem";
            this.iconsToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.iconsToolStripMenuItem.Text = "&Simple";
            this.iconsToolStripMenuItem.Click += new System.EventHandler(this.iconsToolStripMenuItem_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            this.detailsToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.detailsToolStripMenuItem.Text = "&Detailed";
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(130, 6);
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMachinesToolStripMenuItem,
            this.otherMachinesRefreshToolStripMenuItem});
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.advancedToolStripMenuItem.Text = "&Advanced";
            // 
            // otherMachinesToolStripMenuItem
            // 
            this.otherMachinesToolStripMenuItem.Name = "otherMachinesToolStripMenuItem";
            this.otherMachinesToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.otherMachinesToolStripMenuItem.Text = "&View Backups From Other Computers";
            this.otherMachinesToolStripMenuItem.Click += new System.EventHandler(this.otherMachinesToolStripMenuItem_Click);
            // 
            // otherMachinesRefreshToolStripMenuItem
            // 
            this.otherMachinesRefreshToolStripMenuItem.Name = "otherMachinesRefreshToolStripMenuItem";
            this.otherMachinesRefreshToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.otherMachinesRefreshToolStripMenuItem.Text = "&Refresh Backups From Other Computers";
            this.otherMachinesRefreshToolStripMenuItem.Click += new System.EventHandler(this.otherMachinesRefreshToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.aboutToolStripMenuItem.Text = "&Help";
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.onlineHelpToolStripMenuItem.Text = "&Online Help...";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(151, 22);
            this.aboutToolStripMenuItem1.Text = "&About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolbarButton,
            this.scheduleToolbarButton,
            this.deleteToolbarButton,
            this.toolStripSeparator6,
            this.backupToolbarButton,
            this.restoreToolbarButton,
            this.toolStripSeparator7,
            this.logToolbarButton,
            this.usageToolbarButton});
            this.toolBar.Location = new System.Drawing.Point(0, 24);
            this.toolBar.Name = "toolBar";
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.Size = new System.Drawing.Size(586, 76);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolBar";
            // 
            // newToolbarButton
            // 
            this.newToolbarButton.AutoToolTip = false;
            this.newToolbarButton.Image = global::Obledor.Backup.Properties.Resources.new_48;
            this.newToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolbarButton.Name = "newToolbarButton";
            this.newToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.newToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.newToolbarButton.Text = "New";
            this.newToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.newToolbarButton.ToolTipText = "Create a new backup set";
            this.newToolbarButton.Click += new System.EventHandler(this.newToolbarButton_Click);
            // 
            // scheduleToolbarButton
            // 
            this.scheduleToolbarButton.AutoToolTip = false;
            this.scheduleToolbarButton.Image = global::Obledor.Backup.Properties.Resources.schedule_48;
            this.scheduleToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.scheduleToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scheduleToolbarButton.Name = "scheduleToolbarButton";
            this.scheduleToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.scheduleToolbarButton.Size = new System.Drawing.Size(82, 73);
            this.scheduleToolbarButton.Text = "Schedule";
            this.scheduleToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.scheduleToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.scheduleToolbarButton.ToolTipText = "Change backup schedule";
            this.scheduleToolbarButton.Click += new System.EventHandler(this.scheduleToolbarButton_Click);
            // 
            // deleteToolbarButton
            // 
            this.deleteToolbarButton.AutoToolTip = false;
            this.deleteToolbarButton.Image = global::Obledor.Backup.Properties.Resources.delete_48;
            this.deleteToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolbarButton.Name = "deleteToolbarButton";
            this.deleteToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.deleteToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.deleteToolbarButton.Text = "Delete";
            this.deleteToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.deleteToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deleteToolbarButton.ToolTipText = "Delete the selected backup set";
            this.deleteToolbarButton.Click += new System.EventHandler(this.deleteToolbarButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 76);
            // 
            // backupToolbarButton
            // 
            this.backupToolbarButton.AutoToolTip = false;
            this.backupToolbarButton.Image = global::Obledor.Backup.Properties.Resources.backup_48;
            this.backupToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.backupToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backupToolbarButton.Name = "backupToolbarButton";
            this.backupToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.backupToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.backupToolbarButton.Text = "Backup";
            this.backupToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.backupToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.backupToolbarButton.ToolTipText = "Backup the selected backup set now";
            this.backupToolbarButton.Click += new System.EventHandler(this.backupToolbarButton_Click);
            // 
            // restoreToolbarButton
            // 
            this.restoreToolbarButton.AutoToolTip = false;
            this.restoreToolbarButton.Image = global::Obledor.Backup.Properties.Resources.restore_48;
            this.restoreToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.restoreToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.restoreToolbarButton.Name = "restoreToolbarButton";
            this.restoreToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.restoreToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.restoreToolbarButton.Text = "Restore";
            this.restoreToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.restoreToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.restoreToolbarButton.ToolTipText = "Restore the selected backup set";
            this.restoreToolbarButton.Click += new System.EventHandler(this.restoreToolbarButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 76);
            // 
            // logToolbarButton
            // 
            this.logToolbarButton.AutoToolTip = false;
            this.logToolbarButton.Image = global::Obledor.Backup.Properties.Resources.log_48;
            this.logToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.logToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.logToolbarButton.Name = "logToolbarButton";
            this.logToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.logToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.logToolbarButton.Text = "Log";
            this.logToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.logToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.logToolbarButton.ToolTipText = "View a log of recent activity";
            this.logToolbarButton.Click += new System.EventHandler(this.logToolbarButton_Click);
            // 
            // usageToolbarButton
            // 
            this.usageToolbarButton.AutoToolTip = false;
            this.usageToolbarButton.Image = global::Obledor.Backup.Properties.Resources.usage_48;
            this.usageToolbarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.usageToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.usageToolbarButton.Name = "usageToolbarButton";
            this.usageToolbarButton.Padding = new System.Windows.Forms.Padding(14, 8, 14, 0);
            this.usageToolbarButton.Size = new System.Drawing.Size(80, 73);
            this.usageToolbarButton.Text = "Usage";
            this.usageToolbarButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.usageToolbarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.usageToolbarButton.ToolTipText = "View usage information";
            this.usageToolbarButton.Click += new System.EventHandler(this.usageToolbarButton_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newContextMenuItem,
            this.scheduleContextMenuItem,
            this.deleteContextMenuItem,
            this.toolStripSeparator2,
            this.backupContextMenuItem,
            this.restoreContextMenuItem,
            this.toolStripSeparator3,
            this.toolStripSeparator4,
            this.logContextMenuItem,
            this.usageContextMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenu.Size = new System.Drawing.Size(213, 176);
            // 
            // newContextMenuItem
            // 
            this.newContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.new_16;
            this.newContextMenuItem.Name = "newContextMenuItem";
            this.newContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.newContextMenuItem.Text = "New Backup Set";
            this.newContextMenuItem.Click += new System.EventHandler(this.newContextMenuItem_Click);
            // 
            // scheduleContextMenuItem
            // 
            this.scheduleContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.schedule_16;
            this.scheduleContextMenuItem.Name = "scheduleContextMenuItem";
            this.scheduleContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.scheduleContextMenuItem.Text = "View/Edit Backup Schedule";
            this.scheduleContextMenuItem.Click += new System.EventHandler(this.scheduleContextMenuItem_Click);
            // 
            // deleteContextMenuItem
            // 
            this.deleteContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.delete_16;
            this.deleteContextMenuItem.Name = "deleteContextMenuItem";
            this.deleteContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.deleteContextMenuItem.Text = "Delete";
            this.deleteContextMenuItem.Click += new System.EventHandler(this.deleteContextMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(209, 6);
            // 
            // backupContextMenuItem
            // 
            this.backupContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.backup_16;
            this.backupContextMenuItem.Name = "backupContextMenuItem";
            this.backupContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.backupContextMenuItem.Text = "Backup";
            this.backupContextMenuItem.Click += new System.EventHandler(this.backupContextMenuItem_Click);
            // 
            // restoreContextMenuItem
            // 
            this.restoreContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.restore_16;
            this.restoreContextMenuItem.Name = "restoreContextMenuItem";
            this.restoreContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.restoreContextMenuItem.Text = "Restore";
            this.restoreContextMenuItem.Click += new System.EventHandler(this.restoreContextMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(209, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(209, 6);
            // 
            // logContextMenuItem
            // 
            this.logContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.log_16;
            this.logContextMenuItem.Name = "logContextMenuItem";
            this.logContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.logContextMenuItem.Text = "View Activity Log";
            this.logContextMenuItem.Click += new System.EventHandler(this.logContextMenuItem_Click);
            // 
            // usageContextMenuItem
            // 
            this.usageContextMenuItem.Image = global::Obledor.Backup.Properties.Resources.usage_16;
            this.usageContextMenuItem.Name = "usageContextMenuItem";
            this.usageContextMenuItem.Size = new System.Drawing.Size(212, 22);
            this.usageContextMenuItem.Text = "View Usage";
            this.usageContextMenuItem.Click += new System.EventHandler(this.usageContextMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 100);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(586, 232);
            this.panel1.TabIndex = 3;
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.BackgroundImage = global::Obledor.Backup.Properties.Resources.listbg;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.lastBackupColum,
            this.scheduleColumn});
            this.listView.ContextMenuStrip = this.contextMenu;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.LargeImageList = this.imageList32;
            this.listView.Location = new System.Drawing.Point(10, 10);
            this.listView.Margin = new System.Windows.Forms.Padding(10);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(566, 212);
            this.listView.SmallImageList = this.imageList16;
            this.listView.TabIndex = 2;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 255;
            // 
            // lastBackupColum
            // 
            this.lastBackupColum.Text = "Last Backup";
            this.lastBackupColum.Width = 145;
            // 
            // scheduleColumn
            // 
            this.scheduleColumn.Text = "Schedule";
            this.scheduleColumn.Width = 145;
            // 
            // deleteBackgroundWorker
            // 
            this.deleteBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.deleteBackgroundWorker_DoWork);
            this.deleteBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.deleteBackgroundWorker_RunWorkerCompleted);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyIconContextMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // notifyIconContextMenu
            // 
            this.notifyIconContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem});
            this.notifyIconContextMenu.Name = "notifyIconContextMenu";
            this.notifyIconContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.notifyIconContextMenu.ShowImageMargin = false;
            this.notifyIconContextMenu.Size = new System.Drawing.Size(106, 54);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.openToolStripMenuItem.Text = "Open {0}";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(102, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.quitToolStripMenuItem.Text = "Exit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // scheduleTimer
            // 
            this.scheduleTimer.Interval = 60000;
            this.scheduleTimer.Tick += new System.EventHandler(this.scheduleTimer_Tick);
            // 
            // putBackupSetsBackgroundWorker
            // 
            this.putBackupSetsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.putBackupSetsBackgroundWorker_DoWork);
            this.putBackupSetsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.putBackupSetsBackgroundWorker_RunWorkerCompleted);
            // 
            // getBackupSetsBackgroundWorker
            // 
            this.getBackupSetsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getBackupSetsBackgroundWorker_DoWork);
            this.getBackupSetsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getBackupSetsBackgroundWorker_RunWorkerCompleted);
            // 
            // backupFromQueueTimer
            // 
            this.backupFromQueueTimer.Enabled = true;
            this.backupFromQueueTimer.Interval = 1000;
            this.backupFromQueueTimer.Tick += new System.EventHandler(this.backupFromQueueTimer_Tick);
            // 
            // loginBackgroundWorker
            // 
            this.loginBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loginBackgroundWorker_DoWork);
            this.loginBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loginBackgroundWorker_RunWorkerCompleted);
            // 
            // autoUpdateBackgroundWorker
            // 
            this.autoUpdateBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.autoUpdateBackgroundWorker_DoWork);
            this.autoUpdateBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.autoUpdateBackgroundWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 332);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.ShowInTaskbar = true;
            this.Text = "MainForm";
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.notifyIconContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
