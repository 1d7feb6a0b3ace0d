namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// An object model of a WMD Guide page.
    /// </summary>
    public class WmdGuidePage
    {
        /// <summary>
        /// Stays null until the value comes from the database.
        /// </summary>
        private int? wmdGuidePageId = null;
        private string name;
        private int? pageNumber = null; 
        private string content;

        /// <summary>
        /// Gets or sets the id of the WMD Guide page in the database.
        /// Initialized to null because nonexistant WMD Guide pages do not have 
        /// a WMD Guide page ID available.
        /// </summary>
        public int? WmdGuidePageId
        {
            get { return wmdGuidePageId; }
            set { wmdGuidePageId = value; }
        }

        /// <summary>
        /// Gets or sets the "tip" (i.e. title of the WMD Guide page) for this WMD Guide page.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the page number of this WMD Guide page.
        /// Initialized to null because some WMD Guide pages do not have page numbers.
        /// </summary>
        public int? PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }

        /// <summary>
        /// Gets or sets the HTML content of this WMD Guide page.
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        
        /// <summary>
        /// Parameterless constructor for the WmdGuidePage class.
        /// </summary>
        public WmdGuidePage() {}

        /// <summary>
        /// Parameterized constructor for the WmdGuidePage class.
        /// </summary>
        /// <param name="wmdGuidePageId">The automatically generated (cannot be specified at creation) database ID.</param>
        /// <param name="name">The title of this WMD Guide page.</param>
        /// <param name="pageNumber">The page number of this WMD Guide page.</param>
        /// <param name="content">The HTML content of this WMD Guide page.</param>
        public WmdGuidePage(int wmdGuidePageId, string name, int pageNumber, string content)
        {
            this.wmdGuidePageId = wmdGuidePageId;
            this.name = name;
            this.pageNumber = pageNumber;
            this.content = content;
        }
    }
}
