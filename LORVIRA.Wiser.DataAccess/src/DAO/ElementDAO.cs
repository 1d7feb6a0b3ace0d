using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Common.Util;
using System.Collections.Generic;
using System.Linq;

namespace LORVIRA.Wiser.DataAccess.DAO {
	/// <summary>
	/// Reads element rows for substances. Each element's text is stored compressed and decompressed
	/// on read.
	/// </summary>
	public class ElementDAO {

		private const int NO_ID = -1;
		private static string ELEMENT_CATEGORY_ID = "element_category_id";

		/// <summary>
		/// Returns each element category that appears for any of the given substances. The query's
		/// DISTINCT means each category id is inserted into the tree once.
		/// </summary>
		public static IntBinaryTree FindBySubstance (List<Substance> substanceList)
		{
			IDataReader dataRdr = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection ();
			try {
				using (IDbCommand selElementBySubstance = conn.CreateCommand ()) {
					// The substance ids are joined into a comma-separated list, so for ids 3, 7
					// and 9 the clause reads "in (3,7,9)".
					selElementBySubstance.CommandText = "select distinct element_category_id from element where substance_id in (@substanceSet)".Replace (
						"@substanceSet", string.Join (",", substanceList.Select (s => s.SubstanceID))
					);
					selElementBySubstance.CommandType = CommandType.Text;
					DbConnectionFactory.Open (conn);
					dataRdr = selElementBySubstance.ExecuteReader ();

					IntBinaryTree catIdTree = new IntBinaryTree ();
					while (dataRdr.Read ()) {
						catIdTree.Insert ((int)dataRdr[ELEMENT_CATEGORY_ID]);
					}
					return catIdTree;
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving elements for substances", e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
		}

		/// <summary>
		/// Builds one Element per element_id. The left join gives one row per reference, and the
		/// ORDER BY keeps all rows for the same element next to each other, so a change of id marks
		/// the start of a new element.
		/// </summary>
		public static System.Collections.Generic.List<Element> FindElementData (Substance substance, int elementCatId)
		{
			IDbConnection conn = null;
			IDataReader er = null;
			List<Element> elementList = new List<Element> ();
			try {
				conn = DbConnectionFactory.Instance.GetConnection ();
				using (IDbCommand command = conn.CreateCommand ()) {
					command.CommandText = "select e.element_id, e.wiser_data, eb.biblio_id from element e left outer join element_biblio eb ON e.element_id = eb.element_id where e.substance_id = @subId and e.element_category_id = @elCatId order by e.position ASC, e.element_id ASC, eb.biblio_id ASC";
					command.CommandType = CommandType.Text;
					//Create a parameter for SubstanceID
					IDbDataParameter pId = command.CreateParameter ();
					pId.ParameterName = "@subId";
					pId.DbType = DbType.Int32;
					pId.Direction = ParameterDirection.Input;
					pId.Value = substance.SubstanceID;
					command.Parameters.Add (pId);
					//Create a parameter for ElementCategoryID
					IDbDataParameter pElId = command.CreateParameter ();
					pElId.ParameterName = "@elCatId";
					pElId.DbType = DbType.Int32;
					pElId.Direction = ParameterDirection.Input;
					pElId.Value = elementCatId;
					command.Parameters.Add (pElId);

					//Now that all the Parameters are ready, we can setup the database connection.
					DbConnectionFactory.Open (conn);
					er = command.ExecuteReader ();
				}

				byte[] bytes = null;
				// NO_ID means that no row has been read yet.
				int prevElementId = NO_ID;
				int elementId = NO_ID;
				string narrText = null;
				List<Biblio> biblioList = new List<Biblio>();

				while (er.Read ()) {
					// The previous row's id is saved before elementId is overwritten, because the
					// finished group is added under that previous id.
					prevElementId = elementId;
					elementId = er.GetInt32 (0);
					//If the id doesn't match the column values don't match and something should be added.							
					if (elementId != prevElementId) {
						//Create a new Element for the previously read data and add it to our list
						if (narrText != null) {
							// narrText is null only before the first group, so the first row of
							// the first element adds nothing here.
							elementList.Add (new Element (prevElementId, narrText, biblioList));
						}

						/*
						 *If we read in one of the data and it is a biblioId,
						 * then there will be multiple rows with that same number.
						 * Therefore we don't want to overwrite our existingValues
						 * So we collapse it below
						 */

						biblioList = new List<Biblio> ();
						//Beginning of a new group.
						bytes = new byte[er.GetBytes (1, 0, null, 0, 0)];
						// The first GetBytes call passes a null buffer to get the length. This
						// call copies the bytes.
						er.GetBytes (1, 0, bytes, 0, bytes.Length);
						narrText = ZipUtility.DecompressString (bytes);
					}

					//If there is a biblio_id - insert it
					if (!er.IsDBNull (2)) {
						// An element with no references gets one row with a null biblio_id and
						// ends up with an empty list.
						biblioList.Add (BiblioDAO.FindBiblio (er.GetInt32 (2)));
					}
				} //end of while.read()
				// The last group is never followed by a change of id, so it is added here. If no
				// rows were read, the list stays empty.
				if (elementId != NO_ID) {
					elementList.Add (new Element (elementId, narrText, biblioList));
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving data for element data", e);
			} finally {
				if (er != null) {
					er.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
			return elementList;
		}
	}
}
