/*
 * BattleScene takes the two robots from the editor each time it is initialized. It builds a fresh
 * simulator, circle space and window-sized border, and registers each robot's circle with them.
 * Each robot also gets a 20-projectile pool wired to the same three. Each update reads both pads,
 * lets the robots act, moves everything, resolves overlaps, updates the sound engine and the
 * components, and then checks whether the battle is over. Drawing happens between one Begin and
 * End, which the GameObject drawing relies on.
 */
using SceneControllerLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Input;
using RobotRumble.Physics;
using RobotRumble.Ballistics;

namespace RobotRumble.Scenes
{
    /// <summary>
    /// The fight between the two robots built in the editor; it ends when a robot loses its core.
    /// </summary>
    public class BattleScene : Scene
    {
        public InputHandler InputHandler1 { get; private set; }
        public InputHandler InputHandler2 { get; private set; }

        public Robot Robot1 { get; set; }
        public Robot Robot2 { get; set; }
        public Texture2D Background;

        public PhysicsSimulator PhysicsSimulator;
        public CircleCollisionSpace CircleCollisionSpace;
        public BorderCollisionSpace BorderCollisionSpace;
        EditorScene editorScene;

        public BattleScene(Game game, EditorScene editorScene)
            : base(game, "BattleScene")
        {
            this.editorScene = editorScene;
            InputHandler1 = new InputHandler(PlayerIndex.One);
            InputHandler2 = new InputHandler(PlayerIndex.Two);
            InputHandler1.InputMapping = InputMappings.GetInputMapping1();
            InputHandler2.InputMapping = InputMappings.GetInputMapping2();
            Background = Game.Content.Load<Texture2D>("Arena");
        }

        public override void Initialize()
        {
            // The battle uses whatever robots the editor holds when the scene starts.
            Robot1 = editorScene.Robot1;
            Robot2 = editorScene.Robot2;
            // New simulator and spaces on each start mean that objects from an earlier battle are
            // not kept.
            PhysicsSimulator = new PhysicsSimulator();
            CircleCollisionSpace = new CircleCollisionSpace();
            // The border is the window's client area, for example 0 to 1024 by 0 to 768.
            BorderCollisionSpace = new BorderCollisionSpace(new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height));
            foreach (Robot robot in new Robot[] { Robot1, Robot2 })
            {
                PhysicsSimulator.Add(robot.PhysicsObject);
                CircleCollisionSpace.Add(robot.PhysicsObject);
                robot.PhysicsObject.CollisionSpaces.Add(BorderCollisionSpace);
                // The pool is handed the same simulator and spaces, so its shots move, leave at
                // the border and meet both robots.
                robot.ProjectilePool = new ProjectilePool(Game, PhysicsSimulator, CircleCollisionSpace, BorderCollisionSpace, 20);
            }
            // Clearing first leaves only these two robots as the scene's components.
            this.DrawableGameComponents.Clear();
            this.DrawableGameComponents.Add(Robot1);
            this.DrawableGameComponents.Add(Robot2);
        }

        public override void Update(GameTime gameTime)
        {
            InputState state1 = InputHandler1.GetState();
            InputState state2 = InputHandler2.GetState();
            // Driving and turning, and through GameObject the weapons.
            Robot1.HandleInput(state1);
            Robot2.HandleInput(state2);
            // Objects move before the circle test, so hits and pushes see this frame's positions.
            PhysicsSimulator.Update(gameTime);
            CircleCollisionSpace.Update();
            GameSound.Sound.engine.Update();
            base.Update(gameTime);

            // A robot without its core has died, and the battle is over.
            if (state1.BackOnce || state2.BackOnce || !HasCore(Robot1) || !HasCore(Robot2))
            {
                // Both robots' sounds are stopped before the scene changes.
                Robot1.Sound.StopRoombaSounds();
                Robot2.Sound.StopRoombaSounds();
                ((SceneController)Game.Services.GetService(typeof(SceneController))).ChangeScene("MenuScene");
            }
        }

        static bool HasCore(Robot robot)
        {
            // Only the robot's direct children are searched for a core.
            return robot.GameObjects.Exists(part => part is Core);
        }

        public override void Draw(GameTime gameTime)
        {
            this.SpriteBatch.Begin();
            this.SpriteBatch.Draw(Background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            // Robots are drawn over the background, and projectiles are drawn over the robots.
            base.Draw(gameTime);
            Robot1.ProjectilePool.Draw(gameTime);
            Robot2.ProjectilePool.Draw(gameTime);
            this.SpriteBatch.End();
        }
    }
}
