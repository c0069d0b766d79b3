/*
 * Drives a SceneController of its own, apart from the game's, with scenes that count their
 * Initialize and Update calls. The tests check when a change initializes and updates scenes, and
 * which errors names raise.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SceneControllerLibrary;
using Xunit;

namespace RobotRumble.Tests
{
    public class SceneControllerTests
    {
        /// <summary>
        /// Neither override calls the base, so only the counts change.
        /// </summary>
        class CountingScene : Scene
        {
            public int Initializes;
            public int Updates;

            public CountingScene(Game game, string name)
                : base(game, name)
            {
            }

            public override void Initialize()
            {
                Initializes++;
            }

            public override void Update(GameTime gameTime)
            {
                Updates++;
            }
        }

        [Fact]
        public void FirstChangeShowsAtOnceLaterChangesFadeWithoutUpdates()
        {
            TestGame.Run(game =>
            {
                SceneController controller = new SceneController(game);
                CountingScene first = new CountingScene(game, "First");
                CountingScene second = new CountingScene(game, "Second");
                controller.AddScene(first);
                controller.AddScene(second);

                controller.ChangeScene("First");
                // The first change has no fade, so the very next update already reaches the scene.
                controller.Update(TestGame.Frame);
                Assert.Equal(1, first.Initializes);
                Assert.Equal(1, first.Updates);

                controller.ChangeScene("Second");
                Assert.Same(second, controller.CurrentScene);
                // The new scene is initialized by ChangeScene itself, not at the end of the fade.
                Assert.Equal(1, second.Initializes);
                // For SceneChangeTime updates, neither the old nor the new scene is updated.
                for (int i = 0; i < controller.SceneChangeTime; i++)
                    controller.Update(TestGame.Frame);
                Assert.Equal(1, first.Updates);
                Assert.Equal(0, second.Updates);
                // The first update after the fade reaches the new scene.
                controller.Update(TestGame.Frame);
                Assert.Equal(1, second.Updates);
            });
        }

        [Fact]
        public void UnknownAndDoubleNamesThrow()
        {
            TestGame.Run(game =>
            {
                SceneController controller = new SceneController(game);
                controller.AddScene(new Scene(game, "Only"));
                // These are the types a name-keyed Dictionary's indexer and Add throw.
                // Assert.Throws requires the exact type.
                Assert.Throws<KeyNotFoundException>(() => controller.ChangeScene("Missing"));
                Assert.Throws<ArgumentException>(() => controller.AddScene(new Scene(game, "Only")));
            });
        }
    }
}
