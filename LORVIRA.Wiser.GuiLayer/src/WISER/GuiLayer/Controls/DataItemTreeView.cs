/*
 * Shows a WinForms tree of menu items that the assigned SubstanceElements provider returns for the
 * current profile, and rebuilds it each time a different non-null provider is set. Each node's Tag
 * holds its DataMenuItem, and the check handlers read that Tag. Items without data are drawn gray
 * and cannot be checked. Items whose text matches either of two excluded titles are left out at
 * every level. An unchecked leaf without data still counts as checked when the base class walks up
 * to the ancestors.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using log4net;
using LORVIRA.Wiser.GuiElements.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
	public class DataItemTreeView : BondedTreeView
	{
		private IContainer components;

		/// <summary>
		/// Source of the menu items; PopulateTree expects it to be set before it runs.
		/// </summary>
		private SubstanceElements mElementProvider;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// DataItemTreeView
			//
			this.LineColor = System.Drawing.Color.Black;
			this.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.DataItemTreeView_BeforeCheck);
			this.ResumeLayout(false);

		}

        private bool mShowSpecialFeatures = true;

		public DataItemTreeView() : base()
		{
			InitializeComponent();
		}

        public bool ShowSpecialFeatures
        {
            get { return mShowSpecialFeatures; }
            set { mShowSpecialFeatures = value;  }
        }

		public SubstanceElements ElementProvider
		{
			get { return mElementProvider; }
			set
			{
				// A null provider is ignored, so the tree keeps the items of the previous
				// provider.
				if (value == null)
				{
					return;
				}
				else if (mElementProvider == null || !mElementProvider.Equals(value))
				{
					mElementProvider = value;
					PopulateTree();
				}
			}
		}

		protected void PopulateTree()
		{
			if (GuiUtil.IsDesignMode(this))
			{
				return;
			}

			// The tree is cleared only after the items are fetched, then refilled from scratch.
			ArrayList topLevelItems = mElementProvider.GetMenuItems(GuiData.State.Profile);
			Nodes.Clear();
			TreeNode node;
			foreach (DataMenuItem item in topLevelItems)
			{
				node = CreateNode(item);
                // The title check runs after CreateNode has built the whole subtree, so an
                // excluded item is dropped together with its children.
                if (node != null && checkIf2DisplayItem(node.Text))
                {
                    Nodes.Add(node);
                }
            }
        }
        #region Private Methods
        private bool checkIf2DisplayItem(string itemText)
        {
            bool retVal = false;
            // The comparison ignores case, so "chemical reactivity" is excluded as well.
            if (!itemText.Equals("Protective Distance Map", StringComparison.InvariantCultureIgnoreCase) &&
                !itemText.Equals("Chemical Reactivity", StringComparison.InvariantCultureIgnoreCase))
            {
                retVal = true;
            }
            return retVal;
        }
        #endregion
		protected TreeNode CreateNode(DataMenuItem dataItem)
		{
			TreeNode node = new TreeNode(dataItem.Name);
			node.Tag = dataItem;
			if (!dataItem.HasData)
			{
				node.ForeColor = SystemColors.GrayText;
				node.SelectedImageIndex = 4; // the gray dot image
			}
			if (dataItem.Children != null)
			{
				TreeNode childNode;
				foreach (DataMenuItem child in dataItem.Children)
				{
					childNode = CreateNode(child);
                    if (childNode != null && checkIf2DisplayItem(childNode.Text))
                    {
                        node.Nodes.Add(childNode);
                    }
                }
            }
			return node;
		}

		private void DataItemTreeView_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// The cast holds because every node in the tree comes from CreateNode, which stores
			// its DataMenuItem in Tag.
			DataMenuItem item = (DataMenuItem) e.Node.Tag;
			if (!item.HasData)
			{
				e.Cancel = true;
			}
		}

		// overridden so that checking a node with no children will *not* check the parents if it has data - it checks them if it has no data
		protected override bool NodeCheckedToAncestor(TreeNode node)
		{
			bool isChecked = node.Checked;
			// Only an unchecked leaf is changed: without data it reports true, with data it
			// reports false. Any node with children simply reports its own Checked value.
			if (!isChecked && node.Nodes.Count == 0)
			{
				DataMenuItem item = (DataMenuItem) node.Tag;
				if (!item.HasData)
				{
					isChecked = true;
				}
			}
			return isChecked;
		}
	}
}
