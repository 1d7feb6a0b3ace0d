// Stand-in for the SplitContainer of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it). A panel that shares its space equally among its children
// (window groups or nested split containers): side by side for a vertical splitter, stacked for a
// horizontal one. The splitters cannot be dragged.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Divelements.SandDock
{
	public class SplitContainer : Panel
	{
		private Orientation mSplitterOrientation = Orientation.Vertical;

		public Orientation SplitterOrientation
		{
			get { return mSplitterOrientation; }
			set
			{
				mSplitterOrientation = value;
				InvalidateMeasure();
			}
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			int count = Math.Max(Children.Count, 1);
			bool stacked = mSplitterOrientation == Orientation.Horizontal;
			Size slot = stacked ? new Size(availableSize.Width, availableSize.Height / count)
				: new Size(availableSize.Width / count, availableSize.Height);
			Size desired = new Size();
			foreach (UIElement child in Children)
			{
				child.Measure(slot);
				if (stacked)
					desired = new Size(Math.Max(desired.Width, child.DesiredSize.Width), desired.Height + child.DesiredSize.Height);
				else
					desired = new Size(desired.Width + child.DesiredSize.Width, Math.Max(desired.Height, child.DesiredSize.Height));
			}
			return desired;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			int count = Math.Max(Children.Count, 1);
			bool stacked = mSplitterOrientation == Orientation.Horizontal;
			double width = stacked ? finalSize.Width : finalSize.Width / count;
			double height = stacked ? finalSize.Height / count : finalSize.Height;
			for (int i = 0; i < Children.Count; i++)
				Children[i].Arrange(stacked ? new Rect(0, i * height, width, height) : new Rect(i * width, 0, width, height));
			return finalSize;
		}
	}
}
