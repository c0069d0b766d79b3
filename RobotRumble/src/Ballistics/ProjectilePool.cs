/*
 * Recycles projectiles between an active and an inactive linked list so that firing rarely
 * allocates. Each projectile is registered with the physics simulator, the circle collision space
 * and the border collision space once, when it is created, and after that only its physics Enable
 * flag is switched. GetProjectile takes one from the inactive list, or creates one when that list
 * is empty, and FreeProjectile disables it and moves it back. Only active projectiles are drawn.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Physics;
namespace RobotRumble.Ballistics
{
    public class ProjectilePool
    {
        public Game Game { get; private set; }

        PhysicsSimulator physicsSimiulator;
        CircleCollisionSpace collisionSpace;
        BorderCollisionSpace borderCollisionSpace;

        private LinkedList<Projectile> activeProjectiles
        {
            get;
            set;
        }

        private LinkedList<Projectile> inactiveProjectiles
        {
            get;
            set;
        }

        public ProjectilePool(Game game, PhysicsSimulator physicsSimiulator, CircleCollisionSpace collisionSpace,
            BorderCollisionSpace borderCollisionSpace)
        {
            Game = game;
            this.physicsSimiulator = physicsSimiulator;
            this.collisionSpace = collisionSpace;
            this.borderCollisionSpace = borderCollisionSpace;

            activeProjectiles = new LinkedList<Projectile>();
            inactiveProjectiles = new LinkedList<Projectile>();
        }

        public ProjectilePool(Game game, PhysicsSimulator physicsSimiulator, CircleCollisionSpace collisionSpace,
            BorderCollisionSpace borderCollisionSpace, int numberOfProjectiles)
            : this(game, physicsSimiulator, collisionSpace, borderCollisionSpace)
        {
            // Projectiles are created up front and left disabled, so they already exist in physics
            // and in both collision spaces but do nothing until they are handed out.
            for (int i = 0; i < numberOfProjectiles; i++)
            {
                Projectile projectile = new Projectile(game);
                inactiveProjectiles.AddFirst(projectile.LinkedListNode);
                physicsSimiulator.Add(projectile.PhysicsObject);
                collisionSpace.Add(projectile.PhysicsObject);
                projectile.PhysicsObject.Enable = false;
                projectile.PhysicsObject.CollisionSpaces.Add(borderCollisionSpace);

            }
        }

        public Projectile GetProjectile()
        {
            Projectile projectile = null;

            if (inactiveProjectiles.Count > 0)
            {
                // The projectile's own node is removed from one list and added to the other, so
                // handing it out moves it without allocating.
                projectile = inactiveProjectiles.First.Value;
                inactiveProjectiles.Remove(projectile.LinkedListNode);
                activeProjectiles.AddFirst(projectile.LinkedListNode);
            }
            else
            {
                // With nothing inactive the pool grows by one, registering the new projectile the
                // same way as the pre-created ones; it is enabled below like a reused one.
                projectile = new Projectile(Game);
                activeProjectiles.AddFirst(projectile.LinkedListNode);
                physicsSimiulator.Add(projectile.PhysicsObject);
                collisionSpace.Add(projectile.PhysicsObject);
                projectile.PhysicsObject.CollisionSpaces.Add(borderCollisionSpace);
            }

            projectile.PhysicsObject.Enable = true;

            return projectile;
        }

        public void FreeProjectile(Projectile projectile)
        {
            // Disabling takes the projectile out of movement and collisions, while its
            // registrations stay in place so it can be handed out again.
            projectile.PhysicsObject.Enable = false;
            activeProjectiles.Remove(projectile.LinkedListNode);
            inactiveProjectiles.AddFirst(projectile.LinkedListNode);
        }

        public void Draw(GameTime gameTime)
        {
            foreach (Projectile projectile in activeProjectiles)
            {
                projectile.Draw(gameTime);
            }
        }
    }
}
