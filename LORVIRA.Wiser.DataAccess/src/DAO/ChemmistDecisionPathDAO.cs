/*
 * Loads every decision path that leads out of one chemmist question, together with the answers
 * that constrain each path. One outer-joined query returns a row per path and constraint answer,
 * sorted by path and then by the answer's question. The reader loop groups consecutive rows:
 * answers that share a question form one TestableOr, and a change of path id closes the current
 * path. Each finished path looks up its source and next questions through ChemmistQuestionDAO, and
 * each answer through ChemmistAnswerDAO. Each lookup is a separate query made while this reader is
 * still open.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Contains methods to retrieve chemmist decision paths.
    /// </summary>
    public class ChemmistDecisionPathDAO
    {
        /// <summary>
        /// Finds decision paths for a question id.
        /// </summary>
        /// <param name="questionId">Question id.</param>
        /// <returns>List of chemmist decision paths.</returns>
        public static List<ChemmistDecisionPath> FindByQuestionId(int questionId)
        {
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            List<ChemmistDecisionPath> decisionPaths = new List<ChemmistDecisionPath>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();

                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // The grouping loop depends on this sort order. Without ordering by path id
                    // and then by answer question id, rows of one path or one group could be split
                    // apart and give extra paths or groups. The left outer joins keep a path that
                    // has no constraint answers as a single row.
                    command.CommandText =
                        "select " +
                            "decision.chemmist_decision_path_id, " +
                            "decision.next_question_id, " +
                            "constraint_ans.chemmist_answer_id, " +
                            "ans.chemmist_question_id " +
                        " from chemmist_decision_path decision " +
                        "left outer join chemmist_constraint_answer constraint_ans " +
                            "on decision.chemmist_decision_path_id = constraint_ans.chemmist_decision_path_id " +
                        "left outer join chemmist_answer ans " +
                            "on constraint_ans.chemmist_answer_id = ans.chemmist_answer_id " +
                        "where decision.question_id = @questionId " +
                        "order by decision.chemmist_decision_path_id, ans.chemmist_question_id";
                    command.CommandType = CommandType.Text;

                    // create and add parameters
                    IDbDataParameter cmdParam1 = command.CreateParameter();
                    cmdParam1.ParameterName = "@questionId";
                    cmdParam1.DbType = DbType.Int32;
                    cmdParam1.Direction = ParameterDirection.Input;
                    cmdParam1.Value = questionId;
                    command.Parameters.Add(cmdParam1);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }
                // -1 means "no previous row" for both trackers, so the first row never closes a
                // path or a group.
                int prevDecisionPathId = -1;
                int prevAnsQuestionId = -1;
                // orSet gathers answers to the current answer question; testableOrs gathers the
                // finished groups of the current path.
                HashSet<ChemmistAnswer> orSet = new HashSet<ChemmistAnswer>();
                List<ChemmistDecisionPath.TestableOr> testableOrs = new List<ChemmistDecisionPath.TestableOr>();
                int nextQuestionId = -1;
                while (dataRdr.Read())
                {
                    int rowDecisionPathId = QueryUtil.GetInt(dataRdr, 0);
                    // Reaching a new path id closes the previous path, whether or not it has
                    // answers pending in orSet.
                    if (rowDecisionPathId != prevDecisionPathId && prevDecisionPathId != -1)
                    {
                        if (orSet.Count > 0)
                        {
                            testableOrs.Add(new ChemmistDecisionPath.TestableOr(orSet));
                        }
                        decisionPaths.Add(new ChemmistDecisionPath(
                            prevDecisionPathId,
                            ChemmistQuestionDAO.FindById(questionId),
                            ChemmistQuestionDAO.FindById(nextQuestionId),
                            testableOrs));
                        testableOrs = new List<ChemmistDecisionPath.TestableOr>();
                        orSet = new HashSet<ChemmistAnswer>();
                        // Resetting prevAnsQuestionId stops the new path's first answer from being
                        // compared with the old path's last question.
                        prevAnsQuestionId = -1;
                        prevDecisionPathId = -1;
                    }
                    nextQuestionId = QueryUtil.GetInt(dataRdr, 1);
                    int answerAnswerId = QueryUtil.GetInt(dataRdr, 2);
                    int ansQuestionId = QueryUtil.GetInt(dataRdr, 3);
                    // Example: path 7 rows with (answer, question) of (101,3), (102,3), (205,4).
                    // Answers 101 and 102 share a set. At question 4 that set becomes TestableOr
                    // {101,102} and 205 starts a new set, which is closed when path 8 begins.
                    if (ansQuestionId != prevAnsQuestionId && orSet.Count > 0)
                    {
                        testableOrs.Add(new ChemmistDecisionPath.TestableOr(orSet));
                        orSet = new HashSet<ChemmistAnswer>();
                    }
                    // Only positive answer ids are looked up, so a path row with no constraint
                    // answer adds nothing to orSet.
                    if (answerAnswerId > 0)
                    {
                        orSet.Add(ChemmistAnswerDAO.FindById(answerAnswerId));
                    }
                    prevAnsQuestionId = ansQuestionId;
                    prevDecisionPathId = rowDecisionPathId;
                }
                // No later row closes the last path, so it is emitted here. Unlike the paths
                // closed inside the loop, it is kept only when its next question id is positive.
                // An empty result leaves decisionPaths empty.
                if (nextQuestionId > 0)
                {
                    if (orSet.Count > 0)
                    {
                        testableOrs.Add(new ChemmistDecisionPath.TestableOr(orSet));
                    }
                    decisionPaths.Add(new ChemmistDecisionPath(
                        prevDecisionPathId,
                        ChemmistQuestionDAO.FindById(questionId),
                        ChemmistQuestionDAO.FindById(nextQuestionId),
                        testableOrs));
                }
            }
            catch (Exception e)
            {
                // Failures from the nested question and answer lookups are also caught here and
                // wrapped a second time.
                throw new DataAccessException(
                    "Error retrieving chemmist decision paths.", e);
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
            return decisionPaths;
        }
    }
}
