/*
 * Wraps a tree of ToolItem objects for display, building a ToolItemView for each child recursively
 * when constructed. An item whose Children is null gets a null Children list rather than an empty
 * one.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
  public class ToolItemView : TreeItemView
	{
    public ToolItemView(ToolItem toolItem)
    {
      this.ToolItem = toolItem;

      // add any child ToolItems to our children list
      if (toolItem.Children != null)
      {
        // An empty child list gives an empty list here; only a null one leaves Children null.
        mChildren = new List<ToolItemView>();

        foreach (ToolItem t in toolItem.Children)
        {
          mChildren.Add(new ToolItemView(t));
        }
      }
    }

    /// <summary>
    /// Assigning ToolItem later does not rebuild Children, which always reflects the item given to
    /// the constructor.
    /// </summary>
    public ToolItem ToolItem { get; set; }

    public List<ToolItemView> Children { 
      get
      {
        return mChildren; 
      }
    }

    private List<ToolItemView> mChildren;
	}
}
