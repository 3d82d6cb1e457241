using GameToolsDotNet.Input;
using SharpDX.XInput;
using System;

namespace Mutation.Halo.Rendering
{
    public class InputActionMapping
    {
        public InputAction Action { get; set; }
        public VkKeyCode KeyCode { get; set; } = (VkKeyCode)0x0;
        public MouseButton MouseButton { get; set; } = (MouseButton)(unchecked((int)(-1)));
        public GamepadButtonFlags GamepadKeyCode { get; set; } = (GamepadButtonFlags)0x0;

        public static InputActionMapping[] BuildDefaultKeyBindings()
        {
            return new InputActionMapping[]
            {
                new InputActionMapping() { Action = InputAction.MoveForward, GamepadKeyCode = 0, KeyCode = VkKeyCode.W },
                new InputActionMapping() { Action = InputAction.MoveBackward, GamepadKeyCode = 0, KeyCode = VkKeyCode.S },
                new InputActionMapping() { Action = InputAction.StrafeLeft, GamepadKeyCode = 0, KeyCode = VkKeyCode.A },
                new InputActionMapping() { Action = InputAction.StrafeRight, GamepadKeyCode = 0, KeyCode = VkKeyCode.D },
                new InputActionMapping() { Action = InputAction.MoveUp, GamepadKeyCode = GamepadButtonFlags.LeftThumb, KeyCode = VkKeyCode.R },
                new InputActionMapping() { Action = InputAction.MoveDown, GamepadKeyCode = GamepadButtonFlags.RightThumb, KeyCode = VkKeyCode.F },
                new InputActionMapping() { Action = InputAction.CamSpeedIncrease, GamepadKeyCode = 0, KeyCode = VkKeyCode.Add },
                new InputActionMapping() { Action = InputAction.CamSpeedDecrease, GamepadKeyCode = 0, KeyCode = VkKeyCode.Subtract },
            };
        }
    }
}
