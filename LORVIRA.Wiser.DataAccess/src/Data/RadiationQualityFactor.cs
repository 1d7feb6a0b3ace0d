namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Radiation quality factor; Convert multiplies by Value in the forward direction and divides
	/// by it in reverse.
	/// </summary>
	public class RadiationQualityFactor
	{
		private int radiationQualityFactorId;

		/// <summary>
		/// Gets or sets the radiation quality factor id.
		/// </summary>
		/// <value>The radiation quality factor id.</value>
		public int RadiationQualityFactorId
		{
			get { return radiationQualityFactorId; }
			set { radiationQualityFactorId = value; }
		}

		private string name;

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private int value;

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public int Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadiationQualityFactor"/> class.
		/// </summary>
		/// <param name="radiationQualityFactorId">The radiation quality factor id.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public RadiationQualityFactor(int radiationQualityFactorId, string name, int value)
		{
			this.radiationQualityFactorId = radiationQualityFactorId;
			this.name = name;
			this.value = value;
		}
	}
}
