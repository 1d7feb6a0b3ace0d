/*
 * Single shared factory that finds reference topic types, topics and documents by handing each
 * lookup to a DAO class. For a tool, it finds the topic type only when the tool's window class
 * matches the reference viewer's class name. It then deserializes the tool's XML argument into
 * ReferenceArgs and looks up the type named there.
 */
namespace LORVIRA.Wiser.Logic {
    using LORVIRA.Wiser.DataAccess.DAO;
    using LORVIRA.Wiser.DataAccess.Data;
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public class ReferenceFactory {
        /// <summary>
        /// Created once when the class loads, and the private constructor keeps Instance as the
        /// only object.
        /// </summary>
        private static ReferenceFactory sInstance = new ReferenceFactory();
        private const string REFERENCE_TOOL_CLASS_STR = "LORVIRA.Wiser.GuiLayer.Controls.Tools.ReferenceViewerTool";

        private ReferenceFactory() {
        }

        /// <summary>
        /// The string must be XML that XmlSerializer maps to ReferenceArgs, and malformed input
        /// makes Deserialize throw InvalidOperationException.
        /// </summary>
        public ReferenceArgs CreateArgs(string args) {
            StringReader reader = new StringReader(args);
            XmlSerializer serializer = new XmlSerializer(typeof(ReferenceArgs));
            return (ReferenceArgs) serializer.Deserialize(reader);
        }

        public ReferenceTopicType CreateTopicType(ReferenceTopicTypeTag topicTypeTag) {
            // The tag's enum member name is used as the lookup name.
            return this.CreateTopicType(topicTypeTag.ToString());
        }

        public ReferenceTopicType CreateTopicType(string topicTypeName) {
            return new ReferenceTopicTypeDAO().FindByName(topicTypeName);
        }

        public ReferenceTopic CreateTopic(ReferenceTopicType topicType, string topicTitle) {
            return ReferenceTopicDAO.FindTopic(topicType, topicTitle);
        }

        public ReferenceTopicType CreateToolTopicType(ToolInfo toolInfo) {
            ReferenceTopicType type = null;
            // Any other window class returns null without reading Arg, and so does a null
            // ReferenceArgs.
            if (REFERENCE_TOOL_CLASS_STR.Equals(toolInfo.WinClass)) {
                ReferenceArgs args = this.CreateArgs(toolInfo.Arg);
                if (args != null) {
                    type = this.CreateTopicType(args.TopicType);
                }
            }
            return type;
        }

        public ReferenceDocument CreateDocument(string fileName) {
            return ReferenceDocumentDAO.FindReferenceDocumentByFileName(fileName);
        }

        public static ReferenceFactory Instance {
            get {
                return sInstance;
            }
        }
    }
}
