/*
 * Shows the credits image full-screen while menu music plays. After a short delay counted in
 * Update calls, it waits for player one's Action1 or Start and then switches to "MenuScene".
 * Initialize starts the music and the delay. Update pumps the shared sound engine every frame,
 * whether or not input is being accepted yet.
 */
using SceneControllerLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Input;
using GameSound;

namespace RobotRumble.Scenes
{
    public class CreditsScene : Scene
    {
        MenuSound Sound = new MenuSound();
        public InputHandler InputHandler1{get; private set;}
        public Texture2D Background;
        /// <summary>
        /// Update calls left before input is read. From 50 it counts down to -1 over 51 updates, so
        /// input is first checked on the 52nd update.
        /// </summary>
        private int counter;

        public CreditsScene(Game game)
            : base(game, "CreditsScene")
        {
            InputHandler1 = new InputHandler(PlayerIndex.One);
            InputHandler1.InputMapping = InputMappings.GetInputMapping1();
            Background = Game.Content.Load<Texture2D>("Credits");
        }

        public override void Initialize()
        {
            // Set here rather than in the constructor, so every Initialize call restarts the full
            // delay.
            counter = 50;
            Sound.StartMusic();
        }

        public SceneController SceneController
        {
            // Fetched from the game's service container on every access. If no SceneController is
            // registered the cast yields null, and ChangeScene would then throw.
            get { return (SceneController)Game.Services.GetService(typeof(SceneController)); }
        }
        public override void Update(GameTime gameTime)
        {
            if (counter < 0)
            {
                InputState inputState = InputHandler1.GetState();
                if (inputState.Action1Once || inputState.StartOnce)
                {
                    SceneController.ChangeScene("MenuScene");
                    Sound.StopMusic();
                }
            }
            else
            {
                counter--;
            }
            // Pumped on every frame, including during the delay.
            GameSound.Sound.engine.Update();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(Background, Vector2.Zero, Color.White);
            // Runs between Begin and End, so anything base.Draw sends through this SpriteBatch
            // lands in the same batch, on top of the background.
            base.Draw(gameTime);
            SpriteBatch.End();
        }
    }
}
