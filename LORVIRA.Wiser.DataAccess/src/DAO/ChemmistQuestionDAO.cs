using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Contains methods for database retrieval of chemmist questions.
    /// </summary>
    public class ChemmistQuestionDAO
    {
        /// <summary>
        /// Returns a chemmist question.
        /// </summary>
        /// <param name="questionId">question id.</param>
        /// <returns>Chemmist question object, or null if not found.</returns>
        public static ChemmistQuestion FindById(int questionId)
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // Stays null when no question has the id, as the summary states.
            ChemmistQuestion question = null;
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // The id itself is not selected; the argument is reused for the result.
                    command.CommandText = "select title, description, help_tip, chemmist_criteria_type_id " +
                        "from chemmist_question where chemmist_question_id = @questionId";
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
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the first row from the result
                if (dataRdr.Read())
                {
                    // The stored integer is cast directly; a value with no matching enum member
                    // still casts without error.
                    ChemmistCriteriaType criteriaType = (ChemmistCriteriaType)QueryUtil.GetInt(dataRdr, 3);
                    question = new ChemmistQuestion(
                        questionId,
                        QueryUtil.GetString(dataRdr, 0),
                        QueryUtil.GetString(dataRdr, 1),
                        QueryUtil.GetString(dataRdr, 2),
                        criteriaType);
                }
            }
            catch (Exception e)
            {
                // All failures are wrapped in a DataAccessException keeping the cause.
                throw new DataAccessException(
                    "Error retrieving chemmist question.", e);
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
            return question;
        }
        /// <summary>
        /// Returns the total count of questions.
        /// </summary>
        /// <returns>Count of questions.</returns>
        public static int Count()
        {
            // Counts every question, whatever its criteria type.
            return QueryUtil.GetCount("select count(chemmist_question_id) from chemmist_question");
        }
        /// <summary>
        /// Returns the total count of questions that are signs.
        /// </summary>
        /// <returns>Count of sign questions.</returns>
        public static int CountSigns()
        {
            // Criteria type 0 is what counts as a sign here; this must stay in step with the
            // ChemmistCriteriaType values.
            return QueryUtil.GetCount("select count(chemmist_question_id) as q_count " +
                "from chemmist_question where chemmist_criteria_type_id = 0");
        }
    }
}
