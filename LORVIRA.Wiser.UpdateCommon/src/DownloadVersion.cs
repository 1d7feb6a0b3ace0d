using System;
using System.Net;
using System.Xml;

namespace LORVIRA.Wiser.UpdateCommon
{
    /// <summary>
    /// <c>DownloadVersion</c> represent the XML download information from the WISER update server
    /// including the platform for which the download is avilable, and the version currently available
    /// on the server.  The download link for the update is encapsulated in the Wiser Update Checker
    /// form.
    /// </summary>
    public class DownloadVersion
    {
        #region Private Members

        private String platform;
        private String version;

        #endregion

        #region Accessors
        public String Platform {
            get {
                return this.platform;
            }
            set {
                this.platform = value;
            }
        }

        public String Version {
            get {
                return this.version;
            }
            set {
                this.version = value;
            }
        }
        #endregion

        /// <summary>
        /// Blocks on a synchronous web request. Network or XML errors surface as exceptions from
        /// the constructor, and the checker catches them.
        /// </summary>
        public DownloadVersion(String versionURI) {

            WebRequest webRequest = WebRequest.Create(versionURI);
            WebResponse webResponse = webRequest.GetResponse();
            XmlDocument doc = new XmlDocument();
            // Keeps the downloaded document from fetching DTDs or external entities while it
            // loads.
            doc.XmlResolver = null;

            doc.Load(webResponse.GetResponseStream());

            this.platform = GetElementText(doc, "platform");
            this.version = GetElementText(doc, "version");

        }

        /// <summary>
        /// Searches the whole document for the tag and returns the text of the first match, or null
        /// when the tag is absent.
        /// </summary>
        private String GetElementText(XmlDocument doc, String name) {
            if (doc.GetElementsByTagName(name).Count > 0) {
                return doc.GetElementsByTagName(name)[0].InnerText;
            } else {
                return null;
            }

        }

        /// <summary>
        /// Compares the version of the latest download available and the current installed version.
        /// </summary>
        public bool NewerThanInstalledVersion(string installedVersion) {

            bool retVal = false;

            // A missing version element yields false, so no update is offered.
            if (this.version != null) {

                String[] dVer = this.version.Split('.');
                // Both strings need at least three dot-separated integers, and fewer parts or
                // non-numeric text throws. Parts after the third are ignored. Example: 2.1.10
                // against 2.1.9 is newer at build, 2.0.5 against 2.1.0 stops at minor with false,
                // and equal versions return false.
                String[] iVer = installedVersion.Split('.');

                // compare Major Minor Build to see if there is a newer version
                for (int i = 0; i < 3; i++) {
                    if (Int32.Parse(dVer[i]) > Int32.Parse(iVer[i])) {
                        retVal = true;
                        break;
                    } else if (Int32.Parse(dVer[i]) < Int32.Parse(iVer[i])) {
                        break;
                    }
                }
            }

            return retVal;
        }
    }
}
