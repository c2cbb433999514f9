/*
 * These tests play a started game through the plugin. They place targets at chosen x positions,
 * click with one frame pressed and one frame released, and read ScoreText once the point effects
 * have reached it. Together they cover grading by zone and target type, a held button, the sound
 * of a grade, the end of a game, and the best score. The best score is stored and read again by a
 * later Start, since GameTest removes the stored file only at construction and Dispose.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LiftSkirts.Data;
using LiftSkirts.Model.Characters;
using LiftSkirts.Screen;
using Silverlight.Hosting;
using Xunit;

namespace LiftSkirts.Tests
{
    // Grading a click, the game's end, the best score kept, the sounds.
    public class PlayTests : GameTest
    {
        /// <summary>Puts a standing target of the given type at x, as GameScreen.Update puts its own.</summary>
        private static Target Place(GameScreen game, TargetType type, double x)
        {
            var target = new Target(type);
            // A target's zone depends only on x in these tests, and y 400 is where the game's own
            // targets stand.
            target.position.X = x;
            target.position.Y = 400;
            game.InstancesTarget.Add(target);
            // The sprite is added as well as the model, as the game does with its own targets.
            game.AddCharacter(new Sprite.Characters.Target(target));
            return target;
        }

        private static void Click(Plugin plugin)
        {
            // Each press and each release gets a frame of its own. That way every Click is a fresh
            // press, and AHeldButtonGradesOnce shows that a held press grades only once.
            plugin.MouseLeftButton(true);
            plugin.Frame();
            plugin.MouseLeftButton(false);
            plugin.Frame();
        }

        /// <summary>Runs the frames a point effect needs to reach the score.</summary>
        private static string ScoreAfterPointsLand(Plugin plugin)
        {
            // Points are added to the score only when their effect lands, which takes up to 80
            // frames.
            plugin.Frames(80);
            return Named<TextBlock>(plugin, "ScoreText").Text;
        }

        private static void PlayToGameOver(Plugin plugin)
        {
            // The 2000-frame bound stops the loop. The assert after it then fails if GameOver
            // never appeared.
            for (int frame = 0; frame < 2000 && !(plugin.Page is GameOver); frame++)
                plugin.Frame();
            Assert.IsType<GameOver>(plugin.Page);
        }

        [Fact]
        public void AClickWhileTheFirstTargetIsInTheYuZoneScores1000WhenItsPointLands()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            // StartGame runs 62 frames, and 148 more makes 210 frames after the click. By then the
            // first target is in the Yu zone.
            plugin.Frames(148);
            Target first = game.InstancesTarget[0];

            Click(plugin);
            Assert.DoesNotContain(first, game.InstancesTarget);
            Assert.IsType<Sprite.Effects.HitEffect>(Named<Canvas>(plugin, "EffectCanvas").Children.First());
            var background = (UserControl)Named<Canvas>(plugin, "BackgroundCanvas").Children[0];
            // A Yu grade shows CanvasRankA on the background.
            Assert.Equal(Visibility.Visible, ((Canvas)background.FindName("CanvasRankA")).Visibility);
            // The score is still 0 right after the click. The 1,000 arrives only once the point
            // effect lands.
            Assert.Equal("0", Named<TextBlock>(plugin, "ScoreText").Text);

            Assert.Equal("1,000", ScoreAfterPointsLand(plugin));
        }

        [Theory]
        [InlineData(TargetType.NekomimiMaid, 575, 0, false, "500")]     // 良
        [InlineData(TargetType.NekomimiMaid, 565, 0, false, "200")]     // 可
        [InlineData(TargetType.NekomimiMaid, 560, 0, true, "0")]        // not in the zone
        [InlineData(TargetType.Shujinko, 590, 1000, false, "500")]      // 不可
        [InlineData(TargetType.Shujinko, 590, 200, false, "0")]         // 不可 never below 0
        [InlineData(TargetType.Shujinko, 570, 1000, true, "1,000")]     // not in its zone
        public void ZonesGradeByTypeAndPosition(TargetType type, double x, ulong score, bool stays, string expected)
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            game.score = score;
            Target target = Place(game, type, x);

            Click(plugin);
            Assert.Equal(stays, game.InstancesTarget.Contains(target));
            Assert.Equal(expected, ScoreAfterPointsLand(plugin));
        }

        [Fact]
        public void AHeldButtonGradesOnce()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            // The button is held down before the first target is placed. The first frame grades
            // that target.
            plugin.MouseLeftButton(true);
            Place(game, TargetType.NekomimiMaid, 590);
            plugin.Frame();
            Target second = Place(game, TargetType.NekomimiMaid, 590);
            // The second target arrives while the button is still held, so it is not graded.
            plugin.Frame();
            Assert.Contains(second, game.InstancesTarget);

            plugin.MouseLeftButton(false);
            plugin.Frame();
            // After a release frame, a new click grades it.
            Click(plugin);
            Assert.DoesNotContain(second, game.InstancesTarget);
        }

        [Fact]
        public void AGradedClickPlaysItsSoundInAMediaElementThatLeavesWhenItEnds()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            var layoutRoot = Named<Canvas>(plugin, "LayoutRoot");
            int children = layoutRoot.Children.Count;
            Place(game, TargetType.NekomimiMaid, 590);

            plugin.MouseLeftButton(true);
            plugin.Frame();
            // The grade's sound is a MediaElement added as the last child of LayoutRoot in the
            // frame of the press.
            Assert.IsType<MediaElement>(layoutRoot.Children.Last());
            plugin.Frame();
            // By the next frame the element has been removed, so the child count is back to what
            // it was before.
            Assert.Equal(children, layoutRoot.Children.Count);
        }

        [Fact]
        public void AGameAboveTheBestEndsOnGameOverAndIsKeptAsTheBest()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            // Each NekomimiMaid at 590 scores 1,000, so three of them make 3,000. That is above
            // the default best of 2,000.
            for (int i = 0; i < 3; i++)
            {
                Place(game, TargetType.NekomimiMaid, 590);
                Click(plugin);
            }
            PlayToGameOver(plugin);
            Assert.Equal("3,000", Named<TextBlock>(plugin, "ScoreText").Text);
            Assert.True(((GameOver)plugin.Page).IsNewHighScore);

            Assert.True(plugin.Click("BtnToTitle"));
            Assert.Equal("3,000", Named<TextBlock>(plugin, "TextBlockHighScore").Text);
            // A new Start reads the best score back from the stored file.
            plugin = Start();
            Assert.Equal("3,000", Named<TextBlock>(plugin, "TextBlockHighScore").Text);

            // A game below the best leaves it as it is, on a machine whose culture groups digits
            // with another separator too.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The German culture is in force only while this game runs and ends. It is restored
            // before any text is read.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                StartGame(plugin);
                PlayToGameOver(plugin);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // No target was clicked in this game, so it ends at 0. That leaves the best of 3,000
            // in place.
            Assert.Equal("0", Named<TextBlock>(plugin, "ScoreText").Text);
            Assert.False(((GameOver)plugin.Page).IsNewHighScore);
            plugin = Start();
            Assert.Equal("3,000", Named<TextBlock>(plugin, "TextBlockHighScore").Text);
        }
    }
}
