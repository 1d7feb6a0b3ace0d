namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Onset time and vomiting percentage for a dose estimate; immutable after construction.
	/// </summary>
	public class DoseEstimation
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DoseEstimation"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="onsetTime">The onset time.</param>
        /// <param name="percentVomiting">The percent vomiting.</param>
		public DoseEstimation(int id, int onsetTime, double percentVomiting)
		{
			mId = id;
			mOnsetTime = onsetTime;
			mPercentVomiting = percentVomiting;
		}
	
		private int mId;
		/// <summary>
        /// Gets the unique Id of the DoseEstimation.
		/// </summary>
		/// <value>The id.</value>
		public int Id
		{
			get {return mId;}
		}
	
		private int mOnsetTime;
	    
        /// <summary>
        /// Gets the onset time.
        /// </summary>
        /// <value>The onset time.</value>
        public int OnsetTime
		{
			get {return mOnsetTime;}
		}
	
		private double mPercentVomiting;
		/// <summary>
        /// Gets the percent vomiting.
		/// </summary>
		/// <value>The percent vomiting.</value>
		public double PercentVomiting
		{
			get {return mPercentVomiting;}
		}
	}
}
