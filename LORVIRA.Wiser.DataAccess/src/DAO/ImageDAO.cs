/*
 * Loads image records and raw image bytes from the erg_image table, and image types from
 * erg_image_type, through static query methods. Each query method takes a connection from
 * DbConnectionFactory and builds a parameterised command. It opens the connection only just before
 * executing, and in a finally block closes the reader first and then hands the connection back to
 * DbConnectionFactory.Close. Row queries share the SELECT column list and turn each row into an
 * ErgImage through ReadErgImage, whose column-position constants must stay in step with that list.
 * Any failure inside the try is rethrown as a DataAccessException that carries the key being
 * looked up and the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Holds no state of its own; every member is static or a constant, so the query methods can be
    /// called in any order without setup.
    /// </summary>
    public class ImageDAO
    {
        /// <summary>
        /// Shared column list for the erg_image queries, ending in a space so a FROM clause can be
        /// appended directly. The order of these ten columns fixes the positions that the *_COL
        /// constants below read.
        /// </summary>
        private const string SELECT = "SELECT erg_image_id, erg_image_type_id, " +
                                              "title, short_title, " +
                                              "display_order, guide_number, image_width, image_height, search_value_id, text ";

        /// <summary>
        /// Zero-based reader positions that must match the SELECT list: text is the tenth column,
        /// so DESC_TEXT is 9. Adding or reordering a column in SELECT means shifting these to
        /// match, or ReadErgImage will read the wrong field.
        /// </summary>
        private const int ID_COL              = 0;
        private const int TYPE_ID_COL         = 1;
        private const int TITLE_COL           = 2;
        private const int SHORT_TITLE_COL     = 3;
        private const int DISPLAY_ORDER_COL   = 4;
        private const int GUIDE_NUMBER_COL    = 5;
        private const int IMAGE_WIDTH_COL     = 6;
        private const int IMAGE_HEIGHT_COL    = 7;
        private const int SERACH_VALUE_ID_COL = 8;
        private const int DESC_TEXT = 9;

        /// <summary>
        /// This method retrieves the images associated with the specified ImageType.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="restrictToSearchValue"> Boolean that indicates wether or not
        ///  to only return images that are associated with a search value </param>
        /// <returns> The List of images associated with the specified ErgImageType </returns>
        public static List<ErgImage> FindImages(ErgImageType imageType, bool restrictToSearchValue)
        {
            // Declared outside the try so the finally block can see it; it is still null there if
            // the command failed before ExecuteReader returned.
            IDataReader dataRdr = null;
            // The connection is obtained before the try, so a failure here is not wrapped in
            // DataAccessException and the finally block does not run.
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                List<ErgImage> list = new List<ErgImage>();
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // With restrictToSearchValue true the WHERE clause becomes erg_image_type_id =
                    // @ergImageTypeId AND e.search_value_id IS NOT NULL; with false the extra text
                    // is empty. Either way the rows come back sorted by display_order, and the
                    // list keeps that order.
                    cmd.CommandText = SELECT + " FROM erg_image e where e.erg_image_type_id = @ergImageTypeId" +
                                      (restrictToSearchValue ? " AND e.search_value_id IS NOT NULL" : string.Empty) +
                                      " ORDER BY e.display_order";

                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@ergImageTypeId";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    // The type id is bound as a parameter value instead of being spliced into the
                    // SQL. A null imageType fails here, and the catch block's own
                    // imageType.ErgImageTypeId then throws NullReferenceException instead of
                    // DataAccessException.
                    param.Value = imageType.ErgImageTypeId;
                    cmd.Parameters.Add(param);

                    // The connection is opened only after the command and its parameter are
                    // complete, which keeps it open for as short a time as possible.
                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    while (dataRdr.Read())
                    {
                        list.Add(ReadErgImage(dataRdr));
                    }
                }
                    // An image type with no images yields an empty list, not null.
                    return list;
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including mapping errors from ReadErgImage, is
                // wrapped with the type id in the message; the finally block still runs
                // afterwards.
                throw new DataAccessException("Error retrieving Images for image type " +
                    imageType.ErgImageTypeId, ex);
            }
            finally
            {
                // The reader is closed before the connection is released, because an open reader
                // still depends on its connection.
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
           
        }
        /// <summary>
        /// This method retrieves the ERG image data for the 
        /// specified image ID.
        /// </summary>
        /// <param name="imageId">The id of the image to retrieve</param>
        /// <returns>An image</returns>
        public static ErgImage FindImage(int imageId)
        {
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                ErgImage image = null;
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SELECT + " FROM erg_image e where e.erg_image_id = @imageId";

                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@imageId";
                    param.DbType = DbType.UInt32;
                    param.Direction = ParameterDirection.Input;
                    param.Value = imageId;
                    cmd.Parameters.Add(param);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    // Only the first matching row is mapped; when no image has this id, image
                    // stays null and the method returns null.
                    if (dataRdr.Read())
                    {
                        image = ImageDAO.ReadErgImage(dataRdr);
                    }
                }
                return image;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving ERG image for ID " +
                    imageId, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
        }
        /// <summary>
        /// This method retrieves the ERG image data for the 
        /// specified search value.
        /// </summary>
        /// <param name="searchValue">The SearchValue we're getting the image for</param>
        /// <returns>An image</returns>
        public static ErgImage FindImage(SearchValue searchValue)
        {
            // Delegates using the search value's id, so searchValue must not be null; a null
            // argument throws NullReferenceException here, before any wrapping in the called
            // method.
            return FindImageBySearchVal(searchValue.SearchValueID);
        }
        /// <summary>
        /// This method retrieves the ERG image data for the
        /// specified search value id.
        /// </summary>
        /// <param name="searchValueId"></param>
        /// <returns>An image</returns>
        public static ErgImage FindImageBySearchVal(int searchValueId)
        {
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                ErgImage image = null;
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SELECT + " FROM erg_image e where e.search_value_id = @searchValueId";

                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@searchValueId";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    param.Value = searchValueId;
                    cmd.Parameters.Add(param);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    // The query has no ORDER BY, so if several images share this search value id,
                    // the one returned depends on the database's row order.
                    if (dataRdr.Read())
                    {
                        image = ImageDAO.ReadErgImage(dataRdr);
                    }
                }
                return image;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving ERG image for value ID " +
                    searchValueId, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
        }
        /// <summary>
        /// Maps the id of each image that stands for a search value to that search value id.
        /// </summary>
        public static Dictionary<int, int> FindSearchValueIdsByImageId()
        {
            // QueryBuilder runs the query and maps each row with ReadErgImage, so the same column
            // list and positions apply; only images that have a search value are selected.
            Dictionary<int, int> lookup = new Dictionary<int, int>();
            foreach (ErgImage image in new QueryBuilder<ErgImage>(
                SELECT + " FROM erg_image e where e.search_value_id IS NOT NULL").Find(ReadErgImage))
            {
                // Uses the indexer instead of Add, so a repeated image id overwrites the earlier
                // entry instead of throwing. For example, image 12 with search value 40 gives
                // lookup[12] = 40.
                lookup[image.ErgImageId] = image.SearchValueId;
            }
            return lookup;
        }

        /// <summary>
        /// Retrieves the image data for the specified ImageID
        /// </summary>
        /// <param name="imageId">The image id whose data is to be returned</param>
        /// <returns>The image data in the form of a byte[]</returns>
        public static byte[] RetrieveImageData(int imageId)
        {
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                // Starts as a zero-length array, so an unknown image id returns no bytes instead
                // of null.
                byte[] image = new byte[0];
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Only the image column is selected, so both byte reads below use position 0.
                    cmd.CommandText = "SELECT image FROM erg_image e " +
                                      "where e.erg_image_id = " + imageId;

                    DbConnectionFactory.Open(cn);
              
                    //*****Obtain the bytes from the field 
                    dataRdr = cmd.ExecuteReader();
                    if (dataRdr.Read())
                    {
                        // Obtain the length of the array
                        long arrayLength = dataRdr.GetBytes(0, 0, null, 0, 0);
                        // Calling GetBytes with a null buffer returns the field's total length
                        // without copying anything. The array is sized to that length and then
                        // filled by a second call from offset 0. For example, a 2048-byte image
                        // gives arrayLength 2048 and one read of all 2048 bytes.
                        image = new byte[arrayLength];

                        // Obtain the field data
                        dataRdr.GetBytes(0, 0, image, 0, image.Length);
                    }
                }
                // Returns the filled array, or the zero-length array when no row matched.
                return image;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving Image data for image id " +
                    imageId, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
        }
        /// <summary>
        /// This method retrieves the Image Type associated with the
        /// given imageType
        /// </summary>
        /// <param name="imageType"></param>
        /// <returns></returns>
        public static ErgImageType FindImageType(string imageType)
        {
            IDataReader dataRdr = null;
            IDbConnection cn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                ErgImageType rv = null;
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Because of LIKE, the name is treated as a pattern: wildcard characters in
                    // imageType widen the match, and only the first row returned is used.
                    cmd.CommandText = "SELECT erg_image_type_id, name, title FROM erg_image_type e where e.name like " +
                        "@imageType";

                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@imageType";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    // A null imageType is sent as an empty string, which as a LIKE pattern matches
                    // only empty names, so in that case the method normally returns null.
                    param.Value = imageType ?? string.Empty;
                    cmd.Parameters.Add(param);

                    DbConnectionFactory.Open(cn);

                    dataRdr = cmd.ExecuteReader();
                    if (dataRdr.Read())
                    {
                        // Type id, name and title are read by position, in the order of the SELECT
                        // above; GetString on a NULL name or title would throw and be wrapped by
                        // the catch.
                        rv = new ErgImageType();
                        rv.ErgImageTypeId = dataRdr.GetInt32(0); 
                        rv.Name = dataRdr.GetString(1);
                        rv.Title = dataRdr.GetString(2);
                    }
                }
                return rv;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving ImageType for image type " + imageType, ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (cn != null)
                {
                    DbConnectionFactory.Close(cn);
                }
            }
        }
        /// <summary>
        /// This method reads the given IDataReader for ErgImage data,
        /// creates an ErgImage object out of the data and returns it.
        /// </summary>
        /// <param name="dataRdr">The datareader to read from</param>
        /// <returns>An ErgImage</returns>
        static private ErgImage ReadErgImage(IDataReader dataRdr)
        {

            // Maps only the reader's current row and never advances it, so the calling method owns
            // the Read loop and the closing of the reader.
            ErgImage image = new ErgImage();

            image.ErgImageId = dataRdr.GetInt32(ID_COL);
            image.ErgImageTypeId = dataRdr.GetInt32(TYPE_ID_COL);
            // Text columns go through QueryUtil.GetString, while id, display order, width and
            // height are read with GetInt32 directly, so a NULL in those columns throws.
            image.Title = QueryUtil.GetString(dataRdr, TITLE_COL);
            image.ShortTitle = QueryUtil.GetString(dataRdr, SHORT_TITLE_COL);
            image.DisplayOrder = dataRdr.GetInt32(DISPLAY_ORDER_COL);
            // The guide number is optional; when it is NULL the guide page number is not set at
            // all.
            if (!dataRdr.IsDBNull(GUIDE_NUMBER_COL))
            {
                image.GuidePage.GuidePageNumber = dataRdr.GetInt32(GUIDE_NUMBER_COL);
            }
            image.ImageWidth = dataRdr.GetInt32(IMAGE_WIDTH_COL);
            image.ImageHeight = dataRdr.GetInt32(IMAGE_HEIGHT_COL);
            // A NULL search value id leaves SearchValueId at whatever value a new ErgImage starts
            // with; FindSearchValueIdsByImageId avoids this case by selecting only non-NULL rows.
            if (!dataRdr.IsDBNull(SERACH_VALUE_ID_COL))
            {
                image.SearchValueId = dataRdr.GetInt32(SERACH_VALUE_ID_COL);
            }
            image.DescText = QueryUtil.GetString(dataRdr, DESC_TEXT);
            return image;
        }
    }
}
