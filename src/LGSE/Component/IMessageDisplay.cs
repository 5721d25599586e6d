using Microsoft.Xna.Framework;

namespace LGSE.Component
{
    /// <summary>
    /// A service that shows short messages on screen for a few seconds.
    /// </summary>
    public interface IMessageDisplay : IDrawable, IUpdateable
    {
        /// <summary>
        /// Shows string.Format(message, parameters).
        /// </summary>
        void ShowMessage(string message, params object[] parameters);
    }
}
