/*
 * These tests check the player's character, the robot, the point items and the stage data. The
 * first three tests start the app and click StartButton, then step a Cirno or a SaikyoRobot by
 * calling Update directly, and they press keys through the plugin. The point-item test instead
 * lets plugin.Frame run the game, so GameScreen moves the item and removes it. The stage test
 * reads StageData.Stagedatas without starting the app.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LiftSkirts.Def;
using LiftSkirts.Model.Characters;
using Silverlight.Hosting;
using Xunit;

namespace LiftSkirts.Tests
{
    // The player's keys, the robot and its point items, the stage data.
    public class CharacterTests : GameTest
    {
        [Fact]
        public void KeysOnTheGameScreenMoveCirnoWalkingDashingAndJumping()
        {
            Plugin plugin = Start();
            Assert.True(plugin.Click("StartButton"));
            // GameScreen.keyHandler is static and is read only after StartButton has put
            // GameScreen on the page. The plugin's key presses reach this Cirno through that
            // handler.
            var cirno = new Cirno { Keyhandler = GameScreen.keyHandler };
            cirno.position = new Point(100, 400);

            plugin.Key(Key.Right, true);
            cirno.Update();
            cirno.Update();
            // Holding Right for two Update calls moves Cirno from x 100 to 105.
            Assert.Equal(105, cirno.position.X);

            plugin.Key(Key.Right, false);
            cirno.Update();
            plugin.Key(Key.Right, true);
            cirno.Update();
            // Right is released for one frame and pressed again on the next. After that,
            // velocity.X is 6, faster than the 5 covered in the two walking frames.
            Assert.Equal(6, cirno.velocity.X);
            plugin.Key(Key.Right, false);

            // Up is held for a single Update only. The jump then runs on its own for the next 50
            // frames.
            plugin.Key(Key.Up, true);
            cirno.Update();
            plugin.Key(Key.Up, false);
            double highest = cirno.position.Y;
            for (int i = 0; i < 50; i++)
            {
                cirno.Update();
                highest = System.Math.Min(highest, cirno.position.Y);
            }
            // A smaller Y is higher on screen. So highest below 350 means the jump rose more than
            // 50 above the start of 400.
            Assert.True(highest < 350);
            // After the 50 frames Cirno is back at y 400 and has stopped falling.
            Assert.Equal(400, cirno.position.Y);
            Assert.Equal(0, cirno.velocity.Y);
        }

        /// <summary>
        /// Each case starts one unit inside an edge. One frame's step must end at exactly 610 on
        /// the right or 30 on the left.
        /// </summary>
        [Theory]
        [InlineData(Key.Right, 609, 610)]
        [InlineData(Key.Left, 31, 30)]
        public void CirnoStaysWithinTheField(Key key, double x, double expected)
        {
            Plugin plugin = Start();
            Assert.True(plugin.Click("StartButton"));
            var cirno = new Cirno { Keyhandler = GameScreen.keyHandler };
            cirno.position.X = x;
            plugin.Key(key, true);
            cirno.Update();
            Assert.Equal(expected, cirno.position.X);
        }

        [Fact]
        public void SaikyoRobotDropsPointItemsAndDivesOverThePlayerThenLevelsUp()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            var characters = Named<Canvas>(plugin, "CharactersCanvas");
            // The player is put at x 300 so the robot has a place to dive over.
            game.cirnoModel = new Cirno();
            game.cirnoModel.position.X = 300;
            var robot = new SaikyoRobot();
            robot.position = new Point(100, 150);

            for (int i = 0; i < 9; i++)
                robot.Update();
            // No item has been dropped after nine updates. The tenth update drops the first one.
            Assert.Empty(game.InstancesPointItem);
            robot.Update();
            PointItem item = Assert.Single(game.InstancesPointItem);
            // The dropped item's sprite is added to CharactersCanvas.
            Assert.Contains(item.usercontrol, characters.Children);
            // Over those ten updates x went from 100 to 121, which is 2.1 per frame.
            Assert.Equal(121, robot.position.X, 6);

            double lowest = robot.position.Y;
            // The 300-frame bound stops the loop if the robot never levels up.
            for (int i = 0; i < 300 && robot.level == 1; i++)
            {
                robot.Update();
                lowest = System.Math.Max(lowest, robot.position.Y);
            }
            // Clamped at 395 and 150, then moved on by that frame's speed of 6.15.
            Assert.Equal(2, robot.level);
            Assert.Equal(401.15, lowest, 6);
            Assert.Equal(143.85, robot.position.Y, 6);
            // When the robot levels up, its x lies close to the player's x of 300.
            Assert.InRange(robot.position.X, 280, 322.1);
            // Each dropped item's sprite class matches its ItemSize: Big gets PointItemBig, and
            // any other size gets PointItem.
            foreach (PointItem dropped in game.InstancesPointItem)
                Assert.IsType(dropped.ItemSize == PointItem.ItemSizeType.Big ? typeof(Sprite.Characters.PointItemBig) : typeof(Sprite.Characters.PointItem), dropped.usercontrol);
        }

        [Fact]
        public void PointItemsFallBounceAndLeaveWhenOffTheField()
        {
            Plugin plugin = Start();
            GameScreen game = StartGame(plugin);
            var characters = Named<Canvas>(plugin, "CharactersCanvas");
            var item = new PointItem();
            item.position = new Point(300, 615);
            // The item starts at y 615, falling at 5 a frame.
            item.velocity.Y = 5;
            game.InstancesPointItem.Add(item);
            // The item is added both to the model list and as a sprite, as the game does with its
            // own items.
            game.AddCharacter(new Sprite.Characters.PointItem(item));

            plugin.Frame();
            // After one frame the item has fallen to 620. Its velocity has turned upward, at 6.2
            // instead of the falling 5.
            Assert.Equal(620, item.position.Y);
            Assert.Equal(-6.2, item.velocity.Y, 6);

            // An x of 650 is past the field's right edge. On the next frame the game drops the
            // item from the list and its sprite from the canvas.
            item.position.X = 650;
            plugin.Frame();
            Assert.DoesNotContain(item, game.InstancesPointItem);
            Assert.DoesNotContain(item.usercontrol, characters.Children);
        }

        [Fact]
        public void StagedatasLoadsTheShippedStageFile()
        {
            var stages = StageData.Stagedatas;
            // The shipped file holds two stages.
            Assert.Equal(2, stages.Count);
            Assert.Equal(YukkuriType.marisa, stages[0].data[1].type);
            Assert.Equal(450, stages[1].data[1].x);
            Assert.Equal(360, stages[1].data[1].y);
        }
    }
}
