using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSound;
namespace RobotRumble.Armor
{
    /// <summary>
    /// Armor part with 80 hit points that plays a hit sound before damage is applied.
    /// </summary>
    public class Banan : Part
    {
        GameSound.ArmorSound sound = new GameSound.ArmorSound();

        public Banan(Game game)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>("Banan");
            HitPoints = 80;
            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
        }

        public override void TakeDamage(float amount)
        {
            sound.Hit();
            base.TakeDamage(amount);
        }
    }
}
