using System;
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// The translation note; its owner hides it and remembers the choice on HideButtonClicked.
    /// </summary>
    public partial class TranslationNote : UserControl
    {
        public event EventHandler HideButtonClicked;

        public TranslationNote()
        {
            InitializeComponent();
        }

        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            if (HideButtonClicked != null) HideButtonClicked(this, EventArgs.Empty);
        }
    }
}
