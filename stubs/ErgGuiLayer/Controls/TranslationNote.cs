// Stand-in for the translation note control of the outside map renderer (ErgGuiLayer, not in this
// project's tree; no registry serves it). It is a part of the ProtectiveDistanceMap view and is what
// Wiser.GuiLayer's SubstanceDataRenderer.xaml names from assembly ErgGuiLayer: a line of text saying the content is
// a translation, with a Hide button that raises HideButtonClicked; the host decides what hiding means.
using System;
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
	public class TranslationNote : UserControl
	{
		public TranslationNote()
		{
			Button hideButton = new Button();
			hideButton.Content = "Hide";
			hideButton.Margin = new Thickness(4, 0, 0, 0);
			hideButton.Click += delegate
			{
				if (HideButtonClicked != null)
					HideButtonClicked(this, EventArgs.Empty);
			};
			DockPanel.SetDock(hideButton, Dock.Right);

			TextBlock text = new TextBlock();
			text.Text = "Note: this text is a translation.";
			text.TextWrapping = TextWrapping.Wrap;
			text.VerticalAlignment = VerticalAlignment.Center;

			DockPanel panel = new DockPanel();
			panel.Margin = new Thickness(4);
			panel.Children.Add(hideButton);
			panel.Children.Add(text);
			Content = panel;
		}

		public event EventHandler HideButtonClicked;
	}
}
