/*
 * Covers the ignore list file, the saved window size, hiding to the tray and exiting, the monitor
 * toggle and the start-with-Windows registry value, each from a first run. Controls and fields are
 * reached by reflection through App and changed on the form's thread. Saved settings are checked
 * with Reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Steam_Notifier.Properties;
using Xunit;

namespace Steam_Notifier.Tests
{
    /// <summary>The ignore list, the window size and the tray menu.</summary>
    public class TrayTests
    {
        [Fact]
        public void IgnoredIDsAreWrittenAsTypedAndReadBackAtStart()
        {
            App.FirstRun();
            using (App app = new App())
            {
                // Leading spaces, a line with no digits and an empty line.
                app.Do(() => app.Get<TextBox>("txtIgnoredGameIDs").Text = "  440 some note\r\nabc\r\n\r\n570");
                // The file is written exactly as typed, on the text change itself.
                Assert.Equal("  440 some note\r\nabc\r\n\r\n570", File.ReadAllText(App.Folder + "IgnoredIDs.txt"));
                // Four lines give three entries: 440 without its spaces or note, one empty entry,
                // and 570.
                Assert.Equal(new[] { "440", "", "570" }, app.Get<List<string>>("IgnoreIDs"));
            }
            using (App app = new App())
            {
                // At start the box is rebuilt from the file, with leading spaces and the blank
                // line dropped and each line ended with CRLF.
                Assert.Equal("440 some note\r\nabc\r\n570\r\n", app.Do(() => app.Get<TextBox>("txtIgnoredGameIDs").Text));
                Assert.Equal(new[] { "440", "", "570" }, app.Get<List<string>>("IgnoreIDs"));
            }
        }

        [Fact]
        public void WindowSizeIsSavedAtResizeEndAndRestored()
        {
            App.FirstRun();
            using (App app = new App())
            {
                // With no size saved, a first run opens at 700 by 600.
                Assert.Equal(new Size(700, 600), app.Do(() => app.Form.Size));
                app.Do(() =>
                {
                    app.Form.Size = new Size(640, 480);
                    // Setting Size does not raise ResizeEnd, so the end of a drag is raised
                    // through the protected OnResizeEnd.
                    typeof(Form).GetMethod("OnResizeEnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Form, new object[] { EventArgs.Empty });
                });
            }
            Settings.Default.Reload();
            Assert.Equal(new Size(640, 480), Settings.Default.WindowSize);
            using (App app = new App())
            {
                Assert.Equal(new Size(640, 480), app.Do(() => app.Form.Size));
            }
        }

        [Fact]
        public void ClosingHidesTheWindowAndExitEndsTheProgram()
        {
            App.FirstRun();
            using (App app = new App())
            {
                NotifyIcon tray = app.Get<NotifyIcon>("notifyIcon1");
                bool trayDisposed = false;
                // Records when the tray icon is disposed.
                tray.Disposed += (sender, e) => trayDisposed = true;

                // Closing only hides the window; the tray icon stays.
                app.Do(() => app.Form.Close());
                Assert.False(app.Do(() => app.Form.Visible));
                app.Click("configurationToolStripMenuItem");
                Assert.True(app.Do(() => app.Form.Visible));
                app.Do(() => app.Form.Close());
                // A double click on the tray icon, raised through its protected OnDoubleClick,
                // shows the window too.
                app.Do(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { EventArgs.Empty }));
                Assert.True(app.Do(() => app.Form.Visible));
                Assert.False(trayDisposed);

                Assert.True(app.Exit());
                // Exit ends the program and disposes the tray icon.
                Assert.True(trayDisposed);
            }
        }

        /// <summary>The check mark, the tray icon's colour and the polling timer all show whether Steam is monitored.</summary>
        static void AssertMonitoring(App app, bool on)
        {
            Icon icon = on ? Resources.sn_green : Resources.sn_red;
            Assert.Equal(on, app.Do(() => app.Get<ToolStripMenuItem>("startToolStripMenuItem").Checked));
            // The icons are compared by the colour of one pixel, since Icon equality does not
            // compare images.
            Assert.Equal(icon.ToBitmap().GetPixel(8, 8), app.Do(() => app.Get<NotifyIcon>("notifyIcon1").Icon.ToBitmap().GetPixel(8, 8)));
            // This Timer is the Windows Forms timer that polls the registry.
            Assert.Equal(on, app.Do(() => app.Get<Timer>("tmrPollRegistry").Enabled));
        }

        [Fact]
        public void MonitorSteamTogglesCheckIconPollingAndSetting()
        {
            App.FirstRun();
            using (App app = new App())
            {
                // MonitorSteam defaults to true, so a first run monitors.
                AssertMonitoring(app, true);
                app.Click("startToolStripMenuItem");
                AssertMonitoring(app, false);
                // The toggle is saved at once: Reload reads false while the program still runs.
                Settings.Default.Reload();
                Assert.False(Settings.Default.MonitorSteam);

                app.Click("startToolStripMenuItem");
                AssertMonitoring(app, true);
                // Switched off again before exit, so the next run must restore the off state from
                // the setting.
                app.Click("startToolStripMenuItem");
            }
            using (App app = new App())
            {
                AssertMonitoring(app, false);
            }
        }

        /// <summary>
        /// Windows starts each program named by a value under this key when the user logs on.
        /// </summary>
        const string Run = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        static object RunValue()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Run))
            {
                // GetValue returns null when the value is absent.
                return key.GetValue("Valdebex.SteamNotifier");
            }
        }

        [Fact]
        public void StartWithWindowsAddsAndDeletesTheRunValue()
        {
            App.FirstRun();
            // Windows always has this key; a fresh Mono registry gets it here, as start.sh lays it down.
            // Under Mono an open key keeps the values it first read, so each check opens the key anew.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Run))
            {
                // Removes any value left by an earlier run; false means there is no error when the
                // value is missing.
                key.DeleteValue("Valdebex.SteamNotifier", false);
            }
            using (App app = new App())
            {
                Assert.False(app.Do(() => app.Get<ToolStripMenuItem>("startWithWindowsToolStripMenuItem").Checked));
                app.Click("startWithWindowsToolStripMenuItem");
                Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("startWithWindowsToolStripMenuItem").Checked));
                // The value holds the running executable's path.
                Assert.Equal(Application.ExecutablePath, RunValue());
            }
            using (App app = new App())
            {
                // The value made by the previous run is shown as checked at start.
                Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("startWithWindowsToolStripMenuItem").Checked));
                app.Click("startWithWindowsToolStripMenuItem");
                Assert.False(app.Do(() => app.Get<ToolStripMenuItem>("startWithWindowsToolStripMenuItem").Checked));
                // Unchecking deletes the value.
                Assert.Null(RunValue());
            }
        }
    }
}
