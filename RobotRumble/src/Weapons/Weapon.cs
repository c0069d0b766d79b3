using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Ballistics;
using RobotRumble.Input;

namespace RobotRumble.Weapons
{
    /// <summary>
    /// A part that fires projectiles from its robot's pool. The exit point and the velocity are in
    /// the weapon's own frame; velocities are in pixels per millisecond and times in milliseconds.
    /// </summary>
    public class Weapon : Part
    {
        public Texture2D ProjectileTexture { get; set; }
        public float ProjectileDamage { get; set; }
        public Vector2 ProjectileVelocety { get; set; }
        public Vector2 ProjectileExitPoint { get; set; }
        /// <summary>
        /// Played when a projectile of this weapon hits a part; none unless set.
        /// </summary>
        public Action ProjectileHitSound { get; set; }
        public float RecoilFactor { get; set; }
        public float CoolDownTime { get; set; }
        float coolDownLeft;

        public Weapon(Game game)
            : base(game)
        {
        }

        public bool IsReadyToFire
        {
            get { return coolDownLeft <= 0; }
        }

        public override void Update(GameTime gameTime)
        {
            coolDownLeft -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            base.Update(gameTime);
        }

        /// <summary>
        /// One shot for each press of Action1, once the weapon has cooled down.
        /// </summary>
        public override void HandleInput(InputState inputState)
        {
            if (inputState.Action1Once && IsReadyToFire)
                Fire(((Robot)Parent).ProjectilePool.GetProjectile());
        }

        public virtual void Fire(Projectile projectile)
        {
            Robot robot = (Robot)Parent;
            Matrix rotation = Matrix.CreateRotationZ(WorldRotation);
            projectile.Texture = ProjectileTexture;
            projectile.Origin = new Vector2(ProjectileTexture.Width / 2, ProjectileTexture.Height / 2);
            projectile.Damage = ProjectileDamage;
            projectile.HitSound = ProjectileHitSound;
            projectile.Owner = robot;
            projectile.PhysicsObject.Position = WorldPosition + Vector2.Transform(ProjectileExitPoint, rotation);
            projectile.PhysicsObject.Rotation = WorldRotation;
            projectile.PhysicsObject.Velocity = Vector2.Transform(ProjectileVelocety, rotation);
            robot.PhysicsObject.Velocity += RecoilFactor * projectile.PhysicsObject.Velocity;
            coolDownLeft = CoolDownTime;
        }
    }
}
