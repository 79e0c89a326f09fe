namespace BRARANIX
{
    public static class MessageHelper
    {
        /// <summary>
        /// The text for the key from the Message resources, in the current UI culture.
        /// </summary>
        public static string GetMessage(string key)
        {
            return Message.ResourceManager.GetString(key);
        }
    }
}
