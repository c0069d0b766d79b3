/*
 * Supplies the two preset control schemes. Both give the same gamepad buttons. Their keyboard keys
 * differ with no overlap: scheme 1 uses the arrow keys, comma, period, minus, right Shift, Enter
 * and Escape. Scheme 2 uses W/A/S/D, the digit keys 1 to 4, Z and X. Because the two key sets
 * never collide, two players can share one keyboard. Each call builds a new struct value, so a
 * caller can change its copy without affecting later calls.
 */
using Microsoft.Xna.Framework.Input;
using RobotRumble.Input;

namespace RobotRumble
{
    public class InputMappings
    {
        /// <summary>
        /// Scheme 1: arrow-key movement. CreditsScene pairs it with PlayerIndex.One.
        /// </summary>
        public static InputMapping GetInputMapping1()
        {
            return new InputMapping
            {
                Action1Button = Buttons.A,
                Action2Button = Buttons.B,
                Action3Button = Buttons.X,
                Action4Button = Buttons.Y,
                LeftButton = Buttons.DPadLeft,
                RightButton = Buttons.DPadRight,
                UpButton = Buttons.DPadUp,
                DownButton = Buttons.DPadDown,
                StartButton = Buttons.Start,
                BackButton = Buttons.Back,
                Action1Key = Keys.OemComma,
                Action2Key = Keys.OemPeriod,
                Action3Key = Keys.OemMinus,
                Action4Key = Keys.RightShift,
                LeftKey = Keys.Left,
                RightKey = Keys.Right,
                UpKey = Keys.Up,
                DownKey = Keys.Down,
                StartKey = Keys.Enter,
                BackKey = Keys.Escape
            };
        }

        /// <summary>
        /// Scheme 2: W/A/S/D movement, with the digit keys 1 to 4 as actions and Z/X as start/back.
        /// </summary>
        public static InputMapping GetInputMapping2()
        {
            return new InputMapping
            {
                Action1Button = Buttons.A,
                Action2Button = Buttons.B,
                Action3Button = Buttons.X,
                Action4Button = Buttons.Y,
                LeftButton = Buttons.DPadLeft,
                RightButton = Buttons.DPadRight,
                UpButton = Buttons.DPadUp,
                DownButton = Buttons.DPadDown,
                StartButton = Buttons.Start,
                BackButton = Buttons.Back,
                Action1Key = Keys.D1,
                Action2Key = Keys.D2,
                Action3Key = Keys.D3,
                Action4Key = Keys.D4,
                LeftKey = Keys.A,
                RightKey = Keys.D,
                UpKey = Keys.W,
                DownKey = Keys.S,
                StartKey = Keys.Z,
                BackKey = Keys.X
            };
        }
    }
}
