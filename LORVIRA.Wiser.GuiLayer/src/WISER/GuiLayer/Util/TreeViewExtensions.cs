using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Util {

    /// <summary>
    /// Defines extension methods for WPF tree view.
    /// NOTE: Extensions are supported in C# 3.0.
    /// </summary>
    public static class TreeViewExtensions {

        /// <summary>
        /// Focuses the specified item and expands folders to item.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="item"></param>
        /// <returns>True if focused.</returns>
        public static bool SetFocusedItem(this TreeView treeView, object item) {
            // Only items whose containers already exist can be found, since ContainerFromItem
            // returns null for ungenerated ones; false is returned then.
            return SetFocused(treeView, item);
        }

        /// <summary>
        /// Sets the focus on specified item.
        /// </summary>
        /// <param name="itemsControl"></param>
        /// <param name="item"></param>
        /// <returns>True if focused.</returns>
        private static bool SetFocused(ItemsControl itemsControl, object item) {

            // This also ends the recursion, because a child without a TreeViewItem container
            // arrives here as null.
            if (itemsControl == null || item == null) {
                return false;
            }

            bool focused = false;
            // check if the item is a node in this item's tree
            TreeViewItem tvi = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

            // The item is a direct child of this control.
            if (tvi != null) {
                // set item focus
                tvi.BringIntoView();
                tvi.Focus();
                focused = true;
            } else if (itemsControl.Items.Count > 0) {
                // check all the item's child items
                foreach (object childItem in itemsControl.Items) {
                    // get child item container
                    tvi = itemsControl.ItemContainerGenerator.ContainerFromItem(childItem) as TreeViewItem;
                    // check if item is in this subtree
                    if (SetFocused(tvi, item)) {
                        // expand node to hit, then stop searching
                        tvi.IsExpanded = true;
                        // Each level expands its own matching child on the way back up, so the
                        // whole path to the item ends up open. The first match wins.
                        focused = true;
                        break;
                    }
                }
            }

            return focused;
        }
    }
}
