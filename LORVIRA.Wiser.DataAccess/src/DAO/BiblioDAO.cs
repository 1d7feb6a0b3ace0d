/*
 * Reads bibliographic entries and their authors. FindBiblio joins biblio with biblio_resource and
 * builds a Biblio from the single matching row. While doing so it calls FindBiblioAuthors, which
 * runs its own query on its own connection and returns the authors of the resource. Both methods
 * obtain connections from DbConnectionFactory, close the reader and connection in finally, and
 * rethrow failures as DataAccessException.
 */
namespace LORVIRA.Wiser.DataAccess.DAO
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using LORVIRA.Wiser.DataAccess.Util;
    using LORVIRA.Wiser.DataAccess.Data;


    /// <summary>
    /// Data access class to manage bibliographic data.
    /// </summary>
    public class BiblioDAO
    {
        public static Biblio FindBiblio(int biblioId)
        {
            IDbConnection conn = null;
            IDataReader reader = null;
            Biblio biblio = null;

            // if biblio id is 0, return null
            if (biblioId <= 0) return biblio;

            // Ids of zero or below have already returned null without touching the database. The
            // connection is obtained inside try, so if GetConnection fails, conn stays null and
            // finally skips closing it.
            try
            {
                // open connection
                conn = DbConnectionFactory.Instance.GetConnection();

                // setup the command to retrieve the bibliography for the specified biblio id
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // Column positions used below: 0 title, 1 short_title, 2 publisher_name, 3
                    // publisher_location, 4 publish_year, 5 edition, 6 disclaimer, 7
                    // biblio_resource_type_id, 8 base_url, 9 url_path, 10 url_data_last_accessed,
                    // 11 biblio_resource_id, 12 pages, 13 pre_formatted_text.
                    cmd.CommandText = "select br.title, br.short_title, br.publisher_name, br.publisher_location, br.publish_year, br.edition, br.disclaimer, br.biblio_resource_type_id, br.base_url, b.url_path, b.url_data_last_accessed, b.biblio_resource_id, b.pages, br.pre_formatted_text " +
                                      "from biblio b inner join biblio_resource br on b.biblio_resource_id = br.biblio_resource_id " +
                                      "where biblio_id = @biblioId";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    // Must match the @biblioId placeholder in the command text above.
                    param.ParameterName = "@biblioId";
                    param.DbType = DbType.Int32;
                    param.Direction = ParameterDirection.Input;
                    param.Value = biblioId;
                    cmd.Parameters.Add(param);

                    // open connection, execute reader
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                // The constructor arguments do not follow the select order, so the positions must
                // be kept in step with the list above. Authors are loaded through
                // FindBiblioAuthors using the resource id in column 11.
                if (reader.Read())
                {
                    // Pages are trimmed when present, and an empty pre-formatted string is passed
                    // on as null, so callers see null for both a missing and an empty value.
                    string preFormatted = QueryUtil.GetString(reader, 13);
                    string pages = QueryUtil.GetString(reader, 12);

                    // create the bibliography object
                    biblio = new Biblio(QueryUtil.GetString(reader, 0),
                               QueryUtil.GetString(reader, 1),
                               QueryUtil.GetString(reader, 8) + QueryUtil.GetString(reader, 9),  // base url + url path
                               QueryUtil.GetDateTime(reader, 10),  // last accessed
                               QueryUtil.GetString(reader, 2),
                               QueryUtil.GetString(reader, 3),
                               QueryUtil.GetString(reader, 4),
                               QueryUtil.GetString(reader, 5),
                               FindBiblioAuthors((int)reader[11]),
                               pages == null? null : pages.Trim(),
                               QueryUtil.GetString(reader, 6),
                               (Biblio.BiblioType)reader[7], //biblioResourceType
                               preFormatted == null || preFormatted.Length == 0 ? null : preFormatted
                               );
                }
                else
                {
                    // This is thrown inside the try, so the catch below wraps it. The caller gets
                    // "Error retrieving bibliography." with this message in the inner exception.
                    throw new DataAccessException("The requested bibliography (" + biblioId + ") does not exist.");
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving bibliography.", e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }
            // Only reached with a built Biblio, because the missing-row case throws.
            return biblio;

        }

        /// <summary>
        /// Returns the authors of one biblio resource as first, middle and last name parts.
        /// </summary>
        public static List<Biblio.BiblioAuthor> FindBiblioAuthors(int biblioResourceId)
        {
            IDbConnection conn = null;
            IDataReader reader = null;
            // Created before the query, so a resource with no authors yields an empty list rather
            // than null.
            List<Biblio.BiblioAuthor> authors = new List<Biblio.BiblioAuthor>();

            try
            {
                // open connection
                conn = DbConnectionFactory.Instance.GetConnection();

                // setup the command to retrieve authors for the specified biblio resource id
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // There is no ORDER BY, so author order is whatever the database returns.
                    cmd.CommandText = "select author_first, author_middle, author_last from biblio_author where biblio_resource_id = @resourceId";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@resourceId";
                    param.DbType = DbType.Int32;
                    param.Direction = ParameterDirection.Input;
                    param.Value = biblioResourceId;
                    cmd.Parameters.Add(param);

                    // open and execute
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                while (reader.Read())
                {
                    authors.Add(new Biblio.BiblioAuthor(QueryUtil.GetString(reader, 0),
                               QueryUtil.GetString(reader, 1),
                               QueryUtil.GetString(reader, 2)));
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown as DataAccessException. When this is called from
                // FindBiblio, it is wrapped once more there.
                throw new DataAccessException("Error retrieving bibliography authors.", e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            return authors;
        }


    }
}
