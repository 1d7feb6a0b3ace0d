/*
 * Holds one key information entry for a substance: its own id, the substance id, a data string and
 * an optional Biblio, all freely settable with no checks.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class KeyInfo
	{
		private int keyInfoID;
		private int substanceID;
		private string wiserData;
		private Biblio bibliography;

		public KeyInfo()
		{
		}

		public int KeyInfoID
		{
			get
			{
			    return keyInfoID;
			}
	
			set
			{
			    keyInfoID = value;
			}
		}
	
		public int SubstanceID
		{
			get
			{
				return substanceID;
			}
	
			set
			{
				substanceID = value;
			}
		}
	
		public string WiserData
		{
			get
			{
				return wiserData;
			}
	
			set
			{
				wiserData = value;
			}
		}
	
		public Biblio Bibliography
		{
			get
			{
				return bibliography;
			}
	
			set
			{
				bibliography = value;
			}
		}
	}
}
