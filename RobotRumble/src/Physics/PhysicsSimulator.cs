/*
 * PhysicsSimulator moves every added object on each call, in the order the objects were added.
 * Disabled objects, such as freed projectiles, neither move nor meet the border.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace RobotRumble.Physics
{
    /// <summary>
    /// Moves every enabled object by its velocities, then checks it against its collision spaces.
    /// </summary>
    public class PhysicsSimulator
    {
        List<PhysicsObject> physicsObjects = new List<PhysicsObject>();

        public void Add(PhysicsObject physicsObject)
        {
            physicsObjects.Add(physicsObject);
        }

        public void Update(GameTime gameTime)
        {
            // Velocities are per millisecond, so 0.5 px/ms over a 16.7 ms frame moves about 8
            // pixels.
            float milliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            foreach (PhysicsObject physicsObject in physicsObjects)
            {
                if (!physicsObject.Enable)
                    continue;
                physicsObject.Position += physicsObject.Velocity * milliseconds;
                physicsObject.Rotation += physicsObject.RotationVelocity * milliseconds;
                // Each object is checked right after its own move, so a bounce corrects the
                // position just set.
                foreach (BorderCollisionSpace collisionSpace in physicsObject.CollisionSpaces)
                    collisionSpace.Collide(physicsObject);
            }
        }
    }
}
