using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace LGSE.Helpers
{
    /// <summary>
    /// Shared state and small helpers: who is playing, random numbers, render states for 3D
    /// drawing, the marketplace and the storage device.
    /// </summary>
    public static class GameHelper
    {
        /// <summary>
        /// The controller that pressed Start on the start screen. Null until then, and again
        /// once that profile signs out.
        /// </summary>
        public static PlayerIndex? ControllingPlayer;

        public static Random Random = new Random();

        public static StorageDeviceManager StorageDeviceManager;

        /// <summary>
        /// A random number between a and b. The bounds may be given in either order.
        /// </summary>
        public static float RandomNumberBetween(float a, float b)
        {
            return a + (float)Random.NextDouble() * (b - a);
        }

        /// <summary>
        /// The gamertag of the controlling player's profile, or an empty string when no signed-in
        /// profile is controlling.
        /// </summary>
        public static string GetSignedInGamerTag()
        {
            if (!ValidGamerProfileSignIn())
            {
                return string.Empty;
            }

            return Gamer.SignedInGamers[ControllingPlayer.Value].Gamertag;
        }

        /// <summary>
        /// True when a controlling player is set and its profile is signed in.
        /// </summary>
        public static bool ValidGamerProfileSignIn()
        {
            return ControllingPlayer.HasValue && Gamer.SignedInGamers[ControllingPlayer.Value] != null;
        }

        /// <summary>
        /// Render states for solid 3D models: depth test and write on, no blending, back faces
        /// culled, textures repeating.
        /// </summary>
        public static void Enable3DDrawing(GraphicsDevice device)
        {
            device.RenderState.DepthBufferEnable = true;
            device.RenderState.DepthBufferWriteEnable = true;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.CullMode = CullMode.CullCounterClockwiseFace;

            device.SamplerStates[0].AddressU = TextureAddressMode.Wrap;
            device.SamplerStates[0].AddressV = TextureAddressMode.Wrap;
        }

        /// <summary>
        /// Render states for see-through 3D models: depth tested but not written, blended by the
        /// source alpha.
        /// </summary>
        public static void EnableAlphaDrawing(GraphicsDevice device)
        {
            device.RenderState.DepthBufferEnable = true;
            device.RenderState.DepthBufferWriteEnable = false;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
        }

        /// <summary>
        /// Opens the marketplace for the controlling player, where the full game can be bought.
        /// </summary>
        public static void Purchase()
        {
            Guide.ShowMarketplace(ControllingPlayer.Value);
        }
    }
}
