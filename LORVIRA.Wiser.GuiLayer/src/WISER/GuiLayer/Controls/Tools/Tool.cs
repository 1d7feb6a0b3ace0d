namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// A tool that the main control opens in its own window: a WinForms or WPF user control with
    /// a title and an icon, set up from the tool's argument.
    /// </summary>
    public interface Tool : GenericTool
    {
        WiserMediator Mediator { get; set; }

        /// <summary>
        /// Pack URI of the window's icon (an .ico resource of the application).
        /// </summary>
        string IconSourceUrl { get; }

        /// <summary>
        /// A System.Windows.Forms.UserControl or a System.Windows.Controls.UserControl.
        /// </summary>
        object Control { get; }
    }
}
