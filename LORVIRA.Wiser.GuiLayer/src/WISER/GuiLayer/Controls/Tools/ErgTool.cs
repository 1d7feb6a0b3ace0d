/*
 * Presents an ErgMainControl as a Tool, giving it a fixed title, icon and starting size, and
 * builds the control only when it is first asked for.
 */
using LORVIRA.Wiser.GuiLayer.Controls;

using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
  /// <summary>
  /// Summary description for ErgTool.
  /// </summary>
  public class ErgTool : Tool
  {
    private const string TOOL_TITLE = "ERG 2020";
    private const string ICON_RESOURCE_URL = @"/Wiser.GuiLayer;component/Resources/toolErg.ico";

    private ErgMainControl mErgControl;

    public WiserMediator Mediator { get; set; }

    public string ToolTitle
    {
      get { return TOOL_TITLE; }
    }

    public string IconSourceUrl
    {
      get { return ICON_RESOURCE_URL; }
    }

    public object Control
    {
      get
      {
        // The control is built on the first read of Control and the same instance is returned
        // after that; StandaloneMode is turned off before it is first returned.
        if (mErgControl == null)
        {
          mErgControl = new ErgMainControl();
          mErgControl.StandaloneMode = false;
        }

        return mErgControl;
      }
    }

    public System.Windows.Size InitialWinSize
    {
      get { return new System.Windows.Size(900, 750); }
    }

    /// <summary>
    /// The argument is ignored.
    /// </summary>
    public void Initialize(string arg)
    {
      // nothing to initialize here!
    }
  }
}
