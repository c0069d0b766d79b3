using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RobotRumble.Scenes;
using SceneControllerLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RobotRumble.Tests
{
    /// <summary>
    /// Runs every test on one thread with one game: MonoGame takes the first thread that uses it
    /// for its UI thread, and disposing a game shuts the sound down under GameSound's static engine.
    /// </summary>
    static class TestGame
    {
        public static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(1000 / 60.0));
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
        static RobotRumbleGame game;
        public static Scene FirstScene { get; private set; }

        static TestGame()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action<RobotRumbleGame> test)
        {
            ExceptionDispatchInfo failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        if (game == null)
                        {
                            game = new RobotRumbleGame();
                            game.RunOneFrame();
                            FirstScene = Controller(game).CurrentScene;
                        }
                        test(game);
                    }
                    catch (Exception e)
                    {
                        failure = ExceptionDispatchInfo.Capture(e);
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                failure.Throw();
        }

        public static SceneController Controller(Game game)
        {
            return (SceneController)game.Services.GetService(typeof(SceneController));
        }

        /// <summary>
        /// Updates the scene controller, fades included, as the game does each frame.
        /// </summary>
        public static void Frames(Game game, int count)
        {
            for (int i = 0; i < count; i++)
                Controller(game).Update(Frame);
        }

        /// <summary>
        /// Holds the keys for some frames and lets go for one. MonoGame's keyboard reads the keys
        /// that the window reported; the test reports its own.
        /// </summary>
        public static void Press(Game game, int frames, params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
            Frames(game, frames);
            setKeys.Invoke(null, new object[] { new List<Keys>() });
            Frames(game, 1);
        }

        /// <summary>
        /// Past a scene change's fade and the scenes' wait before input.
        /// </summary>
        public static void Settle(Game game)
        {
            Frames(game, 160);
        }

        /// <summary>
        /// Starts a game from the menu by key presses; the editor shows.
        /// </summary>
        public static EditorScene StartGame(Game game)
        {
            Controller(game).ChangeScene("MenuScene");
            ((MenuScene)Controller(game).CurrentScene).SelectedItem = 0;
            Settle(game);
            Press(game, 1, Keys.Enter);
            Settle(game);
            return (EditorScene)Controller(game).CurrentScene;
        }

        /// <summary>
        /// Both players press Start in the editor; the battle shows.
        /// </summary>
        public static BattleScene Ready(Game game)
        {
            Press(game, 1, Keys.Enter);
            Press(game, 1, Keys.Z);
            Settle(game);
            return (BattleScene)Controller(game).CurrentScene;
        }

        /// <summary>
        /// An editor with two new robots, as a started game has, outside the scene controller.
        /// </summary>
        public static EditorScene NewEditor(Game game)
        {
            EditorScene editor = new EditorScene(game) { Robot1 = new Robot(game), Robot2 = new Robot(game) };
            editor.Initialize();
            return editor;
        }

        /// <summary>
        /// A battle between the robots of a new editor, outside the scene controller.
        /// </summary>
        public static BattleScene NewBattle(Game game)
        {
            BattleScene battle = new BattleScene(game, NewEditor(game));
            battle.Initialize();
            return battle;
        }
    }
}
