/*
 * Code-behind for a XAML user control; its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    public partial class SliderControl : UserControl
    {
        public SliderControl()
        {
            InitializeComponent();

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
