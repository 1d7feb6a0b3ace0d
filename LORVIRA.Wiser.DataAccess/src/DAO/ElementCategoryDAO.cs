namespace LORVIRA.Wiser.DataAccess.DAO
{
    using System;
    using System.Data;
    using log4net;
    using LORVIRA.Wiser.DataAccess.Util;
    using LORVIRA.Wiser.DataAccess.Data;

    /// <summary>
    /// Data access class for element category information.
    /// </summary>
    public class ElementCategoryDAO
    {
        private static readonly ILog LOG = LogManager.GetLogger(typeof(ElementCategoryDAO));

        public static string[] MICRO_MEDEX_ELEMENTS_ABBRVS = { ABBREV_EMTR, ABBREV_EMCE, ABBREV_EMLAB, ABBREV_EMTOX };

        /** Provides the abbreviation for all STCC data sources. */
        public const string ABBREV_STCC = "STCC";

        /** Provides the abbreviation for all SHPN data sources. */
        public const string ABBREV_SHPN = "SHPN";

        /** Provides the abbreviation for all AEGL data sources. */
        public const string ABBREV_AEGL = "AEGL";

        /** Provides the abbreviation for all CHEM-R data sources. */
        public const string ABBREV_CHEMR = "CHEMR";

        /** Provides the abbreviation for ERG DOT data sources. */
        public const string ABBREV_ERG_DOT = "DOT";

        /** Provides the abbreviation for all EMCE data sources. */
        public const string ABBREV_EMCE = "EMCE";

        /** Provides the abbreviation for all EMLAB data sources. */
        public const string ABBREV_EMLAB = "EMLAB";

        /** Provides the abbreviation for all EMTOX data sources. */
        public const string ABBREV_EMTOX = "EMTOX";

        /** Provides the abbreviation for all EMTR data sources. */
        public const string ABBREV_EMTR = "EMTR";

        /** Provides the abbreviation for all Key Information data sources. */
        public const string ABBREV_KEY_INFO = "KEYI";

        /** Provides the abbreviation for all NFPA data sources. */
        public const string ABBREV_NFPA = "NFPA";

        /** Provides the abbreviation for all SCAT data sources. */
        public const string ABBREV_SCAT = "SCAT";

        /** Provides the abbreviation for protective distance element category. */
        public const string ABBREV_PROTD = "PROTD";

        /** Provides the abbreviation for protective barrier element category. */
        public const string ABBREV_PROTB  = "PROTB";

        public const string ABBREV_WMD = "WMD";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_FORMULA = "MF";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_WEIGHT = "MW";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_DEN_SPGRAV = "DEN";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_VAPOR_DENS = "VAPD";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_VAPOR_PRESSURE = "VAP";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_FLASH_PT = "FLPT";

        /** Provides the abbreviation for cp PH element category. */
        public const string ABBREV_PH = "PH";

        /** Provides the abbreviation for cp Melting Point element category. */
        public const string ABBREV_MELTING_PT = "MP";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_BOILING_PT = "BP";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_AUTOIGNITE_TEMP = "AUTO";

        /** Provides the abbreviation for all Chemical Properties data sources. */
        public const string ABBREV_VISCOSITY = "VISC";

        /** Provides the abbreviation for solubility element category. */
        public const string ABBREV_SOLUBILITY = "SOL";

        public const string ABBREV_IMG = "IMG";


		private static string ELEMENT_CATEGORY_ID = "element_category_id";
		private static string NAME = "name";
		private static string ABBREVIATION = "abbreviation";
		private static string SHORT_NAME = "short_name";
        private static string PROVIDER_CLASS = "provider_class";

		/// <summary>
		/// Obtains the element category id associated with the specified abbreviation.
		/// </summary>
		/// <param name="abbreviation">The element abbreviation as stored in the database.</param>
		/// <returns>The id of the element category.</returns>
		public static int FindElementCategoryIdByAbbreviation(string abbreviation)
		{
            // A missing category and a database failure both come back here as -1, because the
            // lookup logs errors and does not throw them.
            ElementCategory elCat = FindElementCategoryByAbbreviation(abbreviation);

            if (elCat != null) return elCat.ElementCategoryID;
            else return -1;
		}

        public static ElementCategory FindElementCategoryByAbbreviation(string abbreviation)
        {
            ElementCategory ec = null;

            IDataReader r = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            
            try
            {

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select element_category_id, name, abbreviation, provider_class from element_category where abbreviation=@abbreviation";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@abbreviation";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    param.Value = (object)abbreviation ?? DBNull.Value;
                    cmd.Parameters.Add(param);
                    DbConnectionFactory.Open(conn);
                    // If several rows share this abbreviation, SingleRow returns only the first,
                    // and which one that is depends on the database.
                    r = cmd.ExecuteReader(CommandBehavior.SingleRow);
                }

                if (r.Read())
                {
                    ec = new ElementCategory();
                    ec.ElementCategoryID = (int)r[ELEMENT_CATEGORY_ID];
                    // A DB null name makes this cast throw. That is logged, and the method returns
                    // null.
                    ec.Name = (string)r[NAME];
                    ec.Abbreviation = QueryUtil.GetString(r, ABBREVIATION);
                    ec.ProviderClassName = QueryUtil.GetString(r, PROVIDER_CLASS);
                }

            }
            catch (Exception e)
            {
                // Unlike the other lookups, this one logs the error and returns null instead of
                // throwing. Callers cannot tell a failure from "not found".
                LOG.Error("Error retrieving element category id for " + abbreviation, e);
            }

            finally
            {
                // cleanup
                if (r != null) r.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            return ec;
        }

        public static ElementCategory FindElementCategoryMenuDataByAbbrev(string abbreviation)
        {
            IDataReader r = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try
            {

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // Categories with no menu_item row are left out by the inner join. When there
                    // are several menu items, SingleRow keeps only the first.
                    cmd.CommandText = "SELECT element_category.element_category_id, element_category.abbreviation, "
                        + "menu_item.name, menu_item.short_name, element_category.provider_class "
                        + "FROM element_category INNER JOIN menu_item ON element_category.element_category_id = menu_item.element_category_id "
                        + @"WHERE     (element_category.abbreviation = @abbreviation)";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@abbreviation";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    param.Value = (object)abbreviation ?? DBNull.Value;
                    cmd.Parameters.Add(param);
                    DbConnectionFactory.Open(conn);
                    r = cmd.ExecuteReader(CommandBehavior.SingleRow);
                }

                if (r.Read())
                {
                    ElementCategory ec = new ElementCategory();
                    ec.ElementCategoryID = (int)r[ELEMENT_CATEGORY_ID];
                    // NAME resolves to the menu_item name column, because the joined select has no
                    // category name.
                    ec.Name = (string)r[NAME];
                    ec.Abbreviation = QueryUtil.GetString(r, ABBREVIATION);
                    ec.ProviderClassName = QueryUtil.GetString(r, PROVIDER_CLASS);
                    // Ordinal 3 is menu_item.short_name in this select list. That column is read
                    // by name only when it is not null.
                    if (!r.IsDBNull(3))
                        ec.ShortName = (string)r[SHORT_NAME];
                    return ec;
                }
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving element category id for " + abbreviation, e);
            }

            finally
            {
                // cleanup
                if (r != null) r.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            // This point is reached only when no row matched.
            return null;
        }

        public static ElementCategory FindById(int elCatId)
        {
            IDbConnection conn = null;
            IDataReader r = null;
            ElementCategory ec = null;

            try
            {
                conn = DbConnectionFactory.Instance.GetConnection();

                // setup the command to retrieve the element category for the specified id
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select ec.name, ec.abbreviation, ec.provider_class from element_category ec where element_category_id=@elCatId";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@elCatId";
                    param.DbType = DbType.Int32;
                    param.Direction = ParameterDirection.Input;
                    param.Value = elCatId;
                    cmd.Parameters.Add(param);

                    // open connection, execute reader
                    DbConnectionFactory.Open(conn);
                    r = cmd.ExecuteReader();
                }


                // if we got a record then we created an object
                if (r.Read())
                {
                    ec = new ElementCategory();
                    // The id is taken from the argument, because the select list does not include
                    // it.
                    ec.ElementCategoryID = elCatId;

                    // set values for the element category
                    ec.Name = QueryUtil.GetString(r, 0);
                    ec.Abbreviation = QueryUtil.GetString(r, 1);
                    ec.ProviderClassName = QueryUtil.GetString(r, 2);
                }
                else
                {
                    // This is thrown inside the try block, so the catch below wraps it a second
                    // time under a generic message.
                    throw new DataAccessException("The requested element category (" + elCatId + ") does not exist.");
                }

            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving element category information.", e);
            }
            finally
            {
                // cleanup
                if (r != null) r.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            return ec;
        }
	}
}
