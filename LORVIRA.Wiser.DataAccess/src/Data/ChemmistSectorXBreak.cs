/*
 * One break in a lookup table: an upper bound High and the multiplier for values below it. All
 * breaks load once into a static list when the type initializes. ChemmistRule walks that list in
 * order to pick its SectorXMultiplier, so list order matters.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ChemmistSectorXBreak
	{

		#region Private members

		#region Static members

		private static List<ChemmistSectorXBreak> sAllIntervals = ChemmistSectorXBreakDAO.FindAll();

		public static List<ChemmistSectorXBreak> AllIntervals
		{
			get { return ChemmistSectorXBreak.sAllIntervals; }
		}

		#endregion

		#region Instance members

		private int mHigh;
		private double mMultiplier;

		#endregion

		#endregion

		#region Constructors

		public ChemmistSectorXBreak(int high, double multiplier)
		{
			this.mHigh = high;
			this.mMultiplier = multiplier;
		}

		#endregion

		#region Public get methods

		public int High
		{
			get { return mHigh; }
		}

		public double Multiplier
		{
			get { return mMultiplier; }
		}

		#endregion
	}
}
