using SceneControllerLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Input;
using GameSound;

namespace RobotRumble.Scenes
{
    /// <summary>
    /// The first screen: player one moves between starting a game, the credits and quitting.
    /// </summary>
    public class MenuScene : Scene
    {
        MenuSound Sound = new MenuSound();
        public InputHandler InputHandler1 { get; private set; }
        public Texture2D Background;
        /// <summary>
        /// Pictures of the items, top to bottom: start a game, credits, quit.
        /// </summary>
        public Texture2D[] Items;
        public int SelectedItem;
        EditorScene editorScene;
        /// <summary>
        /// Frames left before input is accepted, as in the credits.
        /// </summary>
        private int counter;

        public MenuScene(Game game, EditorScene editorScene)
            : base(game, "MenuScene")
        {
            this.editorScene = editorScene;
            InputHandler1 = new InputHandler(PlayerIndex.One);
            InputHandler1.InputMapping = InputMappings.GetInputMapping1();
            Background = Game.Content.Load<Texture2D>("Menu");
            Items = new Texture2D[] { Game.Content.Load<Texture2D>("MenuStart"),
                Game.Content.Load<Texture2D>("MenuCredits"), Game.Content.Load<Texture2D>("MenuQuit") };
        }

        public override void Initialize()
        {
            counter = 50;
            Sound.StartMusic();
        }

        public SceneController SceneController
        {
            get { return (SceneController)Game.Services.GetService(typeof(SceneController)); }
        }

        public override void Update(GameTime gameTime)
        {
            if (counter < 0)
            {
                InputState inputState = InputHandler1.GetState();
                if (inputState.UpOnce || inputState.DownOnce)
                {
                    Sound.ChangeItem();
                    // Moving past either end wraps around.
                    SelectedItem = (SelectedItem + (inputState.UpOnce ? Items.Length - 1 : 1)) % Items.Length;
                }
                if (inputState.Action1Once || inputState.StartOnce)
                {
                    Sound.Select();
                    Sound.StopMusic();
                    if (SelectedItem == 0)
                    {
                        // A robot that has died has disposed its sounds, so every game gets new ones.
                        editorScene.Robot1 = new Robot(Game);
                        editorScene.Robot2 = new Robot(Game);
                        SceneController.ChangeScene("EditorScene");
                    }
                    else if (SelectedItem == 1)
                        SceneController.ChangeScene("CreditsScene");
                    else
                        Game.Exit();
                }
            }
            else
            {
                counter--;
            }
            GameSound.Sound.engine.Update();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(Background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            // The items stand centred below each other; the selected one is bright.
            for (int i = 0; i < Items.Length; i++)
                SpriteBatch.Draw(Items[i], new Vector2((Game.Window.ClientBounds.Width - Items[i].Width) / 2,
                    Game.Window.ClientBounds.Height / 3 + i * Items[i].Height * 3 / 2),
                    i == SelectedItem ? Color.White : Color.Gray);
            base.Draw(gameTime);
            SpriteBatch.End();
        }
    }
}
