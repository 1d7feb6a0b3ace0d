using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// The home page: entry points to the main views and the tools.
    /// </summary>
    public partial class HomeScreen : UserControl
    {
        public HomeScreen()
        {
            InitializeComponent();
        }
    }
}
