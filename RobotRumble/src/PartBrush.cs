/*
 * A placement cursor for the robot editor: it holds a list of sample parts, moves and turns by
 * fixed steps for as long as buttons are held, and draws the currently selected sample. Action2
 * steps the selection round the list, and Action1 builds a new part of the selected type at the
 * cursor's position and rotation and hands it to the robot.
 */
using RobotRumble.Input;
using Microsoft.Xna.Framework;
using RobotRumble.Weapons;
using RobotRumble.Armor;
using GameSound;

namespace RobotRumble
{
    public class PartBrush : GameObject
    {
        private const float MOVE_SPEED = 1f;
        private const float ROTATION_SPEED = 0.03f;
        private Robot Robot;
        InputHandler input = new InputHandler(PlayerIndex.One);
        Part SelectedPart;
        int SelectedIndex = 0;
        EditorSound Sound = new EditorSound();

        public PartBrush(Game game, Robot robot)
            : base(game)
        {
            this.Robot = robot;
        }

        public override void Initialize()
        {
            // At least one sample part must be added before Initialize, since it reads index 0;
            // the cursor starts on the robot's centre and heading.
            this.SelectedPart = (Part)GameObjects[SelectedIndex];
            base.Initialize();
            this.PhysicsObject.Position = this.Robot.PhysicsObject.Position;
            this.PhysicsObject.Rotation = this.Robot.PhysicsObject.Rotation;

        }

        public override void HandleInput(InputState inputState)
        {
            if (inputState.Up)
                this.PhysicsObject.Position.Y -= MOVE_SPEED;
            if (inputState.Down)
                this.PhysicsObject.Position.Y += MOVE_SPEED;
            if (inputState.Left)
                this.PhysicsObject.Position.X -= MOVE_SPEED;
            if (inputState.Right)
                this.PhysicsObject.Position.X += MOVE_SPEED;


            if (inputState.Action3)
                this.PhysicsObject.Rotation -= ROTATION_SPEED;
            if (inputState.Action4)
                this.PhysicsObject.Rotation += ROTATION_SPEED;

            if (inputState.Action1Once)
                this.AddSelectedPart();
            if (inputState.Action2Once)
            {
                Sound.Approve();
                // SelectedIndex keeps growing and the modulo wraps it: with six samples, presses
                // select indices 1 to 5 and then 6 % 6 = 0.
                SelectedIndex++;
                this.SelectedPart = (Part)GameObjects[SelectedIndex % GameObjects.Count];
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SelectedPart.Draw(gameTime);
        }

        private void AddSelectedPart()
        {
            Part part = null;
            // The sample itself is never placed; a new instance is made for each placement by
            // matching the sample's exact runtime type, so only these six types can be placed.
            if (SelectedPart.GetType() == typeof (NailGun))
                part = new NailGun(this.Game);
            if (SelectedPart.GetType() == typeof(Peagun))
                part = new Peagun(this.Game);
            if (SelectedPart.GetType() == typeof(BiscuitLauncher))
                part = new BiscuitLauncher(this.Game);
            if (SelectedPart.GetType() == typeof(Agurk))
                part = new Agurk(this.Game);
            if (SelectedPart.GetType() == typeof(Banan))
                part = new Banan(this.Game);
            if (SelectedPart.GetType() == typeof(Melon))
                part = new Melon(this.Game);
            // These are world values; Robot.AddPart converts them into the robot's own frame.
            part.PhysicsObject.Position = this.PhysicsObject.Position;
            part.PhysicsObject.Rotation = this.PhysicsObject.Rotation;
            this.Robot.AddPart(part);
        }
    }
}
