/*
 * Loads substance_image rows as SubstanceImage objects in three ways: a display-ordered list for
 * one substance, a single row by id, or the row matching a full or thumbnail file name, which is
 * wrapped as a SimpleHtmlImage. Every finder uses the column list in SUB_IMAGE_SELECT_FROM and
 * maps rows through ReadSubstanceImage, so the *_COL indexes must follow that list's order.
 * FindImageData fetches the full image bytes separately because the shared list leaves them out.
 * Each call takes its own connection and closes the reader and then the connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using log4net;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class SubstanceImageDAO
	{
		/// <summary>
		/// Zero-based ordinals into the select list of SUB_IMAGE_SELECT_FROM. For example,
		/// IMAGE_FILE_NAME_COL 7 is image_file_name, the eighth column.
		/// </summary>
		private const int ID_COL = 0;
		private const int TITLE_COL = 1;
		private const int DESCRIPTION_COL = 2;
		private const int IMAGE_THUMB_COL = 3;
		private const int IMAGE_THUMB_FILE_NAME_COL = 4;
		private const int IMAGE_THUMB_WIDTH = 5;
		private const int IMAGE_THUMB_HEIGHT = 6;
		private const int IMAGE_FILE_NAME_COL = 7;
		private const int BIBLIO_ID_COL = 8;
		private const int OID_COL = 9;

		/// <summary>
		/// The trailing space lets each finder append its where clause directly. The list carries
		/// the thumbnail bytes but not the full image column.
		/// </summary>
		private const string SUB_IMAGE_SELECT_FROM = "select substance_image_id, title, description, image_thumb, " +
									 "image_thumb_file_name, image_thumb_width, image_thumb_height, image_file_name, " +
		                             "biblio_id, oid from substance_image ";

		public static List<SubstanceImage> FindSubstanceImages(Substance substance)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			List<SubstanceImage> images = new List<SubstanceImage>();

			try
			{
				conn = DbConnectionFactory.Instance.GetConnection();
				using (IDbCommand dbCmd = conn.CreateCommand())
				{
					// With no matching rows the loop never runs, and an empty list is returned
					// rather than null.
					dbCmd.CommandText = SUB_IMAGE_SELECT_FROM + "where substance_id = @substanceId order by display_order";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter param = dbCmd.CreateParameter();
					param.ParameterName = "@substanceId";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = substance.SubstanceID;

					dbCmd.Parameters.Add(param);

					DbConnectionFactory.Open(conn);
					dataRdr = dbCmd.ExecuteReader();
				}

				while (dataRdr.Read())
				{
					images.Add(ReadSubstanceImage(dataRdr));
				}
			}
			catch (Exception e)
			{
				// Any failure is rethrown with the original as inner exception, including a bad
				// cast inside ReadSubstanceImage.
				throw new DataAccessException("Error retrieving substance image information.", e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();
				if (conn != null)
					DbConnectionFactory.Close(conn);
			}

			return images;
		}

		public static SubstanceImage FindSubstanceImage(int substanceImageId)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			// Stays null when no row has the given id, and the caller receives that null.
			SubstanceImage substanceImage = null;

			try
			{
				conn = DbConnectionFactory.Instance.GetConnection();
				using (IDbCommand dbCmd = conn.CreateCommand())
				{
					dbCmd.CommandText = SUB_IMAGE_SELECT_FROM + "where substance_image_id = @imageId";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter param = dbCmd.CreateParameter();
					param.ParameterName = "@imageId";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = substanceImageId;

					dbCmd.Parameters.Add(param);

					DbConnectionFactory.Open(conn);
					dataRdr = dbCmd.ExecuteReader();
				}

				if (dataRdr.Read())
				{
					substanceImage = ReadSubstanceImage(dataRdr);
				}
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving substance image information.", e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();
				if (conn != null)
					DbConnectionFactory.Close(conn);
			}

			return substanceImage;
		}

		public static SimpleHtmlImage FindHtmlImage(string fileName)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			SimpleHtmlImage image = null;

			try
			{
				conn = DbConnectionFactory.Instance.GetConnection();
				using (IDbCommand dbCmd = conn.CreateCommand())
				{
					// One parameter serves both comparisons, so a name matching either the full
					// image or the thumbnail finds the row. Only the first row is used.
					dbCmd.CommandText = SUB_IMAGE_SELECT_FROM + "where image_file_name = @fileName or image_thumb_file_name = @fileName";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter param = dbCmd.CreateParameter();
					param.ParameterName = "@fileName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = fileName;

					dbCmd.Parameters.Add(param);

					DbConnectionFactory.Open(conn);
					dataRdr = dbCmd.ExecuteReader();
				}

				if (dataRdr.Read())
				{
					SubstanceImage subImage = ReadSubstanceImage(dataRdr);

					if (subImage != null)
					{
						// The wrapper depends on which name matched. A request for image_file_name
						// wraps the SubstanceImage itself. A name that differs from it could only
						// have matched image_thumb_file_name, so it gets a SubstanceThumbImage
						// view.
						image = (subImage.ImageFileName.Equals(fileName)) ? new SimpleHtmlImage(subImage) : new SimpleHtmlImage(new SubstanceThumbImage(subImage));
					}
				}
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving substance image information.", e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();
				if (conn != null)
					DbConnectionFactory.Close(conn);
			}

			return image;
		}

		public static byte[] FindImageData(SubstanceImage substanceImage)
		{
			byte[] imageData = null;
			IDataReader dataRdr = null;
			// The connection is fetched before the try, so a failure here reaches the caller
			// unwrapped rather than as DataAccessException.
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = conn.CreateCommand())
				{
					// Returns null when no row has substanceImage.Id.
					dbCmd.CommandText = "SELECT image FROM substance_image WHERE substance_image_id = @imageIdName";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter param = dbCmd.CreateParameter();
					param.ParameterName = "@imageIdName";
					param.DbType = DbType.Int32;
					param.Direction = ParameterDirection.Input;
					param.Value = substanceImage.Id;

					dbCmd.Parameters.Add(param);

					DbConnectionFactory.Open(conn);
					dataRdr = dbCmd.ExecuteReader();
				}

				if (dataRdr.Read())
				{
					imageData = QueryUtil.GetBinaryData(dataRdr, 0);
				}
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving the substance image titled " + substanceImage.Title, e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();
				if (conn != null)
					DbConnectionFactory.Close(conn);
			}
			return imageData;
		}

		private static SubstanceImage ReadSubstanceImage(IDataReader dataRdr)
		{
			// The (int) casts on id, thumb width, thumb height and biblio_id throw on DBNull, and
			// callers wrap that throw. FindBiblio runs for every row while this reader is still
			// open.
			return new SubstanceImage((int) dataRdr[ID_COL], QueryUtil.GetString(dataRdr, TITLE_COL), QueryUtil.GetString(dataRdr, DESCRIPTION_COL),
				QueryUtil.GetBinaryData(dataRdr, IMAGE_THUMB_COL), QueryUtil.GetString(dataRdr, IMAGE_THUMB_FILE_NAME_COL),
				(int)dataRdr[IMAGE_THUMB_WIDTH], (int)dataRdr[IMAGE_THUMB_HEIGHT], QueryUtil.GetString(dataRdr, IMAGE_FILE_NAME_COL),
				BiblioDAO.FindBiblio((int) dataRdr[BIBLIO_ID_COL]), QueryUtil.GetString(dataRdr, OID_COL));
		}
	}
}
