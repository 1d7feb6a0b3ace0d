/*
 * Loads WMD guide pages from wmd_guide_page in two ways: one page by its id, or every page linked
 * to a substance through wmd_guide_page_substance. Both methods take a connection, add an int
 * parameter and open the connection. They then execute, read rows by column name, and close the
 * reader and connection in finally. Errors are rethrown as DataAccessException wrapping the
 * original.
 */
using LORVIRA.Wiser.DataAccess.Util;
using log4net;
using LORVIRA.Wiser.DataAccess.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class WmdGuidePageDAO
    {
        public static WmdGuidePage FindById(int wmdGuidePageId)
        {
            WmdGuidePage result = null;
            IDataReader dataReader = null;
            // The connection is obtained before the try, so a failure here is not wrapped.
            var connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // Columns are read by name below, so their order in SELECT * does not matter.
                    // The table must still have wmd_guide_page_id, name, page_number and content.
                    command.CommandText = "SELECT * FROM wmd_guide_page where wmd_guide_page_id = @wmdGuidePageId";
                    command.addIntInputParameter("@wmdGuidePageId", wmdGuidePageId);

                    DbConnectionFactory.Open(connection);

                    dataReader = command.ExecuteReader();
                }

                if (dataReader.Read())
                {
                    // The direct casts throw on DBNull, so a page with a null name or content
                    // fails the lookup.
                    result = new WmdGuidePage((int)dataReader["wmd_guide_page_id"],
                                               (string)dataReader["name"],
                                               (int)dataReader["page_number"],
                                               (string)dataReader["content"]);                    
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving WMD Guide Page by id", e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            // Null when no page has the given id.
            return result;
        }

        public static List<WmdGuidePage> FindBySubstance(Substance substance)
        {
            var result = new List<WmdGuidePage>();

            IDataReader dataReader = null;
            var connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // With no ORDER BY, pages come back in whatever order the database returns. No
                    // match gives an empty list.
                    command.CommandText = "SELECT wgp.* FROM wmd_guide_page wgp INNER JOIN wmd_guide_page_substance wgps ON wgp.wmd_guide_page_id = wgps.wmd_guide_page_id WHERE wgps.substance_id = @substanceId";
                    command.addIntInputParameter("@substanceId", substance.SubstanceID);

                    DbConnectionFactory.Open(connection);

                    dataReader = command.ExecuteReader();
                }

                while (dataReader.Read())
                {
                    result.Add(new WmdGuidePage((int)dataReader["wmd_guide_page_id"],
                                                (string)dataReader["name"],
                                                (int)dataReader["page_number"],
                                                (string)dataReader["content"]));
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving WMD Guide Page by substance", e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return result;
        }
    }
}
