/*
 * The NailGun sets up a Weapon that fires fast, light nails with a short cool-down and a small
 * kick. It plays its fire sound before the base class places and launches the projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSound;

namespace RobotRumble.Weapons
{
    /// <summary>
    /// Weapon that fires nails on a single press of Action1.
    /// </summary>
    public class NailGun : Weapon
    {
        NailgunSound sound = new NailgunSound();

        public NailGun(Game game)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>("NailGun");
            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            ProjectileTexture = Game.Content.Load<Texture2D>("NailProjectile");
            ProjectileDamage = 8f;
            // The nail moves at 0.6 px/ms along the gun's facing. With a recoil factor of -0.2,
            // each shot adds 0.12 px/ms backwards to the robot.
            ProjectileVelocety = new Vector2(0.6f, 0);
            // The nail leaves at the front edge, half a texture width ahead of the centre.
            ProjectileExitPoint = new Vector2(Texture.Width / 2, 0);
            RecoilFactor = -0.2f;
            HitPoints = 120;
            // At 60 frames per second, 250 ms is about 15 frames between shots.
            CoolDownTime = 250;
        }

        public override void Fire(Ballistics.Projectile projectile)
        {
            sound.Fire();
            base.Fire(projectile);
        }
    }
}
