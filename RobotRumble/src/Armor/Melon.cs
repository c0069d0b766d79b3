using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameSound;
namespace RobotRumble.Armor
{
    /// <summary>
    /// Armor part with 150 hit points that plays a hit sound before damage is applied.
    /// </summary>
    public class Melon : Part
    {
        GameSound.ArmorSound sound = new GameSound.ArmorSound();

        public Melon(Game game)
            : base(game)
        {
            Texture = Game.Content.Load<Texture2D>("Melon");
            HitPoints = 150;
            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
        }

        public override void TakeDamage(float amount)
        {
            sound.Hit();
            base.TakeDamage(amount);
        }
    }
}
