/*
 * Links one question to the next, guarded by a list of validity tests. Each TestableOr holds a set
 * of answers that counts as one test. Nothing in this class evaluates the tests; it only stores
 * them alongside the two questions. Equality and hashing use the database id.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ChemmistDecisionPath
	{


		#region Static methods

		public static List<ChemmistDecisionPath> FindByQuestionId(int questionId)
		{
			return ChemmistDecisionPathDAO.FindByQuestionId(questionId);
		}

		#endregion

		#region Private members

		private int mDbId;
		private ChemmistQuestion mQuestion;
		private ChemmistQuestion mNextQuestion;
		private List<TestableOr> mValidityTests;

		#endregion

		#region Constructors

		public ChemmistDecisionPath(int dbId, ChemmistQuestion question, ChemmistQuestion nextQuestion, List<TestableOr> validityTests)
		{
			this.mDbId = dbId;
			this.mQuestion = question;
			this.mNextQuestion = nextQuestion;
			this.mValidityTests = validityTests;
		}

		#endregion

		#region Public get methods

		public int DbId
		{
			get { return mDbId; }
		}

		public ChemmistQuestion Question
		{
			get { return mQuestion; }
		}

		public ChemmistQuestion NextQuestion
		{
			get { return mNextQuestion; }
		}

		public List<TestableOr> ValidityTests
		{
			get { return mValidityTests; }
		}

		#endregion


		#region Overridden methods

		public override bool Equals(object obj)
		{
			// Uses GetType instead of is, so a subclass instance never equals a base instance,
			// even with the same DbId.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return this.mDbId == ((ChemmistDecisionPath)obj).mDbId;
		}

		public override int GetHashCode()
		{
			// The id itself is the hash, which matches Equals.
			return this.mDbId;
		}

		#endregion

		/// <summary>
		/// The set's membership uses ChemmistAnswer equality, so an answer is found by DbId rather
		/// than by reference.
		/// </summary>
		public class TestableOr
		{
			public TestableOr(HashSet<ChemmistAnswer> validAnswers)
			{
				this.ValidAnswers = validAnswers;
			}

			public HashSet<ChemmistAnswer> ValidAnswers { get; set; }

			#region Overridden methods

			public override bool Equals(object obj)
			{
				if (obj == null || GetType() != obj.GetType())
				{
					return false;
				}
				return this.ValidAnswers == ((TestableOr)obj).ValidAnswers;
			}

			public override int GetHashCode()
			{
				return ValidAnswers.GetHashCode();
			}

			#endregion
		}
	}
}
