/*
 * Loads the ordered line items of one primary action, joining each item to its notes and line
 * type, and merges consecutive rows that share the same item text into a single AspireLineItem.
 * The query returns one row per item and note, so an item with three notes arrives as three
 * adjacent rows. The reader loop keeps the text of the previous row to decide whether to append a
 * note or start a new item. Any failure is rethrown as DataAccessException, and the finally block
 * closes the reader before the connection.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class AspireLineItemDAO
    {
        public static List<AspireLineItem> FindByPrimaryActionId(int primaryActionId)
        {
            IDbConnection conn = null;
            IDataReader reader = null;
            List<AspireLineItem> lineItems = new List<AspireLineItem>();

            try
            {
                conn =
                    DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText =
                        "select ali.item_text, an.note, alt.line_type from aspire_line_item ali left join aspire_note an on ali.aspire_line_item_id = an.aspire_line_item_id left join aspire_line_type alt on ali.aspire_line_type_id = alt.aspire_line_type_id where ali.aspire_primary_action_id = @primaryActionId order by ali.display_order";
                    cmd.CommandType = CommandType.Text;
					IDbDataParameter primaryActionIdParam = cmd.CreateParameter();
					primaryActionIdParam.ParameterName = "@primaryActionId";
					primaryActionIdParam.DbType = DbType.Int32;
					primaryActionIdParam.Direction = ParameterDirection.Input;
					primaryActionIdParam.Value = primaryActionId;
					cmd.Parameters.Add(primaryActionIdParam);
                    // The connection is opened only once the command and its parameter are fully
                    // built, right before ExecuteReader runs.
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                // Holds the text of the previous row; rows (A, n1), (A, n2), (B, null) give item A
                // with notes n1 and n2, then item B built with a null note list.
                string currentLineItem = "";

                while (reader.Read())
                {
                    string lineItemText = QueryUtil.GetString(reader, 0);

                    if (currentLineItem == lineItemText)
                    {
                        lineItems[lineItems.Count - 1].Notes.Add(QueryUtil.GetString(reader, 1));
                    }
                    else
                    {
                        List<string> notes = null;
                        if (QueryUtil.GetString(reader, 1) != null)
                        {
                            notes = new List<string>();
                            notes.Add(QueryUtil.GetString(reader, 1));
                        }
                        AspireLineItem lineItem =
                            new AspireLineItem(lineItemText, notes, QueryUtil.GetString(reader, 2));
                        lineItems.Add(lineItem);
                    }
                    currentLineItem = lineItemText;
                }
            }
            catch (System.Exception ex)
            {
                throw new DataAccessException("Error retrieving aspire line items.", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (conn != null)
                {
                    DbConnectionFactory.Close(conn);
                }
            }
            return lineItems;
        }
    }
}
