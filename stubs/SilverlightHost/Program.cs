// Stand-in for the Silverlight plug-in: starts LiftSkirts.App in the app's build folder, then reads
// commands from standard input (wait N, click NAME, down, up, key KEY down|up, type NAME TEXT, show)
// and prints the page shown after each. Option --site URL: the address the app was loaded from.
using System;
using System.IO;
using System.Threading;
using System.Windows.Input;
using Silverlight.Hosting;

namespace SilverlightHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string site = "http://localhost:8080/";
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--site")
                    site = args[i + 1];
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            Plugin plugin = Plugin.Start(() => new LiftSkirts.App(), new Uri(site));
            plugin.Frame();
            Console.WriteLine(plugin.Describe());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                bool done = true;
                switch (words[0])
                {
                    case "wait":
                        for (int frames = words.Length > 1 ? int.Parse(words[1]) : 1; frames > 0; frames--)
                        {
                            plugin.Frame();
                            Thread.Sleep(1000 / plugin.App.Host.Settings.MaxFrameRate);
                        }
                        break;
                    case "click":
                        done = words.Length > 1 && plugin.Click(words[1]);
                        break;
                    case "down":
                    case "up":
                        plugin.MouseLeftButton(words[0] == "down");
                        break;
                    case "key":
                        Key key = Key.None;
                        done = words.Length > 2 && Enum.TryParse(words[1], out key) && (words[2] == "down" || words[2] == "up");
                        if (done)
                            plugin.Key(key, words[2] == "down");
                        break;
                    case "type":
                        done = words.Length > 1 && plugin.Type(words[1], words.Length > 2 ? words[2] : "");
                        break;
                    case "show":
                        break;
                    default:
                        done = false;
                        break;
                }
                Console.WriteLine(done ? plugin.Describe() : "cannot: " + line);
            }
            return 0;
        }
    }
}
