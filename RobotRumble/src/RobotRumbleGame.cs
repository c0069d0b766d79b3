using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SceneControllerLibrary;
using RobotRumble.Scenes;

namespace RobotRumble
{
    /// <summary>
    /// The game: a 1024x768 window whose scenes a SceneController runs, starting on the menu.
    /// </summary>
    public class RobotRumbleGame : Game
    {
        GraphicsDeviceManager graphics;
        SceneController sceneController;

        public RobotRumbleGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            Content.RootDirectory = "Content";
            Window.Title = "Robot Rumble";
        }

        protected override void LoadContent()
        {
            // The controller and the scenes fetch these from Services in their constructors, so
            // each is registered before what reads it.
            Services.AddService(typeof(SpriteBatch), new SpriteBatch(GraphicsDevice));
            sceneController = new SceneController(this);
            Services.AddService(typeof(SceneController), sceneController);

            EditorScene editorScene = new EditorScene(this);
            sceneController.AddScene(new MenuScene(this, editorScene));
            sceneController.AddScene(editorScene);
            sceneController.AddScene(new CreditsScene(this));
            sceneController.AddScene(new BattleScene(this, editorScene));
            sceneController.ChangeScene("MenuScene");
        }

        protected override void Update(GameTime gameTime)
        {
            sceneController.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            sceneController.Draw(gameTime);
            base.Draw(gameTime);
        }
    }
}
