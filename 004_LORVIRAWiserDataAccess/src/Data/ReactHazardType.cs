using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A hazard category with an icon. Identity is the name alone.
	/// </summary>
	public class ReactHazardType
	{
		private string mName;
		private string mIconResourceName;

		public ReactHazardType(string name, string iconResourceName)
		{
			this.mName = name;
			this.mIconResourceName = iconResourceName;
		}

        public ReactHazardType()
		{
		}

		public string Name
		{
			get { return mName; }
            set { this.mName = value; }
		}

		public string IconResourceName
		{
			get { return mIconResourceName; }
            set { this.mIconResourceName = value; }
		}

		public override bool Equals(object obj)
		{
			if (obj != null && obj is ReactHazardType)
			{
				return ((ReactHazardType)obj).Name.Equals(this.Name);
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.Name.GetHashCode();
		}
	}
}
