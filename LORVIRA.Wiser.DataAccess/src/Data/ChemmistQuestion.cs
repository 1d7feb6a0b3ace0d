/*
 * One question in the question flow, with an id, a title, a description, a help tip and a criteria
 * type. Answers load through ChemmistAnswer by this question's id on first read and are then
 * cached. FirstQuestion loads the question with the fixed first id once and keeps it in a static
 * field for the rest of the process. NumQuestions and NumSigns ask the DAO again on every read.
 * Equality and hashing use DbId.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ChemmistQuestion
	{
		private const int FIRST_QUESTION_ID = 1;

		#region Static methods and fields

		private static ChemmistQuestion sFirstQuestion;

		public static ChemmistQuestion FindById(int questionId)
		{
			return ChemmistQuestionDAO.FindById(questionId);
		}

		public static int NumQuestions
		{
			get
			{
				// Subtracts one from the DAO count, so a count of 12 reports 11 questions.
				return ChemmistQuestionDAO.Count() - 1;
			}
		}

		public static int NumSigns
		{
			get
			{
				return ChemmistQuestionDAO.CountSigns();
			}
		}

		#endregion

		#region Private members

		private int mDbID;
		private string mTitle;
		private string mDesc;
		private string mHelpTip;
		private bool mHasHelpTip;
        private ChemmistCriteriaType mType;
		private List<ChemmistAnswer> mAnswers;

		#endregion

		#region Constructors

		public ChemmistQuestion(int dbId, string title, string desc, string helpTip, ChemmistCriteriaType type)
		{
			this.mDbID = dbId;
			this.mTitle = title;
			this.mDesc = desc;
			this.mHelpTip = helpTip;
			// Computed once here: null and "" both give false, and any non-empty tip gives true.
			this.mHasHelpTip = helpTip != null && helpTip.Length > 0;
			this.mType = type;
		}

		#endregion

		#region Public get methods

		public static ChemmistQuestion FirstQuestion
		{
			get
			{
				// After the first successful load, the same instance is returned for the life of
				// the process.
				if (sFirstQuestion == null)
				{
					sFirstQuestion = ChemmistQuestion.FindById(ChemmistQuestion.FIRST_QUESTION_ID);
				}
				return sFirstQuestion;
			}
		}

		public int DbId
		{
			get { return mDbID; }
		}

		public string Title
		{
			get { return mTitle; }
		}

		public string Desc
		{
			get { return mDesc; }
		}

		public string HelpTip
		{
			get { return mHelpTip; }
		}

		public bool HasHelpTip
		{
			get { return mHasHelpTip; }
		}

        public ChemmistCriteriaType Type
		{
			get { return mType; }
		}

		public List<ChemmistAnswer> Answers
		{
			get
			{
				if (mAnswers == null)
				{
					// Fetched by this question's DbId on first read only; later reads reuse the
					// stored list.
					mAnswers = ChemmistAnswer.FindByQuestionId(this.DbId);
				}
				return mAnswers;
			}
		}

		#endregion

		#region Overridden methods

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is ChemmistQuestion)
			{
				result = ((ChemmistQuestion)obj).DbId == this.DbId;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.DbId.GetHashCode();
		}

		#endregion
	}
}
