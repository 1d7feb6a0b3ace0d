/*
 * Handler type for events raised when map preferences change.
 */
using System;
namespace LORVIRA.Wiser.GuiLayer.Util
{
public delegate void MapPreferencesChangedEventHandler(object sender, EventArgs e);
}
