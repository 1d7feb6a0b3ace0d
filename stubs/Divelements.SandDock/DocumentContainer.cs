// Stand-in for the DocumentContainer of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it). It only holds the document area (a SplitContainer) inside a DockSite.
using System.Windows.Controls;

namespace Divelements.SandDock
{
	public class DocumentContainer : ContentControl
	{
	}
}
