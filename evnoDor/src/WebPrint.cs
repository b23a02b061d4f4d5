using System.Collections.Generic;

namespace WebPrint
{
    /// <summary>
    /// A fax server, as stored in FXServers.config beside the program.
    /// </summary>
    public class fServer
    {
        public string WelsaRixServerName { get; set; }
        public string WelsaRixServerUrl { get; set; }
        public bool WindowsaAuthentication { get; set; }

        public fServer()
        {
        }

        public fServer(string name, string url, bool windowsAuthentication)
        {
            WelsaRixServerName = name;
            WelsaRixServerUrl = url;
            WindowsaAuthentication = windowsAuthentication;
        }
    }

    /// <summary>
    /// The root of FXServers.config.
    /// </summary>
    public class FServers
    {
        public List<fServer> WelsaRixServer { get; set; }

        public FServers()
        {
            WelsaRixServer = new List<fServer>();
        }
    }

    /// <summary>
    /// A user profile, as stored in Profiles.config under AppData. FXPass holds the password
    /// encrypted with WebClient.Security.Secure, keyed by FXUserName.
    /// </summary>
    public class fProfile
    {
        public string ProfileName { get; set; }
        public string CompanyName { get; set; }
        public string SenderName { get; set; }
        public string FXUserName { get; set; }
        public string FXPass { get; set; }
        public bool SavePassword { get; set; }
        public bool AutoClose { get; set; }
        public bool ManualRawFax { get; set; }
    }

    /// <summary>
    /// The root of Profiles.config.
    /// </summary>
    public class Profiles
    {
        public List<fProfile> UserProfile { get; set; }

        public Profiles()
        {
            UserProfile = new List<fProfile>();
        }
    }
}
