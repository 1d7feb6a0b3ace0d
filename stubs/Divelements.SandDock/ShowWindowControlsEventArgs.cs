// Stand-in for the event data of DockSite.ShowWindowControls in the commercial WPF docking library
// Divelements.SandDock (not this project's code; no registry serves it): the window whose tab was
// right-clicked and the context menu the handler supplies for it.
using System;
using System.Windows.Controls;

namespace Divelements.SandDock
{
	public class ShowWindowControlsEventArgs : EventArgs
	{
		public ShowWindowControlsEventArgs(DockableWindow window)
		{
			Window = window;
		}

		public DockableWindow Window { get; private set; }

		public ContextMenu ContextMenu { get; set; }
	}
}
