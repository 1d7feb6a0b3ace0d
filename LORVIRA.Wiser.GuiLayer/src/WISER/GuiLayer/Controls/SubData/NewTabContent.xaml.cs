/*
 * Code-behind for a user control whose only behavior is loading its XAML layout.
 */
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public partial class NewTabContent : UserControl
    {
        public NewTabContent()
        {
            InitializeComponent();
        }
    }
}
