/*
 * A rule ties a set of answers to a syndrome id, seven integer scores (knockdown to convulsant)
 * and a SectorX value. The constructor derives two numbers once. Multiplier is the gap between the
 * highest score and the next lower distinct score. SectorXMultiplier comes from the first
 * ChemmistSectorXBreak interval whose High exceeds SectorX. All rules are loaded into a static
 * list when the type initializes, and each rule's answer set loads from ChemmistAnswerDAO on first
 * read.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ChemmistRule
	{

		#region Private members

		#region Static rule members

		/// <summary>
		/// Loaded once at type initialization and shared by every caller; AllRules always returns
		/// this same list.
		/// </summary>
		private static List<ChemmistRule> sAllRules = ChemmistRuleDAO.FindAll();

		public static List<ChemmistRule> AllRules
		{
			get { return ChemmistRule.sAllRules; }
		}

		#endregion

		#region Instance rule members

		private int mDbId;
		private string mDesc;
		private int mSyndromeId;
		private int mKnockdown;
		private int mPesticide;
		private int mSolvent;
		private int mIrritantGas;
		private int mOpioid;
		private int mAnticholinergic;
		private int mConvulsant;
		private int mSectorX;
		private double mMultiplier;
		private double mSectorXMultiplier;
		private System.Collections.Generic.HashSet<ChemmistAnswer> mAnswers;

		#endregion

		#endregion

		#region Constructors

		public ChemmistRule(int dbId, string desc, int syndromeId, int knockdown, int pesticide, int solvent, int irritantGas, int opioid, int anticholinergic, int convulsant, int sectorX)
		{
			this.mDbId = dbId;
			this.mDesc = desc;
			this.mSyndromeId = syndromeId;
			this.mKnockdown = knockdown;
			this.mPesticide = pesticide;
			this.mSolvent = solvent;
			this.mIrritantGas = irritantGas;
			this.mOpioid = opioid;
			this.mAnticholinergic = anticholinergic;
			this.mConvulsant = convulsant;
			this.mSectorX = sectorX;

			// Holds a sorted copy of the seven scores, largest first; the fields keep their
			// original order.
			int[] array = { knockdown, pesticide, solvent, irritantGas, opioid, anticholinergic, convulsant };
			Array.Sort(array, (val1, val2) => val2.CompareTo(val1));
			int max = array[0];
			// Starts equal to max, so when all seven scores are equal the gap comes out as 0.
			int secondMax = max;
			// Takes the first value strictly below max, skipping ties. Example: scores
			// 5,5,3,0,0,0,0 give max 5, secondMax 3 and Multiplier 2.
			foreach (int i in array)
			{
				if (i < max)
				{
					secondMax = i;
					break;
				}
			}
			this.mMultiplier = max - secondMax;

			double xMult = 0;
			// The first interval in list order whose High is above sectorX wins. Example: breaks
			// (10, 1.0) and (20, 1.5) with sectorX 15 give 1.5. A sectorX of 10 is not below 10,
			// so it also gets 1.5. A sectorX at or above every High leaves 0.
			foreach (ChemmistSectorXBreak interval in ChemmistSectorXBreak.AllIntervals)
			{
				if (sectorX < interval.High)
				{
					xMult = interval.Multiplier;
					break;
				}
			}
			this.mSectorXMultiplier = xMult;
		}

		#endregion

		#region Public get methods

		public int DbId
		{
			get { return mDbId; }
		}

		public string Desc
		{
			get { return mDesc; }
		}

		public int SyndromeId
		{
			get { return mSyndromeId; }
		}

		public int Knockdown
		{
			get { return mKnockdown; }
		}

		public int Pesticide
		{
			get { return mPesticide; }
		}

		public int Solvent
		{
			get { return mSolvent; }
		}

		public int IrritantGas
		{
			get { return mIrritantGas; }
		}

		public int Opioid
		{
			get { return mOpioid; }
		}

		public int Anticholinergic
		{
			get { return mAnticholinergic; }
		}

		public int Convulsant
		{
			get { return mConvulsant; }
		}

		public int SectorX
		{
			get { return mSectorX; }
		}

		public double Multiplier
		{
			get { return mMultiplier; }
		}

		public double SectorXMultiplier
		{
			get { return mSectorXMultiplier; }
		}

		public HashSet<ChemmistAnswer> AnswerSet
		{
			get
			{
				if (mAnswers == null)
				{
					// Keyed by this rule's DbId; loaded on first read and cached afterwards.
					mAnswers = ChemmistAnswerDAO.FindSet(DbId);
				}
				return mAnswers;
			}
		}

		#endregion

		#region Overridden methods

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is ChemmistRule)
			{
				result = ((ChemmistRule)obj).DbId == this.DbId;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.DbId.GetHashCode();
		}

		#endregion
	}
}
