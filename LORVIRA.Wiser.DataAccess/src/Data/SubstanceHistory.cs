using System.Collections.Generic;
namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	///  The SubstanceHistory class holds the most recently viewed substances.
	/// </summary>
public class SubstanceHistory:System.Xml.Serialization.IXmlSerializable
	{
		/// <summary>
		/// Keeps at most MAX_SIZE substances, most recent first, and is saved as XML through
		/// IXmlSerializable.
		/// </summary>
		public SubstanceHistory():base()
		{
			this.mHistory = new List<Substance>();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			if (this.mHistory == null)
			{
				this.mHistory = new List<Substance>();
			}

			// Expects a SubstanceHistory element holding Substance elements whose data is stored
			// only in attributes. A missing or non-numeric SubstanceId, IdentifierType or
			// BroadSubCategory attribute makes int.Parse throw.
			if (reader.MoveToContent() == System.Xml.XmlNodeType.Element && reader.LocalName == SUBSTANCE_HISTORY_LOCALNAME)
			{
				// Entries are appended after any history already held, and ReadXml does not
				// enforce MAX_SIZE.
				if (reader.ReadToDescendant(SUBSTANCE_LOCALNAME))
				{
					while (reader.MoveToContent() == System.Xml.XmlNodeType.Element && reader.LocalName == SUBSTANCE_LOCALNAME)
					{
						Substance subst = new Substance();
						
						string id = reader[SUBSTANCE_ID_LOCALNAME];
						subst.SubstanceID = int.Parse(id);
						
						string name = reader[SUBSTANCE_NAME_LOCALNAME];
						subst.Name = name;
						
						string identifier = reader[IDENTIFIER_LOCALNAME];
						subst.Identifier = identifier;
						
						string idType = reader[IDENTIFIER_TYPE_LOCALNAME];
						subst.IdentifierType = (SubstanceIdType) int.Parse(idType);
						
						string broadCat = reader[BROAD_CAT_LOCALNAME];
						subst.BroadSubCat = int.Parse(broadCat);
						
						this.mHistory.Add(subst);
						// Steps past the current Substance element so the loop can test the next
						// sibling. Entries are read as attributes only, so child content is not
						// expected.
						reader.Read();
					}
				}
				// Consumes the end tag of SubstanceHistory, or the next node when there were no
				// entries, so the outer serializer continues after this element.
				reader.Read();
			}
		}
		
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			foreach (Substance sub in this.mHistory)
			{
				writer.WriteStartElement(SUBSTANCE_LOCALNAME);
				writer.WriteAttributeString(SUBSTANCE_ID_LOCALNAME, sub.SubstanceID.ToString());
				string name = sub.Name;
				writer.WriteAttributeString(SUBSTANCE_NAME_LOCALNAME, name);
				string identifier = sub.Identifier;
				writer.WriteAttributeString(IDENTIFIER_LOCALNAME, identifier);
				// For an enum, GetHashCode returns its underlying integer value, which ReadXml
				// casts back to SubstanceIdType.
				int idtype = sub.IdentifierType.GetHashCode();
				writer.WriteAttributeString(IDENTIFIER_TYPE_LOCALNAME, idtype.ToString());
				writer.WriteAttributeString(BROAD_CAT_LOCALNAME, sub.BroadSubCat.ToString());

				writer.WriteEndElement();
			}
		}
		
		/// <summary> Returns the search history
		/// 
		/// </summary>
		/// <returns> List filled with the substances, most recent first
		/// 
		/// </returns>
		public List<Substance> getHistory()
		{
			return this.mHistory;
		}
		
		/// <summary> Add a substance to the search history
		/// 
		/// </summary>
		/// <param name="substance">The substance to add to the search history
		/// 
		/// returns true if New Item
		/// returns false if Item already exists (may have been moved to top)
		/// </param>
		public bool  addSubstance(Substance substance)
		{
			bool newItem = true;
			
			// IndexOf relies on Substance.Equals to detect a substance that is already in the
			// history.
			if (this.mHistory.IndexOf(substance) > - 1)
			{
				newItem = false;
				
				this.mHistory.Remove(substance);
			}
			
			// Add the search term to the history at the top of the list
			this.mHistory.Insert(0, substance);
			
			// if the array has grown too big, clean it up by removing the end
			if (this.mHistory.Count > SubstanceHistory.MAX_SIZE)
				this.mHistory.RemoveAt(this.mHistory.Count - 1);
			
			return newItem;
		}
		
		/// <summary> Resets the Search History
		/// 
		/// </summary>
		public void  resetHistory()
		{
			this.mHistory = new List<Substance>();
		}

		private const System.String SUBSTANCE_HISTORY_LOCALNAME = "SubstanceHistory";
		private const System.String SUBSTANCE_LOCALNAME = "Substance";
		private const System.String SUBSTANCE_ID_LOCALNAME = "SubstanceId";
		private const System.String SUBSTANCE_NAME_LOCALNAME = "SubstanceName";
		private const System.String IDENTIFIER_LOCALNAME = "Identifier";
		private const System.String IDENTIFIER_TYPE_LOCALNAME = "IdentifierType"; 
		private const System.String BROAD_CAT_LOCALNAME = "BroadSubCategory";
		
		/// <summary> 
		/// Max size of the array of search terms
		/// </summary>
		private const int MAX_SIZE = 25;
		
		/// <summary> List of substances (most recent first)
		/// </summary>
		private List<Substance> mHistory;

	}
}
