using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RobotRumble.Ballistics;

namespace RobotRumble.Physics
{
    /// <summary>
    /// Finds enabled circles that overlap: a projectile over another robot hits it, and two robots
    /// are pushed apart.
    /// </summary>
    public class CircleCollisionSpace
    {
        List<PhysicsCircle> circles = new List<PhysicsCircle>();

        public void Add(PhysicsObject physicsObject)
        {
            circles.Add((PhysicsCircle)physicsObject);
        }

        public void Update()
        {
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    PhysicsCircle a = circles[i];
                    PhysicsCircle b = circles[j];
                    // A hit can disable a projectile, so Enable is read for every pair.
                    if (a.Enable && b.Enable && Vector2.Distance(a.Position, b.Position) < a.Radius + b.Radius)
                        Collide(a, b);
                }
        }

        static void Collide(PhysicsCircle a, PhysicsCircle b)
        {
            Robot robotA = a.Owner as Robot;
            Robot robotB = b.Owner as Robot;
            if (robotA != null && robotB != null)
                PushApart(a, b);
            else if (robotA != null || robotB != null)
            {
                Robot robot = robotA ?? robotB;
                Projectile projectile = (Projectile)(robotA != null ? b : a).Owner;
                // A robot's own shots pass over it.
                if (projectile.Owner != robot)
                    robot.DoCollision(projectile);
            }
        }

        static void PushApart(PhysicsCircle a, PhysicsCircle b)
        {
            Vector2 normal = b.Position - a.Position;
            float distance = normal.Length();
            normal /= distance;
            float overlap = a.Radius + b.Radius - distance;
            a.Position -= normal * overlap / 2;
            b.Position += normal * overlap / 2;
            // Like two equal masses they swap their speeds along the line between them, but only
            // while they close in, so a robot pushing on the other does not bounce every frame.
            float closing = Vector2.Dot(a.Velocity - b.Velocity, normal);
            if (closing > 0)
            {
                a.Velocity -= closing * normal;
                b.Velocity += closing * normal;
                ((Robot)a.Owner).Sound.CollideOpponent();
            }
        }
    }
}
