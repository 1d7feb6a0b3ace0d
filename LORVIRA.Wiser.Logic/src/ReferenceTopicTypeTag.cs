namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// Reference topic types named in code. Each name is the reference_topic_type.name it is
    /// looked up by.
    /// </summary>
    public enum ReferenceTopicTypeTag
    {
        Mapping
    }
}
