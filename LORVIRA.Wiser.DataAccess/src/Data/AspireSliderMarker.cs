/*
 * Pairs a value on a slider with the substance name shown at that point; GetSliderData loads all
 * markers through AspireSliderMarkerDAO. Equality and hashing use only HtvValue, so two substances
 * at the same value count as one marker in a set or dictionary.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AspireSliderMarker
	{


		#region Static members

		public static List<AspireSliderMarker> GetSliderData()
		{
            return AspireSliderMarkerDAO.getAll();
		}

		#endregion

		#region Private members

		private double mHtvValue;
		private string mSubstanceName;

		#endregion

		#region Constructors

		public AspireSliderMarker()
		{
		}

		public AspireSliderMarker(double htvValue, string substanceName)
		{
			this.mHtvValue = htvValue;
			this.mSubstanceName = substanceName;
		}

		#endregion

		#region Public getter methods

		public double HtvValue
		{
			get { return mHtvValue; }
		}

		public string SubstanceName
		{
			get { return mSubstanceName; }
		}

		#endregion

		#region Overridden methods

		public override string ToString()
		{
            // Example: 2.5 and "Chlorine" give "2.5 - Chlorine"; the number is formatted with the
            // current culture.
            return this.mHtvValue + " - " + this.mSubstanceName;
		}

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is AspireSliderMarker)
			{
				result = ((AspireSliderMarker)obj).HtvValue == this.HtvValue;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.HtvValue.GetHashCode();
		}

		#endregion
	}
	
}
