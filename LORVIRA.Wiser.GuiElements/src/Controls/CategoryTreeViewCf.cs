using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.GuiElements.Controls
{
    /// <summary>
    /// Tree of substance categories with checkboxes; a parent stays checked only while every child
    /// under it is checked.
    /// </summary>
    public class CategoryTreeViewCf : TreeView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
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
            //Properites:
                this.CheckBoxes = true;
                this.ShowRootLines = true;
            //Events:
                this.AfterCheck += new TreeViewEventHandler(this_AfterCheck);
            //Finish:
            this.ResumeLayout(false);
        }
        #endregion

        public CategoryTreeViewCf()
        {
            //
            // Required for Windows Form Designerfs support
            //
            InitializeComponent();
            //
            // Populate the tree.
            //
            PopulateTree();
            
            // PopulateTree leaves checkboxes in whatever state new nodes have, so everything is
            // unchecked here to start from a known empty filter.
            Clear();
        }

        /// <summary>
        /// Lets the user get and set the filter that is currently in use in the tree.
        /// This filter ignores the underlying substancecategory's isrollup property.
        /// This is because the search's filter does not have to deal in rolledup categories.
        /// </summary>
        public CategoryFilter Filter
        {
            get
            {
                // Only checked leaves are collected, so a checked parent shows up as its checked
                // children rather than as itself.
                List<SubstanceCategory> leafCategories = new List<SubstanceCategory>();
                foreach (TreeNode rootNode in Nodes)
                    GetSelectedLeafCategories(rootNode, leafCategories);
                return new CategoryFilter(leafCategories);
            }
            set
            {
                //
                // Clear everything out
                //
                Clear();
                //
                // Find and add each category
                // to the tree, starting at the
                // root which is simply an invisible
                // node.
                //
                TreeNode foundNode = null;
                // Categories not found anywhere in the tree are skipped without error; an empty
                // filter leaves the tree fully cleared.
                foreach (SubstanceCategory cat in value.Categories)
                {
                    foundNode = null;
                    // The search runs on every root, so a category that appears under several
                    // roots is checked in each place.
                    foreach (TreeNode node in Nodes)
                    {
                        foundNode = cat.Equals(node.Tag) ? node : FindTreeNode(node, cat);
                        if (foundNode != null)
                        {
                            // Setting Checked in code raises AfterCheck with an Unknown action,
                            // which the handler ignores, so children and ancestors are updated by
                            // hand below.
                            foundNode.Checked = true;
                            //Make sure the node is visible.
                            ExpandNode(foundNode);
                            //Check all the node's children
                            CheckAllChildNodes(foundNode, true);
                            //If any parent is now all checked, check it too. This step c
                            //ould be put off to later.
                            CheckAllFilledAncestors(foundNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the checks from all nodes.
        /// </summary>
        public void Clear()
        {
            foreach (TreeNode node in Nodes)
            {
                // These assignments fire AfterCheck with an Unknown action, so they do not cascade
                // on their own; the recursive call does that.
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

        /// <summary>
        /// Virtual so subclasses can build a different tree; it runs from the base constructor,
        /// before any constructor of a subclass has set its own fields.
        /// </summary>
        protected virtual void PopulateTree()
        {
            List<SubstanceCategory> cats = SubstanceCategory.GetRootCategories();
            
            foreach (SubstanceCategory cat in cats)
            {
                Nodes.Add(CreateNode(cat));
            }
        }

        /// <summary>
        /// Builds the whole subtree recursively and keeps the category in Tag; the Filter getter
        /// casts Tag straight back to SubstanceCategory.
        /// </summary>
        protected TreeNode CreateNode(SubstanceCategory cat)
        {
            TreeNode node = new TreeNode(cat.Name);
            node.Tag = cat;

            foreach (SubstanceCategory child in cat.Children)
            {
                node.Nodes.Add(CreateNode(child));
            }

            return node;
        }

        private void this_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Only user clicks or keys are handled; the changes made in code below come back here
            // as Unknown and stop, which keeps the handler from calling itself again and again.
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
                    // One unchecked child means no ancestor can stay fully checked, so every
                    // ancestor up to the root is cleared.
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

        /// <summary>
        /// Walks upward and stops at the first ancestor that still has an unchecked child, since
        /// nothing above it can be full either.
        /// </summary>
        protected void CheckAllFilledAncestors(TreeNode node)
        {
            TreeNode curNode = node.Parent;

            while (curNode != null)
            {
                bool full = true;
                foreach (TreeNode child in curNode.Nodes)
                {
                    if (child.Checked == false)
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
        /// Depth-first search over the descendants of treeNode, not treeNode itself; returns the
        /// first match found or null.
        /// </summary>
        protected TreeNode FindTreeNode(TreeNode treeNode, SubstanceCategory cat)
        {
            TreeNode foundNode = null;

            foreach (TreeNode node in treeNode.Nodes)
            {
                // Matches on SubstanceCategory.Equals against the Tag, so equality on that type
                // decides which node is found.
                if (cat.Equals(node.Tag))
                {
                    foundNode = node;
                    break;
                }
                else
                {
                    foundNode = FindTreeNode(node, cat);
                    if (foundNode != null)
                        break;
                }
            }

            return foundNode;
        }

        protected void GetSelectedLeafCategories(TreeNode node, List<SubstanceCategory> leafCats)
        {
            if (node.Nodes.Count == 0)
            {
                if (node.Checked == true)
                    leafCats.Add((SubstanceCategory)node.Tag);
            }
            else
            {
                foreach (TreeNode child in node.Nodes)
                    GetSelectedLeafCategories(child, leafCats);
            }

        }

        /// <summary>
        /// Expands each node that is currently invisible in the tree.
        /// </summary>
        /// <param name="node"></param>
        protected static void ExpandNode(TreeNode node)
        {
            TreeNode currParent = node;
            // Expands every ancestor but not the node itself, so the node becomes visible while
            // its own children stay collapsed.
            while (currParent.Parent != null)
            {
                currParent.Parent.Expand();
                currParent = currParent.Parent;
            }
        }
    }
}
