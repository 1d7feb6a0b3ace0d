/*
 * One primary action, with an id, a title and a key message; the enum names the ids 0 to 8. Line
 * items and critical aspects are not loaded with the action. Their getters fetch them by Id on
 * first read and cache the list, so Id must be set correctly before either is read. Equality and
 * hashing rest on Id alone.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AspirePrimaryAction
	{
		/// <summary>
		/// These values match Id. NONE is 0, the default int that the parameterless constructor
		/// leaves in Id.
		/// </summary>
		public enum PrimaryActionIDs
		{
			NONE = 0,
			EVACUATION = 1,
			DISROBE = 2,
			IMPROVISED_DECONTAMINATION = 3,
			GROSS_DECONTAMINATION = 4,
			ACTIVE_DRYING = 5,
			TECHNICAL_DECONTAMINATION = 6,
			COMMUNICATION_AND_CASUALTY_MANAGEMENT = 7,
			SPECIAL_REQUIREMENTS = 8
		}

		#region Static members

		public static List<AspirePrimaryAction> GetAllPrimaryActions()
		{
			return AspirePrimaryActionDAO.FindAll();
		}

		public static AspirePrimaryAction FindById(int primaryActionId)
		{
			return AspirePrimaryActionDAO.FindById(primaryActionId);
		}

		#endregion

		#region Private members

		private int mId;
		private string mTitle;
		private string mKeyMessage;
		private List<AspireLineItem> mLineItems;
		private List<AspireCriticalAspect> mCriticalAspects;

		#endregion

		#region Constructors

		public AspirePrimaryAction()
		{
		}

		public AspirePrimaryAction(int id, string title, string keyMessage)
		{
			this.mId = id;
			this.mTitle = title;
			this.mKeyMessage = keyMessage;
		}

		#endregion

		#region Public getter methods

		public int Id
		{
			get { return mId; }
		}

		public string Title
		{
			get { return mTitle; }
		}

		public string KeyMessage
		{
			get { return mKeyMessage; }
		}

		public List<AspireLineItem> LineItems
		{
			get
			{
				// Queries only while the field is null; once a list is stored, later reads return
				// that same instance, even if the underlying data has changed.
				if (mLineItems == null)
				{
					mLineItems = AspireLineItem.FindById(this.Id);
				}
				return mLineItems;
			}
		}

		public List<AspireCriticalAspect> CriticalAspects
		{
			get
			{
				if (mCriticalAspects == null)
				{
					mCriticalAspects = AspireCriticalAspect.FindById(this.Id);
				}
				return mCriticalAspects;
			}
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Example: id 3 with the title "Gross" gives "3 - Gross".
		/// </summary>
		public override string ToString()
		{
			return this.Id + " - " + this.Title;
		}

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is AspirePrimaryAction)
			{
				result = ((AspirePrimaryAction)obj).Id == this.Id;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}

		#endregion
	}
}
