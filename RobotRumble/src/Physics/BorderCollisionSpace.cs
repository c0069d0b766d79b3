using System;
using Microsoft.Xna.Framework;
using RobotRumble.Ballistics;

namespace RobotRumble.Physics
{
    /// <summary>
    /// The edges of the arena: robots bounce off them, projectiles that leave go back to their pool.
    /// </summary>
    public class BorderCollisionSpace
    {
        Rectangle bounds;

        public BorderCollisionSpace(Rectangle bounds)
        {
            this.bounds = bounds;
        }

        public void Collide(PhysicsObject physicsObject)
        {
            PhysicsCircle circle = (PhysicsCircle)physicsObject;
            float radius = circle.Radius;
            Projectile projectile = circle.Owner as Projectile;
            if (projectile != null)
            {
                // Only a projectile wholly outside has left.
                if (circle.Position.X + radius < bounds.Left || circle.Position.X - radius > bounds.Right ||
                    circle.Position.Y + radius < bounds.Top || circle.Position.Y - radius > bounds.Bottom)
                    projectile.Owner.ProjectilePool.FreeProjectile(projectile);
                return;
            }
            // Both axes are kept inside, so | and not ||.
            if (Bounce(ref circle.Position.X, ref circle.Velocity.X, bounds.Left + radius, bounds.Right - radius) |
                Bounce(ref circle.Position.Y, ref circle.Velocity.Y, bounds.Top + radius, bounds.Bottom - radius))
                ((Robot)circle.Owner).Sound.CollideWall();
        }

        /// <summary>
        /// Keeps one coordinate between min and max and turns the velocity back at an edge; true
        /// when the object was heading out.
        /// </summary>
        static bool Bounce(ref float position, ref float velocity, float min, float max)
        {
            if (position < min)
            {
                position = min;
                if (velocity >= 0)
                    return false;
            }
            else if (position > max)
            {
                position = max;
                if (velocity <= 0)
                    return false;
            }
            else
                return false;
            velocity = -velocity;
            return true;
        }
    }
}
