/*
 * Reads rows from erg_tiipad_distances joined to their material and maps each row by column
 * ordinal into a Tiipad. For the two public finders it then runs a second query per row to add the
 * toxic gases tied to that row's UN number. The private FindIso readers do the first step and
 * return lists that hold only Tiipad objects. The public finders grow that same ArrayList with
 * TihGas entries and return it. GetWaterReactiveMaterial stands apart and builds typed ErgMaterial
 * objects from one joined query. The class keeps no instance state, so one IsoDAO can serve any
 * number of calls.
 */
using System;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Data access for initial isolation and protective action distances, with the toxic gases
    /// linked to each distance row by UN number. Every method opens its own connection and closes
    /// it before returning or throwing.
    /// </summary>
    public class IsoDAO
    {
        #region Constants

        /// <summary>
        /// Column order here is the order the readers index by ordinal, so reordering the select
        /// list breaks the row mapping.
        /// </summary>
        private const string FIND_ALL =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
            "tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, tiipad.large_iso_m, tiipad.large_protd_day_m, " +
            "tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id ";


        /// <summary>
        /// Reads erg_tiipad_distances without the material join, so ordinal 0 is the distance id
        /// rather than the material name. A reader written for the FIND_ALL layout would misread
        /// every column of this result.
        /// </summary>
        private const string FIND_DISTANCE =
            "SELECT tiipad.erg_tiipad_distances_id, tiipad.note, tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, " +
            "tiipad.large_iso_m, tiipad.large_protd_day_m, tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad ";

        /// <summary>
        /// Holds only the small_* columns, ten in all. It has no distance id and no
        /// is_water_reactive column, so every ordinal from 2 upward differs from the FIND_ALL
        /// layout.
        /// </summary>
        private const string FIND_SMALL =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_material_id, tiipad.note, tiipad.small_iso_m, " +
            "tiipad.small_protd_day_m, tiipad.small_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id ";

        /// <summary>
        /// Mirrors FIND_SMALL for the large_* columns, with the same leading name, un_number,
        /// material id and note.
        /// </summary>
        private const string FIND_LARGE =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_material_id, tiipad.note, " +
            "tiipad.large_iso_m, tiipad.large_protd_day_m, tiipad.large_protd_night_m, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id ";

        /// <summary>
        /// Shares the FIND_ALL select list and therefore its ordinal layout. Rows are reached
        /// through substance_erg_material_key, so a substance keyed to two materials returns the
        /// distance rows of both, each mapped into its own Tiipad.
        /// </summary>
        private const string FIND_ALL_BY_SUBSTANCE_QUERY =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
            "tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, tiipad.large_iso_m, tiipad.large_protd_day_m, " +
            "tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
            "INNER JOIN substance_erg_material_key subErgKey ON subErgKey.erg_material_id = ergMaterial.erg_material_id " +
            " WHERE subErgKey.substance_id = ";

        /// <summary>
        /// Uses the same select list as FIND_ALL, narrowed to one distance row id. The caller
        /// appends a parameter name to complete the WHERE clause.
        /// </summary>
        private const string FIND_ALL_BY_DISTANCE_ID =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
            "tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, tiipad.large_iso_m, tiipad.large_protd_day_m, " +
            "tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
            " WHERE tiipad.erg_tiipad_distances_id = ";

        /// <summary>
        /// Filters on ergMaterial.erg_material_id, which the join equates with
        /// tiipad.erg_material_id. The result is therefore every distance row belonging to that one
        /// material, in the FIND_ALL column layout.
        /// </summary>
        private const string FIND_ALL_BY_MATERIAL_ID =
            "SELECT ergMaterial.name, ergMaterial.un_number, tiipad.erg_tiipad_distances_id, tiipad.erg_material_id, tiipad.note, " +
            "tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, tiipad.large_iso_m, tiipad.large_protd_day_m, " +
            "tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad " +
            "INNER JOIN erg_material ergMaterial ON tiipad.erg_material_id = ergMaterial.erg_material_id " +
            " WHERE ergMaterial.erg_material_id = ";


        /// <summary>
        /// Applies the same filter as FIND_ALL_BY_MATERIAL_ID but without the join, so the layout
        /// matches FIND_DISTANCE and has no name or UN number columns.
        /// </summary>
        private const string FIND_DISTANCE_BY_MATERIAL_ID =
            "SELECT tiipad.erg_tiipad_distances_id, tiipad.note, tiipad.small_iso_m, tiipad.small_protd_day_m, tiipad.small_protd_night_m, " +
            "tiipad.large_iso_m, tiipad.large_protd_day_m, tiipad.large_protd_night_m, tiipad.small_iso, tiipad.small_protd_day, tiipad.small_protd_night, tiipad.large_iso, " +
            "tiipad.large_protd_day, tiipad.large_protd_night, tiipad.is_water_reactive " +
            "FROM erg_tiipad_distances tiipad " +
            " WHERE tiipad.erg_material_id = ";


        /// <summary>
        /// Joins erg_material twice. The alias wpp is the material that owns the distance row and
        /// is matched on UN number, while ergMaterial is the gas produced, whose formula and name
        /// are returned.
        /// </summary>
        private const string FIND_FORMULA_GUIDEPAGE =
            "SELECT  ergMaterial.formula, ergMaterial.name " +
            "FROM erg_toxic_gases_key wti " +
            "INNER JOIN erg_tiipad_distances tiipad " +
            "ON wti.erg_tiipad_distances_id = tiipad.erg_tiipad_distances_id " +
            "INNER JOIN erg_material wpp ON tiipad.erg_material_id = wpp.erg_material_id " +
            "INNER JOIN erg_material ergMaterial ON wti.erg_material_id = ergMaterial.erg_material_id " +
            "WHERE wpp.un_number = ";
        /// <summary>
        /// Rows come back in numeric_sort_order. A material that produces several gases appears
        /// once per gas, so callers see duplicate UN numbers with different formulas.
        /// </summary>
        private const string FIND_WATER_REACTIVE = "select m.un_number, m.guide_number, m.name, m2.formula, m.erg_material_id from erg_tiipad_distances " +
" d inner join erg_toxic_gases_key k on d.erg_tiipad_distances_id = k.erg_tiipad_distances_id " +
" inner join erg_material m on m.erg_material_id = d.erg_material_id " +
" inner join erg_material m2 on m2.erg_material_id = k.erg_material_id where d.is_water_reactive = 1 " +
" order by m.numeric_sort_order"; 

        #endregion

        #region Public Methods
        public IsoDAO()
        {
        }
        /// <summary>
        /// Returns the distance rows for the substance followed by TihGas entries for each row's UN
        /// number, all in one untyped list. Callers must check each element's type.
        /// </summary>
        public ArrayList FindBySubstance(Substance substance)
        {
            // Declared outside the try so that finally can close whichever reader is current when
            // an exception escapes.
            IDataReader dataRdr = null;
            IDbConnection connection = null;
            ArrayList tiipadList;

            try
            {
                // The distance rows are loaded first on their own connection, which is closed
                // before the gas lookups open another one.
                tiipadList = FindIsoBySubstance(substance);
                connection = DbConnectionFactory.Instance.GetConnection();
                // This foreach enumerates a copy of tiipadList, so adding to tiipadList inside it
                // leaves the enumeration undisturbed.
                foreach (Tiipad tiipad in tiipadList.ToArray())
                {
                    // A new command per distance row keeps each command's parameter collection to
                    // the single @unNumber. Reusing one command would add a second parameter of
                    // the same name on the next pass.
                    using (IDbCommand cmd = connection.CreateCommand())
                    {
                        // The query constant ends in a bare equals sign. Appending the parameter
                        // name completes the WHERE clause, and AddParameter binds tiipad.UnNumber
                        // to that name.
                        cmd.CommandText = FIND_FORMULA_GUIDEPAGE + "@unNumber";
                        // Gases are matched by UN number, not by distance id. Two distance rows
                        // that share a UN number each pull the same gases, so those gases land in
                        // the list twice.
                        AddParameter(cmd, "@unNumber", tiipad.UnNumber);
                        cmd.CommandType = CommandType.Text;
                        // Open is called on every pass. DbConnectionFactory.Open must therefore
                        // tolerate an already open connection.
                        DbConnectionFactory.Open(connection);
                        dataRdr = cmd.ExecuteReader();
                    }
                    // Gases go to the end of the list, not next to their own row. For example,
                    // with distance rows A and B, where A's UN number matches gases G1 and G2 and
                    // B's matches none, the list ends as A, B, G1, G2.
                    while (dataRdr.Read())
                    {
                        TihGas tihGas = new TihGas();
                        // GetString on a NULL formula or name throws, which aborts the whole call
                        // through the catch below.
                        tihGas.Formula = dataRdr.GetString(0);
                        tihGas.GasName = dataRdr.GetString(1);
                        tiipadList.Add(tihGas);
                    }
                    // Each reader is closed before the next command runs on the same connection.
                    // The finally block closes it again if an exception escapes mid-loop.
                    dataRdr.Close();
                }

                // When the substance matches no distance rows, the gas loop never runs. The second
                // connection is fetched, no command executes, finally closes it, and an empty
                // ArrayList comes back.
                return tiipadList;
            }
            catch (Exception e)
            {
                // This wraps any failure, including one FindIsoBySubstance has already wrapped, so
                // the cause chain can hold two DataAccessExceptions in a row.
                throw new DataAccessException("Error retrieving iso for un number " + substance.SubstanceID, e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }
        
        /// <summary>
        /// Same shape as FindBySubstance. The materialId is matched against erg_material_id.
        /// </summary>
        public ArrayList FindByMaterialId(int materialId)
        {
            IDataReader dataRdr = null;
            IDbConnection connection = null;
            ArrayList tiipadList;

            try
            {
                // The materialId goes straight to the query parameter. An id with no distance rows
                // yields an empty list rather than an exception.
                tiipadList = FindIsoByMaterialId(materialId);
                connection = DbConnectionFactory.Instance.GetConnection();
                // Iterating tiipadList itself while adding TihGas entries would make the ArrayList
                // enumerator throw InvalidOperationException on the next step. A TihGas reached by
                // the loop would also fail the cast to Tiipad.
                foreach (Tiipad tiipad in tiipadList.ToArray())
                {
                    using (IDbCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = FIND_FORMULA_GUIDEPAGE + "@unNumber";
                        AddParameter(cmd, "@unNumber", tiipad.UnNumber);
                        cmd.CommandType = CommandType.Text;
                        DbConnectionFactory.Open(connection);
                        dataRdr = cmd.ExecuteReader();
                    }
                    while (dataRdr.Read())
                    {
                        TihGas tihGas = new TihGas();

                        tihGas.Formula = dataRdr.GetString(0);
                        tihGas.GasName = dataRdr.GetString(1);
                        tiipadList.Add(tihGas);
                    }
                    dataRdr.Close();
                }

                return tiipadList;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving iso for distance id number " + materialId, e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Values are always passed as parameters rather than concatenated, so the query constants
        /// end in a placeholder.
        /// </summary>
        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            // No DbType is set, so the parameter's type comes from how the provider treats the
            // boxed value.
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            // The name must match the placeholder appended to CommandText, because the two are
            // linked only by that string.
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Runs the substance query for substance.SubstanceID and maps each row into a Tiipad by
        /// ordinal. The query has no ORDER BY, so the list follows whatever order the database
        /// returns.
        /// </summary>
        private ArrayList FindIsoBySubstance(Substance substance)
        {
            ArrayList tiipadList = new ArrayList();
            Tiipad tiipad = null;
            IDataReader dataRdr = null;
            // Fetched before the try. A factory failure here skips this method's wrapping and is
            // wrapped only by the public caller's catch.
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = FIND_ALL_BY_SUBSTANCE_QUERY + "@substanceId";
                    AddParameter(cmd, "@substanceId", substance.SubstanceID);
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    // The assignments below write into the four distance groups without null
                    // checks, so a new Tiipad must already hold SmallDistances, LargeDistances,
                    // SmallDistancesMeter and LargeDistancesMeter.
                    tiipad = new Tiipad();
                    tiipad.Name = dataRdr.GetString(0);
                    // un_number is stored as text. A non-numeric value makes int.Parse throw,
                    // which surfaces as DataAccessException.
                    tiipad.UnNumber = int.Parse(dataRdr.GetString(1));
                    tiipad.ErgTiipadDistancesId = dataRdr.GetInt32(2);
                    tiipad.MaterialId = dataRdr.GetInt32(3);
                    // Only the note and the small metric isolation are NULL-checked. A NULL in any
                    // later column makes GetString throw, which fails the whole lookup.
                    if (!dataRdr.IsDBNull(4))
                    {
                        tiipad.Note = dataRdr.GetString(4);
                    }
                    if (!dataRdr.IsDBNull(5))
                    {
                        tiipad.SmallDistancesMeter.Isolation = dataRdr.GetString(5);
                    }
                    // Ordinals 5 to 10 are the _m columns and 11 to 16 the plain ones, in
                    // select-list order. For example, ordinal 8 is large_iso_m and fills
                    // LargeDistancesMeter.Isolation.
                    tiipad.SmallDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(6);
                    tiipad.SmallDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(7);
                    tiipad.LargeDistancesMeter.Isolation = dataRdr.GetString(8);
                    tiipad.LargeDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(9);
                    tiipad.LargeDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(10);
                    tiipad.SmallDistances.Isolation = dataRdr.GetString(11);
                    tiipad.SmallDistances.ProtectiveDistanceDay = dataRdr.GetString(12);
                    tiipad.SmallDistances.ProtectiveDistanceNight = dataRdr.GetString(13);
                    tiipad.LargeDistances.Isolation = dataRdr.GetString(14);
                    tiipad.LargeDistances.ProtectiveDistanceDay = dataRdr.GetString(15);
                    tiipad.LargeDistances.ProtectiveDistanceNight = dataRdr.GetString(16);
                    // is_water_reactive is read as a 16-bit integer, so the provider must report
                    // that column in a type GetInt16 accepts.
                    tiipad.IsWaterReactive = dataRdr.GetInt16(17);

                    tiipadList.Add(tiipad);
                }

                // Returning from inside the try still runs finally, so the reader and connection
                // are closed before the caller gets the list.
                return tiipadList;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving iso for substanceID " + substance.SubstanceID, e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }
        
        /// <summary>
        /// Uses the same ordinal mapping as FindIsoBySubstance, run against
        /// FIND_ALL_BY_MATERIAL_ID. Both methods read that one column layout by position, so a
        /// change to the column handling in one leaves the two finders mapping rows differently
        /// unless it is repeated in the other.
        /// </summary>
        private ArrayList FindIsoByMaterialId(int materialId)
        {
            ArrayList tiipadList = new ArrayList();
            Tiipad tiipad = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = FIND_ALL_BY_MATERIAL_ID + "@materialId";
                    AddParameter(cmd, "@materialId", materialId);
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    tiipad = new Tiipad();
                    tiipad.Name = dataRdr.GetString(0);
                    tiipad.UnNumber = int.Parse(dataRdr.GetString(1));
                    tiipad.ErgTiipadDistancesId = dataRdr.GetInt32(2);
                    tiipad.MaterialId = dataRdr.GetInt32(3);
                    if (!dataRdr.IsDBNull(4))
                    {
                        tiipad.Note = dataRdr.GetString(4);
                    }
                    if (!dataRdr.IsDBNull(5))
                    {
                        tiipad.SmallDistancesMeter.Isolation = dataRdr.GetString(5);
                    }
                    tiipad.SmallDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(6);
                    tiipad.SmallDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(7);
                    tiipad.LargeDistancesMeter.Isolation = dataRdr.GetString(8);
                    tiipad.LargeDistancesMeter.ProtectiveDistanceDay = dataRdr.GetString(9);
                    tiipad.LargeDistancesMeter.ProtectiveDistanceNight = dataRdr.GetString(10);
                    tiipad.SmallDistances.Isolation = dataRdr.GetString(11);
                    tiipad.SmallDistances.ProtectiveDistanceDay = dataRdr.GetString(12);
                    tiipad.SmallDistances.ProtectiveDistanceNight = dataRdr.GetString(13);
                    tiipad.LargeDistances.Isolation = dataRdr.GetString(14);
                    tiipad.LargeDistances.ProtectiveDistanceDay = dataRdr.GetString(15);
                    tiipad.LargeDistances.ProtectiveDistanceNight = dataRdr.GetString(16);
                    tiipad.IsWaterReactive = dataRdr.GetInt16(17);

                    tiipadList.Add(tiipad);
                }

                return tiipadList;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving iso for distanceId " + materialId, e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }
        #endregion

        #region Public Accessors
       /// <summary>
       /// Lists every water-reactive material paired with each toxic gas it produces, in guide sort
       /// order. An empty table gives an empty list, not null.
       /// </summary>
       public List<ErgMaterial> GetWaterReactiveMaterial()
       {
           List<ErgMaterial> erg = new List<ErgMaterial>();
            ErgMaterial ergMat = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = FIND_WATER_REACTIVE;
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    // A new ErgMaterial per row means each list element is a distinct object, even
                    // when two rows carry the same material.
                    ergMat = new ErgMaterial();
                    // un_number is parsed from text, so "0042" becomes 42 and its leading zeros
                    // are lost. A blank or non-numeric value throws FormatException and fails the
                    // whole list.
                    ergMat.UnNumber = int.Parse(dataRdr.GetString(0));
                    // This relies on ErgMaterial.GuidePage being non-null on a new instance.
                    ergMat.GuidePage.GuidePageNumber = dataRdr.GetInt32(1);
                    ergMat.Name = dataRdr.GetString(2);
                    // Formula comes from m2, the gas. UnNumber, guide number, Name and MaterialId
                    // come from m, the water-reactive material itself.
                    ergMat.Formula = dataRdr.GetString(3);
                    ergMat.MaterialId = dataRdr.GetInt32(4);

                    erg.Add(ergMat);
                }

                return erg;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving water reactive material data ", e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }
        #endregion
    }


}
