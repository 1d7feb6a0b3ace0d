namespace LORVIRA.Wiser.GuiLayer.Notifications
{
    /// <summary>
    /// The state of the "What's New" notifications of one reference topic type, kept in the
    /// user's settings.
    /// </summary>
    public class WiserNotifyTracker
    {
        /// <summary>
        /// The reference topic type that holds the "What's New" notes.
        /// </summary>
        public static string wiserWhatsNewTopicTypeName = "WhatsNew";

        public WiserNotifyTracker() { }

        public WiserNotifyTracker(string topicTypeName)
        {
            TopicTypeName = topicTypeName;
        }

        public string TopicTypeName { get; set; }
    }
}
