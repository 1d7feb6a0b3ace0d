/*
 * Declares callback signatures for the map control: setting status text, removing the progress
 * bar, loading a page and showing the substance-data link.
 */
namespace LORVIRA.Wiser.GuiLayer.Mapping.MapControl
{
	#region Delegates
	public delegate void SetStatusMsg(string statusText);
	public delegate void RemoveProgressBar();
    public delegate void LoadMaps(string page2Load);
    public delegate void ShowSubstDataLink();
	#endregion
}
