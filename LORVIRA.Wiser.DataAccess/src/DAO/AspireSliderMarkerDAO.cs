using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// DAO for aspire slider marker.
    /// </summary>
    public class AspireSliderMarkerDAO
    {
        /// <summary>
        /// Returns a listing of AspireSliderMarkers
        /// </summary>
        /// <returns>List of AspireSliderMarkers.</returns>
        public static List<AspireSliderMarker> getAll()
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // An empty table yields an empty list rather than null.
            List<AspireSliderMarker> markers = new List<AspireSliderMarker>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // Markers come back in ascending HTV order, which callers receive unchanged.
                    command.CommandText = "select asm.substance_name, asm.htv_value from aspire_slider_marker asm order by htv_value";
                    command.CommandType = CommandType.Text;

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // Arguments are in the reverse of the select order: column 1 is the HTV value
                    // and column 0 the substance name.
                    AspireSliderMarker marker = new AspireSliderMarker(
                        QueryUtil.GetDouble(dataRdr, 1),
                        QueryUtil.GetString(dataRdr, 0)
                    );
                    markers.Add(marker);
                }
            }
            catch (Exception e)
            {
                // Partial results are discarded when reading fails.
                throw new DataAccessException(
                    "Error retrieving slider marker data.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting values.
            return markers;
        }
    }
}
