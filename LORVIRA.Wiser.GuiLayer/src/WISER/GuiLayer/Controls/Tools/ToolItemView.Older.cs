/*
 * Tree node around a ToolItem that builds a view for each child item, and so on recursively, when
 * constructed.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    public class ToolItemView : TreeItemView
    {
        public ToolItemView(ToolItem toolItem)
        {
            ToolItem = toolItem;
            // Children stays null when the item has no child list; ToolBox treats that the same as
            // an empty list.
            if (toolItem.Children != null)
            {
                mChildren = new List<ToolItemView>();
                foreach (ToolItem childItem in toolItem.Children)
                {
                    mChildren.Add(new ToolItemView(childItem));
                }
            }
        }

        public ToolItem ToolItem
        {
            get;
            set;
        }

        private List<ToolItemView> mChildren;

        public List<ToolItemView> Children
        {
            get { return mChildren; }
        }
    }
}
