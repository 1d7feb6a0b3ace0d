/*
 * Holds one application mode record: an integer id, a name, a filter name, an optional short
 * filter name and a generic flag. Identity depends on the id alone. The copy constructor and the
 * five-argument constructor both chain into the four-argument one, so most field assignment
 * happens in one place.
 */
using System;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AppModeTdc
	{
	
		private int mId;
		private string mName;
		private string mFilterName;
		private string mShortFilterName;
		private bool mIsGeneric;
	
		public AppModeTdc()
		{
		}
	
		/// <summary>
		/// Copies through the public properties, so a source with no short filter name hands over
		/// its FilterName as the short name rather than null; a null mode throws here.
		/// </summary>
		public AppModeTdc(AppModeTdc mode) : this(mode.Id, mode.Name, mode.FilterName, mode.ShortFilterName, mode.IsGeneric)
		{
		}
	
		public AppModeTdc(int id, string name, string filterName, bool isGeneric)
		{
			mId = id;
			mName = name;
			mFilterName = filterName;
			mIsGeneric = isGeneric;
		}
	
		public AppModeTdc(int id, string name, string filterName, string shortFilterName, bool isGeneric) : this(id, name, filterName, isGeneric)
		{
			mShortFilterName = shortFilterName;
		}
	
		public int Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}
	
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
	
		public string FilterName
		{
			get
			{
				return mFilterName;
			}
			set
			{
				mFilterName = value;
			}
		}

		public string ShortFilterName
		{
			get
			{
				// A null short name falls back to FilterName, e.g. filter "Chemical" with no short
				// name reads as "Chemical"; an empty string is returned as is, not replaced.
				if(mShortFilterName == null)
				{
					return FilterName;
				}
				else
				{
					return mShortFilterName;
				}
			}
			set
			{
				mShortFilterName = value;
			}
		}
	
		public bool IsGeneric
		{
			get
			{
				return mIsGeneric;
			}
			set
			{
				mIsGeneric = value;
			}
		}
	
		public override bool Equals(System.Object obj)
		{
			// Only ids are compared, so two modes with id 3 but different names are equal;
			// GetHashCode below hashes the same id, which keeps hashed collections consistent.
			return (obj != null) && (obj is AppModeTdc) && (this.mId == ((AppModeTdc) obj).Id);
		}
	
		public override int GetHashCode()
		{
			return this.mId.GetHashCode();
		}
	}
}
