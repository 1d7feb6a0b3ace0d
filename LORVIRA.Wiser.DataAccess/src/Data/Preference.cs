/*
 * A name and value pair of strings for one preference, both settable and null by default.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Preference
	{
		private string preferenceName;
		private string preferenceValue;
	
		public Preference()
		{
		}

		public string PreferenceName
		{
			get
			{
				return preferenceName;
			}
	
			set
			{
				preferenceName = value;
			}
		}
	
		public string PreferenceValue
		{
			get
			{
				return preferenceValue;
			}
	
			set
			{
				preferenceValue = value;
			}
		}
	}
}
