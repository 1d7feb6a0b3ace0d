using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A viewed material. Only MaterialId and TypeId are serialized, and the rest is reloaded from
	/// the database on read.
	/// </summary>
	public class ErgMaterial: Mapable, IXmlSerializable, IComparable<ErgMaterial>
	{
		int displayID;
		string displayIdentifier;
		int materialId;
		string name = null;
		int unNumber;
		ErgGuidePage guidePage = null;
		bool mayPolymerize;
		bool hasGreenPage;
		int idTypeId;
		bool hasTable3Data;
		/// <summary>
		/// Null means not loaded yet, and Table3Data runs the query on first read.
		/// </summary>
		List<ErgTable3> mTable3data = null; //We no longer populate table3data for all materials at load, only each time material is changed.
		int numericSortOrder;
		int alphaSortOrder;
		string formula;
		bool isWaterReactive = false;
		bool isTih = false;
		bool isChemWeapon = false;
		List<ErgTiipadDistances> ergDistanceList;

		private string POLYMERIZE_STR = "P";

		public ErgMaterial()
		{
		}

		 /*************************** Xml Serialization *************************/
		//NOTE: should only store type and materialID

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteAttributeString("MaterialId", this.MaterialId.ToString());
			writer.WriteAttributeString("TypeId", this.TypeId.ToString());
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			// Only an ErgMaterial element is consumed. Otherwise the reader is left where it was
			// and the object stays empty.
			if (reader.MoveToContent() == XmlNodeType.Element &&
				reader.LocalName == "ErgMaterial")
			{
				string materialId = reader["MaterialId"]; 
				string idTypeId = reader["TypeId"];

				// Every field is copied from a fresh database row, so the material must still
				// exist there.
				ErgMaterial material = ErgMaterialDAO.FindMaterialByMatAndTypeID(materialId, idTypeId);

				//i know we should only have 2 properties here, but this will be more versatile
				this.CopyFields(material);

				// Moves past the element so the history reader's loop moves on to the next
				// sibling.
				reader.Read();
			}
		}

		public XmlSchema GetSchema()
		{
			return null;
		}
		/*************************** Xml Serialization *************************/

//**********************COPY HELPER METHOD********************
		/**
		 * copy all the fields of other to this material
		 */
		public void CopyFields(ErgMaterial other)
		{
			// Lists are shared by reference, not copied, so both objects see any later change to
			// them.
			this.alphaSortOrder = other.alphaSortOrder;
			this.displayID = other.displayID;
			this.displayIdentifier = other.displayIdentifier;
			this.ergDistanceList = other.ergDistanceList;
			this.formula = other.formula;
			this.guidePage = other.guidePage;
			this.hasGreenPage = other.hasGreenPage;
			this.idTypeId = other.idTypeId;
			this.isChemWeapon = other.isChemWeapon;
			this.isTih = other.isTih;
			this.isWaterReactive = other.isWaterReactive;
			this.materialId = other.materialId;
			this.mayPolymerize = other.mayPolymerize;
			this.mTable3data = other.mTable3data;
			this.name = other.name;
			this.numericSortOrder = other.numericSortOrder;
			this.unNumber = other.unNumber;
		}
//**********************END COPY HELPER METHOD************************
		public bool HasTable3Data
		{
			get 
			{
				// Reading this property may run the Table 3 query.
				return ((Table3Data != null) && (Table3Data.Count > 0));
			}
		}

		public List<ErgTable3> Table3Data
		{
			get 
			{
				if (mTable3data == null)
				{
					mTable3data = ErgTable3DAO.FindByID(this.materialId);
				}
				return mTable3data;
			}
			set { this.mTable3data = value; }
		}

		public bool HasGreenPage
		{
			get { return hasGreenPage; }
			set { hasGreenPage = value; }
		}

		public int TypeId
		{
			get { return idTypeId; }
			set { idTypeId = value; }
		}

		public int DisplayID
		{
			get { return this.displayID; }
			set { this.displayID = value; }
		}

		/// <remarks>
		///This should never be included in the serialized data, as it can easily be recreated with some fields already persisted.
		///
		///Example: 
		///Material0297 - id=297
		///Material2240P - id=2240, polymerize = true		
		/// </remarks>
		public string DisplayIdentifier
		{
			get { return displayIdentifier; }
			set { displayIdentifier = value; }
		}

		/// <summary>
		/// The list row: display identifier and name, as the known-substance search shows a material;
		/// just the name when the identifier is the name.
		/// </summary>
		public override string ToString()
		{
			return DisplayIdentifier == null || DisplayIdentifier == Name ? Name : DisplayIdentifier + "  " + Name;
		}

		public int MaterialId
		{
			get { return this.materialId; }
			set { this.materialId = value; }
		}

		public void SetAdditionalFields()
		{
			// Only the three hazard flags are taken from the looked-up row, and the other fields
			// stay as they are.
			ErgMaterial other = ErgMaterialDAO.FindAdditionalMaterialFields(this);
			IsWaterReactive = other.IsWaterReactive;
			IsTih = other.IsTih;
			IsChemWeapon = other.IsChemWeapon;
		}


		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Formula
		/// </summary>
		public string Formula
		{
			get { return this.formula; }
			set { this.formula = value; }
		}

		/// <summary>
		/// Unnumber
		/// </summary>
		public int UnNumber
		{
			get { return unNumber; }
			set { unNumber = value; }
		}

		/// <summary>
		/// True for a four-digit UN/NA number; 0 stands for a material without one.
		/// </summary>
		public static bool IsValidUn(int un)
		{
			return un > 0 && un <= 9999;
		}

		/// <summary>
		/// NumericSortOrder
		/// </summary>
		public int NumericSortOrder
		{
			get { return numericSortOrder; }
			set
			{
				numericSortOrder = value;
			}
		}

		/// <summary>
		/// AlphaSortOrder
		/// </summary>
		public int AlphaSortOrder
		{
			get { return alphaSortOrder; }
			set { alphaSortOrder = value; }
		}

		/// <summary>
		/// Guide Page
		/// </summary>
		public ErgGuidePage GuidePage
		{
			// Never returns null. A missing page is replaced by a blank ErgGuidePage and cached.
			get
			{
				if (guidePage == null)
				{
					guidePage = new ErgGuidePage();
				}
				return guidePage;
			}
			set { guidePage = value; }
		}

		/// <summary>
		/// "MayPoly" The material might be polyermized.
		/// </summary>
		public bool MayPolymerize
		{
			get { return mayPolymerize; }
			set { mayPolymerize = value; }
		}

		/// <summary>
		/// Is water reactive
		/// </summary>
		public bool IsWaterReactive
		{
			get { return isWaterReactive; }
			set { isWaterReactive = value; }
		}

		/// <summary>
		/// Is Toxic by Inhalation
		/// </summary>
		public bool IsTih
		{
			get { return isTih; }
			set { isTih = value; }
		}

		/// <summary>
		/// Is Chemical Weapon
		/// </summary>
		public bool IsChemWeapon
		{
			get { return isChemWeapon; }
			set { isChemWeapon = value; }
		}

		/**
		 * If TIIPAD data is needed more than once, this method handles all queries and caching.
		 * 
		 * @return List of ErgTiipadDistances
		 */
		public List<ErgTiipadDistances> Distances
		{
			get
			{
				if (this.ergDistanceList == null)
				{
					ergDistanceList = ErgMaterialDAO.FindDistances(this.materialId);
				}
				return this.ergDistanceList;
			}
		}

		public bool HasTiipadData
		{
			// True if any one of the four flags is set.
			get { return this.IsWaterReactive || this.IsTih || this.IsChemWeapon || this.HasGreenPage; }
		}

		/**
		 * @return guidePageNumber and possibly an exponential P as a string.
		 **/
		public string FormattedGuidePage
		{
			get
			{
				// For example, page 128 with MayPolymerize set gives "128P".
				string page = this.GuidePage.GuidePageNumber.ToString();
				if (MayPolymerize)
				{
					page += POLYMERIZE_STR;
				}
				return page;
			}
		}

		/**
		* Simply compares the IDs of both objects.
		* 
		* @return True if both IDs are equal, false otherwise.
		**/
		public override bool Equals(object obj)
		{
			// Equality uses MaterialId only, which lets the history find and remove earlier
			// entries of the same material.
			bool isEqual = false;
			if ((obj != null)
				&& (obj is ErgMaterial))
			{
				isEqual = this.MaterialId == ((ErgMaterial)obj).MaterialId;
			}

			return isEqual;
		}

		public override int GetHashCode()
		{
			return this.MaterialId;
		}

		/// <summary>
		/// Orders materials by UN number, as the Table 3 grouping sorts them.
		/// </summary>
		public int CompareTo(ErgMaterial other)
		{
			return UnNumber.CompareTo(other.UnNumber);
		}

		/// <summary>
		/// Wraps this material as a one-item list, so GetUNIDList always returns a single UN
		/// number.
		/// </summary>
		public List<ErgMaterial> ergMaterialList() {
		
			List<ErgMaterial> ergMatList = new List<ErgMaterial>();
			ergMatList.Add(this);
			return ergMatList;
		}

		public string GetCASNumber()
		{
			return "";
		}
		public string GetUniqueName()
		{
			return name;
		}

		public List<string> GetUNIDList()
		{
			List<string> unIdList = new List<string>();
			foreach (ErgMaterial ergMat in ergMaterialList())
			{
				unIdList.Add(Convert.ToString(ergMat.UnNumber));
			}
			return unIdList;
		}
	}
}
