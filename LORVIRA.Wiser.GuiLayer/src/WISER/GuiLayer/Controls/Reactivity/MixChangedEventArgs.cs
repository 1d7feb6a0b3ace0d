/*
 * Event data naming the substance or group that was added to or removed from a mix.
 */
using System;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public class MixChangedEventArgs : EventArgs
    {
        public MixChangedEventArgs(Mixable mixable)
        {
            Mixable = mixable;
        }

        public Mixable Mixable { get; set; }
    }
}
