/*
 * Code-behind for a user control defined wholly by its XAML. The constructor only loads that
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    /// <summary>
    /// Interaction logic for NewTabContent.xaml
    /// </summary>
    public partial class NewTabContent : UserControl
    {
        public NewTabContent()
        {
            InitializeComponent();

        }
    }
}
