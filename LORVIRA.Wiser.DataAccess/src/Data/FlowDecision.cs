/*
 * A decision point in a flowchart: an id that is -1 until set, the question text, a history
 * description and the answers that lead onward.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class FlowDecision
	{
		private int mId = -1;
		private string mDescription;
		private string mHistoryDesc;
		private List<FlowAnswer> mAnswerList;
	
		public FlowDecision()
		{
		}
	
		public FlowDecision(int id, string description, string historyDesc, List<FlowAnswer> answerList)
		{
			mId = id;
			mDescription = description;
			mHistoryDesc = historyDesc;
			mAnswerList = answerList;
		}
	
		/// <summary>
		/// Leaves AnswerList null rather than empty, so callers must check for null before adding
		/// or iterating answers.
		/// </summary>
		public FlowDecision(int id, string description, string historyDesc) : this(id, description, historyDesc, null)
		{
		}
	
		public int Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}
	
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}
	
		public string HistoryDesc
		{
			get
			{
				return mHistoryDesc;
			}
			set
			{
				mHistoryDesc = value;
			}
		}
	
		public List<FlowAnswer> AnswerList
		{
			get
			{
				return mAnswerList;
			}
			set
			{
				mAnswerList = value;
			}
		}
	}
}
