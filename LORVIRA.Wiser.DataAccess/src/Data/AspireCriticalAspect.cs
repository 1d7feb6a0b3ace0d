/*
 * Holds a read-only title and icon resource name for one critical aspect. The static lookup hands
 * the query to AspireCriticalAspectDAO, which loads every aspect linked to a primary action.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AspireCriticalAspect
	{


		#region Static members

		/// <summary>
		/// The argument is a primary action id, and the result is a list of aspects;
		/// AspirePrimaryAction.CriticalAspects calls this lazily.
		/// </summary>
		public static List<AspireCriticalAspect> FindById(int primaryActionId)
		{
			return AspireCriticalAspectDAO.FindByPrimaryActionId(primaryActionId);
		}

		#endregion

		#region Private members

		private string mTitle;
		private string mIconResourceName;

		#endregion

		#region Constructors

		public AspireCriticalAspect()
		{
		}

		public AspireCriticalAspect(string title, string iconResourceName)
		{
			this.mTitle = title;
			this.mIconResourceName = iconResourceName;
		}

		#endregion

		#region Public getter methods

		public string Title
		{
			get { return mTitle; }
		}

		public string IconResourceName
		{
			get { return mIconResourceName; }
		}

		#endregion
	}
}
