/*
 * A settable record for one disclaimer: its id, full and short names, and text, with no validation
 * and only the type defaults of 0 and null.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Disclaimer
	{
		private int disclaimerID;
		private string name;
		private string shortName;
		private string disclaimerText;
	
		public Disclaimer()
		{
		}

		public int DisclaimerID
		{
			get
			{
			    return disclaimerID;
			}
	
			set
			{
			    disclaimerID = value;
			}
		}
	
		public string Name
		{
			get
			{
				return name;
			}
	
			set
			{
				name = value;
			}
		}
	
		public string ShortName
		{
			get
			{
				return shortName;
			}
	
			set
			{
				shortName = value;
			}
		}
	
		public string DisclaimerText
		{
			get
			{
				return disclaimerText;
			}
	
			set
			{
				disclaimerText = value;
			}
		}
	}
}
