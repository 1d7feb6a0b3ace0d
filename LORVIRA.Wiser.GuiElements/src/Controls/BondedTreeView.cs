using System;
using System.Windows.Forms;


namespace LORVIRA.Wiser.GuiElements.Controls
{
    /// <summary>
    /// Checkbox tree like CategoryTreeViewCf, but it adds no nodes itself, and the test for whether
    /// a child counts as checked can be replaced by a subclass.
    /// </summary>
    public class BondedTreeView : TreeView
    {
        private System.ComponentModel.IContainer components;

        public BondedTreeView()
        {
            InitializeComponent();
        }

        ///
        // Removes the checks from all nodes.
        ///
        public void Clear()
        {
            foreach (TreeNode node in Nodes)
            {
                node.Checked = false;
                CheckAllChildNodes(node, false);
            }
        }

        public void SelectAll()
        {
            foreach (TreeNode node in Nodes)
            {
                node.Checked = true;
                CheckAllChildNodes(node, true);
            }
        }

        private void this_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Unknown actions come from code setting Checked, including the changes made below, so
            // skipping them keeps the cascade from running again on itself.
            if (e.Action != TreeViewAction.Unknown)
            {
                //
                // Check parents all children if this
                // node does have children
                //
                if (e.Node.Nodes.Count > 0)
                    CheckAllChildNodes(e.Node, e.Node.Checked);
                //
                // if node was unchecked, uncheck all ancestors
                // that are currently checked.
                //
                if (e.Node.Checked == false)
                {
                    TreeNode curNode = e.Node.Parent;
                    while (curNode != null)
                    {
                        curNode.Checked = false;
                        curNode = curNode.Parent;
                    }
                }
                else
                {
                    //
                    // Check all ancestors if all of their
                    // children are now checked.
                    //
                    CheckAllFilledAncestors(e.Node);
                }
            }
        }

        protected void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                    CheckAllChildNodes(node, nodeChecked);
            }
        }

        protected void CheckAllFilledAncestors(TreeNode node)
        {
            TreeNode curNode = node.Parent;

            while (curNode != null)
            {
                bool full = true;
                foreach (TreeNode child in curNode.Nodes)
                {
                    // A parent becomes checked only when NodeCheckedToAncestor is true for every
                    // child; subclasses can change that rule.
                    if (NodeCheckedToAncestor(child) == false)
                    {
                        full = false;
                        break;
                    }
                }
                if (full == false)
                    break;
                else
                    curNode.Checked = true;
                curNode = curNode.Parent;
            }
        }

        /// <summary>
        /// Expands each node that is currently invisible in the tree.
        /// </summary>
        /// <param name="node"></param>
        protected static void ExpandNode(TreeNode node)
        {
            TreeNode currParent = node;
            while (currParent.Parent != null)
            {
                currParent.Parent.Expand();
                currParent = currParent.Parent;
            }
        }

        /// <summary>
        /// By default a child counts toward filling its parent only when its own checkbox is
        /// checked.
        /// </summary>
        protected virtual bool NodeCheckedToAncestor(TreeNode node)
        {
            return node.Checked;
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //Events:
                this.AfterCheck += new TreeViewEventHandler(this_AfterCheck);
            //Finish:
            this.ResumeLayout(false);
        }
        #endregion
    }
}
