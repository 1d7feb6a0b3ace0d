namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// Handler for tool events.
    /// </summary>
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
}
