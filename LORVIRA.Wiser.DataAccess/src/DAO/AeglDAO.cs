/*
 * Loads the most recent AEGL record for a substance and turns it into an Aegl object.
 * FindBySubstance appends a where clause to a select list built once from the column-name fields.
 * It reads the first row by column name and fills the stage through AeglStageDAO.findById. Any
 * failure is rethrown as DataAccessException, and the reader and connection are closed in finally.
 */
namespace LORVIRA.Wiser.DataAccess.DAO
{
    using LORVIRA.Wiser.DataAccess.Util;
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using LORVIRA.Wiser.DataAccess.Data;

    /// <summary>
    /// Summary description for AeglDAO.
    /// </summary>
    public class AeglDAO
    {
        /// <summary>
        /// These names are used in both the select list and the QueryUtil lookups, so changing one
        /// here changes both the SQL and which column is read back.
        /// </summary>
        private static string AEGL_ID = "aegl_id";
        private static string SUBSTANCE_ID = "substance_id";
        private static string UNITS = "units_id";
        private static string STAGE_ID = "stage_id";
        private static string DATE = "date";

        /// <summary>
        /// Level column names are the prefix, the level number and a duration suffix, e.g. "level"
        /// + 2 + "_4hr" gives "level2_4hr". The select list and the read loop both build names this
        /// way.
        /// </summary>
        private static string LEVEL_COL_PREFIX = "level";
        private static string LEVEL_10MIN = "_10min";
        private static string LEVEL_30MIN = "_30min";
        private static string LEVEL_60MIN = "_60min";
        private static string LEVEL_4HR = "_4hr";
        private static string LEVEL_8HR = "_8hr";
            
        private static string NOTES = "notes";



        /// <summary>
        /// Expands to "select aegl_id, substance_id, units_id, stage_id, date, level1_10min, ...
        /// level3_8hr, notes from aegl ". That is fifteen level columns, and the trailing space
        /// lets a where clause be appended directly.
        /// </summary>
        private static string SELECT_AEGL_DATA = 
            string.Format("select {0}, {1}, {2}, {3}, {4}, ", AEGL_ID, SUBSTANCE_ID, UNITS, STAGE_ID, DATE) +
            string.Format("{0}1{1}, {2}1{3}, {4}1{5}, {6}1{7}, {8}1{9}, ", 
                LEVEL_COL_PREFIX, LEVEL_10MIN, LEVEL_COL_PREFIX, LEVEL_30MIN, LEVEL_COL_PREFIX, LEVEL_60MIN, LEVEL_COL_PREFIX, LEVEL_4HR, LEVEL_COL_PREFIX, LEVEL_8HR) +
            string.Format("{0}2{1}, {2}2{3}, {4}2{5}, {6}2{7}, {8}2{9}, ",
               LEVEL_COL_PREFIX, LEVEL_10MIN, LEVEL_COL_PREFIX, LEVEL_30MIN, LEVEL_COL_PREFIX, LEVEL_60MIN, LEVEL_COL_PREFIX, LEVEL_4HR, LEVEL_COL_PREFIX, LEVEL_8HR) +
            string.Format("{0}3{1}, {2}3{3}, {4}3{5}, {6}3{7}, {8}3{9}, ",
               LEVEL_COL_PREFIX, LEVEL_10MIN, LEVEL_COL_PREFIX, LEVEL_30MIN, LEVEL_COL_PREFIX, LEVEL_60MIN, LEVEL_COL_PREFIX, LEVEL_4HR, LEVEL_COL_PREFIX, LEVEL_8HR) +
            string.Format("{0} ", NOTES) 
            + "from aegl ";



        /// <summary>
        /// Obtains the most recent aegl record for the given substance.
        /// </summary>
        /// <param name="substance"></param>
        /// <returns></returns>
        public static Aegl FindBySubstance(Substance substance)
        {
            Aegl aegl = null;
            // The same string is placed in the SQL text and used as ParameterName, so the two
            // always match.
            string PARAM_SUBSTANCE_ID = "@substance";

            // Gives "... from aegl where substance_id = @substance" followed by a line break and
            // "order by date desc".
            string SQL_AEGL = SELECT_AEGL_DATA + string.Format("where substance_id = {0}"
                    + @"
                    order by date desc",  PARAM_SUBSTANCE_ID);
            IDataReader reader = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            
            try
            {

                // create & populate aegl objects
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = SQL_AEGL;
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter substanceIdParam = cmd.CreateParameter();
                    substanceIdParam.ParameterName = PARAM_SUBSTANCE_ID;
                    substanceIdParam.DbType = DbType.String;
                    substanceIdParam.Direction = ParameterDirection.Input;
                    substanceIdParam.Value = substance.SubstanceID;
                    cmd.Parameters.Add(substanceIdParam);

                    DbConnectionFactory.Open(conn);

                    // only need 1 record and records ordered by date descending so 1st is most recent
                    reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                }

       

                // if we got a record then we created an object
                if (reader.Read())
                {
                    // An Aegl is only created when a row exists, so the method returns null when
                    // the substance has no AEGL record.
                    aegl= new Aegl();

                    // set values for the aegl
                    aegl.AeglId = QueryUtil.GetInt(reader, AEGL_ID);
                    aegl.SubstanceId = QueryUtil.GetInt(reader, SUBSTANCE_ID);
                    aegl.Date = QueryUtil.GetDateTime(reader, DATE);
                    aegl.Notes = QueryUtil.GetString(reader, NOTES);

                    // The unit is resolved from the numeric units_id through Unit.GetUnit rather
                    // than read as text.
                    aegl.Unit = Unit.GetUnit(QueryUtil.GetInt(reader, UNITS));

                    // The stage comes from a separate query in AeglStageDAO.findById, which gets
                    // and closes its own connection. That query returns null when no aegl_stage
                    // row matches.
                    AeglStage stage = AeglStageDAO.findById(QueryUtil.GetInt(reader, STAGE_ID));
                    aegl.Stage = stage;

                    List<AeglLevel> levels = new List<AeglLevel>();
                    // Builds levels 1 to 3 in order. Each level gets its number and five strings
                    // in the order 10 min, 30 min, 60 min, 4 hr and 8 hr. For example, i = 3 reads
                    // level3_10min through level3_8hr.
                    for (int i = 1; i <= 3; i++)
                    {
                        levels.Add(new AeglLevel(i,
                                    QueryUtil.GetString(reader, LEVEL_COL_PREFIX + i + LEVEL_10MIN), 
                                    QueryUtil.GetString(reader, LEVEL_COL_PREFIX + i + LEVEL_30MIN),
                                    QueryUtil.GetString(reader, LEVEL_COL_PREFIX + i + LEVEL_60MIN),
                                    QueryUtil.GetString(reader, LEVEL_COL_PREFIX + i + LEVEL_4HR),
                                    QueryUtil.GetString(reader, LEVEL_COL_PREFIX + i + LEVEL_8HR) ));
                    }

                    aegl.Levels = levels;
                }
                return aegl;
            }
            catch (Exception e)
            {
                // Any failure, including one from the nested stage lookup, surfaces as
                // DataAccessException with the substance id in the message and the original
                // exception as cause.
                throw new DataAccessException("Error retrieving aegl for substanceID " + substance.SubstanceID, e);
            }
            finally
            {
                // Closes the reader before releasing the connection, and both run whether the
                // method returned or threw.
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }
        }
    }
}
