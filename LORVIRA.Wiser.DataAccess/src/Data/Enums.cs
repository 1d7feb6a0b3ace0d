namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// Wiser Criteria enums
    /// </summary>
    public enum SearchCriteria
    {
        CONTAINS,
        MATCHES,
        STARTS_WITH,
        // English-text search names used by the substance list.
        EN_BEGIN = STARTS_WITH,
        EN_CONTAIN = CONTAINS
    }

    /// <summary>
    /// Wiser ChemmistCriteria enums   
    /// </summary>
    public enum ChemmistCriteriaType
    {
        sign,
        symptom
    }

    /// <summary>
    /// Explicit values, likely stored or passed as integers; keep them stable when adding members.
    /// </summary>
    public enum MaterialSortOrder
    {
        NAME = 0,
        UN_NUMBER = 1,
        GUIDE_NUMBER = 2
    }

    /// <summary>
    /// Numeric values may be persisted; NONE at 0 is the default of an unset field.
    /// </summary>
    public enum SearchSubjectType
    {
        NONE = 0,
        PROPERTY = 1,
        SYMPTOM = 2,
        NFPA = 3,
        SUBSTANCE_CATEGORY = 4,
        ERG_IMAGE = 5,
        // PRIMARY is the first type listed (properties); SUBCAT is the substance category type.
        PRIMARY = PROPERTY,
        SUBCAT = SUBSTANCE_CATEGORY
    }

    /// <summary>
    /// Starts at 1, so a default of 0 matches no member.
    /// </summary>
    public enum SubstanceIdType
    {
        name = 1,
        alias = 2,
        casrn = 3,
        unna = 4,
        stcc = 5,
        UUI = 6,
        SMILES = 7
    }

    public enum NavigationViewEnums
    {
        REFERENCE,
        ERG_HOME,
        REFERENCE_TOPICS,
        GUIDE_PAGE,
        GUIDE_PAGE_LIST,
        ROAD,
        RAIL,
        PLACARD,
        GUIDE_LINE,
        GUIDE_LINE_SEARCH_UNNA,
        GUIDE_LINE_SEARCH_MATERIAL,
        GUIDE_LINE_SEARCH_GUIDE,
        TIIPAD_WATER_REACTIVE,
        TOOLBAR_BACK_BUTTON
    }

    /// <summary>
    /// An enumeration representing the various platforms that Wiser runs on
    /// </summary>
    public enum WinPlatform
    {
        /// <summary>
        /// Values are explicit; do not renumber existing platforms.
        /// </summary>
        Windows = 0,
        WinCe = 1,
        WebWiser = 2,
        // The same platforms under the names other callers use.
        Wiser = Windows,
        Desktop = Windows,
        PocketPC = WinCe,
        Web = WebWiser
    }

    /// <summary>
    /// An enumeration representing the 
    /// features that support either being enabled or
    /// having their disabled status inherited from another 
    /// feature.
    /// </summary>
    public enum Feature
    {
        None = 0,
        WindowsOnly = 1
    }
}
