using System.Xml.Serialization;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Points at one reference document by title and bare file name; all three values are written
	/// as XML attributes.
	/// </summary>
	public class ReferenceArgs
	{
		/// <summary>
		/// The display type of this document.
		/// Currently, this should not be used.
		/// </summary>
		private string mTopicType;

		/// <summary>
		/// The title of this document.
		/// </summary>
		private string mTopicTitle;

		/// <summary>
		/// This name does not include the path, just the file name.
		/// e.g. erg2008_300.htm
		/// </summary>
		private string mFileName;

		/// <summary>
		/// The display type of this document.
		/// Currently, this should not be used.
		/// </summary>
		[XmlAttribute]
		public string TopicType
		{
			get {return mTopicType;}
			set {mTopicType = value;}
		}

		/// <summary>
		/// The title of this document.
		/// </summary>
		[XmlAttribute]
		public string TopicTitle
		{
			get {return mTopicTitle;}
			set {mTopicTitle = value;}
		}

		/// <summary>
		/// This name does not include the path, just the file name.
		/// e.g. erg2008_300.htm
		/// </summary>
		[XmlAttribute]
		public string FileName
		{
			get {return mFileName;}
			set {mFileName = value;}
		}
	}
}
