/*
 * Keeps a free-look camera's view and projection matrices in public fields. UpdateCameraPosition
 * reads the controlling player's gamepad: the right stick turns the LookAt direction by pitch and
 * yaw, and the left stick moves Position along LookAt and sideways. UpdateCamera then builds the
 * view matrix looking from Position toward Position + LookAt, and the projection from the
 * viewport's aspect ratio. It runs after the position update so the matrices match the current
 * frame. Setting FixedCamera stops all stick input.
 */
using System;
using Microsoft.Xna.Framework;
using LGSE;
using LGSE.Helpers;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    public class Camera
    {
        public Matrix ViewMatrix;
        public Matrix ProjectionMatrix;
        public Vector3 Position;
        public Vector3 LookAt;
        public Vector3 Rotation;
        /// <summary>
        /// 45-degree vertical field of view, static so every camera shares it.
        /// </summary>
        protected static float viewAngle = (float)Math.PI / 4f;
        public float NearClip;
        public float FarClip;
        public bool FixedCamera = false;
        protected Vector3 cameraReference = new Vector3(0f, 0f, 1f);

        public Camera()
        {
            NearClip = .01f;
            FarClip = 100f;
        }
    
        public void UpdateCamera(GameTime gameTime, GraphicsDevice graphics)
        {
            Vector3 cameraPosition = Position;

            // Target is Position + LookAt, so LookAt acts as a direction, as in the InputState
            // overload below.
            ViewMatrix = Matrix.CreateLookAt(cameraPosition, cameraPosition + LookAt, Vector3.Up);

            Viewport viewport = graphics.Viewport;
            // The float cast avoids integer division: a 1280x720 viewport gives 1.78 rather than
            // 1.
            float aspectRatio = (float)viewport.Width / viewport.Height;
            ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(viewAngle, aspectRatio, NearClip, FarClip);
        }

        public void UpdateCameraPosition(GameTime gameTime)
        {
            // Turning and movement scale with elapsed milliseconds so speed does not depend on
            // frame rate; a full right-stick push over a 16 ms frame turns 1 * 16 * 0.001 = 0.016
            // radians.
            float time = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            float viewAngleX = 0f;
            float viewAngleY = 0f;

            if (GameHelper.ControllingPlayer.HasValue && FixedCamera == false)
            {
                viewAngleX = -Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y * time * .001f;
                viewAngleY = -Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.X * time * .001f;
            }

            // Normalized, since the cross product shrinks as LookAt nears vertical. It is undefined
            // if LookAt points straight up or down.
            Vector3 rightVector = Vector3.Normalize(Vector3.Cross(Vector3.Up, LookAt));
            // Despite its name this is LookAt flattened onto the horizontal plane: for LookAt
            // (0,0,1), rightVector is (1,0,0) and this gives (0,0,1).
            Vector3 upVector = Vector3.Cross(rightVector, Vector3.Up);

            Matrix pitch = Matrix.CreateFromAxisAngle(rightVector, viewAngleX);
            Matrix yaw = Matrix.CreateFromAxisAngle(Vector3.Up, viewAngleY);
            Vector3 transformed = Vector3.TransformNormal(LookAt, pitch * yaw);

            // The new direction is kept only while it still points forward horizontally, which
            // stops pitch from passing straight up or down and flipping the view.
            if (Vector3.Dot(transformed, upVector) > .001f)
            {
                LookAt = Vector3.Normalize(transformed);
            }

            if (GameHelper.ControllingPlayer.HasValue)
            {
                if (FixedCamera == false)
                {
                    Position += LookAt * Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Left.Y * time * .01f;
                    // For LookAt +Z the cross product gives +X, the viewer's left in XNA's
                    // right-handed frame, so subtracting makes a rightward push strafe right; full
                    // deflection over 16 ms moves 0.16 units.
                    Position -= rightVector * Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Left.X * time * .01f;
                }
            }
            else
            {
                Position += LookAt * 0f * time * .01f;
                Position -= rightVector * 0f * time * .01f;
            }
        }

        public void UpdateCamera(GameTime gameTime, GraphicsDevice graphics, InputState input)
        {
            ViewMatrix = Matrix.CreateLookAt(Position, Position + LookAt, Vector3.Up);
            Viewport viewport = graphics.Viewport;
            float aspectRatio = (float)viewport.Width / viewport.Height;
            ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(viewAngle, aspectRatio, NearClip, FarClip);
        }
    }
}
