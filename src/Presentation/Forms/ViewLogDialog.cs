/*
 * Dialog showing the engine's activity log, one row per activity node with an icon chosen by its
 * type. Clear Log empties both the stored log and the rows on screen.
 */
namespace Obledor.Backup.Presentation.Forms {
    using System;
    using System.Xml;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    public class ViewLogDialog : BaseForm {
        private IContainer components;
        private ListView logListView;
        private ColumnHeader activityHeader;
        private ColumnHeader timeHeader;
        private Button clearLogButton;
        private Button okButton;
        private GroupBox groupBox1;
        private ImageList logIconsImageList;
        private Panel headerPanel;
        private PictureBox pictureBox1;
        private Label label4;
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLogDialog));
            this.logListView = new System.Windows.Forms.ListView();
            this.activityHeader = new System.Windows.Forms.ColumnHeader();
            this.timeHeader = new System.Windows.Forms.ColumnHeader();
            this.logIconsImageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.okButton = new System.Windows.Forms.Button();
            this.clearLogButton = new System.Windows.Forms.Button();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // logListView
            // 
            this.logListView.AutoArrange = false;
            this.logListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.activityHeader,
                        this.timeHeader});
            this.logListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.logListView.Location = new System.Drawing.Point(6, 15);
            this.logListView.MultiSelect = false;
            this.logListView.Name = "logListView";
            this.logListView.ShowGroups = false;
            this.logListView.Size = new System.Drawing.Size(461, 290);
            this.logListView.SmallImageList = this.logIconsImageList;
            this.logListView.TabIndex = 0;
            this.logListView.UseCompatibleStateImageBehavior = false;
            this.logListView.View = System.Windows.Forms.View.Details;
            this.logListView.SelectedIndexChanged += new System.EventHandler(this.logListView_SelectedIndexChanged);
            // 
            // activityHeader
            // 
            this.activityHeader.Text = "Activity";
            this.activityHeader.Width = 300;
            // 
            // timeHeader
            // 
            this.timeHeader.Text = "Date & Time";
            this.timeHeader.Width = 140;
            // 
            // logIconsImageList
            // 
            this.logIconsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("logIconsImageList.ImageStream")));
            this.logIconsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.logIconsImageList.Images.SetKeyName(0, "new_16.png");
            this.logIconsImageList.Images.SetKeyName(1, "schedule_16.png");
            this.logIconsImageList.Images.SetKeyName(2, "delete_16.png");
            this.logIconsImageList.Images.SetKeyName(3, "backup_16.png");
            this.logIconsImageList.Images.SetKeyName(4, "tick_16.png");
            this.logIconsImageList.Images.SetKeyName(5, "cross_16.png");
            this.logIconsImageList.Images.SetKeyName(6, "restore_16.png");
            this.logIconsImageList.Images.SetKeyName(7, "tick_16.png");
            this.logIconsImageList.Images.SetKeyName(8, "cross_16.png");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.logListView);
            this.groupBox1.Location = new System.Drawing.Point(7, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 311);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(406, 374);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // clearLogButton
            // 
            this.clearLogButton.Location = new System.Drawing.Point(12, 374);
            this.clearLogButton.Name = "clearLogButton";
            this.clearLogButton.Size = new System.Drawing.Size(75, 23);
            this.clearLogButton.TabIndex = 2;
            this.clearLogButton.Text = "Clear Log";
            this.clearLogButton.UseVisualStyleBackColor = true;
            this.clearLogButton.Click += new System.EventHandler(this.clearLogButton_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(114)))), ((int)(((byte)(137)))));
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = System.Drawing.Color.White;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(491, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.log_48;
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
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.label4.Location = new System.Drawing.Point(58, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 29);
            this.label4.TabIndex = 0;
            this.label4.Text = "Activity Log";
            // 
            // ViewLogDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 403);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.clearLogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLogDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ViewLogDialog";
            this.Load += new System.EventHandler(this.ViewLogDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Replaces the designer's title with the product name and adds custom painting to the
        /// header panel.
        /// </summary>
        public ViewLogDialog() {
            this.InitializeComponent();
            this.Text = Global.ProductName;
            this.headerPanel.Paint += new PaintEventHandler(this.PaintHeaderPanel);
        }
        
        private void ViewLogDialog_Load(object sender, EventArgs e) {
            XmlDocument xmlDocument = Global.Engine.GetLogFile();
            // Reads each activity's children by position: the third gives the row text, the second
            // the icon index into the nine images, and the first the time column. int.Parse throws
            // if the type is not numeric.
            foreach(XmlNode node in xmlDocument.SelectNodes("/log/activity")) {
                ListViewItem item = new ListViewItem();
                item.Text = node.ChildNodes[2].InnerText;
                item.ImageIndex = int.Parse(node.ChildNodes[1].InnerText);
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, node.ChildNodes[0].InnerText));
                this.logListView.Items.Add(item);
                // Scrolling to each added row leaves the newest entry in view.
                this.logListView.EnsureVisible(item.Index);
            }
        }
        
        private void okButton_Click(object sender, EventArgs e) {
            this.Close();
        }
        
        /// <summary>
        /// Clears the stored log through the engine first, then the rows on screen.
        /// </summary>
        private void clearLogButton_Click(object sender, EventArgs e) {
            Global.Engine.ClearLog();
            this.logListView.Items.Clear();
        }
        
        /// <summary>
        /// Undoes any selection at once, so rows never stay highlighted.
        /// </summary>
        private void logListView_SelectedIndexChanged(object sender, EventArgs e) {
            foreach(ListViewItem item in this.logListView.SelectedItems) {
                item.Selected = false;
            }
        }
    }
}
