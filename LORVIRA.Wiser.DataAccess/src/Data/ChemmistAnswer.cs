/*
 * One answer choice for a question, with its database id, text, display order and question id. The
 * static finders pass through to ChemmistAnswerDAO. Question and DecisionPathList are loaded by
 * QuestionId on first read and then cached. Both are marked XmlIgnore, so XML serialization writes
 * only the four plain properties and never triggers those lookups. Equality and hashing use DbId
 * only.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	[System.Serializable]
	public class ChemmistAnswer
	{
		private const int UNCONCIOUS_ANSWER_ID = 101;

		#region Static members

		/// <summary>
		/// Not cached here: every read calls FindById again with the fixed constant.
		/// </summary>
		public static ChemmistAnswer UnconciousAnswer
		{
			get
			{
				return ChemmistAnswer.FindById(UNCONCIOUS_ANSWER_ID);
			}
		}

		public static ChemmistAnswer FindById(int answerId)
		{
			return ChemmistAnswerDAO.FindById(answerId);
		}

		public static List<ChemmistAnswer> FindByQuestionId(int questionId)
		{
			return ChemmistAnswerDAO.FindByQuestionId(questionId);
		}

		#endregion

		#region Private members

		private int mDbId;
		private string mAnswerText;
		private int mDisplayOrder;
		private int mQuestionId;
		private ChemmistQuestion mQuestion;
		private List<ChemmistDecisionPath> mDecisionPathList;

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs this constructor; it builds an empty object and then fills it
		/// through the public setters.
		/// </summary>
		public ChemmistAnswer()
		{
		}

		public ChemmistAnswer(int dbId, string answerText, int displayOrder, int questionId)
		{
			mDbId = dbId;
			mAnswerText = answerText;
			mDisplayOrder = displayOrder;
			mQuestionId = questionId;
		}

		#endregion

		#region Public get/set methods

		public int DbId
		{
			get { return mDbId; }
			set { this.mDbId = value; }
		}

		public string AnswerText
		{
			get { return mAnswerText; }
			set { this.mAnswerText = value; }
		}

		public int DisplayOrder
		{
			get { return mDisplayOrder; }
			set { this.mDisplayOrder = value; }
		}

		public int QuestionId
		{
			get { return mQuestionId; }
			set { this.mQuestionId = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public ChemmistQuestion Question
		{
			get
			{
				if (mQuestion == null)
				{
					// Question lookup depends on QuestionId, so changing QuestionId after the
					// first read leaves the cached question stale.
					mQuestion = ChemmistQuestion.FindById(this.QuestionId);
				}
				return mQuestion;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public List<ChemmistDecisionPath> DecisionPathList
		{
			get
			{
				if (mDecisionPathList == null)
				{
					// Keyed on the question, not on this answer, so every answer of one question
					// loads the same set of paths.
					mDecisionPathList = ChemmistDecisionPath.FindByQuestionId(this.QuestionId);
				}
				return mDecisionPathList;
			}
		}

		#endregion

		#region Overridden methods

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is ChemmistAnswer)
			{
				result = ((ChemmistAnswer)obj).DbId == this.DbId;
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
