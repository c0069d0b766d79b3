/*
 * A weapon that fires biscuit projectiles. The constructor loads its sprites and sets the
 * ballistic and cooldown values that the base Weapon uses when firing. On a single Action1 press,
 * if the cooldown allows, it takes a projectile from the owning Robot's pool, plays the fire sound
 * and hands off to Weapon.Fire. The sprite is animated on each update. It is drawn at the parent's
 * position plus the weapon's own offset, which is rotated into the parent's frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Input;
using GameSound;

namespace RobotRumble.Weapons
{
    public class BiscuitLauncher : Weapon
    {
        public Animation Animation { get; set; }
        BiscuitLauncherSound sound = new BiscuitLauncherSound();

        public BiscuitLauncher(Game game)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>("kiksmaskine");
            Origin = new Vector2(Texture.Width / 8, Texture.Height / 2);
            // Reverse (1) | Loop (2) gives mode value 3. Playback starts at once, so the weapon
            // animates from construction.
            Animation = new Animation(Texture, Origin, 75, 17, AnimationMode.Reverse | AnimationMode.Loop);
            
            Animation.Play();
            ProjectileTexture = Game.Content.Load<Texture2D>("kiksprojektil");
            ProjectileDamage = 21.5f;
            ProjectileHitSound = new BiscuitSound().Hit;
            ProjectileVelocety = new Vector2(0.35f, 0);
            ProjectileExitPoint = new Vector2(20, 0);
            RecoilFactor = -2f;
            HitPoints = 200;
            CoolDownTime = 900;
        }

        public override void Update(GameTime gameTime)
        {
            Animation.Update(gameTime);
            base.Update(gameTime);
        }

        public override void HandleInput(InputState inputState)
        {
            // Both conditions must hold. A held button does not repeat fire, and a press during
            // cooldown is dropped.
            if (inputState.Action1Once)
                if (IsReadyToFire)
                    Fire(((Robot)Parent).ProjectilePool.GetProjectile());
        }

        public override void Fire(Ballistics.Projectile projectile)
        {
            // The sound plays before the base class launches the projectile.
            sound.Fire();
            base.Fire(projectile);
        }

        public override void Draw(GameTime gameTime)
        {
            Matrix rotation = Matrix.CreateRotationZ(Parent.PhysicsObject.Rotation);
            // The weapon's position is an offset in the parent's local frame. For example, offset
            // (10, 0) with a parent rotation of π/2 becomes (0, 10) in the world, which is then
            // added to the parent's position.
            Vector2 tempPostion = Vector2.Transform(PhysicsObject.Position, rotation);
            Animation.Draw(gameTime, SpriteBatch, 
                Parent.PhysicsObject.Position + tempPostion, 
                Parent.PhysicsObject.Rotation+PhysicsObject.Rotation+MathHelper.ToRadians(90), 
                SpriteEffects.None);
        }

    }
}
