/*
 * Binds each of ten logical inputs (four actions, four directions, start and back) to one keyboard
 * key and one gamepad button, so a single mapping covers both devices. InputMappings builds
 * ready-made instances, and an InputHandler is given one through its InputMapping property.
 */
using Microsoft.Xna.Framework.Input;

namespace RobotRumble.Input
{
    public struct InputMapping
    {
        /// <summary>
        /// Keyboard side of the mapping, one key per logical input.
        /// </summary>
        public Keys Action1Key { get; set; }
        public Keys Action2Key { get; set; }
        public Keys Action3Key { get; set; }
        public Keys Action4Key { get; set; }
        public Keys LeftKey { get; set; }
        public Keys RightKey { get; set; }
        public Keys UpKey { get; set; }
        public Keys DownKey { get; set; }
        public Keys StartKey { get; set; }
        public Keys BackKey { get; set; }

        /// <summary>
        /// Gamepad side of the mapping, naming the same ten inputs as the keys above.
        /// </summary>
        public Buttons Action1Button { get; set; }
        public Buttons Action2Button { get; set; }
        public Buttons Action3Button { get; set; }
        public Buttons Action4Button { get; set; }
        public Buttons LeftButton { get; set; }
        public Buttons RightButton { get; set; }
        public Buttons UpButton { get; set; }
        public Buttons DownButton { get; set; }
        public Buttons StartButton { get; set; }
        public Buttons BackButton { get; set; }
    }
}
