/*
 * Lists the application's views, each with a fixed integer value from 0 to 6.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
	public enum WiserViews
	{
		SUBSTANCE_LIST = 0,
		SUBSTANCE_DATA = 1,
		SEARCH_SUBSTANCE_DATA = 2,
		SEARCH = 3,
		ISL = 4,
		ERG_SELECTION = 5,
        NONE = 6
	}
}
