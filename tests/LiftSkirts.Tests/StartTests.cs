/*
 * These tests follow the app from its start to Title, from StartButton into GameScreen and its
 * first target, and from GameOver back to Title.
 */
using System.Windows.Controls;
using LiftSkirts.Data;
using LiftSkirts.Screen;
using Silverlight.Hosting;
using Xunit;

namespace LiftSkirts.Tests
{
    // The start, a game's start and the way back to Title.
    public class StartTests : GameTest
    {
        [Fact]
        public void StartShowsInitializePageThenTitleWithTheDefaultBestScore()
        {
            // Starting without a frame leaves InitializePage on the page. The first frame switches
            // to Title.
            Plugin plugin = Plugin.Start(() => new App(), new System.Uri("http://localhost/"));
            Assert.IsType<InitializePage>(plugin.Page);

            plugin.Frame();
            Assert.IsType<Title>(plugin.Page);
            Assert.Equal("2,000", Named<TextBlock>(plugin, "TextBlockHighScore").Text);
        }

        [Fact]
        public void StartButtonShowsGameScreenWhoseTargetsAppearAfterTheStartPhase()
        {
            Plugin plugin = Start();
            Assert.True(plugin.Click("StartButton"));
            var game = Assert.IsType<GameScreen>(plugin.Page);
            var characters = Named<Canvas>(plugin, "CharactersCanvas");

            // For 61 frames no target appears. On the 62nd the first NekomimiMaid arrives, which
            // is why StartGame runs 62 frames.
            plugin.Frames(61);
            Assert.Empty(game.InstancesTarget);
            Assert.Empty(characters.Children);

            plugin.Frame();
            Assert.Equal(TargetType.NekomimiMaid, Assert.Single(game.InstancesTarget).type);
            Assert.IsType<Sprite.Characters.Target>(Assert.Single(characters.Children));
        }

        [Fact]
        public void GameOverGoesBackToTitleOnAClickAnywhereOrBtnToTitle()
        {
            Plugin plugin = Start();
            var switcher = (PageSwitcher)plugin.App.RootVisual;

            switcher.Navigate(new GameOver { Score = 1500 });
            plugin.Frame();
            Assert.Equal("1,500", Named<TextBlock>(plugin, "ScoreText").Text);
            // A press alone, with no frame after it, is enough to switch to Title.
            plugin.MouseLeftButton(true);
            Assert.IsType<Title>(plugin.Page);

            switcher.Navigate(new GameOver());
            plugin.Frame();
            Assert.True(plugin.Click("BtnToTitle"));
            Assert.IsType<Title>(plugin.Page);
        }
    }
}
