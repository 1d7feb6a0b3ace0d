namespace LORVIRA.Wiser.DataAccess.Data
{
	/**
	 * A small helper class that holds Answer IDs and corresponding Answer Texts.
	 * 
	 * Each instance contains the answerID and answerText of a chemmist answer from the DB.
	 **/
	public class ChemmistAnswerIDText
	{
		private string answerText;
		private int answerID;

		public string AnswerText
		{
			get { return answerText; }
			set { answerText = value; }
		}

		public int AnswerID
		{
			get { return answerID; }
			set { answerID = value; }
		}
	}
}
