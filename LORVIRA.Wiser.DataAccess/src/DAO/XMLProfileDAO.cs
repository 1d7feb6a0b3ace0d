using System.Collections;
using System.Xml;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// XMLProfileDAO.
    /// </summary>
    public class XMLProfileDAO : XmlDAO
	{
        private static string PROFILE_TAG = "PROFILE";
        private static string USERTYPE_TAG = "USERTYPE";
        private static string USER = "User";

        /// <summary>
        /// Shared by every instance and filled once from ProfileDAO; all lookups below depend on it
        /// holding at least one profile.
        /// </summary>
        private static ArrayList profiles;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rootNode"></param>
        public XMLProfileDAO(string fileName, string rootNode)
            : base(fileName, rootNode)
        {
            XmlNodeList nl = xmlDoc.GetElementsByTagName(PROFILE_TAG);

            // Cache portable profile info on startup
            if(profiles == null)
            {
                // Only the first constructed instance loads profiles; later instances reuse the
                // same list even if the source changes.
                profiles = ProfileDAO.GetProfiles();
            }

            // create default profile node if it doesn't exist
            if (nl.Count == 0)
            {
                // the root node will contain all the PROFILE nodes
                XmlNodeList rootNL = xmlDoc.GetElementsByTagName(rootNode);
                
                XmlNode profileNode = xmlDoc.CreateElement(PROFILE_TAG);
                // Assumes the root element exists; an empty node list would throw here.
                rootNL[0].AppendChild(profileNode);

                XmlElement elem = xmlDoc.CreateElement(USERTYPE_TAG);
                // The first cached profile is the default user type written into a new file.
                elem.SetAttribute(USER, ((Profile)profiles[0]).User);			
			    // nl is a live node list, so it now contains the PROFILE element appended above
			    // and index 0 resolves.
			    nl[0].AppendChild(elem);

                // Persist the default at once so the file always holds a PROFILE with a USERTYPE
                // child after construction.
                Save();
            }
        }

        /// <summary>
        /// Returns the profile of the stored user type.
        /// </summary>
        /// <returns></returns>
        public Profile GetUserType()
        {
            return (Profile)GetValue(null);
        }

        /// <summary>
        /// Sets the value of the stored user type node.
        /// </summary>
        /// <param name="type"></param>
        public void SetUserType(string type)
        {
            XmlNodeList nl = xmlDoc.GetElementsByTagName(USERTYPE_TAG);
            // Changes only the in-memory document; the new type is not written to the file until
            // Save is called.
            nl[0].Attributes.Item(0).Value = type;
        }

        /// <summary>
        /// AddValue.
        /// </summary>
        /// <param name="node"></param>
        protected override void AddValue(object node)
        {
        }
        
        /// <summary>
        /// GetValue.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override object GetValue(string key)
        {
            XmlNodeList nl = xmlDoc.GetElementsByTagName(PROFILE_TAG);
            // Reads the first attribute of the first child of the first PROFILE, which the
            // constructor creates as the User attribute.
            string type = nl[0].FirstChild.Attributes.Item(0).Value;

            // Find the cached object with type. 
            foreach (Profile obj in profiles)
            {
                if (obj.User.Equals(type))
                {
                    return obj;
                }
            }

            // An unknown stored type falls back to the first profile and resets the stored value
            // to match.
            Profile def = (Profile)profiles[0];
            SetUserType(def.User);
            return def;
        }

        /// <summary>
        /// GetValues.
        /// </summary>
        /// <returns></returns>
        protected override ArrayList GetValues()
        {
            // There is only ever one stored profile, so the list always has exactly one entry.
            ArrayList list = new ArrayList();
            list.Add(GetValue(null));
            return list;
        }

        /// <summary>
        /// DeleteValue.
        /// </summary>
        /// <param name="key"></param>
        protected override void DeleteValue(string key)
        {
        }
    }
}
