/*
 * A named reaction hazard and its type. Equality needs both the name and the type to match, and
 * the hash is the XOR of their hashes, so equal hazards share a hash. The settable properties and
 * the parameterless constructor let it be created empty and filled later.
 */
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ReactHazard
	{
		private string mName;
		private ReactHazardType mType;

		public ReactHazard(string name, ReactHazardType type)
		{
			this.mName = name;
			this.mType = type;
		}

        public ReactHazard()
		{
		}

		public string Name
		{
			get { return mName; }
            set { mName = value; }
		}

		public ReactHazardType Type
		{
			get { return mType; }
            set { mType = value; }
		}

		public override bool Equals(object obj)
		{
			if (obj != null && obj is ReactHazard) 
			{
				ReactHazard other = (ReactHazard)obj;
				return other.Name.Equals(this.Name) && other.Type.Equals(this.Type);
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.Name.GetHashCode() ^ this.Type.GetHashCode();
		}
	}
}
