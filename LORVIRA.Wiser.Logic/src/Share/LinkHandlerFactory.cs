/*
 * Picks a link handler by the runtime type of a mappable. A Substance gets a SubLinkHandler and an
 * ErgMaterial gets a MaterialLinkHandler. Null or any other type gets null, so callers must check
 * the result.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Mapping;

namespace LORVIRA.Wiser.Logic.Share
{
    public class LinkHandlerFactory
    {
        public static ProtectiveDistanceMapLinkHandler createFromMappable(LORVIRA.Wiser.DataAccess.Data.Mappable mappable)
        {
            if (mappable is Substance)
            {
                return new SubLinkHandler();
            } 
            else if (mappable is LORVIRA.Wiser.DataAccess.Data.ErgMaterial)
            {
                return new LORVIRA.Wiser.Logic.Share.MaterialLinkHandler();
            }

            return null;
        }
    }
}
