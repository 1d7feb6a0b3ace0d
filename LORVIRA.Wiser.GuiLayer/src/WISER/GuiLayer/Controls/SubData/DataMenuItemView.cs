/*
 * Wraps a data menu item tree in view objects for a tree control, building one view per node
 * recursively at construction and taking equality from the wrapped item.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class DataMenuItemView : TreeItemView
    {
        private List<DataMenuItemView> mChildren;

        public DataMenuItemView(DataMenuItem dataMenuItem)
        {
            DataMenuItem = dataMenuItem;
            // A null child list on the item leaves Children null rather than empty, so callers
            // must check for null.
            if( dataMenuItem.Children != null )
            {
                mChildren = new List<DataMenuItemView>();
                foreach( DataMenuItem child in dataMenuItem.Children )
                {
                    mChildren.Add(new DataMenuItemView(child));
                }
            }
        }

        /// <summary>
        /// Children is built from the constructor argument only; assigning a different item later
        /// does not rebuild it, and it changes the hash code.
        /// </summary>
        public DataMenuItem DataMenuItem { get; set; }

        public List<DataMenuItemView> Children
        {
            get { return mChildren; }
        }

        public override bool Equals(object obj)
        {
            DataMenuItemView other = obj as DataMenuItemView;
            return other != null && DataMenuItem.Equals(other.DataMenuItem);
        }

        public override int GetHashCode()
        {
            return DataMenuItem.GetHashCode();
        }
    }
}
