using System.Windows;
using LORVIRA.Wiser.GuiLayer.Controls;

namespace LORVIRA.Wiser.GuiLayer
{
    /// <summary>
    /// The main window; its content is the MainControl.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        public MainControl MainControl
        {
            get { return mMainControl; }
        }
    }
}
