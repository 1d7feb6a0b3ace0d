/*
 * Looks up the distinct ERG guide pages for one substance. It joins the material table to the
 * substance-to-material key table, filters by substance ID and the US English locale, and groups
 * by guide number so each guide appears once. Each row becomes a page through the inherited
 * createGuidePage, and the reader and connection are closed in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO.ERG
{
    public class WiserGuidePageDAO : GuidePageDAO
    {
        /// <summary>
        /// Declared with new and static, so it hides the inherited method: a call made through
        /// GuidePageDAO does not reach this one. If no rows match, the list comes back empty.
        /// </summary>
        public static new List<ErgGuidePage> FindBySubstance(Substance substance)
        {
            List<ErgGuidePage> guidePageList = new List<ErgGuidePage>();

            IDataReader reader = null;

            // Only table and column names are formatted in; the substance ID and locale go in as
            // the @substanceId and @locale parameters. If three materials share guide 128,
            // grouping yields one row for 128.
            string selectStatement = string.Format(@" 
				SELECT em.{0} as {1}
                FROM {2} em
					INNER JOIN {3} smk
						ON smk.{4} = em.{5}
                WHERE smk.{6} = {7} AND em.{8} = {9}
                GROUP BY em.{10}",
                    ErgMaterialDAO.MaterialTable.GUIDE_NUMBER,
                    GuidePageTable.PAGE,
                    ErgMaterialDAO.MaterialTable.TABLE_NAME,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.TABLE_NAME,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.MATERIAL_ID,
                    ErgMaterialDAO.MaterialTable.ID,
                    ErgMaterialDAO.SubstanceToMaterialKeyTable.SUBSTANCE_ID,
                    "@substanceId",
                    ErgMaterialDAO.MaterialTable.LOCALE_ID,
                    "@locale",
                    ErgMaterialDAO.MaterialTable.GUIDE_NUMBER);

            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = selectStatement;

                    IDbDataParameter substanceIdParam = cmd.CreateParameter();
                    substanceIdParam.ParameterName = "@substanceId";
                    substanceIdParam.DbType = DbType.Int32;
                    substanceIdParam.Direction = ParameterDirection.Input;
                    substanceIdParam.Value = substance.SubstanceID;
                    cmd.Parameters.Add(substanceIdParam);

                    IDbDataParameter localeParam = cmd.CreateParameter();
                    localeParam.ParameterName = "@locale";
                    localeParam.DbType = DbType.Int32;
                    localeParam.Direction = ParameterDirection.Input;
                    // The locale is fixed to US English for every substance.
                    localeParam.Value = UFLocale.Locale.EN_US;
                    cmd.Parameters.Add(localeParam);


                    DbConnectionFactory.Open(connection);

                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Rows with a null guide number are skipped, so the list can be shorter
                        // than the row count.
                        if (!reader.IsDBNull(0))
                            guidePageList.Add(GuidePageDAO.createGuidePage(reader));
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure in the try block, opening and reading included, is rethrown with the
                // substance ID and the first error attached.
                throw new DataAccessException("Error retrieving ERG info for substance ID " + substance.SubstanceID, err);
            }
            finally
            {
                // The reader is closed before the connection is handed back.
                if (reader != null) reader.Close();
                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return guidePageList;
        }

    }
}
