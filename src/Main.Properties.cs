/*
 * Global switches for music, controller rumble and sound effects. All start enabled and are plain
 * static fields that any code can change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace AvatarOnslaught
{
    public static class Settings
    {
        public static bool Music = true;
        public static bool Rumble = true;
        public static bool SFX = true;
    }
}
