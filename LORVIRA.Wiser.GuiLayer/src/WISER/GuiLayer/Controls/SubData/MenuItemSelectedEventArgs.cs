using System;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Event argument associated with the selection of a menu item.
    /// </summary>
    public class MenuItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MenuItemSelectedEventArgs"/>
        /// </summary>
        /// <param name="elementCatId">Element Category ID represented by the selected menu item.</param>
        public MenuItemSelectedEventArgs(int elementCatId)
        {
            // The ID is stored as given; nothing checks that it names an existing element
            // category.
            this.ElementCatId = elementCatId;
        }

        /// <summary>
        /// Element Category ID represented by the selected menu item.
        /// </summary>
        public int ElementCatId { get; set; }
    }
}
