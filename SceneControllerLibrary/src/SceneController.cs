/*
 * Manages named scenes and switches between them with a fade through black. ChangeScene selects
 * the current scene, and every change after the first starts a counter. While the counter runs,
 * Update decrements it instead of updating the scene, and Draw shows the old scene, then the new
 * one, under a darkening overlay. Scene and controller read the SpriteBatch from the game's
 * services when constructed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneControllerLibrary
{
    public class Scene
    {
        public String Name { get; set; }
        public Game Game { get; set; }
        public List<DrawableGameComponent> DrawableGameComponents { get; set; }
        public SpriteBatch SpriteBatch { get; private set; }

        public Scene(Game game, String name)
        {
            Name = name;
            Game = game;
            DrawableGameComponents = new List<DrawableGameComponent>();
            // If no SpriteBatch is registered yet, this stays null.
            SpriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
        }

        public virtual void Initialize()
        {
            
        }

        public virtual void Update(GameTime gameTime)
        {
            // Components are driven only through the scene, in list order.
            foreach (DrawableGameComponent dgc in DrawableGameComponents) dgc.Update(gameTime);
        }

        public virtual void Draw(GameTime gameTime)
        {
            foreach (DrawableGameComponent dgc in DrawableGameComponents) dgc.Draw(gameTime);
        }
    }

    public class PauseScene : Scene
    {
        public PauseScene(Game game, String name)
            : base(game, name)
        {

        }


        /// <summary>
        /// Draws nothing, so a PauseScene's components are updated but never rendered.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
        }
    }

    public class SceneController
    {
        public Game Game { get; private set; }
        public Texture2D PixelTexture;

        private Dictionary<String, Scene> scenes;

        public SpriteBatch SpriteBatch;
        private Scene currentScene;
        public Scene CurrentScene { get { return currentScene; } }

        private Scene previousScene;

        public float SceneChangeTime = 100;
        public float SceneChangeCounter = 0;
        public SceneController(Game game)
        {
            scenes = new Dictionary<string, Scene>();
            Game = game;
            SpriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            if (PixelTexture == null)
            {
                // A 1x1 white texture, stretched and tinted to draw the fade overlay.
                PixelTexture = new Texture2D(Game.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
                PixelTexture.SetData(new Color[] { Color.White });
            }
        }

        public void AddScene(Scene sceneToAdd)
        {
            // A duplicate name makes Dictionary.Add throw.
            scenes.Add(sceneToAdd.Name, sceneToAdd);
        }

        public void ChangeScene(String nameOfSceneToChangeTo)
        {
            // The first change has no scene to fade from, so it switches at once without starting
            // the counter.
            if (currentScene != null)
            {
                previousScene = currentScene;
                // An unknown name throws here, after previousScene has already been replaced.
                currentScene = scenes[nameOfSceneToChangeTo];
                currentScene.Initialize();
                SceneChangeCounter = SceneChangeTime;
            }
            else
            {
                currentScene = scenes[nameOfSceneToChangeTo];
                currentScene.Initialize();
            }
        }

        public void Update(GameTime gametime)
        {
            if (CurrentScene != null)
            {
                // The counter drops by one per Update call, so with SceneChangeTime 100 a change
                // takes 100 updates whatever gameTime says.
                if (SceneChangeCounter > 0) SceneChangeCounter--;
                else CurrentScene.Update(gametime);
            }
        }

        public void Draw(GameTime gametime)
        {
            if (CurrentScene != null)
            {
                if (SceneChangeCounter > 0)
                {

                    // With 100: counts 100 to 51 draw the old scene, 49 to 1 the new one, and
                    // exactly 50 only clears to black.
                    float max = SceneChangeTime / 2;

                    if (SceneChangeCounter > max)
                    {
                        previousScene.Draw(gametime);
                    }
                    else if (SceneChangeCounter < max)
                    {
                        CurrentScene.Draw(gametime);
                    }
                    else Game.GraphicsDevice.Clear(Color.Black);
                    SpriteBatch.Begin();

                    // Alpha is sin(pi * counter / time): 0 at counter 100, 1 at 50, about 0.71 at
                    // 25.
                    SpriteBatch.Draw(PixelTexture, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), new Color(new Vector4(0, 0, 0, (float)Math.Sin(MathHelper.Pi * SceneChangeCounter / SceneChangeTime))));
                    SpriteBatch.End();
                }
                else
                {
                    CurrentScene.Draw(gametime);
                }
            }
        }
    }
}
