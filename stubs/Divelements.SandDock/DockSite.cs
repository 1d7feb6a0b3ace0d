// Stand-in for the DockSite of the commercial WPF docking library Divelements.SandDock (not this project's
// code; no registry serves it). Only what Wiser.GuiLayer's TabOrganizer and DivelementsUtil call: the site holds a
// DocumentContainer, lists its windows, remembers the last active one and lets the caller fill a window's
// context menu. ActivateProduct accepts the call and unlocks nothing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Divelements.SandDock
{
	public class DockSite : ContentControl
	{
		public static void ActivateProduct(string productKey)
		{
		}

		public DockableWindow LastActiveWindow { get; private set; }

		public event EventHandler LastActiveWindowChanged;
		public event EventHandler<ShowWindowControlsEventArgs> ShowWindowControls;

		/// <summary>
		/// The windows under this site in layout order; every window of this stand-in is a document.
		/// </summary>
		public DockableWindow[] GetAllWindows(DockSituation situation)
		{
			List<DockableWindow> windows = new List<DockableWindow>();
			CollectWindows(this, windows);
			return windows.ToArray();
		}

		private static void CollectWindows(DependencyObject parent, List<DockableWindow> windows)
		{
			foreach (object child in LogicalTreeHelper.GetChildren(parent))
			{
				if (child is DockableWindow)
					windows.Add((DockableWindow)child);
				else if (child is DependencyObject)
					CollectWindows((DependencyObject)child, windows);
			}
		}

		internal void Activate(DockableWindow window)
		{
			if (window == LastActiveWindow)
				return;
			LastActiveWindow = window;
			if (LastActiveWindowChanged != null)
				LastActiveWindowChanged(this, EventArgs.Empty);
		}

		internal void OnShowWindowControls(ShowWindowControlsEventArgs e)
		{
			if (ShowWindowControls != null)
				ShowWindowControls(this, e);
		}

		internal static DockSite Find(DependencyObject element)
		{
			while (element != null && !(element is DockSite))
				element = LogicalTreeHelper.GetParent(element);
			return (DockSite)element;
		}
	}
}
