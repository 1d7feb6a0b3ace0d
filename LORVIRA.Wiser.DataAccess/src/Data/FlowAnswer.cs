/*
 * One answer at a flowchart decision: a description and the id of the decision it leads to, -1
 * until set.
 */
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class FlowAnswer
	{
		private string mDescription;
		private int mDestDecisionId = -1;
	
		public FlowAnswer()
		{
		}
	
		public FlowAnswer(string description, int destDecisionId)
		{
			mDescription = description;
			mDestDecisionId = destDecisionId;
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
	
		public FlowDecision DecisionPoint
		{
			get
			{
				// Each read queries FlowChartDAO by the stored id; setting null throws because
				// value.Id is read.
				return FlowChartDAO.FindDecision(mDestDecisionId);
			}
			set
			{
				mDestDecisionId = value.Id;
			}
		}
	}
}
