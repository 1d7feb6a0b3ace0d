namespace LORVIRA.Wiser.Logic.Formatters
{
    /// <summary>
    /// The ERG sentence codes the protective distance extract looks for, under the values
    /// GuidePageDataFormatter renders them by.
    /// </summary>
    public enum SentenceCode
    {
        IsLittle = 2,                   // the guide's category line
        PublicSafetyHeading = 3,        // major section heading
        EvacuationHeading = 4,          // subsection heading
        ProtectiveDistanceSelected = 5  // the guide number
    }
}
