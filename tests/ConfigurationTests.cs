/*
 * Starts the program from a first run and checks the configuration window and its boxes. After
 * each exit, Reload reads back the user.config the program saved, since the program and the test
 * share Settings.Default in one process.
 */
using System.Drawing;
using System.Windows.Forms;
using Steam_Notifier.Properties;
using Xunit;

namespace Steam_Notifier.Tests
{
    /// <summary>The configuration window at start, and the settings edited in it.</summary>
    public class ConfigurationTests
    {
        [Fact]
        public void FirstRunKeepsTheWindowWithPlaceholdersAndAConfiguredRunHidesIt()
        {
            App.FirstRun();
            using (App app = new App())
            {
                // The wait for a hidden window times out, so a first run keeps the window open.
                Assert.False(App.Wait(() => !app.Do(() => app.Form.Visible), 2));
                // Each box shows its setting's default text.
                Assert.Equal("Name of bot goes here", app.Do(() => app.Get<TextBox>("txtBotUsername").Text));
                Assert.Equal("from https://twitchapps.com/tmi/  (includes the \"oauth:\" prefix)", app.Do(() => app.Get<TextBox>("txtBotOAuth").Text));
                Assert.Equal("Channel name to post in, when you change Steam game", app.Do(() => app.Get<TextBox>("txtChannelName").Text));
                Assert.Equal("What message to post in channel (readme.txt for more info)", app.Do(() => app.Get<TextBox>("txtChannelMessage1").Text));
                Assert.True(app.Exit());
            }

            // Leaving the first run saved the placeholders unchanged and monitoring on.
            Settings.Default.Reload();
            Assert.Equal("Channel name to post in, when you change Steam game", Settings.Default.ChannelName);
            Assert.True(Settings.Default.MonitorSteam);
            // With only the channel name changed from its placeholder, the next run already hides
            // the window.
            Settings.Default.ChannelName = "somechannel";
            Settings.Default.Save();
            using (App app = new App())
            {
                Assert.True(App.Wait(() => !app.Do(() => app.Form.Visible), 2));
            }
        }

        [Fact]
        public void UsernameAndTokenAreCheckedMaskedAndSaved()
        {
            App.FirstRun();
            using (App app = new App())
            {
                TextBox username = app.Get<TextBox>("txtBotUsername");
                TextBox token = app.Get<TextBox>("txtBotOAuth");
                Color plain = app.Do(() => app.Get<TextBox>("txtChannelMessage1").BackColor);
                // An empty name keeps the plain colour of an unchecked box. A space or a capital
                // letter turns it Pink, and lower-case letters alone turn it LightGreen.
                foreach (var test in new[] { new { Text = "", Colour = plain }, new { Text = "my bot", Colour = Color.Pink },
                                             new { Text = "MyBot", Colour = Color.Pink }, new { Text = "mybot", Colour = Color.LightGreen } })
                {
                    app.Do(() => username.Text = test.Text);
                    // Compared as ARGB values, because Color equality also compares names, and a
                    // named colour would not equal the same value from a system colour.
                    Assert.Equal(test.Colour.ToArgb(), app.Do(() => username.BackColor).ToArgb());
                }

                app.Do(() => token.Text = "");
                // Emptying the token box puts the placeholder back, unmasked and in the plain
                // colour.
                Assert.Equal("from https://twitchapps.com/tmi/  (includes the \"oauth:\" prefix)", app.Do(() => token.Text));
                Assert.Equal('\0', app.Do(() => token.PasswordChar));
                Assert.Equal(plain.ToArgb(), app.Do(() => token.BackColor).ToArgb());
                // Only the right length with the oauth: prefix turns LightGreen.
                foreach (var test in new[] { new { Text = "oauth:short", Colour = Color.Pink },
                                             new { Text = "oauth:abcdefghijklmnopqrstuvwxyz0123", Colour = Color.LightGreen },
                                             new { Text = "token:abcdefghijklmnopqrstuvwxyz0123", Colour = Color.Pink } })
                {
                    app.Do(() => token.Text = test.Text);
                    // Every typed token is masked.
                    Assert.Equal('*', app.Do(() => token.PasswordChar));
                    Assert.Equal(test.Colour.ToArgb(), app.Do(() => token.BackColor).ToArgb());
                }

                app.Do(() => app.Get<TextBox>("txtChannelName").Text = "MyChannel");
                app.Do(() => app.Get<TextBox>("txtChannelMessage2").Text = "Playing [Name]");
                Assert.True(app.Exit());
            }

            Settings.Default.Reload();
            Assert.Equal("mybot", Settings.Default.BotUsername);
            // The last token is saved even though it was marked Pink.
            Assert.Equal("token:abcdefghijklmnopqrstuvwxyz0123", Settings.Default.BotOAuth);
            Assert.Equal("MyChannel", Settings.Default.ChannelName);
            Assert.Equal("Playing [Name]", Settings.Default.ChannelMessage2);
            using (App app = new App())
            {
                // The next run fills the boxes from the saved settings.
                Assert.Equal("mybot", app.Do(() => app.Get<TextBox>("txtBotUsername").Text));
                Assert.Equal("MyChannel", app.Do(() => app.Get<TextBox>("txtChannelName").Text));
            }
        }
    }
}
