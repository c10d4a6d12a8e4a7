/*
 * Runs the program against a local store web server and a local chat server, both started once by
 * the Hosts fixture for the whole class. It checks the lines the chat server logs and the files
 * the program writes beside its exe. Each test runs Configure, starts the program with App, and
 * changes the running game through the SteamClient helper process, which writes the registry
 * values the program polls.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Steam_Notifier.Properties;
using Xunit;

namespace Steam_Notifier.Tests
{
    /// <summary>A running game announced in the chat stand-in, login failures, Retry, Errors.txt.</summary>
    public class AnnounceTests : IClassFixture<Hosts>
    {
        /// <summary>
        /// The description that the store page of app 440 yields. Message 2 set to [DESC] or [Desc]
        /// expands to it, so the tag matches regardless of case.
        /// </summary>
        const string TF2 = "Nine distinct classes provide a broad range of tactical abilities and personalities.";
        readonly Hosts hosts;

        public AnnounceTests(Hosts hosts)
        {
            this.hosts = hosts;
        }

        /// <summary>A first run configured for the stand-ins, with no game running.</summary>
        void Configure(string nick, string token, string message2)
        {
            App.FirstRun();
            // Must follow FirstRun, because its Reload drops these in-memory values. The program
            // reads them from the same Settings.Default, since App runs it in this process.
            hosts.Use();
            Settings.Default.BotUsername = nick;
            Settings.Default.BotOAuth = token;
            Settings.Default.ChannelName = "TestChannel";
            Settings.Default.ChannelMessage1 = "Now playing [name] ([Url])";
            Settings.Default.ChannelMessage2 = message2;
            Settings.Default.Save();
            // Ends any game a previous test left in the registry, so the program's first poll
            // finds none.
            Play(0, null);
        }

        /// <summary>The Steam client stand-in, in a process of its own: a game starts (ID and name) or ends (ID 0).</summary>
        void Play(int id, string name)
        {
            // For example, 440 and Team Fortress 2 give start 440 "Team Fortress 2"; the quotes
            // keep a name with spaces as one argument.
            string arguments = name == null ? "quit" : "start " + id + " \"" + name + "\"";
            Process client = Process.Start("mono", "\"" + hosts.Store + "/../SteamClient/bin/Debug/net48/SteamClient.exe\" " + arguments);
            client.WaitForExit();
            // The helper returns 2 when its arguments do not match its usage.
            Assert.Equal(0, client.ExitCode);
        }

        /// <summary>The lines the chat stand-in receives from now on, once there are count of them.</summary>
        string[] Receive(int count, Action action)
        {
            int before = hosts.Received().Length;
            action();
            // Waits up to 20 seconds. The sleep after it lets any further lines arrive, so an
            // extra line makes the caller's equality check fail.
            Assert.True(App.Wait(() => hosts.Received().Length >= before + count));
            Thread.Sleep(1500);
            return hosts.Received().Skip(before).ToArray();
        }

        static string Read(string file)
        {
            return File.ReadAllText(App.Folder + file);
        }

        [Fact]
        public void RunningGamesAreWrittenAndPostedUntilTheyEnd()
        {
            Configure(Hosts.Nick, Hosts.Token, "[DESC]");
            string url = Settings.Default.SteamStoreURL;
            using (App app = new App())
            {
                // The channel is joined in lower case. Then message 1 follows with its tags filled
                // in, and message 2 follows with the description.
                Assert.Equal(new[] { "JOIN #testchannel testbot", "PRIVMSG #testchannel testbot :Now playing Team Fortress 2 (" + url + "440)", "PRIVMSG #testchannel testbot :" + TF2 },
                             Receive(3, () => Play(440, "Team Fortress 2")));
                Assert.Equal("Team Fortress 2", Read("GameName.txt"));
                Assert.Equal(TF2, Read("GameDescription.txt"));
                Assert.Equal(url + "440", Read("GameURL.txt"));
                Assert.Equal(hosts.Page(440), Read("Last_Application.html"));

                // An emptied message 2 is not sent, and the edit counts from the next game on
                // without a restart.
                app.Do(() => app.Get<TextBox>("txtChannelMessage2").Text = "");
                Assert.Equal(new[] { "JOIN #testchannel testbot", "PRIVMSG #testchannel testbot :Now playing Dota 2 (" + url + "570)" },
                             Receive(2, () => Play(570, "Dota 2")));
                Assert.Equal("Dota 2", Read("GameName.txt"));
                Assert.StartsWith("Every day, millions of players", Read("GameDescription.txt"));
                Assert.Equal(url + "570", Read("GameURL.txt"));
                Assert.Equal(hosts.Page(570), Read("Last_Application.html"));

                // Only the second line begins with an ID, so 440 becomes ignored.
                app.Do(() => app.Get<TextBox>("txtIgnoredGameIDs").Text = "no ID here\r\n440 Team Fortress 2");
                int before = hosts.Received().Length;
                Play(440, "Team Fortress 2");
                // A fixed wait, since nothing should arrive: the ignored game posts nothing and
                // leaves the Dota 2 files in place.
                Thread.Sleep(3000);
                Assert.Equal(before, hosts.Received().Length);
                Assert.Equal("Dota 2", Read("GameName.txt"));
                Assert.Equal(hosts.Page(570), Read("Last_Application.html"));

                Play(0, null);
                // The end of the game empties the three text files.
                Assert.True(App.Wait(() => Read("GameName.txt") == "" && Read("GameDescription.txt") == "" && Read("GameURL.txt") == ""));
            }
        }

        [Fact]
        public void RefusedLoginsTurnTheBoxesPinkShowTheWindowAndRetryIn5Seconds()
        {
            // The chat server knows only testbot, so this login is refused.
            Configure("strangerbot", Hosts.Token, "[Desc]");
            int before = hosts.Received().Length;
            using (App app = new App())
            {
                TextBox username = app.Get<TextBox>("txtBotUsername");
                TextBox token = app.Get<TextBox>("txtBotOAuth");
                // A configured run hides the window within 2 seconds.
                Assert.True(App.Wait(() => !app.Do(() => app.Form.Visible), 2));
                Play(440, "Team Fortress 2");
                Assert.True(App.Wait(() => app.Do(() => app.Form.Visible)));
                Assert.Equal(Color.Pink, app.Do(() => username.BackColor));
                Assert.Equal(Color.Pink, app.Do(() => token.BackColor));
                // After a refused login, the poll timer is set to retry every 5 seconds.
                Assert.Equal(5000, app.Do(() => app.Get<System.Windows.Forms.Timer>("tmrPollRegistry").Interval));

                // A token of the right length and prefix whose form the server refuses: only the token box turns Pink.
                app.Do(() =>
                {
                    username.Text = Hosts.Nick;
                    token.Text = Hosts.Token.ToUpper().Replace("OAUTH:", "oauth:");
                    // Hidden again, so that the next refusal shows up as the window reappearing.
                    app.Form.Visible = false;
                });
                // The token passes the program's own length and prefix check before any login.
                Assert.Equal(Color.LightGreen, app.Do(() => token.BackColor));
                Assert.True(App.Wait(() => app.Do(() => app.Form.Visible)));
                Assert.Equal(Color.Pink, app.Do(() => token.BackColor));
                Assert.Equal(Color.LightGreen, app.Do(() => username.BackColor));
            }
            // The refused logins left no JOIN or PRIVMSG lines in the chat log.
            Assert.Equal(before, hosts.Received().Length);
        }

        [Fact]
        public void RetryPostsTheSameGameAgainAndLogsEveryStepWithTheTokenRedacted()
        {
            // Message 2 carries the token in upper case, to show that it is sent to chat but
            // hidden from the log.
            Configure(Hosts.Nick, Hosts.Token, "[Desc] " + Hosts.Token.ToUpper());
            using (App app = new App())
            {
                Assert.Equal(3, Receive(3, () => Play(440, "Team Fortress 2")).Length);
                Assert.False(File.Exists(App.Folder + "Errors.txt"));
                // Retry posts the same game again, although the running game did not change.
                string[] again = Receive(3, () => app.Click("retryToolStripMenuItem"));
                Assert.Equal(new[] { "JOIN #testchannel testbot", "PRIVMSG #testchannel testbot :Now playing Team Fortress 2 (" + Settings.Default.SteamStoreURL + "440)",
                                     "PRIVMSG #testchannel testbot :" + TF2 + " " + Hosts.Token.ToUpper() }, again);
            }
            string errors = Read("Errors.txt");
            Assert.Contains("Reset was clicked, so logging EVERYTHING this time!", errors);
            Assert.Contains("] [OK] Game name detected as: Team Fortress 2\r\n", errors);
            Assert.Contains("] [OK] Sent message\r\n", errors);
            Assert.Contains("Parsing Message 2 from: [Desc] -=-= REDACTED =-=-", errors);
            // The token appears nowhere in the log in any letter case, so the redaction ignores
            // case.
            Assert.Equal(-1, errors.IndexOf(Hosts.Token, StringComparison.OrdinalIgnoreCase));
        }
    }
}
