// Stand-in for the DevExpress tree list (XtraTreeList) and XtraUserControl, a commercial control
// library that is not served here. A small working tree control with only the members that
// SelectRestoreFilesControl uses: an indented tree of nodes, each row with its state image, its
// image and its first value; hit testing, a focused node moved by click and arrow keys, scrolling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        private readonly TreeListOptionsColumn myOptionsColumn = new TreeListOptionsColumn();

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public TreeListOptionsColumn OptionsColumn { get { return myOptionsColumn; } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly object[] myValues;
        private readonly TreeListNode myParentNode;
        private readonly TreeListNodes myNodes;

        internal TreeListNode(object[] aValues, TreeListNode aParentNode)
        {
            myValues = aValues;
            myParentNode = aParentNode;
            myNodes = new TreeListNodes(this);
        }

        public int ImageIndex { get; set; }
        public int SelectImageIndex { get; set; }
        public object Tag { get; set; }
        public bool Expanded { get; set; }
        public TreeListNode ParentNode { get { return myParentNode; } }
        public TreeListNodes Nodes { get { return myNodes; } }

        internal int Level
        {
            get { return myParentNode == null ? 0 : myParentNode.Level + 1; }
        }

        public object GetValue(int aColumnIndex)
        {
            return aColumnIndex < myValues.Length ? myValues[aColumnIndex] : null;
        }
    }

    /// <summary>
    /// The children of ParentNode, or the root nodes when ParentNode is null.
    /// </summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> myNodes = new List<TreeListNode>();
        private readonly TreeListNode myParentNode;

        internal TreeListNodes(TreeListNode aParentNode)
        {
            myParentNode = aParentNode;
        }

        public TreeListNode this[int anIndex] { get { return myNodes[anIndex]; } }
        public int Count { get { return myNodes.Count; } }
        public TreeListNode ParentNode { get { return myParentNode; } }

        internal void Add(TreeListNode aNode) { myNodes.Add(aNode); }
        internal void Clear() { myNodes.Clear(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return myNodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return myNodes.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Cell,
        StateImage
    }

    public class TreeListHitInfo
    {
        private readonly TreeListNode myNode;
        private readonly HitInfoType myHitInfoType;

        internal TreeListHitInfo(TreeListNode aNode, HitInfoType aHitInfoType)
        {
            myNode = aNode;
            myHitInfoType = aHitInfoType;
        }

        public TreeListNode Node { get { return myNode; } }
        public HitInfoType HitInfoType { get { return myHitInfoType; } }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        private readonly TreeListNode myNode;

        internal GetStateImageEventArgs(TreeListNode aNode)
        {
            myNode = aNode;
            NodeImageIndex = -1;
        }

        public TreeListNode Node { get { return myNode; } }
        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class TreeListOptionsBehavior
    {
        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsView
    {
        public TreeListOptionsView() { ShowHorzLines = true; }

        public bool ShowColumns { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
    }

    public class TreeList : Control, ISupportInitialize
    {
        private const int ROW_HEIGHT = 18;
        private const int INDENT = 16;

        private readonly TreeListNodes myNodes = new TreeListNodes(null);
        private readonly List<TreeListColumn> myColumns = new List<TreeListColumn>();
        private readonly TreeListOptionsBehavior myOptionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsView myOptionsView = new TreeListOptionsView();
        private readonly VScrollBar myScrollBar = new VScrollBar();
        private List<TreeListNode> myRows = new List<TreeListNode>();
        private TreeListNode myFocusedNode;
        private int myUpdateCount;

        public event GetStateImageEventHandler GetStateImage;

        public TreeList()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            myScrollBar.Dock = DockStyle.Right;
            myScrollBar.Visible = false;
            myScrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(myScrollBar);
        }

        public TreeListNodes Nodes { get { return myNodes; } }
        public List<TreeListColumn> Columns { get { return myColumns; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return myOptionsBehavior; } }
        public TreeListOptionsView OptionsView { get { return myOptionsView; } }
        public ImageList StateImageList { get; set; }
        public ImageList SelectImageList { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }

        public TreeListNode FocusedNode
        {
            get { return myFocusedNode; }
            set
            {
                myFocusedNode = value;
                int row = myRows.IndexOf(value);
                if (row != -1 && row < myScrollBar.Value) myScrollBar.Value = row;
                else if (row != -1 && row >= myScrollBar.Value + VisibleRowCount) myScrollBar.Value = row - VisibleRowCount + 1;
                Invalidate();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void BeginUpdate()
        {
            myUpdateCount++;
        }

        public void EndUpdate()
        {
            if (myUpdateCount > 0) myUpdateCount--;
            if (myUpdateCount == 0) RefreshRows();
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        public TreeListNode AppendNode(object[] aValues, TreeListNode aParentNode)
        {
            TreeListNode node = new TreeListNode(aValues, aParentNode);
            (aParentNode == null ? myNodes : aParentNode.Nodes).Add(node);
            if (myUpdateCount == 0) RefreshRows();
            return node;
        }

        public void ClearNodes()
        {
            myNodes.Clear();
            myFocusedNode = null;
            RefreshRows();
        }

        public void ExpandAll()
        {
            ExpandAll(myNodes);
            RefreshRows();
        }

        public TreeListHitInfo CalcHitInfo(Point aPoint)
        {
            int row = myScrollBar.Value + aPoint.Y / ROW_HEIGHT;
            if (aPoint.Y < 0 || row >= myRows.Count) return new TreeListHitInfo(null, HitInfoType.None);
            TreeListNode node = myRows[row];
            int stateImageLeft = node.Level * INDENT + 2;
            bool onStateImage = StateImageList != null && aPoint.X >= stateImageLeft && aPoint.X < stateImageLeft + StateImageList.ImageSize.Width;
            return new TreeListHitInfo(node, onStateImage ? HitInfoType.StateImage : HitInfoType.Cell);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int row = myRows.IndexOf(myFocusedNode);
            if (e.KeyCode == Keys.Down && row + 1 < myRows.Count) FocusedNode = myRows[row + 1];
            else if (e.KeyCode == Keys.Up && row > 0) FocusedNode = myRows[row - 1];
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeListHitInfo hitInfo = CalcHitInfo(e.Location);
            if (hitInfo.Node != null) FocusedNode = hitInfo.Node;
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int value = myScrollBar.Value - Math.Sign(e.Delta) * 3;
            myScrollBar.Value = Math.Max(0, Math.Min(value, Math.Max(0, myRows.Count - VisibleRowCount)));
            base.OnMouseWheel(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int row = myScrollBar.Value; row < myRows.Count && row < myScrollBar.Value + VisibleRowCount + 1; row++)
            {
                TreeListNode node = myRows[row];
                int top = (row - myScrollBar.Value) * ROW_HEIGHT;
                int left = node.Level * INDENT + 2;
                bool focused = node == myFocusedNode;
                if (focused)
                {
                    e.Graphics.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.Control, 0, top, ClientSize.Width, ROW_HEIGHT);
                }
                if (StateImageList != null)
                {
                    GetStateImageEventArgs args = new GetStateImageEventArgs(node);
                    if (GetStateImage != null) GetStateImage(this, args);
                    if (args.NodeImageIndex >= 0 && args.NodeImageIndex < StateImageList.Images.Count)
                    {
                        e.Graphics.DrawImage(StateImageList.Images[args.NodeImageIndex], left, top + 1);
                    }
                    left += StateImageList.ImageSize.Width + 2;
                }
                if (SelectImageList != null)
                {
                    int imageIndex = focused ? node.SelectImageIndex : node.ImageIndex;
                    if (imageIndex >= 0 && imageIndex < SelectImageList.Images.Count)
                    {
                        e.Graphics.DrawImage(SelectImageList.Images[imageIndex], left, top + 1);
                    }
                    left += SelectImageList.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, Convert.ToString(node.GetValue(0)), Font, new Point(left, top + 2),
                    focused && Focused ? SystemColors.HighlightText : ForeColor);
                if (myOptionsView.ShowHorzLines)
                {
                    e.Graphics.DrawLine(SystemPens.ControlLight, 0, top + ROW_HEIGHT - 1, ClientSize.Width, top + ROW_HEIGHT - 1);
                }
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (myFocusedNode == null && myRows.Count > 0) myFocusedNode = myRows[0];
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, ClientSize.Height / ROW_HEIGHT); }
        }

        private void ExpandAll(TreeListNodes aNodes)
        {
            foreach (TreeListNode node in aNodes)
            {
                node.Expanded = true;
                ExpandAll(node.Nodes);
            }
        }

        /// <summary>
        /// Lists the rows shown: every root node and the children of expanded nodes, in tree order.
        /// </summary>
        private void RefreshRows()
        {
            myRows = new List<TreeListNode>();
            AddRows(myNodes);
            UpdateScrollBar();
            Invalidate();
        }

        private void AddRows(TreeListNodes aNodes)
        {
            foreach (TreeListNode node in aNodes)
            {
                myRows.Add(node);
                if (node.Expanded) AddRows(node.Nodes);
            }
        }

        private void UpdateScrollBar()
        {
            myScrollBar.Visible = myRows.Count > VisibleRowCount;
            myScrollBar.Maximum = Math.Max(0, myRows.Count - 1);
            myScrollBar.LargeChange = VisibleRowCount;
            if (myScrollBar.Value > Math.Max(0, myRows.Count - VisibleRowCount)) myScrollBar.Value = Math.Max(0, myRows.Count - VisibleRowCount);
        }
    }
}
