namespace LORVIRA.Wiser.GuiLayer.Chemmist
{
    
    
    /// <summary>
    /// DoneLabel
    /// </summary>
    public partial class DoneLabel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// DoneLabel Constructor
        /// </summary>
        public DoneLabel()
        {
            this.InitializeComponent();
        }
    }
}
