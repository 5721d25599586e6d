// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarAnimationPreset.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The built-in avatar animations.
    /// </summary>
    public enum AvatarAnimationPreset
    {
        Celebrate,
        Clap,
        FemaleAngry,
        FemaleConfused,
        FemaleCry,
        FemaleIdleCheckNails,
        FemaleIdleFixShoe,
        FemaleIdleGlance,
        FemaleIdleLookAround,
        FemaleIdleShiftWeight,
        FemaleLaugh,
        FemaleShocked,
        FemaleYawn,
        MaleAngry,
        MaleConfused,
        MaleCry,
        MaleIdleCheckHand,
        MaleIdleLookAround,
        MaleIdleShiftWeight,
        MaleIdleStretch,
        MaleLaugh,
        MaleSurprised,
        MaleYawn,
        Stand0,
        Stand1,
        Stand2,
        Stand3,
        Stand4,
        Stand5,
        Stand6,
        Stand7,
        Wave
    }
}
