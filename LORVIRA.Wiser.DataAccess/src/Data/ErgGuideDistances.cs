/*
 * Holds the distance set of one ERG guide. Isolation is always present; isolation for solids,
 * evacuation and fire are optional, and a downwind evacuation flag goes with them. Each distance
 * is a nested GuideDistance with a value, metric and standard labels and a sentence id. The two
 * match methods compare sets by numeric value only. An optional distance present on one side and
 * absent on the other counts as a mismatch, and labels, sentence ids and the downwind flag are
 * ignored.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ErgGuideDistances
	{
		private int ergGuideDistancesId;
		private int guideNumber;
		private GuideDistance isolation;
		private GuideDistance isolationSolid;
		private GuideDistance evacuation;
		private bool isDownwindEvacutation;
		private GuideDistance fire;

		public ErgGuideDistances()
		{
		}

		public int ErgGuideDistancesId
		{
			get { return this.ergGuideDistancesId; }
			set { this.ergGuideDistancesId = value; }
		}

		public int GuideNumber
		{
			get { return this.guideNumber; }
			set { this.guideNumber = value; }
		}

		public GuideDistance Isolation
		{
			get { return this.isolation; }
			set { this.isolation = value; }
		}

		public GuideDistance IsolationSolid
		{
			get { return this.isolationSolid; }
			set { this.isolationSolid = value; }
		}

		public GuideDistance Evacuation
		{
			get { return this.evacuation; }
			set { this.evacuation = value; }
		}

		public bool IsDownwindEvacutation
		{
			get 
			{ 
				return this.isDownwindEvacutation; 
			}
			set { this.isDownwindEvacutation = value; }
		}

		public GuideDistance Fire
		{
			get { return this.fire; }
			set { this.fire = value; }
		}

		/*
		 * Meter doesn't match if it's used when Not Used in the other, or visa-versa 
		 */
		public bool DistancesMatch(ErgGuideDistances other)
		{
			// check isolation
			if (!this.isolation.DistanceValuesMatch(other.Isolation)) 
			{
				// Isolation is checked first without a null check on this side, so this.isolation
				// must be set; a null other.Isolation counts as a mismatch.
				return false;
			}

			// check isolationsolid
			if (this.isolationSolid == null && other.IsolationSolid == null)
			{
				// do nothing
			}
			else if (this.isolationSolid != null && other.IsolationSolid != null)
			{
				if (!this.isolationSolid.DistanceValuesMatch(other.IsolationSolid))
				{
					return false;
				}
			}
			else
			{
				// One side has isolation-solid and the other does not, so the sets differ even if
				// every other distance agrees.
				return false;
			}

			// check evacuation
			if (this.evacuation == null && other.Evacuation == null)
			{
				// do nothing
			}
			else if (this.evacuation != null && other.Evacuation != null)
			{
				if (!this.evacuation.DistanceValuesMatch(other.Evacuation))
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// check fire
			if (this.fire == null && other.Fire == null)
			{
				// do nothing
			}
			else if (this.fire != null && other.Fire != null)
			{
				if (!this.fire.DistanceValuesMatch(other.Fire))
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// default
			return true;
		}

		/*
		 * Meter doesn't match if it's used when Not Used in the other, or visa-versa 
		 */
		public bool DistancesMatchIsoEvac(ErgGuideDistances other)
		{
			// check isolation
			if (!this.isolation.DistanceValuesMatch(other.Isolation)) 
			{
				// This variant compares only isolation and evacuation, so sets that differ only in
				// isolation-solid or fire still match.
				return false;
			}

			// check evacuation
			if (this.evacuation == null && other.Evacuation == null)
			{
				// do nothing
			}
			else if (this.evacuation != null && other.Evacuation != null)
			{
				if (!this.evacuation.DistanceValuesMatch(other.Evacuation))
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// default
			return true;
		}

		/// <summary>
		/// One distance: its numeric value, the metric and standard display labels, and the
		/// sentence it belongs to.
		/// </summary>
		public class GuideDistance
		{
			private int distanceValue;
			private string metricLabel;
			private string stdLabel;
			private int sentenceId;

			public int DistanceValue
			{
				get { return this.distanceValue; }
				set { this.distanceValue = value; }
			}

			public string MetricLabel
			{
				get { return this.metricLabel; }
				set { this.metricLabel = value; }
			}
			
			public string StandardLabel
			{
				get { return this.stdLabel; }
				set { this.stdLabel = value; }
			}

			public int SentenceId
			{
				get { return this.sentenceId; }
				set { this.sentenceId = value; }
			}

			/// <summary>
			/// True only when other is non-null and the numeric values are equal. 100 against 100
			/// matches even when the labels differ, and a null other never matches.
			/// </summary>
			public bool DistanceValuesMatch(GuideDistance other)
			{
				if (other != null)
				{
					if (this.distanceValue != other.DistanceValue)
					{
						return false;
					}
				}
				else
				{
					return false;
				}

				// success
				return true;
			}

			/// <summary>
			/// Copies all four fields from source through the properties; source must not be null.
			/// </summary>
			public void Copy(GuideDistance source)
			{
				this.DistanceValue = source.DistanceValue;
				this.MetricLabel = source.MetricLabel;
				this.StandardLabel = source.StandardLabel;
				this.SentenceId = source.SentenceId;
			}
		}
	}
}
