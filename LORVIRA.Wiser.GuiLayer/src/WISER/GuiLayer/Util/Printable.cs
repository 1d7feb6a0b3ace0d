/*
 * Contract for a type that prints itself through one parameterless Print method.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
	public interface Printable
	{
		void Print();
	}
}
