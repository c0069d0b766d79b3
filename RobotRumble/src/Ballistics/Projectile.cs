/*
 * A small physics circle of radius 4 that carries the robot that fired it, its damage and an
 * optional hit callback, and owns the one list node its pool uses to move it between lists.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Physics;
namespace RobotRumble.Ballistics
{
    public class Projectile : GameObject
    {
        public Robot Owner { get; set; }
        public float Damage { get; set; }
        /// <summary>
        /// The firing weapon's ProjectileHitSound, or null.
        /// </summary>
        public System.Action HitSound { get; set; }

        /// <summary>
        /// Created once per projectile so the pool can move it between its active and inactive
        /// lists without allocating; a LinkedList node can sit in only one list at a time.
        /// </summary>
        internal LinkedListNode<Projectile> LinkedListNode;

        public Projectile(Game game)
            : base(game)
        {
            LinkedListNode = new LinkedListNode<Projectile>(this);
            PhysicsObject = new PhysicsCircle(this, 4);
        }
        
    }
}
