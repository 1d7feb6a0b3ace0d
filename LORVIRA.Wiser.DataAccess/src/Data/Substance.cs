/*
 * Represents a substance as a Mixable and Mappable item, with its id, name, identifier and
 * category data. Most of this data is loaded from DAOs on first read and cached. The finders look
 * a substance up by id, or by id plus an identifier type and value, falling back to the id alone.
 * For biological substances, GetOverriddenDistance replaces normal protective distances with a
 * fixed radius and a label in the requested unit system. Equality and hashing use only SubstanceID
 * and require the exact same runtime type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.Util;
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.DAO.ERG;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Substance : Mixable, Mappable
	{
		/// <summary>
		/// BroadSubCat is compared against these values, and only Biological is tested in this
		/// class.
		/// </summary>
		public enum BroadSubCategory
		{
			Biological = 34,
			Chemical = 2,
			Radiological = 4
		}

		/// <summary>
		/// GetOverriddenDistance always stores the metric value as the radius. The imperial value
		/// only feeds the English label.
		/// </summary>
		private const double MetricBiologicalDistance = 92.0;
		private const double ImperialBiologicalDistance = 300.0;

		/// <summary>
		/// All substance ids of ASPIRE substances are greater than this value.
		///  All substance ids of non-ASPIRE substances are less than or equal to this value.
		/// </summary>
		private const int ASPIRE_SUBSTANCE_ID_START = 530;

		private int substanceID;
		private string name;
		private string casNumber;
		private string mIdentifier;
		private int mBroadSubCat;
		private string prefix;
		private bool showInResults;

		private List<SubstanceCategory> categoryList;
		private ElementCategory mProtDisElCat;

		private bool casLoaded = false; //so we don't hit webdata everytime this substance is rendered in a list


		private SubstanceIdType mIdentifierType = SubstanceIdType.name;
		/// <summary>
		/// A value of -1.0 means the data is not loaded yet. If the DAO itself returns -1.0, every
		/// read queries again.
		/// </summary>
		private double mHtvValue = -1.0;

		private List<ReactGroup> mReactGroup;
		/// <summary>
		/// A null value means the check has not run yet, so a false result is cached as well.
		/// </summary>
		private bool? mHasTiipadData;
		private bool? mHasDistanceData;

		/// <summary>
		/// The list holds boxed ints. Contains compares them by value, so HasSearchValue(5) finds
		/// an earlier AddSearchValue(5).
		/// </summary>
		private ArrayList searchValues = new ArrayList();

		public static Substance FindById(int substanceId)
		{
			return SubstanceDAO.FindByID(substanceId);
		}

		public static Substance Find(int substanceId, SubstanceIdType identifierType, string identifier)
		{
			//if there are multiple ids this will return one
			Substance substance = SubstanceDAO.Find(substanceId, identifierType, identifier);
			// A null result falls through to a plain id lookup, which can itself return null.
			if (substance != null)
			{
				return substance;
			}
			//didn't find it by id type and value, default again to find by substance id
			return SubstanceDAO.FindByID(substanceId);
		}

		[XmlIgnore]
		public static string MetricBiologicalDistanceString
		{
			get
			{
				// A new formatter is built on every read. The metric label passes a null locale,
				// while the imperial label uses Locale.US with feet.
				return new UnitFormatter(null).FormatDouble(MetricBiologicalDistance,
					new Unit((int)Unit.UnitType.Meter), null, null);
			}
		}

		[XmlIgnore]
		public static string ImperialBiologicalDistanceString
		{
			get
			{
				return new UnitFormatter(Locale.US).FormatDouble(ImperialBiologicalDistance,
					new Unit((int)Unit.UnitType.Feet), null, null);
			}
		}

		public Substance() { }

		public void AddSearchValue(int svID)
		{
			searchValues.Add(svID);
		}

		public bool HasSearchValue(int svID)
		{
			return searchValues.Contains(svID);
		}

		public int SubstanceID
		{
			get { return substanceID; }
			set { substanceID = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string CASNumber
		{
			get
			{
				if (!casLoaded)
				{
					// Ids up to and including 530 are looked up by id, and higher ids by name.
					// Assigning through the setter marks the value as loaded, so the lookup runs
					// once even when it returns null.
					CASNumber = substanceID <= ASPIRE_SUBSTANCE_ID_START
							? SubstanceDAO.GetCasNumberForId(substanceID)
							: SubstanceDAO.GetCasNumberForAspire(name);
				}
				return casNumber;
			}
			set
			{
				// A null value is stored as an empty string. Any assignment, including one from
				// outside, stops the lazy lookup from ever running.
				casNumber = value ?? string.Empty;
				casLoaded = true;
			}
		}

		public double HtvValue
		{
			get
			{
				if (mHtvValue == -1.0)
				{
					mHtvValue = AspireHtvDAO.FindBySubstanceId(SubstanceID);
				}
				return mHtvValue;
			}
		}

		public SubstanceIdType IdentifierType
		{
			get { return mIdentifierType; }
			set { mIdentifierType = value; }
		}

		public string Identifier
		{
			// With the default name type and no explicit identifier, Name is returned. For other
			// types, a null mIdentifier stays null.
			get { return (IdentifierType == SubstanceIdType.name && mIdentifier == null) ? Name : mIdentifier; }
			set { mIdentifier = value; }
		}

		public int BroadSubCat
		{
			get
			{
				// A value of 0 means not loaded, so a DAO result of 0 is looked up again on each
				// read. Setting a nonzero value skips the lookup.
				if (mBroadSubCat == 0)
				{
					mBroadSubCat = SubstanceDAO.lookupBroadSubCat(substanceID);
				}
				return mBroadSubCat;
			}
			set { mBroadSubCat = value; }
		}

		public string Prefix
		{
			get { return prefix; }
			set { prefix = value; }
		}

		public bool ShowInResults
		{
			get { return showInResults; }
			set { showInResults = value; }
		}

		private List<SubstanceCategory> CategoryList
		{
			get
			{
				if (categoryList == null)
				{
					categoryList = SubstanceCategoryDAO.RetrieveForSubstance(this);
				}
				return categoryList;
			}
			set { categoryList = value; }
		}

		public bool IsCategorizedAs(string categoryName)
		{
			bool ret = false;
			if (categoryName != null)
			{
				// Category names must match exactly, including case. A null name returns false
				// without loading the categories.
				foreach (SubstanceCategory cat in CategoryList)
				{
					if (cat.Name.Equals(categoryName))
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		[XmlIgnore]
		public List<SubstanceImage> ImageList
		{
			// This property is not cached, so each read queries SubstanceImageDAO again.
			get { return SubstanceImageDAO.FindSubstanceImages(this); }
		}

		[XmlIgnore]
		public ElementCategory ProtDistElCat
		{
			get
			{
				if (mProtDisElCat == null)
				{
					// The choice rests on the "Biological" category name, not on BroadSubCat. The
					// result is cached only when the lookup returns something other than null.
					mProtDisElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation(
							IsCategorizedAs("Biological") ? "PROTB" : "PROTD");
				}
				return mProtDisElCat;
			}
		}

		[XmlIgnore]
		public List<ReactGroup> ReactGroups
		{
			get
			{
				if (mReactGroup == null)
				{
					mReactGroup = ReactGroupDAO.FindGroups(this);
				}
				return mReactGroup;
			}
		}

		public bool HasTiipadData
		{
			get
			{
				if (!mHasTiipadData.HasValue)
				{
					mHasTiipadData = WiserTiipadDistanceDAO.TiipadDataExists(this);
				}
				return mHasTiipadData.Value;
			}
		}

		public bool HasDistanceData
		{
			get
			{
				if (!mHasDistanceData.HasValue)
				{
					var pages = WiserGuidePageDAO.FindBySubstance(this);
					// A null or empty page list counts as no distance data, and that answer is
					// cached too.
					mHasDistanceData = (pages != null && pages.Count > 0);

				}
				return mHasDistanceData.Value;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			return substanceID == ((Substance)obj).substanceID;
		}

		public override int GetHashCode()
		{
			return substanceID.GetHashCode();
		}

		public List<ErgMaterial> ErgMaterialList()
		{
			return WiserMaterialDAO.FindMaterialsBySubstance(this);
		}

		public ProtectiveDistance GetOverriddenDistance(UnitSystem unitSystem,
			Locale locale, TiipadOptions tiipadOptions, Table3Options t3Options)
		{
			ProtectiveDistance overriddenDistance = null;
			// Any other category returns null, leaving callers to use their normal distance data.
			if (BroadSubCat == (int)BroadSubCategory.Biological)
			{
				overriddenDistance = new ProtectiveDistance();

				overriddenDistance.IsolationZoneRadius = MetricBiologicalDistance;
				// Both distances get the metric number whatever unitSystem is given. Only the
				// labels switch units.
				overriddenDistance.ProtectiveActionDistance = overriddenDistance.IsolationZoneRadius;

				overriddenDistance.IsolationZoneRadiusLabel =
					unitSystem == UnitSystem.English ? ImperialBiologicalDistanceString : MetricBiologicalDistanceString;
				// The full label is BioProtDistance.DistanceLabelPrefix followed by the formatted
				// radius.
				overriddenDistance.Label = BioProtDistance.DistanceLabelPrefix + overriddenDistance.IsolationZoneRadiusLabel;

				overriddenDistance.IsWaterReactive = false;
				overriddenDistance.IsTable3DataAvailable = false;
			}
			return overriddenDistance;
		}

		public List<string> GetUnNumberList()
		{
			List<string> ret = new List<string>();
			foreach (ErgMaterial material in ErgMaterialList())
			{
				// There is one entry per ERG material, in DAO order, and duplicate UN numbers are
				// kept.
				ret.Add(material.UnNumber.ToString());
			}
			return ret;
		}

		public string GetMappableName()
		{
			return name;
		}

		public string GetCASNumber()
		{
			// This goes through the CASNumber property, so it can trigger the lazy lookup and
			// never returns null.
			return CASNumber;
		}
	}
}
