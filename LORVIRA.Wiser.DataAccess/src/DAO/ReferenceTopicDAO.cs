/*
 * Reads reference topics, each optionally joined to its reference document, and looks them up by
 * id, by type and title, by document id, or by parent. Every query starts from TOPIC_SELECT_FROM,
 * whose LEFT OUTER JOIN keeps topics that have no document, and adds a WHERE clause with bound
 * parameters. ReadTopic turns each row into a ReferenceTopic, and its column constants follow the
 * order of the select list. Each method borrows a connection from DbConnectionFactory, wraps
 * failures in DataAccessException, and in finally closes the reader before returning the
 * connection. The list methods return an empty list and the single-topic methods return null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// This class contains the DAO methods that are used to request data
    /// from the Reference Topic Tables of the Relational database.
    /// </summary>
    public class ReferenceTopicDAO
    {
        /// <summary>
        /// Ends with a space after the join so a WHERE clause can be appended directly. Both tables
        /// have a title column, so the topic title and the document title are told apart only by
        /// position, 1 and 5.
        /// </summary>
        private const string TOPIC_SELECT_FROM = "SELECT rt.reference_topic_id, rt.title, rt.tag, rt.display_with_children, " +
                                                        "rd.reference_document_id, rd.title, rd.file_name, " +
                                                        "rd.reference_topic_type_id, rt.parent_reference_topic_id " +
                                                 "FROM reference_topic rt " +
                                                 "LEFT OUTER JOIN reference_document rd on rt.reference_document_id = rd.reference_document_id ";

        /// <summary>
        /// Zero-based positions in TOPIC_SELECT_FROM: the parent id is the ninth selected column,
        /// so it is index 8. Reordering the select list requires updating these constants, or
        /// ReadTopic will build topics from the wrong fields.
        /// </summary>
        private const int TOPIC_ID_COL = 0;
        private const int TOPIC_TITLE_COL = 1;
        private const int TOPIC_TAG_COL = 2;
        private const int TOPIC_DISPLAY_CHILDREN_COL = 3;
        private const int TOPIC_DOC_ID_COL = 4;
        private const int TOPIC_DOC_TITLE_COL = 5;
        private const int TOPIC_FILE_NAME_COL = 6;
        private const int TOPIC_DOC_TYPE_ID_COL = 7;
        private const int TOPIC_PARENT_ID_COL = 8;

        /// <summary>
        /// This method finds all of the root topics for the given topic type.  It was originally
        /// created to get the root topics for the Tech Manual topic type.
        /// </summary>
        /// <param name="topicTypeId"></param>
        /// <returns>A list of root reference topics</returns>
        public static List<ReferenceTopic> FindRootTopicsForType(int topicTypeId)
        {
            // Created before the try and returned after the finally, so a type with no root topics
            // gives an empty list, not null.
            List<ReferenceTopic> list = new List<ReferenceTopic>();
            IDataReader dataRdr = null;
            // Obtained before the try, so a failure to get a connection escapes unwrapped and
            // skips the finally block.
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Root topics are the rows whose parent id is NULL, limited to the given topic
                    // type and sorted by display order.
                    cmd.CommandText = TOPIC_SELECT_FROM + 
                        "WHERE parent_reference_topic_id is null " +
                        "AND rt.reference_topic_type_id = @typeId ORDER BY display_order";
 
                    IDbDataParameter typeIdParam = cmd.CreateParameter();
                    typeIdParam.ParameterName = "@typeId";
                    typeIdParam.DbType = DbType.Int32;
                    typeIdParam.Direction = ParameterDirection.Input;
                    typeIdParam.Value = topicTypeId;
                    cmd.Parameters.Add(typeIdParam);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    while (dataRdr.Read())
                    {
                        list.Add(ReadTopic(dataRdr));
                    }

                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving root topics for topic type id " +
                    topicTypeId, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
            return list;
        }
        /// <summary>
        /// This method retrieves a reference topic for the given topic title and topic type
        /// </summary>
        /// <param name="topicType"></param>
        /// <param name="topicTitle"></param>
        /// <returns>A reference topic</returns>
        public static ReferenceTopic FindTopic(ReferenceTopicType topicType, string topicTitle)
        {
            // Stays null unless a row matches both the type id and the title.
            ReferenceTopic topic = null;
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The title is compared with = rather than LIKE, so no wildcard matching
                    // applies; if several topics of this type share the title, only the first row
                    // returned is used.
                    cmd.CommandText = TOPIC_SELECT_FROM + 
                        "WHERE rt.reference_topic_type_id =@topicTypeId and rt.title = @topicTitle";

                    IDbDataParameter topicTypeIdParam = cmd.CreateParameter();
                    topicTypeIdParam.ParameterName = "@topicTypeId";
                    topicTypeIdParam.DbType = DbType.Int32;
                    topicTypeIdParam.Direction = ParameterDirection.Input;
                    // Reading topicType.Id inside the try means a null topicType surfaces as
                    // DataAccessException, since the catch message uses only topicTitle.
                    topicTypeIdParam.Value = topicType.Id;
                    cmd.Parameters.Add(topicTypeIdParam);

                    IDbDataParameter topicTitleParam = cmd.CreateParameter();
                    topicTitleParam.ParameterName = "@topicTitle";
                    topicTitleParam.DbType = DbType.String;
                    topicTitleParam.Direction = ParameterDirection.Input;
                    topicTitleParam.Value = topicTitle;
                    cmd.Parameters.Add(topicTitleParam);

                    // Opened only once both parameters are bound.
                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                }

                // At most one row is mapped; any further matches are ignored.
                if (dataRdr.Read())
                {
                    topic = ReadTopic(dataRdr);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving the reference topic children titled " + topicTitle, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
            return topic;
        }
        /// <summary>
        /// Looks up a single topic by its primary key and returns null when no topic has that id.
        /// </summary>
        public static ReferenceTopic FindTopic(int id) {
            ReferenceTopic topic = null;
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The id is bound as an Int32 parameter, which matches the int argument.
                    cmd.CommandText = TOPIC_SELECT_FROM +
                        "WHERE rt.reference_topic_id =@topicId";

                    IDbDataParameter topicIdParam = cmd.CreateParameter();
                    topicIdParam.ParameterName = "@topicId";
                    topicIdParam.DbType = DbType.Int32;
                    topicIdParam.Direction = ParameterDirection.Input;
                    topicIdParam.Value = id;
                    cmd.Parameters.Add(topicIdParam);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                }

                // A topic id is unique, so at most one row is expected and mapped here.
                if (dataRdr.Read())
                {
                    topic = ReadTopic(dataRdr);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving the reference topic for id " + id, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
            return topic;
        }
        /// <summary>
        /// This method is used to find a topic for the given reference document id
        /// </summary>
        /// <param name="referenceDocumentId"></param>
        /// <returns>A reference topic</returns>
        public static ReferenceTopic FindTopicByReferenceDocumentId(int referenceDocumentId)
        {
            ReferenceTopic topic = null;
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // There is no ORDER BY, so if several topics point to the same document, the
                    // first row the database returns decides which topic comes back.
                    cmd.CommandText = TOPIC_SELECT_FROM + 
                        "WHERE rt.reference_document_id = @referenceDocumentId";

                    IDbDataParameter idParam = cmd.CreateParameter();
                    idParam.ParameterName = "@referenceDocumentId";
                    idParam.DbType = DbType.Int32;
                    idParam.Direction = ParameterDirection.Input;
                    idParam.Value = referenceDocumentId;
                    cmd.Parameters.Add(idParam);

                    DbConnectionFactory.Open(cn);
                        
                    dataRdr = cmd.ExecuteReader();
                }
                // When the document id has no topic, topic stays null and the method returns null.
                if (dataRdr.Read())
                {
                    topic = ReadTopic(dataRdr);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving the reference topic for document " + referenceDocumentId, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
            return topic;
        }
        /// <summary>
        /// Retrieves the children reference topics associated with the parent
        /// </summary>
        /// <param name="parentTopic">The topic for whom we want to find the children</param>
        /// <returns>A list of reference topics</returns>
        public static List<ReferenceTopic> FindTopicChildren(ReferenceTopic parentTopic)
        {
            List<ReferenceTopic> list = new List<ReferenceTopic>();
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Children are returned sorted by display_order, so the list order is the
                    // display order.
                    cmd.CommandText = TOPIC_SELECT_FROM + 
                        "WHERE parent_reference_topic_id =@parentId ORDER BY display_order";
                    
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@parentId";
                    param.DbType = DbType.Int32;
                    param.Direction = ParameterDirection.Input;
                    // A null parentTopic fails here, and the catch block's own parentTopic.Id then
                    // throws NullReferenceException instead of DataAccessException.
                    param.Value = parentTopic.Id;
                    cmd.Parameters.Add(param);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    while (dataRdr.Read())
                    {
                        list.Add(ReadTopic(dataRdr));
                    }

                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving reference topic children for parent reference topic id " +
                    parentTopic.Id, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
            // A topic with no children yields an empty list.
            return list;
        }
        /// <summary>
        /// Reads a basic reference topic from the result set.
        /// </summary>
        /// <param name="dataRdr"></param>
        /// <returns></returns>
        private static ReferenceTopic ReadTopic(IDataReader dataRdr)
        {
            // doc stays null when the joined document id is NULL, which the LEFT OUTER JOIN
            // produces for topics with no document; only when an id is present are the other
            // document columns read.
            ReferenceDocument doc = null;
            if (!(dataRdr.IsDBNull(TOPIC_DOC_ID_COL)))
            {
                doc = new ReferenceDocument(dataRdr.GetInt32(TOPIC_DOC_ID_COL),
                    QueryUtil.GetString(dataRdr, TOPIC_DOC_TITLE_COL),
                    QueryUtil.GetString(dataRdr, TOPIC_FILE_NAME_COL),
                    QueryUtil.GetInt(dataRdr, TOPIC_DOC_TYPE_ID_COL));
            }
            // A NULL parent id, as on root topics, is mapped to 0, so 0 means no parent in the
            // returned topic. For example, a root row gives parentId 0, while a child of topic 7
            // gives 7.
            int parentId = (dataRdr.IsDBNull(TOPIC_PARENT_ID_COL) ? 0 : dataRdr.GetInt32(TOPIC_PARENT_ID_COL));
            // Topic id and display_with_children are read with GetInt32 and GetBoolean directly,
            // so a NULL in either column throws, and the calling method wraps that in
            // DataAccessException.
            return new ReferenceTopic(dataRdr.GetInt32(TOPIC_ID_COL),                   
                                    QueryUtil.GetString(dataRdr, TOPIC_TITLE_COL),
                                    QueryUtil.GetString(dataRdr, TOPIC_TAG_COL),
                                    doc,
                                    dataRdr.GetBoolean(TOPIC_DISPLAY_CHILDREN_COL),
                                    parentId);
        }
    }
}
