namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Prefix multiple of a radiation unit. Value scales an amount to the base unit, and Prefix and
	/// Abbreviation are prepended to the unit's name.
	/// </summary>
	public class RadiationUnitMultiple
	{
		private int multipleId;
		/// <summary>
		/// Gets or sets the multiple id.
		/// </summary>
		/// <value>The multiple id.</value>
		public int MultipleId
		{
			get { return multipleId; }
			set { multipleId = value; }
		}

		private string prefix;
		/// <summary>
		/// Gets or sets the prefix.
		/// </summary>
		/// <value>The prefix.</value>
		public string Prefix
		{
			get { return prefix; }
			set { prefix = value; }
		}

		private string abbreviation;
		/// <summary>
		/// Gets or sets the abbreviation.
		/// </summary>
		/// <value>The abbreviation.</value>
		public string Abbreviation
		{
			get { return abbreviation; }
			set { abbreviation = value; }
		}

		private double value;
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public double Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadiationUnitMultiple"/> class.
		/// </summary>
		public RadiationUnitMultiple()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadiationUnitMultiple"/> class.
		/// </summary>
		/// <param name="multipleId">The multiple id.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="abbreviation">The abbreviation.</param>
		/// <param name="value">The value.</param>
		public RadiationUnitMultiple(int multipleId, string prefix, string abbreviation, double value)
		{
			MultipleId = multipleId;
			Prefix = prefix;
			Abbreviation = abbreviation;
			Value = value;
		}
	}
}
