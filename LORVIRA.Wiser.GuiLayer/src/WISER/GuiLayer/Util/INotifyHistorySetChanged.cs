using System;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Raised by a history when entries are added to it or it is cleared.
    /// </summary>
    public interface INotifyHistorySetChanged
    {
        event EventHandler HistorySetChanged;
    }
}
