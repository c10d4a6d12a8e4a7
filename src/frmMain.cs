/*
 * Runs a tray application that watches the registry value the Steam client sets for the running
 * game and announces each new game in a Twitch chat channel. The configuration form binds its text
 * boxes to the application settings, and each TextChanged handler checks its input, colours the
 * box and saves at once. tmrPollRegistry drives the work: each tick reads the running app ID,
 * skips ignored IDs, fetches the store page for a description, writes Game*.txt files and, if the
 * OAuth and username boxes are green, logs into Twitch IRC over TLS and posts the configured
 * messages. RunningAppID holds the last game handled, so a game is announced once until it changes
 * or a failure resets it to 0. Errors go to Errors.txt through DebugMessage, with the token text
 * masked.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace Steam_Notifier
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Placeholder shown in the OAuth box while no token is entered; CheckOAuth and
        /// frmMain_Load compare against this exact text, so changing it changes what counts as "not
        /// configured".
        /// </summary>
        String NoOAuth = "from https://twitchapps.com/tmi/  (includes the \"oauth:\" prefix)";
        /// <summary>
        /// Set just before a close that must really end the program; frmMain_FormClosing otherwise
        /// turns a close of the visible form into a hide.
        /// </summary>
        private bool ReallyClose = false;
        /// <summary>
        /// Set by the Retry menu item and consumed by the next tmrPollRegistry tick, which copies
        /// it into a local flag and clears it, so verbose logging covers exactly one tick.
        /// </summary>
        bool LogEVERYTHING = false;
        /// <summary>
        /// ID of the last game whose details were fully gathered; 0 means none, and failure paths
        /// reset it to 0 so the next tick handles the current game again.
        /// </summary>
        int RunningAppID = 0;
        /// <summary>
        /// Name, description and URL of that game, substituted into the channel messages; the Retry
        /// item and the IRC failure paths clear them.
        /// </summary>
        string RunningAppURL = "";
        string RunningAppName = "";
        string RunningAppDescription = "";
        /// <summary>
        /// Numeric prefixes read from IgnoredIDs.txt by LoadIgnored; a running app ID equal to any
        /// entry is skipped.
        /// </summary>
        List<string> IgnoreIDs = new List<string>();
        /// <summary>
        /// While false, LoadIgnored leaves the text box alone and txtIgnoredGameIDs_TextChanged
        /// does nothing, which stops the box and the file from rewriting each other in a loop.
        /// </summary>
        bool UpdateIgnored = true;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The tray icon gets its menu here, so Monitor Steam, Retry and Exit become
                // reachable even while the form is hidden.
                notifyIcon1.ContextMenuStrip = contextMenuStrip1;

                // The designer bound the source to the Settings type only; pointing it at the live
                // Default instance makes the bound boxes show and edit the saved values.
                settingsBindingSource.DataSource = Steam_Notifier.Properties.Settings.Default;

                // Runs once after binding so the OAuth box gets its mask and colour even if its
                // TextChanged did not fire during binding.
                CheckOAuth();

                // Opened writable only so the same call matches the one in
                // startWithWindowsToolStripMenuItem_Click; here the value is only read to set the
                // check mark.
                RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                if (rkApp != null)
                {
                    if (rkApp.GetValue("Valdebex.SteamNotifier") == null)
                    {
                        startWithWindowsToolStripMenuItem.Checked = false;
                    }
                    else
                    {
                        startWithWindowsToolStripMenuItem.Checked = true;
                    }
                    rkApp.Close();
                }

                // The saved MonitorSteam setting decides at startup whether polling runs; green
                // icon means polling, red means stopped.
                startToolStripMenuItem.Checked = Steam_Notifier.Properties.Settings.Default.MonitorSteam;

                if (Steam_Notifier.Properties.Settings.Default.MonitorSteam == true)
                {
                    notifyIcon1.Icon = Steam_Notifier.Properties.Resources.sn_green;
                    tmrPollRegistry.Enabled = true;
                }
                else
                {
                    notifyIcon1.Icon = Steam_Notifier.Properties.Resources.sn_red;
                    tmrPollRegistry.Enabled = false;
                }

                // UpdateIgnored is true at this point, so the text box is refilled from the file
                // as well as the ID list.
                LoadIgnored();

                // If any one setting differs from its default placeholder, the program counts as
                // configured and the form hides itself on timer1's first tick; an untouched setup
                // keeps the form open for first-time entry.
                if (Steam_Notifier.Properties.Settings.Default.BotUsername != "Name of bot goes here"
                    ||
                    Steam_Notifier.Properties.Settings.Default.BotOAuth != NoOAuth
                    ||
                    Steam_Notifier.Properties.Settings.Default.ChannelName != "Channel name to post in, when you change Steam game"
                    ||
                    Steam_Notifier.Properties.Settings.Default.ChannelMessage1 != "What message to post in channel (readme.txt for more info)")
                {
                    // timer1 has a 1 ms interval and hides the form on its first tick, after Load
                    // has finished and the form has been shown.
                    timer1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                DebugMessage(ex.ToString());
                // ReallyClose is set before Application.Exit so frmMain_FormClosing does not
                // cancel the close by hiding the form.
                MessageBox.Show("Steam Notifier failed to load!\r\n\r\nPlease check the Errors.txt file and contact Valdebex for an updated version", "Critical Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ReallyClose = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Rebuilds IgnoreIDs from IgnoredIDs.txt in the program folder; if the file is missing,
        /// the list and the box keep what they hold.
        /// </summary>
        private void LoadIgnored()
        {
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "IgnoredIDs.txt"))
            {
                // The whole file is read into memory before the box is touched; setting the box's
                // Text raises txtIgnoredGameIDs_TextChanged, which rewrites this file when
                // UpdateIgnored is true.
                string[] FileContents = System.IO.File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "IgnoredIDs.txt");
                IgnoreIDs.Clear();
                if (UpdateIgnored)
                {
                    txtIgnoredGameIDs.Text = "";
                }
                for (int i = 0; i < FileContents.Length; i++)
                {
                    string CurrentID = "";
                    // Blank or whitespace-only lines are dropped entirely, from both the list and
                    // the box.
                    if (FileContents[i].Trim(new Char[] { ' ', '\t', '\r', '\n' }).Length > 0)
                    {
                        string Check = FileContents[i].Trim(new Char[] { ' ', '\t', '\r', '\n' });
                        // Only the leading run of digits becomes the ID, so a line may carry a
                        // note after it: "440 Team game" gives "440", while "abc" gives an empty
                        // string that no app ID will ever match.
                        for (int Count = 0; Count < Check.Length; Count++)
                        {
                            char Character = Check[Count];
                            if (Character >= '0' && Character <= '9')
                            {
                                CurrentID += Character.ToString();
                            }
                            else
                            {
                                break;
                            }
                        }
                        IgnoreIDs.Add(CurrentID);
                        if (UpdateIgnored)
                        {
                            // The box gets the trimmed full line, notes included, so the user's
                            // text survives the reload even though only the digits are matched.
                            txtIgnoredGameIDs.Text += FileContents[i].Trim(new Char[] { ' ', '\t', '\r', '\n' }) + "\r\n";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckOAuth runs before the save so that an emptied box is first refilled with the
        /// placeholder, which is then what gets stored.
        /// </summary>
        private void txtBotOAuth_TextChanged(object sender, EventArgs e)
        {
            CheckOAuth();
            Steam_Notifier.Properties.Settings.Default.BotOAuth = txtBotOAuth.Text;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        private void CheckOAuth()
        {
            // Setting Text here raises this box's TextChanged again, so txtBotOAuth_TextChanged
            // re-enters and saves the placeholder.
            if (txtBotOAuth.Text == "")
            {
                txtBotOAuth.Text = NoOAuth;
                // Borrows the colour of a box that is never recoloured, giving the neutral window
                // colour instead of green or pink.
                txtBotOAuth.BackColor = txtChannelMessage1.BackColor;
            }

            if (txtBotOAuth.Text == NoOAuth)
            {
                txtBotOAuth.PasswordChar = '\0'; //'\0' sets it to 'no' password char
                txtBotOAuth.BackColor = txtChannelMessage1.BackColor;
            }
            else
            {
                txtBotOAuth.PasswordChar = '*';
                // A token passes only at exactly 36 characters starting with "oauth:", i.e. the
                // prefix plus 30 more characters; any other length or prefix turns the box pink.
                if (txtBotOAuth.Text.Length == 36)
                {
                    if (txtBotOAuth.Text.StartsWith("oauth:"))
                    {
                        // The LightGreen colour is also the go-ahead read by tmrPollRegistry_Tick
                        // before it contacts Twitch, so this check gates posting.
                        txtBotOAuth.BackColor = Color.FromName("LightGreen");
                    }
                    else
                    {
                        txtBotOAuth.BackColor = Color.FromName("Pink");
                    }
                }
                else
                {
                    txtBotOAuth.BackColor = Color.FromName("Pink");
                }
            }
        }

        /// <summary>
        /// Colours the username box and saves it; empty is neutral, a space or any uppercase letter
        /// is pink, anything else green. "MyBot" is pink, "mybot" is green.
        /// </summary>
        private void txtBotUsername_TextChanged(object sender, EventArgs e)
        {
            if (txtBotUsername.Text == "")
            {
                txtBotUsername.BackColor = txtChannelMessage1.BackColor;
            }
            else
            {
                if (txtBotUsername.Text.Contains(" "))
                {
                    txtBotUsername.BackColor = Color.FromName("Pink");
                }
                else
                {
                    // Comparing with the lowercased text detects any uppercase character without
                    // listing them.
                    if (txtBotUsername.Text != txtBotUsername.Text.ToLower())
                    {
                        txtBotUsername.BackColor = Color.FromName("Pink");
                    }
                    else
                    {
                        txtBotUsername.BackColor = Color.FromName("LightGreen");
                    }
                }
            }
            Steam_Notifier.Properties.Settings.Default.BotUsername = txtBotUsername.Text;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The channel name is saved as typed; tmrPollRegistry_Tick lowercases it when it joins and
        /// posts.
        /// </summary>
        private void txtChannelName_TextChanged(object sender, EventArgs e)
        {
            Steam_Notifier.Properties.Settings.Default.ChannelName = txtChannelName.Text;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        private void txtChannelMessage_TextChanged(object sender, EventArgs e)
        {
            Steam_Notifier.Properties.Settings.Default.ChannelMessage1 = txtChannelMessage1.Text;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Persists the size after a drag ends; Program.Main falls back to a default size when no
        /// positive width has been saved.
        /// </summary>
        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            Steam_Notifier.Properties.Settings.Default.WindowSize = this.Size;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marks the close as real so frmMain_FormClosing disposes the tray icon and lets the
            // form close instead of hiding it.
            ReallyClose = true;
            this.Close();
        }

        /// <summary>
        /// The tray icon raises both DoubleClick and MouseDoubleClick; both show and focus the
        /// form, so a double-click runs this twice with the same result.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            this.Visible = true;
            this.Activate();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Visible = true;
            this.Activate();
        }

        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = true;
            this.Activate();
        }

        /// <summary>
        /// Runs once: the timer disables itself before hiding the form, so the form is hidden a
        /// single time after startup.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.Visible = false;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close while hidden, such as a system shutdown, or one marked by ReallyClose goes
            // ahead; the tray icon is disposed so it does not linger in the notification area.
            if (this.Visible == false || ReallyClose == true)
            {
                notifyIcon1.Dispose();
            }
            else
            {
                this.Visible = false;
                // Cancelling turns the title-bar close into a hide, leaving polling running in the
                // tray.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggles monitoring from the current check mark; the setting is saved so the next start
        /// restores it, and stopping the timer is what actually pauses polling.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (startToolStripMenuItem.Checked)
            {
                startToolStripMenuItem.Checked = false;
                Steam_Notifier.Properties.Settings.Default.MonitorSteam = false;
                Steam_Notifier.Properties.Settings.Default.Save();
                notifyIcon1.Icon = Steam_Notifier.Properties.Resources.sn_red;
                tmrPollRegistry.Enabled = false;
            }
            else
            {
                startToolStripMenuItem.Checked = true;
                Steam_Notifier.Properties.Settings.Default.MonitorSteam = true;
                Steam_Notifier.Properties.Settings.Default.Save();
                notifyIcon1.Icon = Steam_Notifier.Properties.Resources.sn_green;
                tmrPollRegistry.Enabled = true;
            }
        }

        private void startWithWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The Run key under the current user holds the programs started at sign-in; a
                // value here with the executable path makes this program start with Windows.
                RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                if (rkApp != null)
                {
                    // Check to see the current state (running at startup or not)
                    if (rkApp.GetValue("Valdebex.SteamNotifier") == null)
                    {
                        // The value doesn't exist, the application is not set to run at startup
                        startWithWindowsToolStripMenuItem.Checked = true;
                        rkApp.SetValue("Valdebex.SteamNotifier", Application.ExecutablePath);
                    }
                    else
                    {
                        // The value exists, the application is set to run at startup
                        startWithWindowsToolStripMenuItem.Checked = false;
                        // The false argument makes a missing value not an error.
                        rkApp.DeleteValue("Valdebex.SteamNotifier", false);
                    }
                    rkApp.Close();
                }
            }
            catch (Exception ex)
            {
                // Registry errors are only logged; the menu click itself shows nothing to the
                // user.
                DebugMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Appends one timestamped line to Errors.txt in the program folder; every log call in the
        /// polling path goes through here.
        /// </summary>
        private void DebugMessage(string Message)
        {
            // Masks any occurrence of the OAuth box's current text, ignoring case, so exception
            // text or echoed lines that contain the token are not written to the file.
            Message = Message.Replace(txtBotOAuth.Text, "-=-= REDACTED =-=-", StringComparison.CurrentCultureIgnoreCase);
            // The "s" format gives a sortable local timestamp of the form yyyy-MM-ddTHH:mm:ss,
            // with the invariant culture keeping it the same on every machine.
            Message = "[" + DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + "] " + Message + "\r\n";
            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Errors.txt", Message);
        }

        /// <summary>
        /// Registry.GetValue for a value under HKEY_CURRENT_USER, read through a key that is closed
        /// again. Under Mono, Registry.GetValue leaves its key open, and an open key keeps the values
        /// it first read, so a change made by another process (the Steam client) would not be seen.
        /// </summary>
        private static object GetRegistryValue(string keyName, string valueName, object defaultValue)
        {
            // keyName must begin with the HKEY_CURRENT_USER prefix, which is cut off by its length
            // without being checked: "HKEY_CURRENT_USER\\Software\\Valve\\Steam" becomes
            // "Software\\Valve\\Steam".
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName.Substring("HKEY_CURRENT_USER\\".Length)))
            {
                // A missing key and a missing value both give the default, so callers see null for
                // either.
                return key == null ? defaultValue : key.GetValue(valueName, defaultValue);
            }
        }

        /// <summary>
        /// Runs on the UI thread once per Interval while monitoring is on; network and IRC waits
        /// inside it block the form until they finish or time out.
        /// </summary>
        private void tmrPollRegistry_Tick(object sender, EventArgs e)
        {
            // Each tick resets the interval to 1 second; failure paths set 5 seconds, which
            // therefore delays only the next tick.
            tmrPollRegistry.Interval = 1000; //1000 = 1 second... set it back to 1 second if there's a problem, which sets it to 5 seconds
            bool Logging = false;
            if (LogEVERYTHING)
            {
                LogEVERYTHING = false;
                Logging = true;
            }
            // Blank lines set off the verbose block in Errors.txt; with Logging false these lines
            // are skipped.
            if (Logging) DebugMessage(""); //logging
            if (Logging) DebugMessage(""); //logging
            if (Logging) DebugMessage("Reset was clicked, so logging EVERYTHING this time!");
            try
            {
                if (Logging) DebugMessage("[OK] Forcing Garbage Collect");
                System.GC.Collect();
                if (Logging) DebugMessage("[OK] Checking registry for currently running game.  Registry key: HKEY_CURRENT_USER\\Software\\Valve\\Steam\\RunningAppID"); //logging
                // The Steam client stores the running game's ID as a DWORD here, boxed as an int;
                // 0 means no game is running and null means the value or key is absent.
                object RunningApp = GetRegistryValue("HKEY_CURRENT_USER\\Software\\Valve\\Steam", "RunningAppID", null); // will be null if file isn't there, or will be 0 if no app is running
                if (RunningApp != null)
                {
                    if (Logging) DebugMessage("[OK] Found a registry entry.  Running App ID: " + ((int)RunningApp).ToString());
                    if (Logging) DebugMessage("[OK] Making sure that ID is not on the ignore list");

                    // A match ends the tick before RunningAppID is touched, so an ignored game is
                    // never announced and the previous game stays recorded.
                    foreach (string IgnoredID in IgnoreIDs)
                    {
                        if (RunningApp.ToString() == IgnoredID)
                        {
                            if (Logging) DebugMessage("[OK] Game ID is on the ignore list");
                            return;
                        }
                        else
                        {
                            if (Logging) DebugMessage("[OK] Game ID is not " + IgnoredID);
                        }
                    }

                    // Nothing happens while the same game keeps running: work is done only when
                    // the ID differs from the last one handled.
                    if ((int)RunningApp != RunningAppID)
                    {
                        if (Logging) DebugMessage("[OK] AppID is different to the last one, which was: " + RunningAppID.ToString());
                        if ((int)RunningApp == 0)
                        {
                            //we can clear all the variables now, since the game has been closed
                            if (Logging) DebugMessage("[OK] No app is running, so clearing all the Game*.txt files");
                            // Recording 0 means that starting any game later counts as a change.
                            RunningAppID = (int)RunningApp;
                            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameDescription.txt", "");
                            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameName.txt", "");
                            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameURL.txt", "");
                            return;
                        }
                        else
                        {
                            if (Logging) DebugMessage("[OK] Looking for game name in registry: HKEY_CURRENT_USER\\Software\\Valve\\Steam\\Apps\\" + ((int)RunningApp).ToString() + "\\Name");
                            // Steam keeps per-app data under Apps\<id>; the Name value is read as
                            // the game's title, and the cast to string below assumes a string
                            // value.
                            object AppName = GetRegistryValue("HKEY_CURRENT_USER\\Software\\Valve\\Steam\\Apps\\" + ((int)RunningApp).ToString(), "Name", null);
                            if (AppName == null)
                            {
                                DebugMessage("Failed to find a game name in registry");
                                // RunningAppID is not updated, so every following tick retries
                                // this game until its name appears.
                                return;
                            }
                            else
                            {
                                if (Logging) DebugMessage("[OK] Game name detected as: " + AppName.ToString());

                                // The store URL is the SteamStoreURL setting with the numeric app
                                // ID appended, e.g. ID 620 gives that URL followed by "620".
                                string URL = Steam_Notifier.Properties.Settings.Default.SteamStoreURL + ((int)RunningApp).ToString();

                                string html = "";
                                string description = "";

                                if (Logging) DebugMessage("[OK] Game webpage on Steam:  " + URL);
                                //get webpage from Steam
                                try
                                {
                                    if (Logging) DebugMessage("[OK] Attempting to grab the webpage from Steam");
                                    var request = (HttpWebRequest)WebRequest.Create(URL);
                                    request.Method = "GET";
                                    using (WebResponse response = request.GetResponse())
                                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                                    {
                                        html = reader.ReadToEnd();
                                        if (Logging) DebugMessage("[OK] Webpage captchered!");
                                        reader.Close();
                                        response.Close();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Resetting to 0 makes the next tick try this game again
                                    // instead of treating it as already handled.
                                    RunningAppID = 0;
                                    if (Logging) DebugMessage("Failed to grab Steam webpage");
                                    DebugMessage(ex.ToString());
                                    return;
                                }

                                if (html != "")
                                {
                                    if (Logging) DebugMessage("[OK] Dumping webpage to Last_Application.html");
                                    // The raw page is kept for inspecting why a description was or
                                    // wasn't found.
                                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "Last_Application.html", html); // for debugging
                                    if (Logging) DebugMessage("[OK] File created: Last_Application.html");
                                    if (Logging) DebugMessage("[OK] Checking for the start of description in the games Steam webpage:  <meta name=\"Description\" content=\"");
                                    ///////////// start desc = <meta name="Description" content="
                                    int StartOfDescription = html.IndexOf("<meta name=\"Description\" content=\"");
                                    // The description starts right after the 34-character meta tag
                                    // prefix: if the prefix starts at index 100, the text starts
                                    // at 134. An index of 0 or -1 counts as not found.
                                    if (StartOfDescription > 0)
                                    {
                                        description = html.Substring(StartOfDescription + 34);
                                        if (Logging) DebugMessage("[OK] Cutting " + (StartOfDescription + 34).ToString() + " characters off the font of the webpage");
                                        ///////////// end desc = ">
                                        if (Logging) DebugMessage("[OK] Checking for the end of description in the games Steam webpage:  \">");
                                        // Searching the shortened text means EndOfDescription is a
                                        // length counted from the description's start, so it can
                                        // be used as the Substring length directly.
                                        int EndOfDescription = description.IndexOf("\">");
                                        if (EndOfDescription > 0)
                                        {
                                            if (Logging) DebugMessage("[OK] Cutting everything after character " + EndOfDescription.ToString() + " off of the webpage");
                                            description = description.Substring(0, EndOfDescription);
                                            if (Logging) DebugMessage("[OK] Stripping whitespace from start & end of description");
                                            description = description.Trim(new Char[] { ' ', '\t', '\r', '\n' });
                                            if (Logging) DebugMessage("[OK] Description is: " + description);
                                        }
                                        else
                                        {
                                            DebugMessage("Could not find end of description");
                                            // These returns leave RunningAppID unchanged, so the
                                            // same game is parsed again on the next tick.
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        DebugMessage("Could not find start of description");
                                        return;
                                    }
                                }
                                else
                                {
                                    // An empty page falls through with an empty description, so
                                    // the check below skips updating the Running* fields and the
                                    // Game*.txt files.
                                    RunningAppID = 0;
                                    DebugMessage("Steam returned an empty webpage for some reason?!  Were we disconnected?");
                                }


                                if (Logging) DebugMessage("[OK] Checking if we have all the required information to continue");
                                // Only with a name and a non-empty description does the game
                                // become the recorded one; the Game*.txt files then hold its name,
                                // description and store URL.
                                if (RunningApp != null && AppName != null && description != "")
                                {
                                    if (Logging) DebugMessage("[OK] Yup, we have everything... so setting the Running* variables and Game*.txt files");
                                    RunningAppID = (int)RunningApp;
                                    RunningAppName = (string)AppName;
                                    RunningAppDescription = description;
                                    RunningAppURL = URL;
                                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameName.txt", RunningAppName);
                                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameDescription.txt", RunningAppDescription);
                                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "GameURL.txt", RunningAppURL);
                                    if (Logging) DebugMessage("[OK] Game*.txt files created");
                                }
                                else
                                {
                                    if (Logging) DebugMessage("Nope... something is missing :(");
                                }

                                if (Logging) DebugMessage("[OK] Checking if OAuth box is green");
                                // The box colours set by CheckOAuth and txtBotUsername_TextChanged
                                // act as the validity checks; Twitch is contacted only when both
                                // are LightGreen.
                                if (txtBotOAuth.BackColor == Color.FromName("LightGreen"))
                                {
                                    if (Logging) DebugMessage("[OK] Yup :)");
                                    if (Logging) DebugMessage("[OK] Checking if Username is green");
                                    if (txtBotUsername.BackColor == Color.FromName("LightGreen"))
                                    {
                                        if (Logging) DebugMessage("[OK] Yup :)");
                                        if (Logging) DebugMessage("[OK] Creating TCP Client");
                                        TcpClient IRC = new TcpClient();
                                        // With these timeouts a stalled read or write fails after
                                        // 15 seconds and throws, landing in the outer catch, which
                                        // resets RunningAppID and slows the next tick to 5
                                        // seconds.
                                        IRC.ReceiveTimeout = 15000; //15 seconds should be plenty, considering Steam already took a while to throttle us and TCP connection would be instant if Twitch was letting us in
                                        IRC.SendTimeout = 15000; //15 seconds should be plenty, considering Steam already took a while to throttle us and TCP connection would be instant if Twitch was letting us in

                                        if (Logging) DebugMessage("[OK] Connecting to irc.twitch.tv:6697");
                                        // Host and port come from settings; the TLS handshake
                                        // below uses the same host name to check the server
                                        // certificate.
                                        IRC.Connect(Steam_Notifier.Properties.Settings.Default.TwitchIRCHost, Steam_Notifier.Properties.Settings.Default.TwitchIRCPort);
                                        SslStream IRCStream = new SslStream(IRC.GetStream());
                                        IRCStream.AuthenticateAsClient(Steam_Notifier.Properties.Settings.Default.TwitchIRCHost);
                                        StreamReader sr = new StreamReader(IRCStream);
                                        StreamWriter sw = new StreamWriter(IRCStream);
                                        if (Logging) DebugMessage("[OK] Sending OAuth: [REDACTED]");
                                        // The IRC login sends PASS before NICK; both sit in the
                                        // writer's buffer until the Flush below.
                                        sw.WriteLine("PASS " + txtBotOAuth.Text);
                                        if (Logging) DebugMessage("[OK] Sending Username: " + txtBotUsername.Text);
                                        sw.WriteLine("NICK " + txtBotUsername.Text);

                                        if (Logging) DebugMessage("[OK] Flushing the send buffer to Twitch");
                                        sw.Flush();
                                        //start wait for response on login

                                        //Read all the lines of text from the IRC we've just connected to

                                        if (Logging) DebugMessage("[OK] Checking for feedback from irc.twitch.tv:6697");
                                        bool WaitingResponse = true;
                                        string Line = "";

                                        // Lines are read until one of three outcomes: the end of
                                        // the welcome text (numeric 376), one of two login-failure
                                        // notices, or a closed connection; any other line is
                                        // skipped.
                                        while (WaitingResponse)
                                        {
                                            if (Logging) DebugMessage("[OK] Waiting for a line of text from Twitch");
                                            Line = sr.ReadLine();
                                            // ReadLine returns null when the server has closed the
                                            // connection.
                                            if (Line == null)
                                            {
                                                WaitingResponse = false;
                                                DebugMessage("Twitch is sending us NULLs.  This happens sometimes :( ");

                                                // The Running* fields are cleared so the game counts
                                                // as new and the post is tried again after the
                                                // 5-second wait.
                                                tmrPollRegistry.Interval = 5000;// wait 5 seconds before the next try
                                                RunningAppID = 0;
                                                RunningAppName = "";
                                                RunningAppDescription = "";
                                                RunningAppURL = "";
                                                return;
                                            }
                                            else
                                            {
                                                if (Logging) DebugMessage("[OK] From Twitch:  " + Line);
                                                // Marks the OAuth box pink and shows the form, and
                                                // since the IRC step requires a green box, later
                                                // ticks skip posting until the token is edited.
                                                if (Line == ":tmi.twitch.tv NOTICE * :Improperly formatted auth")
                                                {
                                                    WaitingResponse = false;
                                                    DebugMessage("Bot oauth token is wrong format.  It should be 36 characters long, and should start \"oauth:\".  Check page https://twitchapps.com/tmi/ for your oauth token");

                                                    txtBotOAuth.BackColor = Color.FromName("Pink");

                                                    this.Visible = true;
                                                    this.Activate();

                                                    tmrPollRegistry.Interval = 5000;// wait 5 seconds before the next try
                                                    RunningAppID = 0;
                                                    RunningAppName = "";
                                                    RunningAppDescription = "";
                                                    RunningAppURL = "";
                                                    return;
                                                }
                                                else if (Line == ":tmi.twitch.tv NOTICE * :Login authentication failed")
                                                {
                                                    WaitingResponse = false;
                                                    DebugMessage("Twitch login failed.  Check username at https://www.twitch.tv/settings/profile and OAuth at https://twitchapps.com/tmi/");

                                                    txtBotOAuth.BackColor = Color.FromName("Pink");
                                                    txtBotUsername.BackColor = Color.FromName("Pink");

                                                    this.Visible = true;
                                                    this.Activate();

                                                    tmrPollRegistry.Interval = 5000;// wait 5 seconds before the next try
                                                    RunningAppID = 0;
                                                    RunningAppName = "";
                                                    RunningAppDescription = "";
                                                    RunningAppURL = "";
                                                    return;
                                                }
                                                else if (Line.StartsWith(":tmi.twitch.tv 376 "))
                                                {
                                                    WaitingResponse = false;
                                                    if (Logging) DebugMessage("[OK] Twich authentication successful");
                                                }
                                            }
                                        }

                                        if (Logging) DebugMessage("[OK] Attempting to join channel: " + txtChannelName.Text.ToLower());
                                        // The channel is lowercased to match how Twitch names
                                        // channels; this JOIN is sent with the next Flush, or with
                                        // Close if both messages are empty.
                                        sw.WriteLine("JOIN #" + txtChannelName.Text.ToLower());

                                        string NewMessage = txtChannelMessage1.Text;

                                        //start message 1
                                        if (Logging) DebugMessage("[OK] If Message 1 exists, it will get parsed now...");
                                        // An empty message is skipped, so either message can be
                                        // turned off by clearing its box.
                                        if (NewMessage.Length > 0)
                                        {
                                            if (Logging) DebugMessage("[OK] Parsing Message 1 from: " + NewMessage);
                                            // Placeholders match regardless of case: "Now playing
                                            // [name] - [url]" for a game named "Portal 2" becomes
                                            // "Now playing Portal 2 - " followed by the store URL.
                                            NewMessage = NewMessage.Replace("[Name]", RunningAppName, StringComparison.CurrentCultureIgnoreCase);
                                            NewMessage = NewMessage.Replace("[Desc]", RunningAppDescription, StringComparison.CurrentCultureIgnoreCase);
                                            NewMessage = NewMessage.Replace("[URL]", RunningAppURL, StringComparison.CurrentCultureIgnoreCase);
                                            if (Logging) DebugMessage("[OK] Sending parsed Message 1 to Twitch: " + NewMessage);
                                            sw.WriteLine("PRIVMSG #" + txtChannelName.Text.ToLower() + " :" + NewMessage);
                                            sw.Flush();
                                            if (Logging) DebugMessage("[OK] Sent message");
                                        }
                                        // Message 2 gets the same substitution and is posted as a
                                        // separate line after message 1.
                                        NewMessage = txtChannelMessage2.Text;
                                        if (Logging) DebugMessage("[OK] If Message 2 exists, it will get parsed now...");
                                        if (NewMessage.Length > 0)
                                        {
                                            if (Logging) DebugMessage("[OK] Parsing Message 2 from: " + NewMessage);
                                            NewMessage = NewMessage.Replace("[Name]", RunningAppName, StringComparison.CurrentCultureIgnoreCase);
                                            NewMessage = NewMessage.Replace("[Desc]", RunningAppDescription, StringComparison.CurrentCultureIgnoreCase);
                                            NewMessage = NewMessage.Replace("[URL]", RunningAppURL, StringComparison.CurrentCultureIgnoreCase);
                                            if (Logging) DebugMessage("[OK] Sending parsed Message 2 to Twitch: " + NewMessage);
                                            sw.WriteLine("PRIVMSG #" + txtChannelName.Text.ToLower() + " :" + NewMessage);
                                            sw.Flush();
                                            if (Logging) DebugMessage("[OK] Sent message");
                                        }

                                        if (Logging) DebugMessage("[OK] Closing Twtich IRC connections");
                                        // Closing the writer flushes anything still buffered
                                        // before the connection goes away.
                                        sr.Close();
                                        sw.Close();
                                        IRC.Close();
                                        sr.Dispose();
                                        sw.Dispose();
                                        IRC.Dispose();
                                        if (Logging) DebugMessage("[OK] Closed Twitch IRC connections");
                                    }
                                    else
                                    {
                                        //logging
                                        DebugMessage("Bot Username is an invalid format.  Username should be all one word.  Check page: https://www.twitch.tv/settings/profile for your logged-in username");
                                    }
                                }
                                else
                                {
                                    //logging
                                    DebugMessage("Bot oauth token is wrong format.  It should be 36 characters long, and should start \"oauth:\".  Check page https://twitchapps.com/tmi/ for your oauth token");
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Logging) DebugMessage("[OK] No running game detected");
                    }
                }
                else
                {
                    DebugMessage("Steam is either not installed, or we couldn't get the Currently Running game from the registry.  Check with your system admin.");
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error, such as a failed cast, a socket error or a timeout, resets
                // the recorded game and waits 5 seconds before the next try.
                RunningAppID = 0;
                tmrPollRegistry.Interval = 5000;// wait 5 seconds before the next try
                DebugMessage(ex.ToString());
            }
            if (Logging) DebugMessage(""); // final log line
            if (Logging) DebugMessage(""); // final log line
        }

        /// <summary>
        /// Clearing the recorded game makes the next tick treat the current game as new and
        /// announce it again, with verbose logging for that one tick.
        /// </summary>
        private void retryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunningAppID = 0;
            RunningAppName = "";
            RunningAppDescription = "";
            RunningAppURL = "";
            LogEVERYTHING = true;
        }

        private void txtChannelMessage2_TextChanged(object sender, EventArgs e)
        {
            Steam_Notifier.Properties.Settings.Default.ChannelMessage2 = txtChannelMessage2.Text;
            Steam_Notifier.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Each edit rewrites IgnoredIDs.txt with the box text and rebuilds the ID list;
        /// UpdateIgnored is cleared around the reload so LoadIgnored does not rewrite the box being
        /// typed in.
        /// </summary>
        private void txtIgnoredGameIDs_TextChanged(object sender, EventArgs e)
        {
            // Also stops the re-entry that happens when LoadIgnored itself changes the box.
            if (UpdateIgnored == false)
            {
                return;
            }
            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "IgnoredIDs.txt", txtIgnoredGameIDs.Text);
            UpdateIgnored = false;
            LoadIgnored();
            UpdateIgnored = true;
        }
    }
}
