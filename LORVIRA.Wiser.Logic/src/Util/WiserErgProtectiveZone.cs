/*
 * Declares an internal class that has only an empty public constructor and holds no state.
 */
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    class WiserErgProtectiveZone
    {
        public WiserErgProtectiveZone()
        { }


    }
}
