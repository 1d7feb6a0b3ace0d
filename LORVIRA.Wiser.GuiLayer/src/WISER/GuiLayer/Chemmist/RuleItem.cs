/*
 * Pairs an integer id with a string value, both serialized as XML attributes.
 */
namespace LORVIRA.Wiser.GuiLayer.Chemmist {
    using System.Xml.Serialization;

    public class RuleItem {
        [XmlAttribute]
        public int id;

        [XmlAttribute]
        public string value;
    }
}
