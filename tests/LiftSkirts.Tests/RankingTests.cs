/*
 * These tests run a RankingServer on a free loopback port and start the app with that address as
 * its site, so the app's ranking requests go to that server. Console output is captured in a
 * StringWriter so the tests can read the messages the app prints, and Dispose puts the console
 * back. Requests finish asynchronously, so RunUntil keeps running frames until the expected state
 * appears.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Controls;
using LiftSkirts.Common;
using Silverlight.Hosting;
using Xunit;

namespace LiftSkirts.Tests
{
    // Posting a score from FormPostingHighScore and fetching the best score, through
    // the ranking server stand-in on a free loopback port.
    public class RankingTests : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own port.
        /// </summary>
        private readonly string site = "http://127.0.0.1:" + FreePort() + "/";
        private readonly StringWriter printed = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private RankingServer.RankingServer server;

        public RankingTests()
        {
            Console.SetOut(printed);
        }

        public override void Dispose()
        {
            Console.SetOut(console);
            // The server is null in a test that never started one.
            server?.Stop();
            base.Dispose();
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system pick a free port. The listener is then stopped so the
            // server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private Plugin StartWithServer(string salt = RankingServer.RankingServer.DefaultSalt)
        {
            // The salt is passed to the server. A salt other than DefaultSalt makes it refuse the
            // app's posts.
            server = new RankingServer.RankingServer(new Uri(site).Port, salt);
            server.Start();
            return Start(site);
        }

        /// <summary>Shows the form in the PageSwitcher, the parent its code requires.</summary>
        private static FormPostingHighScore ShowForm(Plugin plugin)
        {
            // The form shows 4,000, and the server keeps it as 4000.
            var form = new FormPostingHighScore { Score = "4,000" };
            ((PageSwitcher)plugin.App.RootVisual).Navigate(form);
            plugin.Frame();
            return form;
        }

        /// <summary>Runs frames while the request is under way.</summary>
        private static void RunUntil(Plugin plugin, Func<bool> done)
        {
            // This waits up to 500 frames, sleeping 10 ms after each, which is about 5 seconds in
            // all.
            for (int i = 0; i < 500 && !done(); i++)
            {
                plugin.Frame();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private string BestKept(string name)
        {
            // The server is asked directly, so the check does not depend on the app's own code for
            // reading scores.
            return new HttpClient().GetStringAsync(site + "gethighscore.cgi?id=" + name).Result;
        }

        [Fact]
        public void ANamePostsTheScoreWhichIsKeptAndTitleIsShown()
        {
            Plugin plugin = StartWithServer();
            ShowForm(plugin);
            Assert.True(plugin.Type("TextName", "cirno"));
            Assert.True(plugin.Click("BtnSubmit"));
            // Submit stays disabled while the post is under way.
            Assert.False(Named<Button>(plugin, "BtnSubmit").IsEnabled);

            RunUntil(plugin, () => plugin.Page is Title);
            Assert.Equal("<highscore value=\"4000\"/>", BestKept("cirno"));
        }

        [Fact]
        public void AnEmptyNameIsAskedForAndNothingIsPosted()
        {
            Plugin plugin = StartWithServer();
            FormPostingHighScore form = ShowForm(plugin);
            Assert.True(plugin.Click("BtnSubmit"));
            plugin.Frames(5);

            // An empty name prints this prompt. The form stays on the page, and Submit is enabled
            // again.
            Assert.Contains("Input your name.", printed.ToString());
            Assert.Same(form, plugin.Page);
            Assert.True(Named<Button>(plugin, "BtnSubmit").IsEnabled);
            // The server answers 0 for the empty id, which shows nothing was posted.
            Assert.Equal("<highscore value=\"0\"/>", BestKept(""));
        }

        [Fact]
        public void ARefusedPostShowsTheErrorAndEnablesSubmitAgain()
        {
            Plugin plugin = StartWithServer("another salt");
            FormPostingHighScore form = ShowForm(plugin);
            plugin.Type("TextName", "cirno");
            plugin.Click("BtnSubmit");

            RunUntil(plugin, () => Named<Button>(plugin, "BtnSubmit").IsEnabled);
            // A refused post prints the server's error value and enables Submit again. The server
            // keeps no score.
            Assert.Contains("value = 1!!", printed.ToString());
            Assert.Same(form, plugin.Page);
            Assert.Equal("<highscore value=\"0\"/>", BestKept("cirno"));
        }

        [Fact]
        public void CancelHidesTheForm()
        {
            Plugin plugin = StartWithServer();
            FormPostingHighScore form = ShowForm(plugin);
            Assert.True(plugin.Click("BtnCancel"));
            // Cancel collapses the form rather than leaving its page.
            Assert.Equal(System.Windows.Visibility.Collapsed, form.Visibility);
        }

        [Fact]
        public void GetHighScoreReadsThePostedBestScore()
        {
            Plugin plugin = StartWithServer();
            var post = new PostScore();
            bool posted = false;
            post.RankingReceive += (sender, e) => posted = true;
            post.Post("cirno", "4000");
            RunUntil(plugin, () => posted);

            var get = new GetHighScore();
            ulong received = 0;
            get.HighScoreReceive += (sender, e) => received = e.highScore;
            get.Get("cirno");
            RunUntil(plugin, () => received != 0);
            Assert.Equal(4000UL, received);
            Assert.Equal("4,000", HighScore._highestScore);
        }

        [Fact]
        public void GetHighScoreWithNoServerListeningRaisesHighScoreError()
        {
            // No server is started here, so the request to the port fails.
            Plugin plugin = Start(site);
            var get = new GetHighScore();
            bool failed = false;
            get.HighScoreError += (sender, e) => failed = true;
            get.Get("cirno");
            RunUntil(plugin, () => failed);
            // After the error, the best score keeps its default of 2,000.
            Assert.Equal("2,000", HighScore._highestScore);
        }
    }
}
