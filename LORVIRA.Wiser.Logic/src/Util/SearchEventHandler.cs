using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Util
{
    /// <summary>
    /// SearchUpdatedEventHandler handles logic to perform when the Search Results are updated
    /// </summary>
    public delegate void SearchUpdatedEventHandler(object sender, SearchUpdatedEventArgs e);
}
