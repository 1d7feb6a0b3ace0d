/*
 * Looks up the ERG materials linked to one substance by adding a join to the substance-to-material
 * key table onto the base material query, binding the substance ID as an integer parameter and
 * mapping each row with ErgMaterialDAO.ReadMaterial.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO.ERG
{
    public class WiserMaterialDAO : ErgMaterialDAO
    {
        /// <summary>
        /// Returns the list that QueryBuilder.Find builds; a null substance throws a
        /// NullReferenceException when its SubstanceID is read, before any query runs.
        /// </summary>
        public static List<ErgMaterial> FindMaterialsBySubstance(Substance substance)
        {
            // Joins materials to the substance key table so only materials linked to this
            // substance are returned, in every locale stored.
            return new QueryBuilder<ErgMaterial>(string.Format(
                    @"{0}
                        INNER JOIN {1} k ON {2}.{3} = k.{4} 
                    WHERE k.{5} = {6}",
                    SELECT_FROM_ERG_MATERIALS,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.TABLE_NAME,
                    ErgMaterialDAO.MaterialTable.TABLE_NAME,
                    ErgMaterialDAO.MaterialTable.ID,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.MATERIAL_ID,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.SUBSTANCE_ID,
                    "@substance")
            ).AddIntParam("@substance", substance.SubstanceID)
            .Find(ErgMaterialDAO.ReadMaterial);
        }
    }
}
