/*
 * Defines the menu enum, naming nine menu entries from Main through Exit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    public enum menu
    {
        /// <summary>
        /// Main is declared first, so it takes the value zero and is the enum's default.
        /// </summary>
        Main,
        Play,
        Scoreboard,
        Purchase,
        Options,
        Help,
        Games,
        Credits,
        Exit
    }
}
