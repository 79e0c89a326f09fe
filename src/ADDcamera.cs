namespace BRARANIX
{
    /// <summary>
    /// One camera of the cameras file, which holds a JSON list of these.
    /// </summary>
    public class ADDcamera
    {
        public string Name { get; set; }
        public string IP { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The camera's main stream. An empty IP gives an empty link.
        /// </summary>
        public string GetRTSPUrl()
        {
            if (string.IsNullOrEmpty(IP)) return string.Empty;
            return $"rtsp://{Username}:{Password}@{IP}:554/cam/realmonitor?channel=1&subtype=0";
        }

        // The camera combo shows the name.
        public override string ToString()
        {
            return Name;
        }
    }
}
