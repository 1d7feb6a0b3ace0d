/*
 * Declares handlers for connection changes, which pass whether there is an internet connection,
 * and for map preference changes.
 */
using System;

namespace LORVIRA.Wiser.GuiLayer.Util
{
	#region Delegates
	public delegate void ConnectionStateChangedEventHandler(bool internetConnection);
	public delegate void MapPreferencesChangedEventHandler(object sender, EventArgs e);
	#endregion
}
