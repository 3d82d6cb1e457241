/*
 * Defines how one input action is bound to a keyboard key, a mouse button and a gamepad button,
 * and supplies the default set of bindings. Any device left at None has no binding for that
 * action.
 */
using GameToolsDotNet.Input;
using SharpDX.XInput;
using System;

namespace Mutation.Halo.Rendering
{
    public class InputActionMapping
    {
        public InputAction Action { get; set; }
        /// <summary>
        /// Each input source defaults to None, so a mapping that never sets one leaves that device
        /// unbound for its action.
        /// </summary>
        public VkKeyCode KeyCode { get; set; } = VkKeyCode.None;
        public MouseButton MouseButton { get; set; } = MouseButton.None;
        public GamepadButtonFlags GamepadKeyCode { get; set; } = GamepadButtonFlags.None;

        /// <summary>
        /// Builds a new array on every call. It binds eight actions: W, A, S and D for movement,
        /// and R and F for moving up and down. The thumbstick clicks are also bound to moving up
        /// and down. The Add and Subtract keys change camera speed. No mouse buttons are bound.
        /// </summary>
        public static InputActionMapping[] BuildDefaultKeyBindings()
        {
            return new InputActionMapping[]
            {
                new InputActionMapping() { Action = InputAction.MoveForward, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.W },
                new InputActionMapping() { Action = InputAction.MoveBackward, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.S },
                new InputActionMapping() { Action = InputAction.StrafeLeft, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.A },
                new InputActionMapping() { Action = InputAction.StrafeRight, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.D },
                new InputActionMapping() { Action = InputAction.MoveUp, GamepadKeyCode = GamepadButtonFlags.LeftThumb, KeyCode = VkKeyCode.R },
                new InputActionMapping() { Action = InputAction.MoveDown, GamepadKeyCode = GamepadButtonFlags.RightThumb, KeyCode = VkKeyCode.F },
                new InputActionMapping() { Action = InputAction.CamSpeedIncrease, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.Add },
                new InputActionMapping() { Action = InputAction.CamSpeedDecrease, GamepadKeyCode = GamepadButtonFlags.None, KeyCode = VkKeyCode.Subtract },
            };
        }
    }
}
