using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace RobotRumble.Physics
{
    /// <summary>
    /// The pose and motion of a GameObject. Velocities are per millisecond of game time; the
    /// fields are public so that a single coordinate can be changed in place.
    /// </summary>
    public class PhysicsObject
    {
        public GameObject Owner { get; private set; }
        public Vector2 Position;
        public float Rotation;
        public Vector2 Velocity;
        public float RotationVelocity;
        public bool Enable = true;
        /// <summary>
        /// The spaces that the simulator checks this object against after each move.
        /// </summary>
        public List<BorderCollisionSpace> CollisionSpaces = new List<BorderCollisionSpace>();

        public PhysicsObject(GameObject owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Pushes the object the way it faces; a negative force pushes it backwards.
        /// </summary>
        public void ApplyForce(float force)
        {
            Velocity += force * new Vector2((float)Math.Cos(Rotation), (float)Math.Sin(Rotation));
        }

        public void ApplyRotationVelocity(float rotationVelocity)
        {
            RotationVelocity += rotationVelocity;
        }
    }
}
