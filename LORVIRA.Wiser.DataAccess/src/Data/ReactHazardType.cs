/*
 * A hazard category with a name and the name of an embedded icon resource. Icon reads that
 * resource from this assembly on every access and returns its bytes, so repeated reads repeat the
 * work. Equality and hashing use the name alone, so two types with the same name but different
 * icons count as equal.
 */
using System.IO;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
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

		/// <summary>
		/// The image bytes of the embedded resource named IconResourceName; null when there is none.
		/// </summary>
		public byte[] Icon
		{
			get
			{
				if (mIconResourceName == null)
				{
					return null;
				}
				// Copies the whole resource into a MemoryStream so callers get one array; the
				// resource stream is disposed when the block ends.
				using (Stream stream = typeof(ReactHazardType).Assembly.GetManifestResourceStream(mIconResourceName))
				{
					if (stream == null)
					{
						return null;
					}
					MemoryStream bytes = new MemoryStream();
					stream.CopyTo(bytes);
					return bytes.ToArray();
				}
			}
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
