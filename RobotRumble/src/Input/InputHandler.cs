/*
 * Turns one player's keyboard and gamepad state into an InputState on each call. A logical button
 * is down when either its key or its gamepad button is down, and its Once flag is set only on the
 * call where that button goes from up to down. The previous result is kept in lastInput, so
 * GetState should be called once per frame for each handler; a second call in the same frame sees
 * the same buttons still held and clears every Once flag.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace RobotRumble.Input
{
    public class InputHandler
    {
        KeyboardState keyboard;
        GamePadState gamePad;

        InputState input;
        InputState lastInput;

        PlayerIndex player;

        /// <summary>
        /// The constructor fills in default keys and buttons, and callers can replace the whole
        /// mapping afterwards because it is a public field.
        /// </summary>
        public InputMapping InputMapping;

        /// <summary>
        /// Only the gamepad depends on player; the keyboard is shared, so two handlers with
        /// overlapping key mappings both react to the same keys.
        /// </summary>
        public InputHandler(PlayerIndex player)
        {
            this.player = player;

            // GamePad mapping
            InputMapping.Action1Button = Buttons.Y;
            InputMapping.Action2Button = Buttons.X;
            InputMapping.Action3Button = Buttons.B;
            InputMapping.Action4Button = Buttons.A;
            InputMapping.LeftButton = Buttons.DPadLeft;
            InputMapping.RightButton = Buttons.DPadRight;
            InputMapping.UpButton = Buttons.DPadUp;
            InputMapping.DownButton = Buttons.DPadDown;
            InputMapping.StartButton = Buttons.Start;
            InputMapping.BackButton = Buttons.Back;

            // Keyboard mapping
            InputMapping.Action1Key = Keys.D1;
            InputMapping.Action2Key = Keys.D2;
            InputMapping.Action3Key = Keys.D3;
            InputMapping.Action4Key = Keys.D4;
            InputMapping.LeftKey = Keys.Left;
            InputMapping.RightKey = Keys.Right;
            InputMapping.UpKey = Keys.Up;
            InputMapping.DownKey = Keys.Down;
            InputMapping.StartKey = Keys.Enter;
            InputMapping.BackKey = Keys.Escape;
        }

        public InputState GetState()
        {
            // Both devices are polled once per call, so every button below is read from the same
            // snapshot.
            keyboard = Keyboard.GetState();
            gamePad = GamePad.GetState(player);

            // Set the state for each button based on keyboard and gamepad
            input.Action1 = keyboard.IsKeyDown(InputMapping.Action1Key) || gamePad.IsButtonDown(InputMapping.Action1Button);
            input.Action2 = keyboard.IsKeyDown(InputMapping.Action2Key) || gamePad.IsButtonDown(InputMapping.Action2Button);
            input.Action3 = keyboard.IsKeyDown(InputMapping.Action3Key) || gamePad.IsButtonDown(InputMapping.Action3Button);
            input.Action4 = keyboard.IsKeyDown(InputMapping.Action4Key) || gamePad.IsButtonDown(InputMapping.Action4Button);
            input.Left = keyboard.IsKeyDown(InputMapping.LeftKey) || gamePad.IsButtonDown(InputMapping.LeftButton);
            input.Right = keyboard.IsKeyDown(InputMapping.RightKey) || gamePad.IsButtonDown(InputMapping.RightButton);
            input.Up = keyboard.IsKeyDown(InputMapping.UpKey) || gamePad.IsButtonDown(InputMapping.UpButton);
            input.Down = keyboard.IsKeyDown(InputMapping.DownKey) || gamePad.IsButtonDown(InputMapping.DownButton);
            input.Start = keyboard.IsKeyDown(InputMapping.StartKey) || gamePad.IsButtonDown(InputMapping.StartButton);
            input.Back = keyboard.IsKeyDown(InputMapping.BackKey) || gamePad.IsButtonDown(InputMapping.BackButton);

            // Determine if button is pressed once, not pressed last frame but pressed now
            input.Action1Once = input.Action1 && (input.Action1 != lastInput.Action1);
            input.Action2Once = input.Action2 && (input.Action2 != lastInput.Action2);
            input.Action3Once = input.Action3 && (input.Action3 != lastInput.Action3);
            input.Action4Once = input.Action4 && (input.Action4 != lastInput.Action4);
            input.LeftOnce = input.Left && (input.Left != lastInput.Left);
            input.RightOnce = input.Right && (input.Right != lastInput.Right);
            input.UpOnce = input.Up && (input.Up != lastInput.Up);
            input.DownOnce = input.Down && (input.Down != lastInput.Down);
            // Example: holding Enter over three frames gives Start true, true, true but StartOnce
            // true, false, false; releasing it and pressing it again gives StartOnce true once
            // more.
            input.StartOnce = input.Start && (input.Start != lastInput.Start);
            input.BackOnce = input.Back && (input.Back != lastInput.Back);

            // Save the state so it can be used next frame to determine if the button was pressed truly once
            lastInput = input;

            // lastInput now holds this result, so the next call's Once flags are measured against
            // it.
            return input;
        }

    }
}
