using System;
using Microsoft.Xna.Framework;
using RobotRumble.Ballistics;
using RobotRumble.Physics;

namespace RobotRumble
{
    /// <summary>
    /// A piece fitted onto a robot; it falls off when its hit points run out.
    /// </summary>
    public class Part : GameObject
    {
        public float HitPoints { get; set; }

        public Part(Game game)
            : base(game)
        {
        }

        public virtual void TakeDamage(float amount)
        {
            HitPoints -= amount;
            if (HitPoints <= 0)
                ((Robot)Parent).RemovePart(this);
        }

        /// <summary>
        /// The part counts as a circle as wide as its texture's shorter side, so one frame of an
        /// animated strip fits it too.
        /// </summary>
        public bool CheckCollision(Projectile projectile)
        {
            float reach = Math.Min(Texture.Width, Texture.Height) / 2f +
                ((PhysicsCircle)projectile.PhysicsObject).Radius;
            return Vector2.Distance(WorldPosition, projectile.PhysicsObject.Position) < reach;
        }
    }
}
