/*
 * Event data carrying one Mixable, set by the constructor and readable or replaceable through the
 * public setter.
 */
using System;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Reactivity;

namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public class MixChangedEventArgs : EventArgs
    {
        public MixChangedEventArgs(Mixable mixable)
        {
            this.Mixable = mixable;
        }

        public Mixable Mixable { get; set; }
    }
}
