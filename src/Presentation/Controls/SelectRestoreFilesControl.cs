/*
 * Shows backup files as a checkable folder tree and returns the ones the user ticked. Setting
 * FileList builds folder and file nodes from each path, and each node's Tag holds a CheckState
 * that the GetStateImage handler draws. Clicking the check picture or pressing Space flips a node,
 * copies its state to all its descendants and recomputes its ancestors. GetSelectedFileList maps
 * checked leaf nodes back to files through a dictionary keyed by node hash code.
 */
namespace Obledor.Backup.Presentation.Controls {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;
	using DevExpress.XtraEditors;
	using Obledor.Backup.Model;

	public class SelectRestoreFilesControl : XtraUserControl {
		private System.ComponentModel.IContainer components;
		#region Fields
		private DevExpress.XtraTreeList.TreeList treeList;
		private ImageList imageList;
		private ImageList stateImageList;
		private Dictionary<int, BackupFile> myFiles = new Dictionary<int, BackupFile>();
		#endregion

		#region Properties
		private TreeListColumn treeListColumn1;

		public List<BackupFile> FileList {
			get { return myFileList; } 
			// Assigning null stores null but leaves the existing tree as it is, while any other
			// list rebuilds the tree.
			set {
				myFileList = value;
				if (myFileList != null) {
					PopulateTree();
				}
			}
		}

		private List<BackupFile> myFileList;		
		#endregion

		#region Constructors
		public SelectRestoreFilesControl() {
			InitializeComponent();
		}
		#endregion

		#region Public Methods
		public List<BackupFile> GetSelectedFileList() {
			List<BackupFile> myList = new List<BackupFile>();
			AddCheckedNodes(treeList.Nodes, myList);
			return myList;
		}
		#endregion
		#region Internal Methods
		private void PopulateTree() {
			treeList.ClearNodes();
			treeList.BeginUpdate();
			treeList.BeginUnboundLoad();

			foreach (BackupFile file in myFileList) {
				// Both separator styles split the path and empty pieces are dropped. For example,
				// "C:\Data\a.txt" gives C:, Data and a.txt: every part but the last becomes a
				// folder node, and the last becomes a file node.
				string[] myParts = file.Path.Split(new string[] { "\\", "/" }, System.StringSplitOptions.RemoveEmptyEntries);
				TreeListNodes myNodes = treeList.Nodes;

                for (int i = 0; i < myParts.Length - 1; i++) {
					string myPartName = myParts[i];
					
					// Reuses a folder node that an earlier path already created under the same
					// name at this level, so files in one folder share a single branch.
					int myIndex = GetIndexOfNode(myNodes,myPartName);
					if (myIndex != -1) {
						myNodes = myNodes[myIndex].Nodes;
						continue;
					}

					// The collection's ParentNode is the folder currently being walked, or null at
					// the top level, which appends at the root.
					TreeListNode myNewNode = treeList.AppendNode(new object[] { myPartName }, myNodes.ParentNode);
					myNewNode.ImageIndex = 0;
					myNewNode.SelectImageIndex = 0;
					myNewNode.Tag = CheckState.Unchecked;
					myNodes = myNewNode.Nodes;				
				}
				string myFileName = myParts[myParts.Length - 1];
				
				TreeListNode myFileNewNode = treeList.AppendNode(new object[] { myFileName }, myNodes.ParentNode);
				myFileNewNode.ImageIndex = 1;
				myFileNewNode.SelectImageIndex = 1;
				myFileNewNode.Tag = CheckState.Unchecked;

				myFiles.Add(myFileNewNode.GetHashCode(), file);
			}

			treeList.EndUnboundLoad();
			treeList.EndUpdate();
			treeList.ExpandAll();
		}

		private int GetIndexOfNode(TreeListNodes aNodes, string aName) {
			for (int i = 0; i < aNodes.Count; i++) {
				if ((string)aNodes[i].GetValue(0) == aName) {
					return i;
				}
			}
			return -1;
		}


		private void treeList_GetStateImage(object sender, GetStateImageEventArgs e) {
			// Picks the stateImageList index: 0 for unchecked, 1 for checked, and 2 for any other
			// state.
			CheckState myState = (CheckState)e.Node.Tag;
			if (myState == CheckState.Unchecked) {
				e.NodeImageIndex = 0;
			} else if (myState == CheckState.Checked) {
				e.NodeImageIndex = 1;
			} else {
				e.NodeImageIndex = 2;
			}
		}

		private void treeList_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				TreeListHitInfo myInfo = treeList.CalcHitInfo(new Point(e.X, e.Y));
				if (myInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage) {
					SetCheckedNode(myInfo.Node);
				}
			}
		}

		private void treeList_KeyDown(object sender, KeyEventArgs e) {
			// KeyData includes modifiers, so only Space pressed on its own toggles the node.
			if (e.KeyData == Keys.Space && treeList.FocusedNode != null) {
				SetCheckedNode(treeList.FocusedNode);
			}
		}

		private void SetCheckedNode(TreeListNode aNode) {
			CheckState myState = (CheckState)aNode.Tag;
			// Indeterminate counts as not checked, so clicking a partly checked folder checks all
			// of it.
			if (myState == CheckState.Indeterminate || myState == CheckState.Unchecked) {
				myState = CheckState.Checked;
			} else {
				myState = CheckState.Unchecked;
			}
			treeList.BeginUpdate();
			aNode.Tag = myState;
			SetCheckedChildNodes(aNode, myState);
			SetCheckedParentNodes(aNode, myState);
			treeList.EndUpdate();
		}

		private void SetCheckedChildNodes(TreeListNode aNode, CheckState aCheck) {
			for (int i = 0; i < aNode.Nodes.Count; i++) {
				aNode.Nodes[i].Tag = aCheck;
				SetCheckedChildNodes(aNode.Nodes[i], aCheck);
			}
		}

		private void SetCheckedParentNodes(TreeListNode aNode, CheckState aCheck) {
			if (aNode.ParentNode != null) {
				CheckState state = CheckState.Unchecked;
				for (int i = 0; i < aNode.ParentNode.Nodes.Count; i++) {
					// Any sibling, aNode included, whose boxed CheckState differs from aCheck
					// makes the parent Indeterminate; if all match, the parent takes aCheck. For
					// example, checking one of two unchecked files makes their folder
					// Indeterminate, and checking the second makes it Checked.
					if (!aCheck.Equals(aNode.ParentNode.Nodes[i].Tag)) {
						if (state == CheckState.Unchecked) {
							state = CheckState.Checked;
							break;
						} else {
							state = CheckState.Unchecked;
							break;
						}
					}
				}
				aNode.ParentNode.Tag = (state == CheckState.Checked ? CheckState.Indeterminate : aCheck);
				// The recursion passes aCheck, not the parent's new state, so an Indeterminate
				// parent differs from it and makes every higher folder Indeterminate too.
				SetCheckedParentNodes(aNode.ParentNode, aCheck);
			}
		}

		private void AddCheckedNodes(TreeListNodes aNodes, List<BackupFile> aList) {
			foreach (TreeListNode myNode in aNodes) {
				TreeListNodes myChildren = myNode.Nodes;
				// Only nodes without children are looked up as files, so folder nodes add nothing
				// directly, whatever their own state.
				if (myChildren.Count == 0) {
					if ((CheckState)myNode.Tag == CheckState.Checked) {
						aList.Add(myFiles[myNode.GetHashCode()]);	
					}
					continue;
				}
				AddCheckedNodes(myChildren, aList);
			}
		}
		#endregion
		#region Disposing
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Both image lists were created with components as their container, so disposing it
			// disposes them as well.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectRestoreFilesControl));
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            //
            // treeList
            //
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList.CustomizationFormBounds = new System.Drawing.Rectangle(878, 526, 208, 170);
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.PopulateServiceColumns = true;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.SelectImageList = this.imageList;
            this.treeList.Size = new System.Drawing.Size(265, 183);
            this.treeList.StateImageList = this.stateImageList;
            this.treeList.TabIndex = 0;
            this.treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList_GetStateImage);
            this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList_KeyDown);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
            //
            // treeListColumn1
            //
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 115;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 92;
            //
            // imageList
            //
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder_16.bmp");
            this.imageList.Images.SetKeyName(1, "file_16.bmp");
            //
            // stateImageList
            //
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.stateImageList.Images.SetKeyName(0, "unchecked.bmp");
            this.stateImageList.Images.SetKeyName(1, "checked.bmp");
            this.stateImageList.Images.SetKeyName(2, "grayed.bmp");
            //
            // SelectRestoreFilesControl
            //
            this.Controls.Add(this.treeList);
            this.Name = "SelectRestoreFilesControl";
            this.Size = new System.Drawing.Size(265, 183);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
