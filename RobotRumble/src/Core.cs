/*
 * Core draws one square frame at a time from its texture strip through an Animation, which
 * advances on each update and is drawn at the core's world pose. Damage goes through the Part
 * rules, and when it takes the core off its robot, the robot's die sound plays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RobotRumble
{
    /// <summary>
    /// The robot's centre part, drawn from an animated strip of square frames; a robot that loses
    /// it dies.
    /// </summary>
    public class Core : Part
    {
        Animation animation;

        public Core(Game game, string textureName)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>(textureName);
            // Each frame is as wide as the strip is tall, so the pivot is the centre of one frame:
            // a 64-pixel-high strip pivots at (32, 32).
            Origin = new Vector2(Texture.Height / 2, Texture.Height / 2);
            HitPoints = 100;
            animation = new Animation(Texture, Origin, Texture.Height, 10, AnimationMode.PingPong);
            animation.Play();
        }

        public override void TakeDamage(float amount)
        {
            // The robot is read before the damage, because the check below treats a cleared Parent
            // as removal, and after that the robot can no longer be reached through Parent.
            Robot robot = (Robot)Parent;
            base.TakeDamage(amount);
            if (Parent == null)
                robot.Sound.Die();
        }

        public override void Update(GameTime gameTime)
        {
            animation.Update(gameTime);
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // base.Draw is not called, so neither the whole strip nor any children are drawn.
            animation.Draw(gameTime, SpriteBatch, WorldPosition, WorldRotation, SpriteEffects.None);
        }
    }
}
