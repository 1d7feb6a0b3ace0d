using LORVIRA.Wiser.DataAccess.Data;
using DOT.ERG.Logic.Share;
using DOT.ERG.Logic.Mapping;

namespace LORVIRA.Wiser.Logic.Share
{
    /// <summary>
    /// Chooses the map link handler by the runtime type of the mappable.
    /// </summary>
    public class LinkHandlerFactory
    {
        public static ProtectiveDistanceMapLinkHandler createFromMappable(DOT.ERG.Logic.DataAccess.Data.Mappable mappable)
        {
            // The Substance check comes first; any other type returns null, and callers must
            // handle it.
            if (mappable is Substance)
            {
                return new SubLinkHandler();
            } 
            else if (mappable is DOT.ERG.Logic.DataAccess.Data.ErgMaterial)
            {
                return new DOT.ERG.Logic.Share.MaterialLinkHandler();
            }

            return null;
        }
    }
}
