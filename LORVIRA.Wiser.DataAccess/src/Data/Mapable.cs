using LORVIRA.Wiser.DataAccess.Data;
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Represents an object that can be mapped.  For substances this is
	/// by CASRN, UN / NA, STCC fields.
	/// </summary>
	public interface Mapable
	{
		string GetCASNumber();
		string GetUniqueName();
		List<string> GetUNIDList();
		List<ErgMaterial> ergMaterialList();
	}
}
