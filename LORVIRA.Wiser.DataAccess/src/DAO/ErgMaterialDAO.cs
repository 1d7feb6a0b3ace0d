/*
 * Reads ERG material records and their distance rows from a SQL database and maps them onto
 * ErgMaterial, ErgTiipadDistances and Tiipad objects. Each query method gets a connection from
 * DbConnectionFactory, builds the SQL text, opens the connection just before executing, reads the
 * rows, and closes the reader and the connection in finally. Failures inside the try are wrapped
 * in DataAccessException. ReadMaterial maps full erg_material rows for several finders, while the
 * distance readers depend on fixed column positions in the query constants. Distance lookups then
 * attach the materials listed in erg_toxic_gases_key through FindMaterialByID, and
 * CombineLikeTiipadRows merges neighbouring rows that share a UN number and every distance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO {
    /// <summary>
    /// Provides access to the ERG material data store
    /// </summary>
    public class ErgMaterialDAO {
        /// <summary>
        /// Distance columns in a fixed order with no WHERE clause: the meter columns (positions
        /// 2-7) come before the unsuffixed ones (8-13), and is_water_reactive is at 14.
        /// </summary>
        private const String FIND_DISTANCE = "SELECT " +
                "tiipad.erg_tiipad_distances_id, tiipad.note, " +
                "tiipad.small_iso_m, tiipad.small_protd_day_m, " +
                "tiipad.small_protd_night_m, tiipad.large_iso_m, " +
                "tiipad.large_protd_day_m, tiipad.large_protd_night_m, " +
                "tiipad.small_iso, tiipad.small_protd_day, " +
                "tiipad.small_protd_night, tiipad.large_iso, " +
                "tiipad.large_protd_day, tiipad.large_protd_night, " +
                "tiipad.is_water_reactive " +
                "FROM erg_tiipad_distances tiipad ";

        /// <summary>
        /// Same 15 columns and positions as FIND_DISTANCE, ending in an open equality so the caller
        /// appends a material id. FindDistancesByMaterialId reads these columns by index, so
        /// reordering them here changes what it reads.
        /// </summary>
        private const String FIND_DISTANCE_BY_MATERIAL_ID = "SELECT " +
                "tiipad.erg_tiipad_distances_id, tiipad.note, " +
                "tiipad.small_iso_m, tiipad.small_protd_day_m, " +
                "tiipad.small_protd_night_m, tiipad.large_iso_m, " +
                "tiipad.large_protd_day_m, tiipad.large_protd_night_m, " +
                "tiipad.small_iso, tiipad.small_protd_day, " +
                "tiipad.small_protd_night, tiipad.large_iso, " +
                "tiipad.large_protd_day, tiipad.large_protd_night, " +
                "tiipad.is_water_reactive " +
                "FROM erg_tiipad_distances tiipad " +
                " WHERE tiipad.erg_material_id = ";

        /// <summary>
        /// Adds the material name and UN number ahead of the distance columns. It joins through the
        /// substance key table but has no filter, so a distance row appears once per linked
        /// substance.
        /// </summary>
        private const String FIND_ALL = "SELECT " +
                "ergMaterial.name, ergMaterial.un_number, " +
                "tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
                "tiipad.small_iso_m, tiipad.small_protd_day_m, " +
                "tiipad.small_protd_night_m, tiipad.large_iso_m, " +
                "tiipad.large_protd_day_m, tiipad.large_protd_night_m, " +
                "tiipad.small_iso, tiipad.small_protd_day, " +
                "tiipad.small_protd_night, tiipad.large_iso, " +
                "tiipad.large_protd_day, tiipad.large_protd_night, " +
                "tiipad.is_water_reactive " +
                "FROM erg_tiipad_distances tiipad " +
                "INNER JOIN erg_material ergMaterial " +
                    "ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
                "INNER JOIN substance_erg_material_key subErgKey " +
                    "ON subErgKey.erg_material_id = ergMaterial.erg_material_id ";

        /// <summary>
        /// Selects only distance ids for materials linked to a substance. The caller appends the
        /// substance id as text, and HasTiipadData only checks whether a first row exists.
        /// </summary>
        private const String FIND_ALL_ID = "SELECT " +
                "dist.erg_tiipad_distances_id " +
                "FROM erg_tiipad_distances dist " +
                "INNER JOIN erg_material mat " +
                    "ON dist.erg_material_id = mat.erg_material_id " +
                "INNER JOIN substance_erg_material_key key " +
                    "ON key.erg_material_id = mat.erg_material_id " +
                "WHERE key.substance_id=";

        /// <summary>
        /// 18 columns: 0 name, 1 un_number, 2 distance id, 3 material id, 4 note, 5-7 small meter,
        /// 8-10 large meter, 11-13 small, 14-16 large, 17 is_water_reactive. The caller appends the
        /// substance id and then the ORDER BY clause.
        /// </summary>
        private const String FIND_ALL_BY_SUBSTANCE_QUERY = "SELECT " +
                "ergMaterial.name, ergMaterial.un_number, " +
                "tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
                "tiipad.small_iso_m, tiipad.small_protd_day_m, " +
                "tiipad.small_protd_night_m, tiipad.large_iso_m, " +
                "tiipad.large_protd_day_m, tiipad.large_protd_night_m, " +
                "tiipad.small_iso, tiipad.small_protd_day, " +
                "tiipad.small_protd_night, tiipad.large_iso, " +
                "tiipad.large_protd_day, tiipad.large_protd_night, " +
                "tiipad.is_water_reactive " +
                "FROM erg_tiipad_distances tiipad " +
                "INNER JOIN erg_material ergMaterial " +
                "ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
                "INNER JOIN substance_erg_material_key subErgKey " +
                "ON subErgKey.erg_material_id = ergMaterial.erg_material_id " +
                "WHERE subErgKey.substance_id = ";

        /// <summary>
        /// Display rows from erg_sorted_material. The trailing space lets a WHERE clause be
        /// appended directly. Readers use positions 0-7, and erg_sorted_material_id at position 8
        /// is selected but not read.
        /// </summary>
        private const string FIND_DISPLAY_DATA = "SELECT " +
                "s.identifier, s.material_identifier_type_id, " +
                "s.erg_material_id, s.material_name, s.un_number, " +
                "s.guide_num, s.may_polymerize, s.has_green_page_data, " +
                "s.erg_sorted_material_id " +
                "FROM erg_sorted_material s ";

        /// <summary>
        /// Same 18 columns in the same order as FIND_ALL_BY_SUBSTANCE_QUERY, but filtered on one
        /// material id, so FindTiipadByMaterial and FindTiipadBySubstance use identical index
        /// reads.
        /// </summary>
        private const string FIND_ALL_BY_MATERIAL_QUERY = "SELECT " +
                "ergMaterial.name, ergMaterial.un_number, " +
                "tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
                "tiipad.small_iso_m, tiipad.small_protd_day_m, " +
                "tiipad.small_protd_night_m, tiipad.large_iso_m, " +
                "tiipad.large_protd_day_m, tiipad.large_protd_night_m, " +
                "tiipad.small_iso, tiipad.small_protd_day, " +
                "tiipad.small_protd_night, tiipad.large_iso, " +
                "tiipad.large_protd_day, tiipad.large_protd_night, " +
                "tiipad.is_water_reactive " +
                "FROM erg_tiipad_distances tiipad " +
                "INNER JOIN erg_material ergMaterial " +
                    "ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
                "WHERE ergMaterial.erg_material_id = ";

        /// <summary>
        /// Text that a large-distance column may hold in place of SQL NULL. A row whose large meter
        /// isolation is NULL or equals this string is read without large distances.
        /// </summary>
        private const string NULL_STR = "null";

        /// <summary>
        /// The material table and its columns; locale_id holds a UFLocale.Locale value.
        /// </summary>
        public static class MaterialTable {
            public const string TABLE_NAME = "erg_material";
            public const string ID = "erg_material_id";
            public const string GUIDE_NUMBER = "guide_number";
            public const string LOCALE_ID = "locale_id";
        }

        /// <summary>
        /// The table linking substances to their ERG materials.
        /// </summary>
        public static class SubstanceToMaterialKeyTable {
            public const string TABLE_NAME = "substance_erg_material_key";
            public const string MATERIAL_ID = "erg_material_id";
            public const string SUBSTANCE_ID = "substance_id";
        }

        /// <summary>
        /// Every material column, unaliased so a JOIN or WHERE clause can follow.
        /// </summary>
        protected const string SELECT_FROM_ERG_MATERIALS = "SELECT " + MaterialTable.TABLE_NAME + ".* FROM " + MaterialTable.TABLE_NAME;

        /// <summary>
        /// An instance is needed only for FindTiipad and the two FindAndCombineTiipad overloads,
        /// which are instance methods; every other finder here is static.
        /// </summary>
        public ErgMaterialDAO() {
        }

        /// <summary>
        /// Determines if Substance has Tiipad data.
        /// </summary>
        /// <param name="substance">The Substance</param>
        /// <returns>True or False</returns>
        public static bool HasTiipadData(Substance substance) {
            bool retVal = false;
            IDataReader dataRdr = null;
            // The connection is obtained before the try, so a failure in GetConnection is not
            // wrapped in DataAccessException.
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // The substance id is appended as text to the open WHERE clause of
                    // FIND_ALL_ID.
                    stmt.CommandText = FIND_ALL_ID + substance.SubstanceID;
                    stmt.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                    // One row is enough: any distance row reached through the substance's
                    // materials makes the result true, and the remaining rows are never read.
                    if (dataRdr.Read()) {
                        retVal = true;
                    }
                }

            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving tiipad for substance id "
                            + substance.SubstanceID, ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Find a List of ErgMaterial objects.  Utilized for selecting materials
        /// by UN, Name, Substance, or Guideline number
        /// </summary>
        /// <param name="startIx">What is the sql offset? (where does this select start in the resultset?)</param>
        /// <param name="numSubs">How many should be returned?</param>
        /// <param name="searchText">Must each item in the result contain this text</param>
        /// <param name="sortOrder">How to sort the data</param>
        /// <returns>List containing found ErgMaterial objects</returns>
        public static List<ErgMaterial> FindGuideLines(int startIx, int numSubs, String searchText,
                                                       MaterialSortOrder sortOrder) {
            List<ErgMaterial> ergMats = new List<ErgMaterial>();

            // Unlike HasTiipadData, the connection is fetched inside the try here, so a factory
            // failure also surfaces as DataAccessException.
            IDbConnection conn = null;
            IDataReader dataRdr = null;

            try {
                conn = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // create SQL Statement
                    StringBuilder sql = new StringBuilder("SELECT * FROM erg_material");
                    // Null or empty search text leaves out the WHERE clause, so every material is
                    // paged. Otherwise the searched column follows the sort order, e.g. NAME
                    // searches name and GUIDE_NUMBER searches guide_number.
                    if (searchText != null && searchText.Length > 0) {
                        sql.Append(" WHERE " + GetColumnToQuery(sortOrder) + " LIKE @searchText");
                    }
                    // LIMIT takes offset then count: startIx 20 and numSubs 10 give the 21st to
                    // 30th rows in sort order. Both ints are appended as text, and the ordering
                    // columns come from GetColumnToSort, not from the searched column.
                    sql.Append(" ORDER BY " + GetColumnToSort(sortOrder) + " LIMIT "
                               + startIx + ", " + numSubs);

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    // add search parameters
                    stmt.Parameters.Add(QueryUtil.CreateFilteredSearchParameter(
                                                stmt, "@searchText", searchText));

                    // The @searchText parameter above is added even when no WHERE clause refers to
                    // it. How its value is built from searchText is decided by QueryUtil.
                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }
                // Rows are read after the command's using block has ended, and the reader is
                // closed in finally. Each row goes through ReadMaterial, so the SELECT * must keep
                // supplying every column that ReadMaterial reads.
                while (dataRdr.Read()) {
                    ergMats.Add(ReadMaterial(dataRdr));

                }
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving finding material guidelines", ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }

                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            return ergMats;
        }

        /// <summary>
        /// Reads an ErgMaterial at the current position of the data reader
        /// </summary>
        /// <param name="dataRdr">The IDataReader object that will read the current
        /// position of the ErgMaterial being read</param>
        /// <returns>ErgMaterial Object</returns>
        internal static ErgMaterial ReadMaterial(IDataReader dataRdr) {
            // Columns are looked up by name, so a caller must select every column read here, as
            // SELECT * on erg_material does. A missing column, or a type other than the one the
            // cast expects, throws, and the callers in this class wrap that in
            // DataAccessException.
            ErgMaterial mat = new ErgMaterial();
            mat.MaterialId = (int)dataRdr["erg_material_id"];
            mat.Name = (string)dataRdr["name"];

            // Formula is NULL for any Materials that do not have green page
            // data (i.e. Nerve Agents, Mustard Agents, TIH Gases)
            if (dataRdr["formula"] != DBNull.Value) {
                mat.Formula = (string)dataRdr["formula"];
            }

            // un_number is stored as text and parsed, so "1005" becomes 1005 and a non-numeric
            // value throws FormatException.
            mat.UnNumber = int.Parse((string)dataRdr["un_number"]);
            mat.GuidePage.GuidePageNumber = (int)dataRdr["guide_number"];
            // The flag columns are unboxed as byte, so they must come back as a one-byte integer
            // type. Any nonzero value, e.g. 1, maps to true.
            mat.IsWaterReactive = ((byte)dataRdr["is_water_reactive"] == 0 ? false : true);
            mat.IsTih = ((byte)dataRdr["is_tih"] == 0 ? false : true);
            mat.IsChemWeapon = ((byte)dataRdr["is_chem_weapon"] == 0 ? false : true);
            mat.MayPolymerize = ((byte)dataRdr["may_polymerize"] == 0 ? false : true);
            mat.GuidePage.MayPolymerize = mat.MayPolymerize;
            return mat;
        }

        /// <summary>
        /// Counts the number of search materials
        /// </summary>
        /// <param name="sortOrder">The order the materials should be</param>
        /// <param name="searchText">The searchText</param>
        /// <returns>Number of substances</returns>
        public static int FindNumSearchMaterials(MaterialSortOrder sortOrder, String searchText) {
            IDbConnection conn = null;
            IDataReader dataRdr = null;

            try {
                conn = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // create SQL Statement
                    StringBuilder sql = new StringBuilder(
                            "SELECT count(erg_material_id) FROM erg_material");
                    // Uses the same WHERE clause as FindGuideLines for the same sortOrder and
                    // searchText, so the count is the total that paging through FindGuideLines can
                    // reach. It has no ORDER BY or LIMIT.
                    if (searchText != null && searchText.Length > 0) {
                        sql.Append(" WHERE " + GetColumnToQuery(sortOrder) + " LIKE @searchText");
                    }

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    // add search parameters
                    stmt.Parameters.Add(QueryUtil.CreateFilteredSearchParameter(
                                                stmt, "@searchText", searchText));

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }
                // COUNT yields a single row, so the method normally returns here. The 0 below is
                // reached only if no row is read.
                if (dataRdr.Read()) {
                    return dataRdr.GetInt32(0);
                }
            } catch (Exception ex) {
                throw new DataAccessException("Error retrieving ERG material list count", ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }

            return 0;
        }

        /// <summary>
        /// Finds a list of associated ERG materials to the passed substance object.  
        /// </summary>
        /// <param name="substance">The substance</param>
        /// <returns>List of ErgMaterial objects associated to the substance.</returns>
        public static List<ErgMaterial> FindMaterialsBySubstance(Substance substance)  {

            List<ErgMaterial> ergMats = new List<ErgMaterial>();
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // create SQL Statement
                    StringBuilder sql = new StringBuilder();
                    // SELECT * over this join yields erg_material_id from both tables.
                    // ReadMaterial's lookup by name gets one of them, and the join condition makes
                    // the two equal.
                    sql.Append("SELECT * FROM erg_material m INNER JOIN substance_erg_material_key k ON m.erg_material_id = k.erg_material_id WHERE k.substance_id=");

                    sql.Append(substance.SubstanceID);

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }
                // A substance with no linked materials yields an empty list, not null.
                while (dataRdr.Read()) {
                    ergMats.Add(ReadMaterial(dataRdr));
                }
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving ERG materials by substance",
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            return ergMats;
        }

        /// <summary>
        /// Returns one ERG material by its id
        /// </summary>
        /// <param name="materialId">The Material ID</param>
        /// <returns>An ERG Material</returns>
        public static ErgMaterial FindMaterialByID(int materialId) {
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            // Stays null when no row has this id, and the caller then receives null.
            ErgMaterial ergMat = null;
            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // create SQL Statement
                    StringBuilder sql = new StringBuilder();
                    sql.Append("SELECT * FROM erg_material WHERE erg_material_id = ");
                    sql.Append(materialId);

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }
                if (dataRdr.Read()) {
                    ergMat = ReadMaterial(dataRdr);
                }
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving ERG material by id",
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            return ergMat;
        }

        /// <summary>
        /// Returns a list of ERG materials that have a beginning identifier that matches the search identifier
        /// </summary>
        /// <param name="identifier">The user-inputted search identifier</param>
        /// <returns>A list of reccomened erg materials (for the Quick search auto complete.</returns>
        public static List<ErgMaterial> FindMaterialBySearchID(string identifier) {
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            List<ErgMaterial> ergMats = new List<ErgMaterial>();

            // Removes whitespace and Unicode punctuation before matching, so "UN 1005" becomes
            // "UN1005" and "1,005" becomes "1005". This runs before the try, so a null identifier
            // throws ArgumentNullException unwrapped.
            String pattern = @"\s|\p{P}";
            Regex myRegex = new Regex(pattern);
            identifier = myRegex.Replace(identifier, string.Empty);

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    StringBuilder sql = new StringBuilder();
                    sql.Append(FIND_DISPLAY_DATA);
                    // An identifier that is empty after stripping drops the filter, so every
                    // display row is returned. Otherwise search_identifier is prefix-matched. The
                    // trailing space of FIND_DISPLAY_DATA separates the WHERE keyword from the
                    // FROM clause.
                    sql.Append(identifier != "" ? "WHERE s.search_identifier LIKE @identifier" : "");
                    sql.Append(" ORDER BY s.erg_sorted_material_id");

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    // add search parameter
                    if (identifier != "") {
                        IDbDataParameter identifierParam = stmt.CreateParameter();
                        identifierParam.ParameterName = "@identifier";
                        identifierParam.Value = identifier + "%";
                        stmt.Parameters.Add(identifierParam);
                    }

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                // Columns are read by positions 0-7 of FIND_DISPLAY_DATA, and un_number is read as
                // an integer here rather than parsed from text. These objects get display fields
                // only; IsWaterReactive, IsTih and IsChemWeapon are left for
                // FindAdditionalMaterialFields.
                while (dataRdr.Read()) {

                    ErgMaterial ergMat = new ErgMaterial();
                    ergMat.DisplayIdentifier = dataRdr.GetString(0);
                    ergMat.TypeId = dataRdr.GetInt32(1);
                    ergMat.MaterialId = dataRdr.GetInt32(2);
                    ergMat.Name = dataRdr.GetString(3);
                    ergMat.UnNumber = dataRdr.GetInt32(4);
                    ergMat.GuidePage.GuidePageNumber = dataRdr.GetInt32(5);
                    ergMat.MayPolymerize = dataRdr.GetBoolean(6);
                    ergMat.HasGreenPage = dataRdr.GetBoolean(7);

                    ergMats.Add(ergMat);

                }
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving ERG material by search identifier",
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            return ergMats;
        }

        /// <summary>
        /// Returns the first ERG material display entry for a material id and identifier type id
        /// </summary>
        /// <param name="matId">The ERG material id</param>
        /// <param name="TypeId">The material identifier type id</param>
        /// <returns>The first matching ERG material</returns>
        public static ErgMaterial FindMaterialByMatAndTypeID(String matId, String TypeId) {
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            List<ErgMaterial> ergMats = new List<ErgMaterial>();

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    StringBuilder sql = new StringBuilder();
                    sql.Append(FIND_DISPLAY_DATA);
                    // Both values are passed as parameters. The space before Where comes from the
                    // end of FIND_DISPLAY_DATA.
                    sql.Append("Where s.erg_material_id = @matId");
                    sql.Append(" And s.material_identifier_type_id = @typeId");
                    sql.Append(" ORDER BY s.erg_sorted_material_id");

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    // add query parameters
                    IDbDataParameter matIdParam = stmt.CreateParameter();
                    matIdParam.ParameterName = "@matId";
                    // A null id becomes DBNull. An equality test against NULL matches no row,
                    // which leads to the empty-list case at the return.
                    matIdParam.Value = (object)matId ?? DBNull.Value;
                    stmt.Parameters.Add(matIdParam);

                    IDbDataParameter typeIdParam = stmt.CreateParameter();
                    typeIdParam.ParameterName = "@typeId";
                    typeIdParam.Value = (object)TypeId ?? DBNull.Value;
                    stmt.Parameters.Add(typeIdParam);

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                // All matching rows are mapped, but only the first one, with the lowest
                // erg_sorted_material_id, is returned.
                while (dataRdr.Read()) {

                    ErgMaterial ergMat = new ErgMaterial();
                    ergMat.DisplayIdentifier = dataRdr.GetString(0);
                    ergMat.TypeId = dataRdr.GetInt32(1);
                    ergMat.MaterialId = dataRdr.GetInt32(2);
                    ergMat.Name = dataRdr.GetString(3);
                    ergMat.UnNumber = dataRdr.GetInt32(4);
                    ergMat.GuidePage.GuidePageNumber = dataRdr.GetInt32(5);
                    ergMat.MayPolymerize = dataRdr.GetBoolean(6);
                    ergMat.HasGreenPage = dataRdr.GetBoolean(7);

                    ergMats.Add(ergMat);

                }
            } catch (Exception ex) {
                throw new DataAccessException("Error retrieving ERG material by search identifier", ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            // This line sits outside the try. With no matching row, indexing the empty list throws
            // ArgumentOutOfRangeException directly rather than a DataAccessException.
            return ergMats[0];
        }

        /// <summary>
        /// Loads the additional ErgMaterial fields - is_water_reactive, is_chem_weapon, is_tih.
        /// Needed for the Id Search page - we need this data before the user selects to go to
        /// either the Material Detail or Substance Detail page.
        /// </summary>
        /// <param name="material">The ERG material</param>
        /// <returns>The same ERG material with the water reactive, chem weapon, and tih data populated</returns>
        public static ErgMaterial FindAdditionalMaterialFields(ErgMaterial material) {
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // create SQL Statement
                    StringBuilder sql = new StringBuilder();
                    sql.Append("SELECT is_water_reactive, is_tih, is_chem_weapon ");
                    // Fills the flags on the caller's object in place and returns that same
                    // instance. Objects mapped from display rows lack these flags, whereas
                    // ReadMaterial already sets them.
                    sql.Append("FROM erg_material WHERE erg_material_id = " + material.MaterialId);

                    // create statement
                    stmt.CommandType = CommandType.Text;
                    stmt.CommandText = sql.ToString();

                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                // With no row for the id, the flags keep whatever values the object already had.
                while (dataRdr.Read()) {
                    material.IsWaterReactive = dataRdr.GetBoolean(0);
                    material.IsTih = dataRdr.GetBoolean(1);
                    material.IsChemWeapon = dataRdr.GetBoolean(2);

                }
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving ERG material by search identifier",
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
            return material;
        }

        /// <summary>
        /// Finds the ErgTiipadDistances given the MaterialID
        /// </summary>
        /// <param name="materialId">MaterialId</param>
        /// <returns>An List of ERG Tiipad Distances</returns>
        public static List<ErgTiipadDistances> FindDistances(int materialId) {
            IDataReader dataRdr = null;
            // This connection is used only for the toxic-gas key queries. The distance rows and
            // each gas material are fetched by FindDistancesByMaterialId and FindMaterialByID,
            // which each get and close a connection through the factory.
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                // A failure in the helper, already a DataAccessException, is wrapped again by the
                // catch below.
                List<ErgTiipadDistances> retDistances = FindDistancesByMaterialId(materialId);
                List<int> ergMatIds = new List<int>();
                    // Each distance row runs its own query against erg_toxic_gases_key for its gas
                    // material ids.
                    foreach (ErgTiipadDistances distance in retDistances) {
                        // Reset for each distance row, so ids from one row's gases never attach to
                        // the next row.
                        ergMatIds = new List<int>();
                        using (IDbCommand command = conn.CreateCommand()) {
                            command.CommandType = CommandType.Text;
                            command.CommandText =
                                "SELECT erg_material_id FROM erg_toxic_gases_key e where e.erg_tiipad_distances_id = " +
                                distance.ErgTiipadDistancesId;

                            DbConnectionFactory.Open(conn);
                            dataRdr = command.ExecuteReader();

                            // read through all Erg Material IDs
                            while (dataRdr.Read()) {
                                ergMatIds.Add(dataRdr.GetInt32(0));
                            }
                        }

                        // add all tih gases
                        foreach (int matId in ergMatIds) {
                            // The ids are all read before any lookup starts, so FindMaterialByID
                            // runs only after the key reader is exhausted. An id with no
                            // erg_material row adds the null that FindMaterialByID returns.
                            distance.TihGases.Add(FindMaterialByID(matId));
                        }
                    }
                    // Returns the list the helper built, now with TihGases filled in. A material
                    // with no distance rows gives an empty list.
                    return retDistances;
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving distances for material id " + materialId,
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
        }

        /// <summary>
        /// Maps each distance row of one material by column position in
        /// FIND_DISTANCE_BY_MATERIAL_ID. Metric fields come from columns 2-7 and the unsuffixed
        /// ones from 8-13.
        /// </summary>
        private static List<ErgTiipadDistances> FindDistancesByMaterialId(int materialId) {
            List<ErgTiipadDistances> list = new List<ErgTiipadDistances>();
            ErgTiipadDistances dto = null;
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    stmt.CommandText = FIND_DISTANCE_BY_MATERIAL_ID + materialId;
                    stmt.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                while (dataRdr.Read()) {
                    dto = new ErgTiipadDistances();
                    dto.ErgTiipadDistancesId = dataRdr.GetInt32(0);
                    // Note is set only when the column is non-NULL; otherwise it keeps the
                    // ErgTiipadDistances default.
                    if (!dataRdr.IsDBNull(1)) {
                        dto.Note = dataRdr.GetString(1);
                    }
                    // The small distances are read unconditionally, so a NULL in any of these
                    // columns makes GetString throw and the whole call fail.
                    dto.SmallDistancesMeter.Isolation = dataRdr.GetString(2);
                    dto.SmallDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(3);
                    dto.SmallDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(4);
                    dto.SmallDistances.Isolation = dataRdr.GetString(8);
                    dto.SmallDistances.ProtectiveDistanceDay = dataRdr.GetString(9);
                    dto.SmallDistances.ProtectiveDistanceNight = dataRdr.GetString(10);
                    // Column 5, the large meter isolation, decides all six large values. NULL or
                    // the text "null" skips them, so they keep their defaults.
                    if (!dataRdr.IsDBNull(5) && !dataRdr.GetString(5).Equals(NULL_STR)) {
                        dto.LargeDistancesMeter.Isolation = dataRdr.GetString(5);
                        dto.LargeDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(6);
                        dto.LargeDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(7);
                        dto.LargeDistances.Isolation = dataRdr.GetString(11);
                        dto.LargeDistances.ProtectiveDistanceDay = dataRdr.GetString(12);
                        dto.LargeDistances.ProtectiveDistanceNight = dataRdr.GetString(13);
                    }
                    // is_water_reactive is read as a 16-bit integer here, unlike the byte cast
                    // that ReadMaterial uses for the erg_material column.
                    dto.IsWaterReactive = dataRdr.GetInt16(14);
                    list.Add(dto);
                }

                return list;
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving iso for distanceId " + materialId,
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
        }

        /// <summary>
        /// Find Tiipad Data for a substance
        /// </summary>
        /// <param name="substance">The Substance</param>
        /// <returns>A list of tiipads</returns>
        public List<Tiipad> FindTiipad(Substance substance) {
            IDataReader dataRdr = null;
            // Same steps as FindDistances, but it starts from a substance and builds Tiipad rows,
            // which also carry the name, UN number and material id.
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                // Rows come back ordered by UN number and then name, the order that
                // CombineLikeTiipadRows relies on in FindAndCombineTiipad.
                List<Tiipad> retDistances = FindTiipadBySubstance(substance);
                List<int> ergMatIds = new List<int>();
                foreach (Tiipad tiipad in retDistances) {
                    // A fresh list for each tiipad, so gas ids do not carry over between rows.
                    ergMatIds = new List<int>();
                    using (IDbCommand command = conn.CreateCommand()) {
                        command.CommandType = CommandType.Text;
                        command.CommandText =
                            "SELECT erg_material_id FROM erg_toxic_gases_key e where e.erg_tiipad_distances_id = " +
                            tiipad.ErgTiipadDistancesId;

                        DbConnectionFactory.Open(conn);
                        dataRdr = command.ExecuteReader();

                        // read through all Erg Material IDs
                        while (dataRdr.Read()) {
                            ergMatIds.Add(dataRdr.GetInt32(0));
                        }
                    }

                    // add all tih gases
                    foreach (int matId in ergMatIds) {
                        // Materials are looked up only after the key reader has been read to its
                        // end. A missing id yields a null entry.
                        tiipad.TihGases.Add(FindMaterialByID(matId));
                    }
                }
                return retDistances;
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving tiipad for substance id " + substance.SubstanceID,
                        ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
        }
        /// <summary>
        /// A list of tiipads like is Found By Substance, but with the like rows combined
        /// </summary>
        /// <param name="substance">The Substance</param>
        /// <returns>A list of combined tiipads</returns>
        public List<Tiipad> FindAndCombineTiipad(Substance substance) {
            // Because FindTiipad sorts by UN number and name, rows with the same UN number sit
            // next to each other when they are combined.
            return CombineLikeTiipadRows(FindTiipad(substance));
        }

        /// <summary>
        /// A list of tiipads for a list of materials.  The CombineLikeTipadRows method have been
        /// called on the reults
        /// </summary>
        /// <param name="ergMaterailList">The ERG materials</param>
        /// <returns>A list of combined tiipads</returns>
        public List<Tiipad> FindAndCombineTiipad(List<ErgMaterial> ergMaterailList) {
            List<Tiipad> tiipadResults = new List<Tiipad>();
            // Rows are concatenated in list order, and each material's block is sorted on its own.
            // Unlike FindTiipad, no TihGases are loaded here. Since only neighbouring rows
            // combine, equal rows from two materials merge only where one block ends and the next
            // begins.
            foreach (ErgMaterial ergMat in ergMaterailList) {
                tiipadResults.AddRange(FindTiipadByMaterial(ergMat));
            }
            return CombineLikeTiipadRows(tiipadResults);
        }

        /// <summary>
        /// Looks through the tiipad list for rows with the same UN Number and distances
        /// If any alike rows are found, they are combined into one row
        /// </summary>
        /// <param name="dotIsoList">The tiipads to combine</param>
        /// <returns>The combined tiipads</returns>
        public static List<Tiipad> CombineLikeTiipadRows(List<Tiipad> dotIsoList) {
            List<Tiipad> combinedTiipads = new List<Tiipad>();

            // Records whether the current row was merged into the previous one. A merged previous
            // row is not emitted, because its name now lives in the current row.
            bool combined = false;
            Tiipad lastTiipad = null;
            foreach (Tiipad tiipad in dotIsoList) {
                // Appends the note to the name in place on the input objects, e.g. name "A" with
                // note "B" becomes "A B". Reading Note.Length relies on Note being non-null for
                // rows whose note column was NULL.
                if (tiipad.Note.Length > 0) {
                    tiipad.Name = tiipad.Name + " " + tiipad.Note;
                }

                // The first row only becomes the candidate. From the second row on, each row is
                // compared with the one before it.
                if (lastTiipad != null) {
                    // Combine by UN AND by large/small/day/night Distances
                    if (tiipad.UnNumber != lastTiipad.UnNumber || DistancesDiffer(tiipad, lastTiipad)){
                        combined = false;
                    } else {
                        // The current row absorbs the previous row's accumulated name. Trace: A
                        // (UN 1005), B (UN 1005, same distances), C (UN 1017). B is renamed to A
                        // and B on two lines and A is dropped; at C, B is added; after the loop, C
                        // is added, giving two rows.
                        tiipad.Name = lastTiipad.Name + "\n" + tiipad.Name;
                        combined = true;
                    }
                    if (!combined) {
                        // The kept row of a run is its last object, so fields such as MaterialId,
                        // ErgTiipadDistancesId and TihGases come from that row alone.
                        combinedTiipads.Add(lastTiipad);
                    }
                }

                lastTiipad = tiipad;
            }

            // The final run is never closed inside the loop, so it is added here. An empty input
            // skips this and returns an empty list.
            if (lastTiipad != null) {
                combinedTiipads.Add(lastTiipad);
            }

            return combinedTiipads;
        }

        /// <summary>
        /// True when any of the twelve distance fields differs: isolation, day and night protective
        /// distance, for small and large spills, each in the meter and the unsuffixed form. Rows
        /// read without large distances keep default large values, so two such rows compare equal
        /// on those fields.
        /// </summary>
        public static bool DistancesDiffer(Tiipad t1, Tiipad t2) {
            return
                t1.LargeDistances.Isolation != t2.LargeDistances.Isolation ||
                t1.LargeDistancesMeter.Isolation != t2.LargeDistancesMeter.Isolation ||
                t1.LargeDistances.ProtectiveDistanceDay != t2.LargeDistances.ProtectiveDistanceDay ||
                t1.LargeDistancesMeter.ProtectiveDistanceDay != t2.LargeDistancesMeter.ProtectiveDistanceDay ||
                t1.LargeDistances.ProtectiveDistanceNight != t2.LargeDistances.ProtectiveDistanceNight ||
                t1.LargeDistancesMeter.ProtectiveDistanceNight != t2.LargeDistancesMeter.ProtectiveDistanceNight ||
                t1.SmallDistances.Isolation != t2.SmallDistances.Isolation ||
                t1.SmallDistancesMeter.Isolation != t2.SmallDistancesMeter.Isolation ||
                t1.SmallDistances.ProtectiveDistanceDay != t2.SmallDistances.ProtectiveDistanceDay ||
                t1.SmallDistancesMeter.ProtectiveDistanceDay != t2.SmallDistancesMeter.ProtectiveDistanceDay ||
                t1.SmallDistances.ProtectiveDistanceNight != t2.SmallDistances.ProtectiveDistanceNight ||
                t1.SmallDistancesMeter.ProtectiveDistanceNight != t2.SmallDistancesMeter.ProtectiveDistanceNight;
        }

        /// <summary>
        /// Maps rows of FIND_ALL_BY_SUBSTANCE_QUERY by column position: metric values from 5-10,
        /// the unsuffixed ones from 11-16, and is_water_reactive from 17.
        /// </summary>
        private List<Tiipad> FindTiipadBySubstance(Substance substance) {
            List<Tiipad> list = new List<Tiipad>();
            Tiipad tip = null;
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // The substance id is appended as text, followed by the ordering that
                    // CombineLikeTiipadRows relies on.
                    stmt.CommandText = FIND_ALL_BY_SUBSTANCE_QUERY + substance.SubstanceID
                                       + " ORDER BY un_number, name";
                    stmt.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                while (dataRdr.Read()) {
                    tip = new Tiipad();
                    tip.Name = dataRdr.GetString(0);
                    // un_number is text parsed to int. A non-numeric value throws FormatException,
                    // which is reported as a DataAccessException.
                    tip.UnNumber = int.Parse(dataRdr.GetString(1));
                    tip.ErgTiipadDistancesId = dataRdr.GetInt32(2);
                    tip.MaterialId = dataRdr.GetInt32(3);
                    if (!dataRdr.IsDBNull(4)) {
                        tip.Note = dataRdr.GetString(4);
                    }
                    tip.SmallDistancesMeter.Isolation = dataRdr.GetString(5);
                    tip.SmallDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(6);
                    tip.SmallDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(7);
                    tip.SmallDistances.Isolation = dataRdr.GetString(11);
                    tip.SmallDistances.ProtectiveDistanceDay = dataRdr.GetString(12);
                    tip.SmallDistances.ProtectiveDistanceNight = dataRdr.GetString(13);
                    // Column 8, the large meter isolation, decides all six large values. NULL or
                    // the text "null" leaves them at their defaults.
                    if (!dataRdr.IsDBNull(8) && !dataRdr.GetString(8).Equals(NULL_STR)) {
                        tip.LargeDistancesMeter.Isolation = dataRdr.GetString(8);
                        tip.LargeDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(9);
                        tip.LargeDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(10);
                        tip.LargeDistances.Isolation = dataRdr.GetString(14);
                        tip.LargeDistances.ProtectiveDistanceDay = dataRdr.GetString(15);
                        tip.LargeDistances.ProtectiveDistanceNight = dataRdr.GetString(16);
                    }
                    tip.IsWaterReactive = dataRdr.GetInt16(17);
                    list.Add(tip);
                }

                return list;
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving tiipad for substance id "
                            + substance.SubstanceID, ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }
        }

        /// <summary>
        /// Same mapping as FindTiipadBySubstance but filtered on one material id. The two must
        /// change together, because both read the same 18 positions.
        /// </summary>
        private List<Tiipad> FindTiipadByMaterial(ErgMaterial ergMat) {
            List<Tiipad> list = new List<Tiipad>();
            Tiipad tip = null;
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try {
                using (IDbCommand stmt = conn.CreateCommand()) {
                    // This orders one material's rows only. Callers that combine several materials
                    // get these blocks back to back.
                    stmt.CommandText = FIND_ALL_BY_MATERIAL_QUERY + ergMat.MaterialId
                                       + " ORDER BY un_number, name";
                    stmt.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    dataRdr = stmt.ExecuteReader();
                }

                while (dataRdr.Read()) {
                    tip = new Tiipad();
                    tip.Name = dataRdr.GetString(0);
                    tip.UnNumber = int.Parse(dataRdr.GetString(1));
                    tip.ErgTiipadDistancesId = dataRdr.GetInt32(2);
                    tip.MaterialId = dataRdr.GetInt32(3);
                    if (!dataRdr.IsDBNull(4)) {
                        tip.Note = dataRdr.GetString(4);
                    }
                    tip.SmallDistancesMeter.Isolation = dataRdr.GetString(5);
                    tip.SmallDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(6);
                    tip.SmallDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(7);
                    tip.SmallDistances.Isolation = dataRdr.GetString(11);
                    tip.SmallDistances.ProtectiveDistanceDay = dataRdr.GetString(12);
                    tip.SmallDistances.ProtectiveDistanceNight = dataRdr.GetString(13);
                    if (!dataRdr.IsDBNull(8) && !dataRdr.GetString(8).Equals(NULL_STR)) {
                        tip.LargeDistancesMeter.Isolation = dataRdr.GetString(8);
                        tip.LargeDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(9);
                        tip.LargeDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(10);
                        tip.LargeDistances.Isolation = dataRdr.GetString(14);
                        tip.LargeDistances.ProtectiveDistanceDay = dataRdr.GetString(15);
                        tip.LargeDistances.ProtectiveDistanceNight = dataRdr.GetString(16);
                    }
                    tip.IsWaterReactive = dataRdr.GetInt16(17);
                    list.Add(tip);
                }

                return list;
            } catch (Exception ex) {
                throw new DataAccessException(
                        "Error retrieving tiipad for material id "
                            + ergMat.MaterialId, ex);
            } finally {
                if (dataRdr != null) {
                    dataRdr.Close();
                }
                if (conn != null) {
                    DbConnectionFactory.Close(conn);
                }
            }

        }
        /// <summary>
        /// Returns the name of the Chemical id column to sort for this sort
        /// order
        /// </summary>
        /// <param name="sortOrder">the sort order</param>
        /// <returns>the name of the Chemical id column to sort for this sort
        /// order</returns>
        private static string GetColumnToSort(MaterialSortOrder sortOrder) {
            // UN_NUMBER and NAME sort on separate order columns rather than on un_number or name.
            // GUIDE_NUMBER sorts by guide and then numeric order, e.g. the rows for guide 124
            // appear in numeric order.
            switch (sortOrder) {
                case MaterialSortOrder.UN_NUMBER:
                    return "numeric_sort_order";
                case MaterialSortOrder.NAME:
                    return "alpha_sort_order";
                case MaterialSortOrder.GUIDE_NUMBER:
                    return "guide_number, numeric_sort_order";
            }

            // Reached only for a sortOrder without a case. String concatenation then adds nothing
            // after ORDER BY in FindGuideLines.
            return null;
        }

        /// <summary>
        /// Returns the name of the table column to query for this sort order
        /// </summary>
        /// <param name="sortOrder">the sort order</param>
        /// <returns>the name of the table column to query for this sort order</returns>
        private static string GetColumnToQuery(MaterialSortOrder sortOrder) {
            // The same sortOrder drives the filtered column here and the ordering in
            // GetColumnToSort, so a name search is always ordered by name.
            switch (sortOrder) {
                case MaterialSortOrder.UN_NUMBER:
                    return "un_number";
                case MaterialSortOrder.NAME:
                    return "name";
                case MaterialSortOrder.GUIDE_NUMBER:
                    return "guide_number";
            }

            // Unmatched values return null here, as they do in GetColumnToSort.
            return null;
        }
    }
}
