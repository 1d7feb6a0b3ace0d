/*
 * Looks up reference documents and their images by running one parameterized SELECT per static
 * method and mapping the first row, or every row, into data objects. Each call gets a connection
 * from DbConnectionFactory, opens it through the factory just before executing, and closes both
 * reader and connection in a finally block. Any failure inside the try is rethrown as
 * DataAccessException with the lookup key in the message. A typical path is to find a document by
 * file name, use its Id to load its content or image list, and then fetch the bytes for each
 * image.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO {
	/// <summary>
	/// Provides data methods for accessing the reference document table
	/// </summary>
	public class ReferenceDocumentDAO {

		/// <summary>
		/// Return the reference document with the given file name
		/// </summary>
		public static ReferenceDocument FindReferenceDocumentByFileName( string fileName ) {
			// Stays null when no row matches, so an unknown file name returns null rather than
			// throwing.
			ReferenceDocument doc = null;
			// Declared outside the try so the finally block can close it; it stays null if the
			// failure comes before ExecuteReader.
			IDataReader reader = null;
			// The connection is obtained before the try, so an exception from GetConnection
			// escapes without being wrapped in DataAccessException.
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try {
				// Find the reference document.
				using (IDbCommand cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT reference_document_id, title, reference_topic_type_id " +
						"FROM reference_document WHERE file_name = @typeName";
					cmd.CommandType = CommandType.Text;
					// Parameters
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@typeName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = fileName;
					cmd.Parameters.Add(param);
					DbConnectionFactory.Open(conn);
					reader = cmd.ExecuteReader();
				}
				// Only the first row is read; further rows with the same file name are ignored.
				if (reader.Read()) {
					// Ordinals follow the SELECT list (0 id, 1 title, 2 topic type id); the file
					// name comes from the argument, not from the row.
					doc = new ReferenceDocument(reader.GetInt32(0), reader.GetString(1),
					    fileName, reader.GetInt32(2));
				}
			} catch (Exception e) {
				// Wraps every failure, including mapping errors such as a null title column, and
				// keeps the original as the inner exception.
				throw new DataAccessException("Error retrieving reference document " +
				                              	"for file name " + fileName, e);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					DbConnectionFactory.Close(conn);
				}
			}
			return doc;
		}

		/// <summary>
		/// Return the decompressed content of the given reference document.
		/// </summary>
		public static string FindReferenceDocumentContent(
		                 	ReferenceDocument referenceDocument) {
			// Returned unchanged when no row matches, so a missing document and empty content look
			// the same to the caller.
			string content = string.Empty;
			IDataReader reader = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try {
				// Find the reference document.
				using (IDbCommand cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT content FROM reference_document " +
						"WHERE reference_document_id = @docIdName";
					cmd.CommandType = CommandType.Text;
					// Parameters
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@docIdName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = referenceDocument.Id;
					cmd.Parameters.Add(param);
					DbConnectionFactory.Open(conn);
					reader = cmd.ExecuteReader();
				}
				if (reader.Read()) {
					// The column holds compressed bytes; GetBinaryData reads column 0 and
					// ZipUtility turns it back into text.
					content = ZipUtility.DecompressString(
					          	QueryUtil.GetBinaryData(reader, 0));
				}
			} catch (Exception e) {
				throw new DataAccessException("Error retrieving reference document " +
				                              	"content for ID " + referenceDocument.Id, e);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					DbConnectionFactory.Close(conn);
				}
			}
			return content;
		}

		/// <summary>
		/// Find the list of images for the given reference document
		/// </summary>
		public static List<HtmlImage> FindReferenceDocumentImages(
		             	ReferenceDocument referenceDocument) {
			// Returned empty, never null, when the document has no images.
			List<HtmlImage> imageList = new List<HtmlImage>();
			IDataReader reader = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try {
				// Find the reference document.
				using (IDbCommand cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT reference_document_image_id, file_name " +
						"FROM reference_document_image WHERE reference_document_id = @docIdName";
					cmd.CommandType = CommandType.Text;
					// Parameters
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@docIdName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = referenceDocument.Id;
					cmd.Parameters.Add(param);
					DbConnectionFactory.Open(conn);
					reader = cmd.ExecuteReader();
				}
				// Each row becomes one ReferenceDocumentImage holding only its id and file name;
				// the query has no ORDER BY, so list order is whatever the database returns.
				while (reader.Read()) {
					ReferenceDocumentImage image =
						new ReferenceDocumentImage(reader.GetInt32(0),reader.GetString(1));
					imageList.Add(image);
				}
			} catch (Exception e) {
				throw new DataAccessException(
					"Error retrieving reference document image list for Id " + referenceDocument.Id, e);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					DbConnectionFactory.Close(conn);
				}
			}
			return imageList;
		}

		/// <summary>
		/// Return the image for this reference document.
		/// </summary>
		public static byte[] FindReferenceDocumentImage(
		                 	ReferenceDocumentImage referenceDocumentImage) {
			// Null when no image row has this id.
			byte[] imageValues = null;
			IDataReader reader = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try {
				// Find the image.
				using (IDbCommand cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT image FROM reference_document_image " +
						"WHERE reference_document_image_id = @imageIdName";
					cmd.CommandType = CommandType.Text;
					// Parameters
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@imageIdName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = referenceDocumentImage.Id;
					cmd.Parameters.Add(param);
					DbConnectionFactory.Open(conn);
					reader = cmd.ExecuteReader();
				}
				if (reader.Read()) {
					// Returned as stored, with no decompression, unlike the document content.
					imageValues = QueryUtil.GetBinaryData(reader, 0);
				}
			} catch (Exception e) {
				// The message names the image by file name, not by the id used in the query.
				throw new DataAccessException("Error retrieving reference document image for " +
				                              " reference document image file " +
				                              referenceDocumentImage.ImageFileName, e);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					DbConnectionFactory.Close(conn);
				}
			}
			return imageValues;
		}

		/// <summary>
		/// Return the reference document image with the given file name
		/// </summary>
		public static ReferenceDocumentImage FindReferenceDocumentImage(string fileName ) {
			// The result carries only id and file name; its bytes come from the overload that
			// takes a ReferenceDocumentImage.
			ReferenceDocumentImage image = null;
			IDataReader reader = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			try {
				// Find the image.
				using (IDbCommand cmd = conn.CreateCommand()) {
					cmd.CommandText = "SELECT reference_document_image_id, file_name " +
						"FROM reference_document_image WHERE file_name = @fileName";
					cmd.CommandType = CommandType.Text;
					// Parameters
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@fileName";
					param.DbType = DbType.String;
					param.Direction = ParameterDirection.Input;
					param.Value = fileName;
					cmd.Parameters.Add(param);
					DbConnectionFactory.Open(conn);
					reader = cmd.ExecuteReader();
				}
				if (reader.Read()) {
					image = new ReferenceDocumentImage(reader.GetInt32(0), reader.GetString(1));
				}
			} catch (Exception e) {
				throw new DataAccessException("Error retrieving reference document image for " +
				                              " reference document image file " +
				                              fileName, e);
			} finally {
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					DbConnectionFactory.Close(conn);
				}
			}
			return image;
		}

	}
}
