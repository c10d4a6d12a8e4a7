using System.Configuration;

namespace Steam_Notifier.Properties
{
    /// <summary>
    /// The program's settings. User-scoped values are saved per user by Save(); their defaults are the
    /// placeholders that frmMain_Load compares against to detect an unconfigured setup.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono writes a value that this run has not assigned as empty text, and reads that back in
        // place of the saved value or the default. Assigning each value to itself first makes Save
        // write what the setting holds.
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        // A non-positive width tells Program.Main that no size has been saved yet.
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public System.Drawing.Size WindowSize
        {
            get { return (System.Drawing.Size)this["WindowSize"]; }
            set { this["WindowSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Name of bot goes here")]
        public string BotUsername
        {
            get { return (string)this["BotUsername"]; }
            set { this["BotUsername"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("from https://twitchapps.com/tmi/  (includes the \"oauth:\" prefix)")]
        public string BotOAuth
        {
            get { return (string)this["BotOAuth"]; }
            set { this["BotOAuth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Channel name to post in, when you change Steam game")]
        public string ChannelName
        {
            get { return (string)this["ChannelName"]; }
            set { this["ChannelName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("What message to post in channel (readme.txt for more info)")]
        public string ChannelMessage1
        {
            get { return (string)this["ChannelMessage1"]; }
            set { this["ChannelMessage1"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ChannelMessage2
        {
            get { return (string)this["ChannelMessage2"]; }
            set { this["ChannelMessage2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MonitorSteam
        {
            get { return (bool)this["MonitorSteam"]; }
            set { this["MonitorSteam"] = value; }
        }

        // Application-scoped: read from applicationSettings in Steam_Notifier.exe.config (App.config).
        // The store page of a game is SteamStoreURL followed by its app ID.
        [ApplicationScopedSetting]
        [DefaultSettingValue("https://store.steampowered.com/app/")]
        public string SteamStoreURL
        {
            get { return (string)this["SteamStoreURL"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("irc.twitch.tv")]
        public string TwitchIRCHost
        {
            get { return (string)this["TwitchIRCHost"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("6697")]
        public int TwitchIRCPort
        {
            get { return (int)this["TwitchIRCPort"]; }
        }
    }
}
