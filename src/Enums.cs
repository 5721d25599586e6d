/*
 * Shared enumerations and one interface: screen states the fade switches between, enemy kinds and
 * poses, and player animation slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    public enum GameState
    {
        Loading,
        LogoScreen,
        Start,
        Menu,
        Gameplay,
        Exit,
    }

    public interface ILiveMessageDisplay : IDrawable, IUpdateable
    {
        void ShowMessage(string message, params object[] parameters);

        void ShowMessage(string message, Color color, params object[] parameters);
    }

    public enum EnemyType
    {
        soldier,
        runner,
        cannon,
        grenader,
    }

    public enum EnemyAnimation
    {
        Walk,
        Run,
        Throw,
        Faint,
    }

    /// <summary>
    /// Player casts these values to int to index its four custom animation players, so their order
    /// and count must match that array.
    /// </summary>
    public enum Animation
    {
        Throw,
        StrafeLeft,
        StrafeRight,
        Faint,
    }
}
