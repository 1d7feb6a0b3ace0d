using System;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// Arguments of a tool event (ToolEventHandler): the tool item asked for.
    /// </summary>
    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolItem toolItem)
        {
            this.ToolItem = toolItem;
        }

        public ToolItem ToolItem { get; private set; }
    }
}
