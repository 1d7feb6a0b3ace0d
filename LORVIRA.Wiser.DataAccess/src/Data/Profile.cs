/*
 * Holds one user's profile record (id, user, icon resource name and description) and loads its
 * tool items from ToolItemDAO the first time ToolItems is read. Equality and hashing use only the
 * profile id, so two instances with the same id are equal even when their other fields differ.
 */
using System.Collections;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Profile
	{
		private int mProfileId;
		private string mUser;
		private string mIconResourceName;
		private string mDescription;

		private ArrayList mToolItems;
        
		public Profile() { }

		public string User
		{
			get { return mUser; }
			set { mUser = value; }
		}

		public int ProfileId
		{
			get { return mProfileId; }
			set { mProfileId = value; }
		}

		public string IconResourceName
		{
			get { return mIconResourceName; }
			set { mIconResourceName = value; }
		}

		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; }
		}

		public ArrayList ToolItems
		{
			get
			{
				if (mToolItems == null)
				{
					// The list is cached after the first load. If the DAO returns null, the field
					// stays null and the next read queries again.
					mToolItems = ToolItemDAO.FindByProfile(this);
				}
				return mToolItems;
			}
		}

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance never equals a Profile
            // with the same id.
            if (obj == null || this.GetType() != obj.GetType()) {
                return false;
            }

            return this.mProfileId == ((Profile) obj).mProfileId;
        }

        public override int GetHashCode()
        {
            return this.mProfileId.GetHashCode();
        }
    }
}
