using DOT.ERG.Logic.Util;
using DOT.ERG.Logic.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    /// <summary>
    /// Holds no members; the constructor does nothing.
    /// </summary>
    class WiserErgProtectiveZone
    {
        public WiserErgProtectiveZone()
        { }


    }
}
