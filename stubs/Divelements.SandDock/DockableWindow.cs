// Stand-in for the DockableWindow of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it). A window is a tab of its WindowGroup: the tab shows the Title
// and, while AllowClose is set, a close button; Child is the window's content. Open shows and activates
// it, Remove takes it out of its group (an emptied group leaves its split), Close removes it and raises
// Closed. Right-clicking the tab lets the DockSite's ShowWindowControls handler supply a context menu.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Divelements.SandDock
{
	[ContentProperty("Child")]
	public class DockableWindow : TabItem
	{
		private readonly TextBlock mTitle = new TextBlock();
		private readonly Button mCloseButton = new Button();
		private DockSite mSite;

		public DockableWindow()
		{
			StackPanel header = new StackPanel();
			header.Orientation = Orientation.Horizontal;
			mTitle.VerticalAlignment = VerticalAlignment.Center;
			mCloseButton.Content = "\u00D7";
			mCloseButton.Margin = new Thickness(4, 0, 0, 0);
			mCloseButton.Padding = new Thickness(2, 0, 2, 0);
			mCloseButton.Focusable = false;
			mCloseButton.Click += delegate { Close(); };
			header.Children.Add(mTitle);
			header.Children.Add(mCloseButton);
			Header = header;
		}

		internal DockableWindow(DockSite site) : this()
		{
			mSite = site;
		}

		internal DockSite Site
		{
			get { return mSite ?? DockSite.Find(this); }
		}

		public string Title
		{
			get { return mTitle.Text; }
			set { mTitle.Text = value; }
		}

		public UIElement Child
		{
			get { return Content as UIElement; }
			set { Content = value; }
		}

		public bool AllowClose
		{
			get { return mCloseButton.Visibility == Visibility.Visible; }
			set { mCloseButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		public event EventHandler Closed;

		public void Open(WindowOpenMethod method)
		{
			IsSelected = true;
			if (Site != null)
				Site.Activate(this);
		}

		public void Remove()
		{
			WindowGroup group = Parent as WindowGroup;
			if (group == null)
				return;
			group.Windows.Remove(this);

			SplitContainer split = group.Parent as SplitContainer;
			if (group.Windows.Count == 0 && split != null && split.Children.Count > 1)
				split.Children.Remove(group);
		}

		public void Close()
		{
			Remove();
			if (Closed != null)
				Closed(this, EventArgs.Empty);
		}

		protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseRightButtonUp(e);
			if (Site == null)
				return;

			ShowWindowControlsEventArgs args = new ShowWindowControlsEventArgs(this);
			Site.OnShowWindowControls(args);
			if (args.ContextMenu != null)
			{
				args.ContextMenu.PlacementTarget = this;
				args.ContextMenu.IsOpen = true;
				e.Handled = true;
			}
		}
	}
}
