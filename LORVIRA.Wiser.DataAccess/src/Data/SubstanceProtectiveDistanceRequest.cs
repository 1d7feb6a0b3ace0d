/*
 * Carries every input of one protective distance request as settable properties: the substance and
 * selected material, spill size and location, time of day, unit system, wind direction, Table 3
 * options, fire distance display choice and locale. The full constructor assigns each property
 * once. The parameterless one leaves them at their defaults so the object can be filled property
 * by property.
 */
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class SubstanceProtectiveDistanceRequest
    {
		public SubstanceProtectiveDistanceRequest(Substance substance, ProtectiveDistanceMaterial selectedMaterial,
        	SpillSize spillSize, WhereSpilled whereSpilled, TimeOfDay timeOfDay,
        	UnitSystem unitSystem, double windDirection, Table3Options t3Options,
        	FireDistanceDisplayOptions fireDistanceDisplayOption, Locale locale)
        {
        	this.Substance = substance;
        	SelectedMaterial = selectedMaterial;
        	SpillSize = spillSize;
        	WhereSpilled = whereSpilled;
        	TimeOfDay = timeOfDay;
        	UnitSystem = unitSystem;
        	WindDirection = windDirection;
        	T3Options = t3Options;
        	FireDistanceDisplayOption = fireDistanceDisplayOption;
        	Locale = locale;
        }

        public SubstanceProtectiveDistanceRequest()
        {
        }


    	public Substance Substance { get; set; }
    	public ProtectiveDistanceMaterial SelectedMaterial { get; set; }
    	public SpillSize SpillSize { get; set; }
    	public WhereSpilled WhereSpilled { get; set; }
    	public TimeOfDay TimeOfDay { get; set; }
    	public UnitSystem UnitSystem { get; set; }
    	/// <summary>
    	/// Wind direction is stored as given, with no range check.
    	/// </summary>
    	public double WindDirection { get; set; }
    	public Table3Options T3Options { get; set; }
    	public FireDistanceDisplayOptions FireDistanceDisplayOption { get; set; }
    	public Locale Locale { get; set; }
    }
}
