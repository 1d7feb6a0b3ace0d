/*
 * Code-behind for a user control whose constructor builds its markup-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// Interaction logic for SliderControl.xaml
    /// </summary>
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
