/*
 * Checks game-level behaviour through the shared game: its window size and opening scene, menu
 * navigation, and the credits returning to the menu after a wait.
 */
using Microsoft.Xna.Framework.Input;
using RobotRumble.Scenes;
using SceneControllerLibrary;
using Xunit;

namespace RobotRumble.Tests
{
    public class GameTests
    {
        [Fact]
        public void StartsOnTheMenu()
        {
            TestGame.Run(game =>
            {
                Assert.Equal(1024, game.Window.ClientBounds.Width);
                Assert.Equal(768, game.Window.ClientBounds.Height);
                // TestGame records the scene right after the game's first frame, so this holds
                // whichever test ran first.
                Assert.IsType<MenuScene>(TestGame.FirstScene);
            });
        }

        [Fact]
        public void MenuMovesAroundItsItemsAndOpensTheCredits()
        {
            TestGame.Run(game =>
            {
                SceneController controller = TestGame.Controller(game);
                controller.ChangeScene("MenuScene");
                MenuScene menu = (MenuScene)controller.CurrentScene;
                // The game is shared, so the selection is reset from whatever an earlier test
                // left.
                menu.SelectedItem = 0;
                // Settling first lets the fade and input wait pass, so the presses are handled.
                TestGame.Settle(game);
                TestGame.Press(game, 1, Keys.Up);
                // Up from item 0 wraps to 2, and two Downs from 2 pass 0 to reach 1, so the menu
                // wraps both ways over three items.
                Assert.Equal(2, menu.SelectedItem);
                TestGame.Press(game, 1, Keys.Down);
                TestGame.Press(game, 1, Keys.Down);
                Assert.Equal(1, menu.SelectedItem);
                TestGame.Press(game, 1, Keys.Enter);
                Assert.IsType<CreditsScene>(controller.CurrentScene);
            });
        }

        [Fact]
        public void CreditsGoBackToTheMenuAfterTheirWait()
        {
            TestGame.Run(game =>
            {
                SceneController controller = TestGame.Controller(game);
                controller.ChangeScene("CreditsScene");
                controller.SceneChangeCounter = 0;
                TestGame.Frames(game, 40);
                // A press after the first 40 frames must still be ignored, and one after 20 more
                // returns to the menu. This places the credits' wait between the two presses.
                TestGame.Press(game, 1, Keys.OemComma);
                Assert.IsType<CreditsScene>(controller.CurrentScene);
                TestGame.Frames(game, 20);
                TestGame.Press(game, 1, Keys.OemComma);
                Assert.IsType<MenuScene>(controller.CurrentScene);
            });
        }
    }
}
