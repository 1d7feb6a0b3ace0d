/*
 * Holds a chosen data menu item together with an optional event name and a map of string
 * arguments. The one-argument constructor leaves the name and the map null, so readers of EvtName
 * and EvtArgs have to handle null.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Represents a selection of a menu item in the data menu.
    /// </summary>
    public class MenuSelection
    {
        private Logic.DataMenuItem mMenuItem;
        private string mEvtName;
        private IDictionary<string, string> mEvtArgs;

        public MenuSelection( Logic.DataMenuItem menuItem ) : this( menuItem, null, null )
        {
        }
        
        public MenuSelection( Logic.DataMenuItem menuItem, string evtName, IDictionary<string, string> evtArgs )
        {
            mMenuItem = menuItem;
            mEvtName = evtName;
            // The dictionary reference is stored as given, so later changes the caller makes to it
            // show through EvtArgs.
            mEvtArgs = evtArgs;
        }

        public Logic.DataMenuItem MenuItem
        {
            get
            {
                return mMenuItem;
            }
        }

        public string EvtName
        {
            get
            {
                return mEvtName;
            }
        }

        public IDictionary<string, string> EvtArgs
        {
            get
            {
                return mEvtArgs;
            }
        }
    }
}
