// Stand-in for the DocumentWindow of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it). A DockableWindow made in XAML or in code with its site, title
// and content.
using System.Windows;

namespace Divelements.SandDock
{
	public class DocumentWindow : DockableWindow
	{
		public DocumentWindow()
		{
		}

		public DocumentWindow(DockSite dockSite, string title, FrameworkElement content) : base(dockSite)
		{
			Title = title;
			Child = content;
		}
	}
}
