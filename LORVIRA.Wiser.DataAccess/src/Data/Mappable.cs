using System.Collections.Generic;
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Something whose protective zone can be drawn on a map: its ERG materials, UN numbers,
	/// name and any distance that replaces the ERG ones.
	/// </summary>
	public interface Mappable
	{
		List<ErgMaterial> ErgMaterialList();
		ProtectiveDistance GetOverriddenDistance(UnitSystem unitSystem,
			Locale locale, TiipadOptions tiipadOptions, Table3Options t3Options);
		List<string> GetUnNumberList();
		string GetMappableName();
		string GetCASNumber();
	}
}
