// Stand-in for the Steam client: it writes the registry values that the client keeps for the game it
// runs, through Microsoft.Win32.Registry (under Mono, the registry kept in the user's home).
//   SteamClient start <app id> <game name>   a game starts: its name, then RunningAppID
//   SteamClient quit                         the game ends: RunningAppID 0
using System;
using Microsoft.Win32;

static class SteamClient
{
    static int Main(string[] args)
    {
        const string Steam = "HKEY_CURRENT_USER\\Software\\Valve\\Steam";
        if (args.Length == 3 && args[0] == "start")
        {
            Registry.SetValue(Steam + "\\Apps\\" + int.Parse(args[1]), "Name", args[2]);
            Registry.SetValue(Steam, "RunningAppID", int.Parse(args[1]), RegistryValueKind.DWord);
        }
        else if (args.Length == 1 && args[0] == "quit")
        {
            Registry.SetValue(Steam, "RunningAppID", 0, RegistryValueKind.DWord);
        }
        else
        {
            Console.Error.WriteLine("usage: SteamClient start <app id> <game name> | SteamClient quit");
            return 2;
        }
        return 0;
    }
}
