/*
 * Where a link opens: in the same control or in another one.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
    public enum LinkDestination
    {
        Local,
        OtherControl
    }
}
