/*
 * The Peagun sets up a Weapon whose peas are slower and hit harder than nails, with a longer
 * cool-down and a stronger kick. It plays its fire sound before the base class places and launches
 * the projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSound;

namespace RobotRumble.Weapons
{
    /// <summary>
    /// Weapon that fires peas on a single press of Action1.
    /// </summary>
    public class Peagun : Weapon
    {
        PeagunSound sound = new PeagunSound();

        public Peagun(Game game)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>("Peagun");
            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            ProjectileTexture = Game.Content.Load<Texture2D>("PeaProjectile");
            ProjectileDamage = 12f;
            // The pea moves at 0.45 px/ms along the gun's facing. With a recoil factor of -0.5,
            // each shot adds 0.225 px/ms backwards to the robot.
            ProjectileVelocety = new Vector2(0.45f, 0);
            ProjectileExitPoint = new Vector2(Texture.Width / 2, 0);
            RecoilFactor = -0.5f;
            HitPoints = 150;
            // At 60 frames per second, 500 ms is about 30 frames between shots.
            CoolDownTime = 500;
        }

        public override void Fire(Ballistics.Projectile projectile)
        {
            sound.Fire();
            base.Fire(projectile);
        }
    }
}
