namespace LORVIRA.Wiser.Logic.Formatters
{
    /// <summary>
    /// The ERG sentence codes the protective distance extract looks for, under the values
    /// GuidePageDataFormatter renders them by.
    /// </summary>
    public enum SentenceCode
    {
        HeaderCategory = 2,             // the guide's category line
        MajorSection = 3,               // major section heading
        Subsection = 4,                 // subsection heading
        HeaderGuideNumber = 5           // the guide number
    }
}
