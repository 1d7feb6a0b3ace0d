// Stand-in for the WindowGroup of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it). A TabControl whose tabs are the group's windows. Its default
// template (Themes/Generic.xaml) keeps the tab strip in a ScrollViewer named "Scroller", which
// TabOrganizer scrolls to bring a new tab into view; a caller that wants add buttons next to the tabs
// gives the group its own template with that part.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Divelements.SandDock
{
	[ContentProperty("Windows")]
	public class WindowGroup : TabControl
	{
		static WindowGroup()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowGroup), new FrameworkPropertyMetadata(typeof(WindowGroup)));
		}

		public WindowGroup()
		{
			Windows = new WindowCollection(this);
		}

		public WindowCollection Windows { get; private set; }

		/// <summary>
		/// A window is activated when the user moves into the group or picks another of its tabs.
		/// </summary>
		protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnIsKeyboardFocusWithinChanged(e);
			if (IsKeyboardFocusWithin)
				ActivateSelected();
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			if (IsKeyboardFocusWithin)
				ActivateSelected();
		}

		private void ActivateSelected()
		{
			DockableWindow window = SelectedItem as DockableWindow;
			if (window != null && window.Site != null)
				window.Site.Activate(window);
		}

		/// <summary>
		/// The group's windows, kept in step with the tabs.
		/// </summary>
		public class WindowCollection : Collection<DockableWindow>
		{
			private readonly WindowGroup mGroup;

			internal WindowCollection(WindowGroup group)
			{
				mGroup = group;
			}

			protected override void InsertItem(int index, DockableWindow item)
			{
				base.InsertItem(index, item);
				mGroup.Items.Insert(index, item);
			}

			protected override void SetItem(int index, DockableWindow item)
			{
				base.SetItem(index, item);
				mGroup.Items[index] = item;
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				mGroup.Items.RemoveAt(index);
			}

			protected override void ClearItems()
			{
				base.ClearItems();
				mGroup.Items.Clear();
			}
		}
	}
}
