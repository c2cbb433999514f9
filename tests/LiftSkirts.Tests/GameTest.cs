using System;
using System.IO.IsolatedStorage;
using Silverlight.Hosting;
using Xunit;

// The stand-in runtime is one per process, as the plug-in was: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiftSkirts.Tests
{
    /// <summary>
    /// Starts LiftSkirts.App as the host does, on a store with no best score; the stored file is
    /// removed again after each test.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            RemoveStoredScore();
        }

        public virtual void Dispose()
        {
            RemoveStoredScore();
        }

        private static void RemoveStoredScore()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (store.FileExists(HighScore._fileName))
                    store.DeleteFile(HighScore._fileName);
            }
        }

        /// <summary>Starts the app and runs its first frame, as the host does.</summary>
        protected static Plugin Start(string site = "http://localhost/")
        {
            Plugin plugin = Plugin.Start(() => new App(), new Uri(site));
            plugin.Frame();
            return plugin;
        }

        /// <summary>Clicks StartButton and runs the game up to the frame where the first target appears.</summary>
        protected static GameScreen StartGame(Plugin plugin)
        {
            Assert.True(plugin.Click("StartButton"));
            plugin.Frames(62);
            return (GameScreen)plugin.Page;
        }

        protected static T Named<T>(Plugin plugin, string name)
        {
            return (T)plugin.Page.FindName(name);
        }
    }
}
