/*
 * Loads every row of the chemmist_rules table as a ChemmistRules object holding a syndrome, a rule
 * id, five integer confidence scores and up to five question/answer pairs. findAllChemmistRules
 * walks the result set and hands each row to CreateChemmistRules. That method reads the pairs in
 * order and passes each question id to findQuestionByID, which runs a second query to turn the id
 * into question text. Each query method gets its connection from DbConnectionFactory, opens it
 * just before executing and, in its finally block, closes the reader and then the connection. The
 * question lookups therefore run while the outer reader is still open. Failures reach callers as
 * DataAccessException.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <remarks>
	/// A 'Rule' comes from a syndrome, with answers to questions, and has a 
	/// confidence score per chemical category.
	/// </remarks>
	public class ChemmistRulesDAO
	{
		private const string CHEMMISTRULE_TABLE = "chemmist_rules";

		private const string COL_CHEMMIST_RULES_ID = "chemmist_rules_id";
		private const string COL_QUESTION = "question";
		private const string COL_QUESTION1 = "question1";
		private const string COL_ANSWER1 = "answer1";
		private const string COL_QUESTION2 = "question2";
		private const string COL_ANSWER2 = "answer2";
		private const string COL_QUESTION3 = "question3";
		private const string COL_ANSWER3 = "answer3";
		private const string COL_QUESTION4 = "question4";
		private const string COL_ANSWER4 = "answer4";
		private const string COL_QUESTION5 = "question5";
		private const string COL_ANSWER5 = "answer5";
		private const string COL_SYNDROME   = "syndrome";
        /// <summary>
        /// The five confidence columns, one per chemical category, are read straight into int
        /// fields of the rule.
        /// </summary>
        private const string COL_IRRITANTGAS = "irritantgas";
        private const string COL_SOLVENT = "solvent";
        private const string COL_PESTICIDE = "pesticide";
        private const string COL_KNOCKDOWN = "knockdown";
        private const string COL_OTHERS = "others";

		public ChemmistRulesDAO()
		{ }

		/**
		 * This method is used to find all the Chemmist Rules and store them in a List. The List is then returned.
		 * 
		 * -----------------------------------------------------------------------------------------------------------------
		 *			SELECT * FROM chemmist_rules
		 * -----------------------------------------------------------------------------------------------------------------
		 * 
		 * 
		 * @return - A List of ChemmistRules, created from all queried Chemmist rules
		 */
		public List<ChemmistRules> findAllChemmistRules()
		{
            ChemmistRules chemmistRules = null;

            IDataReader DataRdr = null;
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
            // The capacity of 10 is only a starting size; the list grows to hold every row.
            List<ChemmistRules> Results = new List<ChemmistRules>(10);

			try
            {
                using (IDbCommand DbCommand = dbConn.CreateCommand())
                {

                    DbCommand.CommandText = "select * from " + CHEMMISTRULE_TABLE;
                    DbCommand.CommandType = CommandType.Text;

                    // The connection is opened only after the command is built; the finally block
                    // closes it through the factory even when reading fails.
                    DbConnectionFactory.Open(dbConn);
                    DataRdr = DbCommand.ExecuteReader();
                    while (DataRdr.Read())
                    {
                        // Mapping a row issues one extra query per question, so each row costs up
                        // to five more round trips before the next Read.
                        chemmistRules = CreateChemmistRules(DataRdr);

                        Results.Add(chemmistRules);
                    }
                }
            }
            catch (Exception e)
            {
                // Cast failures from the row mapping are caught here and wrapped as well.
                throw new DataAccessException("Error retrieving chemmistQuestion list", e);
            }
            finally
            {
                if (DataRdr != null)
                {
                    DataRdr.Close();
                }
                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }
			
			
			// An empty table yields an empty list, never null.
			return Results;
		}

        /// <summary>
        /// Values are cast directly, so a NULL column (DBNull) or a column of another type throws
        /// InvalidCastException instead of giving a default.
        /// </summary>
        private ChemmistRules CreateChemmistRules(IDataReader dataRdr)
        {
            ChemmistRules chemmistRules = new ChemmistRules();
            chemmistRules.Syndrome = (string)dataRdr[COL_SYNDROME];
            chemmistRules.RuleId = (int)dataRdr[COL_CHEMMIST_RULES_ID];
            chemmistRules.ConfidenceIrritantgas = (int)dataRdr[COL_IRRITANTGAS];
            chemmistRules.ConfidenceSolvent = (int)dataRdr[COL_SOLVENT];
            chemmistRules.ConfidencePesticide = (int)dataRdr[COL_PESTICIDE];
            chemmistRules.ConfidenceKnockdown = (int)dataRdr[COL_KNOCKDOWN];
            chemmistRules.ConfidenceOthers = (int)dataRdr[COL_OTHERS];

            // Both lists are filled in step, so answerList[i] is the answer to questionList[i].
            List<String> answerList = new List<String>();
            List<String> questionList = new List<String>();
            try
            {

                // The first pair is always read; only the later slots are checked against the stop
                // value.
                string AnswerValue = (string)dataRdr[COL_ANSWER1];
                int QuestionValue = (int)dataRdr[COL_QUESTION1];
                answerList.Add(AnswerValue);
                questionList.Add(findQuestionByID(QuestionValue));

                // A question id of 1 ends the chain, and the nesting means no later slot is read
                // once one is 1. For example, with question2 = 7 and question3 = 1 the rule gets
                // two pairs, and answer3 to answer5 are never touched.
                QuestionValue = (int)dataRdr[COL_QUESTION2];
                if (QuestionValue != 1)
                {
                    questionList.Add(findQuestionByID(QuestionValue));
                    answerList.Add((string)dataRdr[COL_ANSWER2]);
                    QuestionValue = (int)dataRdr[COL_QUESTION3];
                    if (QuestionValue != 1)
                    {
                        questionList.Add(findQuestionByID(QuestionValue));
                        answerList.Add((string)dataRdr[COL_ANSWER3]);

                        QuestionValue = (int)dataRdr[COL_QUESTION4];
                        if (QuestionValue != 1)
                        {
                            questionList.Add(findQuestionByID(QuestionValue));
                            answerList.Add((string)dataRdr[COL_ANSWER4]);

                            QuestionValue = (int)dataRdr[COL_QUESTION5];
                            if (QuestionValue != 1)
                            {
                                questionList.Add(findQuestionByID(QuestionValue));
                                answerList.Add((string)dataRdr[COL_ANSWER5]);
                            }
                        }
                    }
                }

                // The lists are attached only after every pair has been read.
                chemmistRules.AnswerList = answerList;
                chemmistRules.QuestionList = questionList;

            }
            catch (DataAccessException e)
            {

                // Only DataAccessException from findQuestionByID is caught here; cast errors pass
                // up to findAllChemmistRules, which wraps them there.
                throw new DataAccessException("Error retrieving chemmistQuestion list", e);
            }



            return chemmistRules;
        }
		/**
		 * This method is used to find the text of a Chemmist question by its ID.
		 * 
		 * -----------------------------------------------------------------------------------------------------------------
		 *			SELECT question FROM chemmist_question WHERE chemmist_question_id = questionid
		 * -----------------------------------------------------------------------------------------------------------------
		 * 
		 * 
		 * @return - The question text, or null if none was found
		 */
        private string findQuestionByID(int questionid)
        {
            // Stays null when no row has this id.
            string result = null;
            IDataReader DataRdr = null;
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand DbCommand = dbConn.CreateCommand())
                {
                    // The id is an int, so it is written into the SQL text as plain digits.
                    DbCommand.CommandText = "select question from chemmist_question where chemmist_question_id =" + questionid;
                    DbCommand.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(dbConn);
                    DataRdr = DbCommand.ExecuteReader();

                    // Each matching row overwrites the result, so if several rows share the id the
                    // text of the last one is returned.
                    while (DataRdr.Read())
                    {
                        result = (string)DataRdr[0];

                    }
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error findQuestionByID", e);
            }
            finally
            {
                if (DataRdr != null)
                {
                    DataRdr.Close();
                }
                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }


            return result;
        }
	}
}
