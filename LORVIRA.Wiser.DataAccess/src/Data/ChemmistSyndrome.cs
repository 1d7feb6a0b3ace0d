/*
 * A syndrome with an id, a title, a help tip and a reference document name, all set by the
 * constructor and read-only. Every syndrome loads once into a static list when the type
 * initializes, and AllSyndromes returns that same list instance. ChemmistRule refers to a syndrome
 * only through its SyndromeId number.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ChemmistSyndrome
	{
		#region Private members

		#region Static members

		private static List<ChemmistSyndrome> sAllSyndromes = ChemmistSyndromeDAO.FindAll();

		public static List<ChemmistSyndrome> AllSyndromes
		{
			get { return ChemmistSyndrome.sAllSyndromes; }
		}

		#endregion

		#region Instance members

		private int mDbId;
		private string mTitle;
		private string mHelpTip;
		private string mRefDocName;

		#endregion

		#endregion

		#region Constructors

		public ChemmistSyndrome(int dbId, string title, string helpTip, string referenceDoc)
		{
			this.mDbId = dbId;
			this.mTitle = title;
			this.mHelpTip = helpTip;
			this.mRefDocName = referenceDoc;
		}

		#endregion

		#region Public get methods

		public int DbId
		{
			get { return mDbId; }
		}

		public string Title
		{
			get { return mTitle; }
		}

		public string HelpTip
		{
			get { return mHelpTip; }
		}

		public string RefDocName
		{
			get { return mRefDocName; }
		}

		#endregion
	}
}
