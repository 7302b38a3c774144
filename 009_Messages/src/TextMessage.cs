namespace Messages
{
    /// <summary>
    /// Represents a TextMessage.
    /// </summary>
    public class TextMessage
    {
        /// <summary>
        /// Not validated here; holds whatever the sender set, including null.
        /// </summary>
        public string Text { get; set; }
    }
}
