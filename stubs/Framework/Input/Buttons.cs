// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.Buttons: the gamepad's buttons as flags.
using System;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Gamepad buttons; several may be combined.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        DPadUp = 1,
        DPadDown = 2,
        Start = 16,
        Back = 32,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = 32768,
    }
}
