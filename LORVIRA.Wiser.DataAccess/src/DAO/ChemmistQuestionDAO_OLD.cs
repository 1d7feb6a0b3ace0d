/*
 * Reads chemistry questions from the database into ChemmistQuestionOLD objects, either every row
 * of chemmist_question or only those joined to chemmist_flow in flow order. Both public list
 * methods run one query, turn each reader row into an object through CreateChemmistQuestionOLD,
 * and wrap any failure in DataAccessException. Building each row runs a second query,
 * findQuestionTypeByID, through its own GetConnection call, to fill in the question type label.
 * Each method takes its connection from DbConnectionFactory and closes reader and connection in a
 * finally block, so the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class ChemmistQuestionDAO_OLD
    {
        // table
        private const string ChemmistQuestionOLD_TABLE = "chemmist_question";
        private const string TABLE_CHEMMIST_QUESTION_ALIAS = "cq.";

        // columns
        private const string COL_CHEMMIST_QUESTION_ID = "chemmist_question_id";
        private const string COL_QUESTION = "question";
        private const string COLUMN_ANSWER1 = "answer1";
        private const string COLUMN_ANSWER2 = "answer2";
        private const string COLUMN_ANSWER3 = "answer3";
        private const string COLUMN_ANSWER4 = "answer4";
        private const string COL_CHEMMIST_QUESTION_TYPE_ID = "chemmist_question_type_id";
        private const string COL_SIGN_SYMPTOM = "sign_symptom";
        private const string COL_DESCR = "description";        


        /*
         * Constructors
         */
        public ChemmistQuestionDAO_OLD()
        {
        }
        
        
        /*
         * DAO interface
         */
        public List<ChemmistQuestionOLD> findAllChemmistQuestionOLDs()
        {
            ChemmistQuestionOLD q = null; 
            IDataReader dataRdr = null;
            // The connection is fetched before the try, so a failure in GetConnection reaches the
            // caller as its own exception rather than as DataAccessException.
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            // 10 is only the starting capacity; the list grows as rows arrive, and an empty table
            // yields an empty list, not null.
            List<ChemmistQuestionOLD> questions = new List<ChemmistQuestionOLD>(10);

            try
            {
                using (IDbCommand dbCommand = connection.CreateCommand())
                {
                    dbCommand.CommandText = "select * from chemmist_question";

                    dbCommand.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                
                    dataRdr = dbCommand.ExecuteReader();
                    
                    // process the results
                    while (dataRdr.Read())
                    {
                        // Each row is converted while this reader is still open, and that
                        // conversion runs its own type-label query before the next Read.
                        q = CreateChemmistQuestionOLD(dataRdr);
                        
                        // add to the result list
                        questions.Add(q);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is wrapped under this message, including a cast error in
                // CreateChemmistQuestionOLD or a DataAccessException from the type lookup.
                throw new DataAccessException("Error retrieving ChemmistQuestionOLD list", e);
            }
            finally
            {
                // dataRdr is still null if ExecuteReader never ran, so the check skips a reader
                // that was never created; the reader is closed before its connection.
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }

            return questions;
        }


        // creates a ChemmistQuestion from a datarow
        private ChemmistQuestionOLD CreateChemmistQuestionOLD(IDataReader dataRdr)
        {
            ChemmistQuestionOLD cq = new ChemmistQuestionOLD();

            // Columns are read by name, so the same method serves the plain select and the join,
            // whose rows carry extra chemmist_flow columns. A database null in any directly cast
            // column makes the cast throw, and the calling method reports that as
            // DataAccessException.
            cq.QuestionId = (int)dataRdr[COL_CHEMMIST_QUESTION_ID];
            cq.Details = (string)dataRdr[COL_DESCR];
            cq.Question = (string)dataRdr[COL_QUESTION];
            cq.QuestionTypeId = (int)dataRdr[COL_CHEMMIST_QUESTION_TYPE_ID];
            cq.SignOrSymptom = (string)dataRdr[COL_SIGN_SYMPTOM];

            // put the answers in a list
            List<string> answers = new List<string>();
            // answer1 to answer3 are always added, even when empty, so the list holds three or
            // four answers.
            string answer = (string)dataRdr[COLUMN_ANSWER1];
            
            answers.Add(answer);
            answer = (string)dataRdr[COLUMN_ANSWER2];
            answers.Add(answer);
            answer = (string)dataRdr[COLUMN_ANSWER3];
            answers.Add(answer);
            // answer4 is read with as, so a database null becomes null instead of throwing; null
            // or an empty string leaves it out, e.g. answer4 = "" gives a three-entry AnswerList.
            answer = dataRdr[COLUMN_ANSWER4] as string;
            if (answer != null && answer.Length > 0)
            {
                answers.Add(answer);
            }

            cq.AnswerList = answers;
            
            // get the question type label 
            try 
            {
                // One extra query runs per question row, so a list of n questions costs n + 1
                // queries.
                cq.QuestionType = findQuestionTypeByID(cq.QuestionTypeId);
            }
            catch (DataAccessException dae)
            {
                throw dae;
            }

            return cq;
        }

        
        // finds the question type text for the given id
        private string findQuestionTypeByID(int questionTypeId)
        {
            // Stays null when no chemmist_question_type row matches, and the caller then stores
            // null as QuestionType.
            string questionType = null;

            IDataReader dataRdr = null;

            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            // As in the list methods, the finally block closes this reader and connection.
            try
            {
                using (IDbCommand dbCommand = connection.CreateCommand())
                {
                    dbCommand.CommandText =
                        "select question_type from chemmist_question_type where chemmist_question_type_id = @questionTypeId";

                    IDbDataParameter questionTypeParam = dbCommand.CreateParameter();
                    questionTypeParam.ParameterName = "@questionTypeId";
                    questionTypeParam.Value = questionTypeId;
                    dbCommand.Parameters.Add(questionTypeParam);

                    dbCommand.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);

                    dataRdr = dbCommand.ExecuteReader();
                    
                    // process the results
                    while (dataRdr.Read())
                    {
                        // If several rows match, each overwrites the last, so the final row's
                        // label wins; column 0 is question_type, the only selected column.
                        questionType = (string)dataRdr[0];
                    }
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error findQuestionTypeByID" , e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }

            return questionType;
        }

        
        // finds the user flow
        public List<ChemmistQuestionOLD> findChemmistQuestionOLDFlow()
        {
            ChemmistQuestionOLD q = null; 
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            List<ChemmistQuestionOLD> questions = new List<ChemmistQuestionOLD>(10);

            try
            {
                using (IDbCommand dbCommand = connection.CreateCommand())
                {
                    // The inner join drops questions with no flow row and repeats a question once
                    // for each flow row that refers to it; ordering by chemmist_flow_id gives the
                    // flow's sequence.
                    dbCommand.CommandText = 
                     "select * from chemmist_question cq inner join chemmist_flow cfw on cq.chemmist_question_id = cfw.question_id order by cfw.chemmist_flow_id";

                    dbCommand.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                
                    dataRdr = dbCommand.ExecuteReader();
                    
                    // process the results
                    while (dataRdr.Read())
                    {
                        q = CreateChemmistQuestionOLD(dataRdr);
                        
                        // add to the result list
                        questions.Add(q);
                    }
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving ChemmistQuestionOLD list", e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }

            return questions;
        }
    }
}
