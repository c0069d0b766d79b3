/*
 * A player robot: a physics circle of radius 64 that is driven by force and rotation velocity from
 * input, slowed on every update, and that carries parts as child game objects. Parts are stored
 * relative to the robot: AddPart turns a world placement into a local position and rotation, and
 * RemovePart turns it back before detaching. DoCollision tests a projectile against each part in
 * turn and applies only the first hit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Physics;
using RobotRumble.Input;
using RobotRumble.Ballistics;
namespace RobotRumble
{
	public class Robot : GameObject
	{
        public ProjectilePool ProjectilePool;
        public float RotationSpeed { get; private set; }
		public float MovementSpeed { get; private set; }
		public Texture2D Shadow;
        public GameSound.RoombaSound Sound = new GameSound.RoombaSound();
        bool power;

		// Construktor
		public Robot (Game game)
			: base(game)
		{
			LoadContent ();
			PhysicsObject = new PhysicsCircle(this, 64);
			RotationSpeed = 0.0008f;
			MovementSpeed = 0.02f;
		}

		protected override void LoadContent ()
		{
			Texture = Game.Content.Load<Texture2D>("Roomba");
			Shadow = Game.Content.Load <Texture2D>("Shadow");
			Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);

		}

		public void AddPart(Part part)
		{
			if (part.Parent != null)
				throw new Exception("A part can not have two owners.");
            Sound.AddOn();
            part.Parent = this;
			
			
			// Rotating the offset by the negative robot rotation gives local coordinates. Example:
			// robot at (100,100) with rotation π/2 and part at (100,150): the offset (0,50)
			// rotated by -π/2 becomes (50,0), and the part's rotation becomes its world rotation
			// minus π/2.
			Matrix m = Matrix.CreateRotationZ(-this.PhysicsObject.Rotation);
			part.PhysicsObject.Position = Vector2.Transform(part.PhysicsObject.Position
                - this.PhysicsObject.Position, m);
			
			part.PhysicsObject.Rotation -= this.PhysicsObject.Rotation;
			GameObjects.Add(part);
		}

		public void RemovePart(Part part)
		{
			if (part.Parent != this)
				throw new Exception("The part does not belong to this owner.");
			// The part takes its world placement with it, while it still has the robot as parent.
			part.PhysicsObject.Position = part.WorldPosition;
			part.PhysicsObject.Rotation = part.WorldRotation;
			part.Parent = null;
			GameObjects.Remove(part);
		}

		public override void HandleInput (InputState inputState)
		{
            // power tracks whether the motor sound is running: it starts on a fresh Up or Down
            // press and stops once neither is held.
            if (inputState.UpOnce || inputState.DownOnce)
            {
                Sound.Start();
                power = true;
            }
            if (power && (!inputState.Up && !inputState.Down))
            {
                Sound.Stop();
                power = false;
            }
			if (inputState.Up) {
				PhysicsObject.ApplyForce(MovementSpeed);
			}

			if (inputState.Down) {
				// Reverse thrust is half the forward force.
				PhysicsObject.ApplyForce(-MovementSpeed * 0.5f);
			}

			if (inputState.Left) {
				PhysicsObject.ApplyRotationVelocity(-RotationSpeed);
			}

			if (inputState.Right) {
				PhysicsObject.ApplyRotationVelocity(RotationSpeed);
			}
			base.HandleInput (inputState);
		}

		public override void Update (GameTime gameTime)
		{
			//Roomball slows down when no power is supplied to it.
			this.PhysicsObject.Velocity *= 0.95f;
			// Velocity keeps 95% and spin 89% on each update, so with no input the speed falls to
			// about 60% after 10 updates (0.95^10 ≈ 0.60).
			this.PhysicsObject.RotationVelocity *= 0.89f;
            Sound.Update();
			base.Update (gameTime);
		}

        public void DoCollision(Projectile projectile)
        {
            foreach (Part part in GameObjects)
            {
                if (part.CheckCollision(projectile))
                {
                    // The projectile goes back to the pool of the robot that fired it.
                    projectile.Owner.ProjectilePool.FreeProjectile(projectile);
                    if (projectile.HitSound != null)
                        projectile.HitSound();
                    part.TakeDamage(projectile.Damage);
                    break;
                }
            }
        }
	}
}
