using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Controls;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class RestoreFilesControlTests : TestBase
    {
        [Fact]
        public void TickingByMouseAndSpaceSelectsFilesAndWholeFolders()
        {
            string folder = MakeFolder("data", "a.txt", 1, "sub/b.txt", 1, "sub/c.txt", 1);
            List<BackupFile> files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(p => p).Select(p => new BackupFile(p, "set")).ToList();

            using (Form form = new Form())
            using (SelectRestoreFilesControl control = new SelectRestoreFilesControl())
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                control.FileList = files;
                TreeList treeList = (TreeList)GetField(control, "treeList");
                TreeListNode subFolder = FindNode(treeList.Nodes, "sub");

                // a click on the folder's text does not tick it; a click on its state image does
                Assert.Empty(Click(treeList, subFolder, 60, control));
                Assert.Equal(new[] { files[1], files[2] }, Click(treeList, subFolder, 3, control));

                // Space on a focused file unticks it and leaves its folder partly ticked
                treeList.FocusedNode = subFolder.Nodes[0];
                Raise(treeList, "OnKeyDown", new KeyEventArgs(Keys.Space));
                Assert.Equal(new[] { files[2] }, control.GetSelectedFileList());
                Assert.Equal(CheckState.Indeterminate, subFolder.Tag);
            }
        }

        private static TreeListNode FindNode(TreeListNodes aNodes, string aName)
        {
            foreach (TreeListNode node in aNodes)
            {
                TreeListNode found = (string)node.GetValue(0) == aName ? node : FindNode(node.Nodes, aName);
                if (found != null) return found;
            }
            return null;
        }

        private static List<BackupFile> Click(TreeList aTreeList, TreeListNode aNode, int anIndentedX, SelectRestoreFilesControl aControl)
        {
            int level = 0;
            for (TreeListNode parent = aNode.ParentNode; parent != null; parent = parent.ParentNode) level++;
            int row = 0;
            while (aTreeList.CalcHitInfo(new System.Drawing.Point(0, row * 18 + 5)).Node != aNode) row++;
            Raise(aTreeList, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, level * 16 + anIndentedX, row * 18 + 5, 0));
            return aControl.GetSelectedFileList();
        }

        private static void Raise(Control aControl, string aMethod, object anEventArgs)
        {
            aControl.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aControl, new[] { anEventArgs });
        }
    }
}
