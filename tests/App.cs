using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Steam_Notifier.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Steam_Notifier.Tests
{
    /// <summary>
    /// The program started as a user starts it: Program.Main on a thread of its own, which ends when
    /// Application.Run returns. What a test does to the form runs on that thread.
    /// </summary>
    sealed class App : IDisposable
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        readonly Thread thread;
        public readonly frmMain Form;

        /// <summary>Forgets the saved settings and the files beside the exe, as before a first run.</summary>
        public static void FirstRun()
        {
            // The test's own user.config, wherever the framework keeps it.
            foreach (string file in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
            {
                if (file.Contains("Steam_Notifier.Tests"))
                {
                    File.Delete(file);
                }
            }
            Settings.Default.Reload();
            foreach (string name in new[] { "IgnoredIDs.txt", "Errors.txt", "GameName.txt", "GameDescription.txt", "GameURL.txt", "Last_Application.html" })
            {
                File.Delete(Folder + name);
            }
        }

        public App()
        {
            thread = new Thread(() => typeof(frmMain).Assembly.EntryPoint.Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // InvokeRequired turns true once the form knows its thread, after the handle exists.
            Assert.True(Wait(() => Application.OpenForms.OfType<frmMain>().Any(f => f.InvokeRequired)));
            Form = Application.OpenForms.OfType<frmMain>().First();
            Do(() => { }); // the message loop answers once Load has run
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public T Do<T>(Func<T> function)
        {
            return (T)Form.Invoke(function);
        }

        /// <summary>A private field of the form, such as a control or the ignore list.</summary>
        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Click(string menuItem)
        {
            Do(() => Get<ToolStripMenuItem>(menuItem).PerformClick());
        }

        /// <summary>Exit from the tray menu; true once Application.Run has returned.</summary>
        public bool Exit()
        {
            Click("exitToolStripMenuItem");
            return thread.Join(10000);
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                Exit();
            }
        }

        public static bool Wait(Func<bool> condition, int seconds = 20)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }
    }

    /// <summary>
    /// The store and chat stand-ins of stubs/, on free ports of this machine; the chat stand-in knows
    /// one account, Nick with Token.
    /// </summary>
    public sealed class Hosts : IDisposable
    {
        public const string Nick = "testbot";
        public const string Token = "oauth:abcdefghijklmnopqrstuvwxyz0123";
        public readonly string Store;
        readonly string chatLog = Path.GetTempFileName();
        readonly int storePort = FreePort();
        readonly int chatPort = FreePort();
        readonly Process store;
        readonly Process chat;

        public Hosts()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            {
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            }
            stubs = Path.Combine(stubs, "stubs");
            Store = Path.Combine(stubs, "store");
            store = Python("-m http.server --bind 127.0.0.1 --directory \"" + Store + "\" " + storePort);
            chat = Python("\"" + stubs + "/chat.py\" --port " + chatPort + " --log \"" + chatLog + "\" --account " + Nick + "=" + Token);
            Assert.StartsWith("chat stand-in listening", chat.StandardOutput.ReadLine());
        }

        /// <summary>Points the program's store and chat settings at the stand-ins.</summary>
        public void Use()
        {
            Settings.Default["SteamStoreURL"] = "http://127.0.0.1:" + storePort + "/app/";
            Settings.Default["TwitchIRCHost"] = "localhost";
            Settings.Default["TwitchIRCPort"] = chatPort;
        }

        /// <summary>The store page of a game, as the stand-in serves it.</summary>
        public string Page(int id)
        {
            return File.ReadAllText(Path.Combine(Store, "app", id.ToString()));
        }

        /// <summary>The JOIN and PRIVMSG lines the chat stand-in received, oldest first.</summary>
        public string[] Received()
        {
            return File.ReadAllLines(chatLog);
        }

        public void Dispose()
        {
            store.Kill();
            chat.Kill();
        }

        static Process Python(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("python3", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            return Process.Start(start);
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
