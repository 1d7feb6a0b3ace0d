using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Contains methods for database retrieval of chemmist answers.
    /// </summary>
    public class ChemmistAnswerDAO
    {
        /// <summary>
        /// Returns a chemmist answer.
        /// </summary>
        /// <param name="answerId">Answer id.</param>
        /// <returns>Chemmist answer object.</returns>
        public static ChemmistAnswer FindById(int answerId)
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // Stays null when no answer has the given id.
            ChemmistAnswer answer = null;
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "select chemmist_answer_id, answer_text, display_order, chemmist_question_id " +
                        "from chemmist_answer where chemmist_answer_id = @answerId";
                    command.CommandType = CommandType.Text;
                    // create and add parameters
                    IDbDataParameter cmdParam = command.CreateParameter();
                    cmdParam.ParameterName = "@answerId";
                    cmdParam.DbType = DbType.Int32;
                    cmdParam.Direction = ParameterDirection.Input;
                    cmdParam.Value = answerId;
                    command.Parameters.Add(cmdParam);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the first row from the result
                if (dataRdr.Read())
                {
                    answer = CreateAnswer(dataRdr);
                }
            }
            catch (Exception e)
            {
                // All failures surface as a DataAccessException wrapping the original exception.
                throw new DataAccessException(
                    "Error retrieving chemmist answer.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting values.
            return answer;
        }
        /// <summary>
        /// Finds all chemmist answer records for a question.
        /// </summary>
        /// <param name="questionId">Question id.</param>
        /// <returns>List of chemmist answers.</returns>
        public static List<ChemmistAnswer> FindByQuestionId(int questionId)
        {
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // An unknown question id gives an empty list, not null.
            List<ChemmistAnswer> answers = new List<ChemmistAnswer>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "select chemmist_answer_id, answer_text, display_order, chemmist_question_id " +
                        "from chemmist_answer where chemmist_question_id = @questionId";
                    command.CommandType = CommandType.Text;
                    // create and add parameters
                    IDbDataParameter cmdParam = command.CreateParameter();
                    cmdParam.ParameterName = "@questionId";
                    cmdParam.DbType = DbType.Int32;
                    cmdParam.Direction = ParameterDirection.Input;
                    cmdParam.Value = questionId;
                    command.Parameters.Add(cmdParam);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    // Unlike the single-row lookups, the rows are read inside the using block,
                    // while the command is still alive.
                    dataRdr = command.ExecuteReader();

                    // retrieve the rows from the result
                    while (dataRdr.Read())
                    {
                        answers.Add(CreateAnswer(dataRdr));
                    }
                }
            }
            catch (Exception e)
            {
                // Rows already read are discarded on failure.
                throw new DataAccessException(
                    "Error retrieving chemmist answer list.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting values.
            return answers;
        }
        /// <summary>
        /// Find the set of chemmist answers related to a given rule.
        /// </summary>
        /// <returns>Set of chemmist answers.</returns>
        public static HashSet<ChemmistAnswer> FindSet(int ruleId)
        {
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // Being a set, answers that are equal by ChemmistAnswer's own equality are kept only
            // once, even if the join returns them twice.
            HashSet<ChemmistAnswer> answerSet = new HashSet<ChemmistAnswer>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // The join through chemmist_rule_answer limits the result to the answers
                    // attached to the given rule.
                    command.CommandText = "select ans.chemmist_answer_id, ans.answer_text, " +
                        "ans.display_order, ans.chemmist_question_id from chemmist_answer ans " +
                        "inner join chemmist_rule_answer rule_ans on ans.chemmist_answer_id = rule_ans.chemmist_answer_id " +
                        "where rule_ans.chemmist_rule_id = @ruleId";
                    command.CommandType = CommandType.Text;

                    // create and add parameters
                    IDbDataParameter cmdParam = command.CreateParameter();
                    cmdParam.ParameterName = "@ruleId";
                    cmdParam.DbType = DbType.Int32;
                    cmdParam.Direction = ParameterDirection.Input;
                    cmdParam.Value = ruleId;
                    command.Parameters.Add(cmdParam);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();

                    // retrieve the rows from the result
                    while (dataRdr.Read())
                    {
                        // Each row is mapped by CreateAnswer, so the select list must keep its
                        // column order.
                        answerSet.Add(CreateAnswer(dataRdr));
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are wrapped in a DataAccessException with the cause kept as the inner
                // exception.
                throw new DataAccessException(
                    "Error retrieving chemmist answer set.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting values.
            return answerSet;
        }
        /// <summary>
        /// Created a chemmist answer.
        /// </summary>
        /// <param name="dataRdr">Data reader positioned on an answer row.</param>
        /// <returns>Chemmist answer object.</returns>
        private static ChemmistAnswer CreateAnswer(IDataReader dataRdr)
        {
            // Expects columns in the order id, answer text, display order, question id; every
            // query that uses this helper must select them in that order.
            return new ChemmistAnswer(
                QueryUtil.GetInt(dataRdr, 0),
                QueryUtil.GetString(dataRdr, 1),
                QueryUtil.GetInt(dataRdr, 2),
                QueryUtil.GetInt(dataRdr, 3));
        }
    }
}
