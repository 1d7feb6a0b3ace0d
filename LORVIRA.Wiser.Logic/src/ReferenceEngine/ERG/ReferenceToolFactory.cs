using LORVIRA.Wiser.DataAccess.Data;
using System.Xml.Serialization;
using System.IO;

namespace LORVIRA.Wiser.Logic.ReferenceEngine.ERG
{
    /// <summary>
    /// Turns tool records into reference topic types using their XML-serialized arguments.
    /// </summary>
    public static class ReferenceToolFactory
    {
        private const string REFERENCE_TOOL_CLASS_STR = "LORVIRA.Wiser.GuiLayer.Controls.Tools.ReferenceViewerTool";

        /**
        * Create a ReferenceTopicType from a tool definition record
        * @param toolInfo the database record
        * @return ReferenceTopicType object
        */
        public static ReferenceTopicType CreateToolTopicType(ToolInfo toolInfo)
        {
            ReferenceTopicType topicType = null;

            // Only reference viewer tools carry ReferenceArgs; any other WinClass gives null.
            if (REFERENCE_TOOL_CLASS_STR.Equals(toolInfo.WinClass))
            {
                // load tool arguments
                ReferenceArgs args = CreateArgs(toolInfo.Arg);
                // Deserialize does not return null for a well-formed document, but invalid XML
                // throws here instead.
                if (args != null)
                {
                    topicType = ReferenceFactory.Instance.CreateTopicType(args.TopicType);
                }
            }

            return topicType;
        }

        /**
        * Create a ReferenceArgs from its serialized form
        * @param args serialized args
        * @return ReferenceArgs object
        */
        public static ReferenceArgs CreateArgs(string args)
        {
            // A null argument string makes StringReader throw ArgumentNullException.
            StringReader reader = new StringReader(args);
            XmlSerializer ser = new XmlSerializer(typeof(ReferenceArgs));
            return (ReferenceArgs)ser.Deserialize(reader);
        }
    }
}
