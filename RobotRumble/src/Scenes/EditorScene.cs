/*
 * The robot-building screen, where both players place parts on their robots before a battle.
 * Initialize resets both robots to fixed spots, clears their parts, gives each one a core, and
 * builds one PartBrush per robot stocked with the six placeable part types. Update ignores input
 * for a short delay, then feeds each player's input to their brush, moves to BattleScene once both
 * players have pressed Start, and to MenuScene when either presses Back. Robot1 and Robot2 must be
 * set before Initialize runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RobotRumble.Physics;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Scenes;
using SceneControllerLibrary;
using RobotRumble.Input;
using RobotRumble.Weapons;
using RobotRumble.Armor;
using GameSound;

namespace RobotRumble.Scenes
{
    public class EditorScene : Scene
    {
        public InputHandler InputHandler1 { get; private set; }
        public InputHandler InputHandler2 { get; private set; }

        public Robot Robot1 { get; set; }
        public Robot Robot2 { get; set; }
        public Texture2D Background;

        public PartBrush PartBrush1;
        public PartBrush PartBrush2;
        public Texture2D Ready;
        public Texture2D NotReady;

        public bool Player1Ready;
        public bool Player2Ready;
        private int counter;

        public List<Part> PartList = new List<Part>();
        public EditorSound Sound = new EditorSound();

        public EditorScene(Game game)
            : base(game, "EditorScene")
        {
            InputHandler1 = new InputHandler(PlayerIndex.One);
            InputHandler2 = new InputHandler(PlayerIndex.Two);
            // The mappings set in each handler's constructor are replaced here with per-player
            // mappings.
            InputHandler1.InputMapping = InputMappings.GetInputMapping1();
            InputHandler2.InputMapping = InputMappings.GetInputMapping2();
            Background = Game.Content.Load<Texture2D>("Builder");
            Ready = Game.Content.Load<Texture2D>("klar");
            NotReady = Game.Content.Load<Texture2D>("ikkeklar");
        }

        public override void Initialize()
        {
            // counter runs from 50 down to 0 and input is read only once it is below zero, so the
            // first 51 updates after Initialize ignore input.
            counter = 50;
            Player1Ready = Player2Ready = false;
            // Tømmer alle brushes       
            this.DrawableGameComponents.Clear();

            // Resette robotten
            this.Robot1.PhysicsObject.Rotation = (float)(3 * Math.PI / 2);
            // Robot1 stands at three quarters of the window width and Robot2 at one quarter, both
            // at mid height and turned to 3π/2. Example: a 1024x768 window gives (768, 384) and
            // (256, 384).
            this.Robot1.PhysicsObject.Position = new Vector2(Game.Window.ClientBounds.Width / 4 * 3, Game.Window.ClientBounds.Height / 2);
            this.Robot2.PhysicsObject.Rotation = (float)(3 * Math.PI / 2);
            this.Robot2.PhysicsObject.Position = new Vector2(Game.Window.ClientBounds.Width / 4, Game.Window.ClientBounds.Height / 2);
            this.Robot1.GameObjects.Clear();
            this.Robot2.GameObjects.Clear();
            this.Robot1.Color = Color.White;
            this.Robot2.Color = Color.White;

            Core core = new Core(Game, "coreRedAnim");
            Core core2 = new Core(Game, "coreBlueAnim");

            // Cores are added with AddGameObject rather than AddPart, so they skip AddPart's owner
            // check and coordinate conversion; their position is then set to zero, which is the
            // robot's centre in the robots' local part frame.
            Robot1.AddGameObject(core);
            Robot2.AddGameObject(core2);

            // Core position
            core.PhysicsObject.Position = Vector2.Zero;
            core2.PhysicsObject.Position = Vector2.Zero;


            // Resette artiklerne
            
            PartBrush1 = new PartBrush(Game, this.Robot1);
            PartBrush2 = new PartBrush(Game, this.Robot2);

            // Add parts here so that the player can select them.
            PartBrush1.AddGameObject(new NailGun(Game));
            PartBrush1.AddGameObject(new Peagun(Game));
            PartBrush1.AddGameObject(new BiscuitLauncher(Game));
            PartBrush1.AddGameObject(new Agurk(Game));
            PartBrush1.AddGameObject(new Banan(Game));
            PartBrush1.AddGameObject(new Melon(Game));
            // Initialize must come after the samples are added, since it selects the first one,
            // and after the robot reset above, since it copies the robot's position and rotation.
            PartBrush1.Initialize();

            // Add parts here so that the player can select them.
            PartBrush2.AddGameObject(new NailGun(Game));
            PartBrush2.AddGameObject(new Peagun(Game));
            PartBrush2.AddGameObject(new BiscuitLauncher(Game));
            PartBrush2.AddGameObject(new Agurk(Game));
            PartBrush2.AddGameObject(new Banan(Game));
            PartBrush2.AddGameObject(new Melon(Game));
            PartBrush2.Initialize();


            this.DrawableGameComponents.Add(Robot1);
            this.DrawableGameComponents.Add(Robot2);

            
            this.DrawableGameComponents.Add(PartBrush1);
            this.DrawableGameComponents.Add(PartBrush2);


            
        }

        public override void Update(GameTime gameTime)
        {
            if (counter < 0)
            {
                // Each handler is polled exactly once per update, which keeps its Once flags
                // accurate.
                InputState state1 = InputHandler1.GetState();
                InputState state2 = InputHandler2.GetState();

                this.PartBrush1.HandleInput(state1);
                this.PartBrush2.HandleInput(state2);

                // The ready flags are only ever set here; only Initialize clears them again.
                if (state1.StartOnce)
                    Player1Ready = true;

                if (state2.StartOnce)
                    Player2Ready = true;

                // Both scene changes are checked in the same update, so if both players are ready
                // and Back is pressed in that update, ChangeScene is called twice, with MenuScene
                // last.
                if (Player1Ready && Player2Ready)
                    ((SceneController)Game.Services.GetService(typeof(SceneController))).ChangeScene("BattleScene");

                if (state1.BackOnce || state2.BackOnce)
                    ((SceneController)Game.Services.GetService(typeof(SceneController))).ChangeScene("MenuScene");
            }
            else
                counter--;
            GameSound.Sound.engine.Update();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            this.SpriteBatch.Begin();
            this.SpriteBatch.Draw(Background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            DrawShadows();
            // Scales a height of 200 on a 768-pixel-high layout to the current window with integer
            // division: a 1080-high window gives 1080*200/768 = 281.
            float Y = (Game.Window.ClientBounds.Height*200)/768;
            if (Player1Ready)
                SpriteBatch.Draw(Ready, new Vector2(Game.Window.ClientBounds.Width / 4 * 3 - Ready.Width / 2, Y), Color.White);
            else
                SpriteBatch.Draw(NotReady, new Vector2(Game.Window.ClientBounds.Width / 4 * 3 - NotReady.Width / 2, Y), Color.White);
            if (Player2Ready)
                SpriteBatch.Draw(Ready, new Vector2(Game.Window.ClientBounds.Width / 4 - Ready.Width / 2, Y), Color.White);
            else
                SpriteBatch.Draw(NotReady, new Vector2(Game.Window.ClientBounds.Width / 4 - NotReady.Width / 2, Y), Color.White);

            base.Draw(gameTime);
            this.SpriteBatch.End();
        }
        public void DrawShadows()
        {
            // The shadow's top-left corner is drawn 70 pixels left of and above the robot's
            // centre.
            SpriteBatch.Draw(Robot1.Shadow, Robot1.PhysicsObject.Position +
                new Vector2(-70, -70), Color.White);
            SpriteBatch.Draw(Robot2.Shadow, Robot2.PhysicsObject.Position +
                new Vector2(-70, -70), Color.White);
        }
    }
}
