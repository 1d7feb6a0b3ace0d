using System.Xml.Serialization;

namespace LORVIRA.Wiser.GuiElements.Controls.Tools
{
    /// <summary>
    /// Class to encapsulate all arguments of a Reference element
    /// </summary>
    public class ReferenceArgs
    {
        /// <summary>
        /// Backing fields start as null; XmlSerializer omits a null string attribute when saving,
        /// so an unset value is absent from the XML.
        /// </summary>
        private string mTopicType;
        private string mTopicTitle;
        private string mFileName;

        /// <summary>
        /// TopicType of the referenced Topic
        /// </summary>
        [XmlAttribute()]
        public string TopicType
        {
            get { return this.mTopicType; }
            set { this.mTopicType = value; }
        }

        /// <summary>
        /// Title of the referenced Topic
        /// </summary>
        [XmlAttribute()]
        public string TopicTitle
        {
            get { return this.mTopicTitle; }
            set { this.mTopicTitle = value; }
        }

        /// <summary>
        /// Filename of the referenced Topic
        /// </summary>
        [XmlAttribute()]
        public string FileName
        {
            get { return this.mFileName; }
            set { this.mFileName = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create this class when reading
        /// XML; removing it, or adding another constructor without keeping this one, breaks
        /// deserialization.
        /// </summary>
        public ReferenceArgs()
        {
 
        }
    }
}
