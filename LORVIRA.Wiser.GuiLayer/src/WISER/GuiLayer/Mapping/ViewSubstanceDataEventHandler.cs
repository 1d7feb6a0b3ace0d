/*
 * Declares a parameterless callback type for requests to view substance data.
 */
namespace LORVIRA.Wiser.GuiLayer.Mapping
{
	public delegate void ViewSubstanceDataEventHandler();
}
