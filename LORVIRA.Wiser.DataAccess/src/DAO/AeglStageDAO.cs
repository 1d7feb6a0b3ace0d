/*
 * Reads one AEGL stage (name and content tag) by id and exposes the table name, key column and
 * column list as static properties. findById gets a connection from DbConnectionFactory and builds
 * an AeglStage from the first row, if there is one. It closes the reader and connection in
 * finally. AeglDAO.FindBySubstance calls it to fill an Aegl's stage.
 */
namespace LORVIRA.Wiser.DataAccess.DAO
{
    using LORVIRA.Wiser.DataAccess.Util;
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using LORVIRA.Wiser.DataAccess.Data;

    /// <summary>
    /// Summary description for AeglStageDAO.
    /// </summary>
    public class AeglStageDAO
    {
        static readonly string TABLE_AEGL_STAGE = "aegl_stage";
        static readonly string COL_STAGE_ID = "aegl_stage_id";
        static readonly string COL_NAME = "name";
        static readonly string COL_CONTENT_TAG = "content_tag";
        static readonly string[] COLUMNS = { COL_STAGE_ID, COL_NAME, COL_CONTENT_TAG};

        /// <summary>
        /// Returns the shared static array itself, so changing an element changes it for every
        /// later caller.
        /// </summary>
        public static string[] getColumnsNames
        {
            get
            {
                return COLUMNS;
            }
        }

        public static string getPkName
        {
            get
            {
                return COL_STAGE_ID;
            }
        }

        public static string getTableName
        {
            get
            {
                return TABLE_AEGL_STAGE;
            }
        }


        public static AeglStage findById(int aeglStageId)
        {
            // The integer id is appended straight into the SQL text, e.g. id 3 gives "... where
            // aegl_stage_id = 3".
            string SQL = "select name, content_tag from aegl_stage where aegl_stage_id = " + aeglStageId;
            AeglStage stage = null;
            IDataReader r = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = SQL;
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    r = cmd.ExecuteReader();
                }

                if (r.Read())
                {
                    // Columns are read by position, following the select list: 0 is name and 1 is
                    // content_tag.
                    string name = r.GetString(0);
                    string contentTag = r.GetString(1);

                    stage = new AeglStage(name, contentTag);
                }
                // Null when no stage has this id.
                return stage;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as DataAccessException naming the stage id, with the
                // original exception as cause.
                throw new DataAccessException("Error retrieving AEGL Stage for Stage ID " + aeglStageId, e);
            }
            finally
            {
                if (r != null) r.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

        }
    }
}
