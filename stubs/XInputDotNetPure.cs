// Stand-in for the XInput gamepad wrapper (XInputDotNetPure), which needs a Windows DLL: the host sets
// each pad's state (SetState), a pad nobody set reads sticks 0 and every button released, and the motors
// are kept and printed when they change.
using System;
using System.Collections.Generic;

namespace XInputDotNetPure
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }

    public enum ButtonState
    {
        Pressed,
        Released
    }

    public struct GamePadThumbSticks
    {
        public struct StickValue
        {
            public float X, Y;
        }

        public StickValue Left;
    }

    public struct GamePadButtons
    {
        public ButtonState A, B, X;
    }

    public struct GamePadState
    {
        public GamePadThumbSticks ThumbSticks;
        public GamePadButtons Buttons;

        public GamePadState(float leftX, float leftY, ButtonState a, ButtonState b, ButtonState x)
        {
            ThumbSticks = new GamePadThumbSticks { Left = new GamePadThumbSticks.StickValue { X = leftX, Y = leftY } };
            Buttons = new GamePadButtons { A = a, B = b, X = x };
        }
    }

    public static class GamePad
    {
        static readonly Dictionary<PlayerIndex, GamePadState> states = new Dictionary<PlayerIndex, GamePadState>();
        static readonly Dictionary<PlayerIndex, (float, float)> motors = new Dictionary<PlayerIndex, (float, float)>();

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return states.TryGetValue(playerIndex, out var state) ? state : new GamePadState(0, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        /// <summary>Host side: the pad holds this state until the next call.</summary>
        public static void SetState(PlayerIndex playerIndex, GamePadState state)
        {
            states[playerIndex] = state;
        }

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            if (motors.GetValueOrDefault(playerIndex) != (leftMotor, rightMotor))
            {
                Console.WriteLine(FormattableString.Invariant($"pad {(int)playerIndex + 1} rumble {leftMotor:F2} {rightMotor:F2}"));
            }
            motors[playerIndex] = (leftMotor, rightMotor);
        }
    }
}
