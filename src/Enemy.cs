using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using CustomAvatarAnimation;

namespace AvatarOnslaught
{
    /// <summary>
    /// One attacker: a random avatar that walks (soldier, grenader, cannon) or runs (runner)
    /// toward +Z. Grenaders and cannons stop at their own distance and throw a snowball at
    /// intervals. A hit knocks it down for good; it then lies still and stops throwing.
    /// </summary>
    class Enemy
    {
        public EnemyType Type;
        public Vector3 Position;
        public BoundingBox boundingBox;
        public bool isKnockedDown;
        public int Points;
        public Bullet bullet = new Bullet();

        AvatarRenderer avatarRenderer;
        StandardAvatarBlendedAnimation blended;
        /// <summary>
        /// One clip per EnemyAnimation value, in its order: Walk, Run, Throw, Faint.
        /// </summary>
        CustomAvatarAnimationPlayer[] animations;

        float throwTimer;

        public Enemy(EnemyType type, Vector3 position)
        {
            Type = type;
            Position = position;

            switch (type)
            {
                case EnemyType.soldier:
                    Points = 100;
                    break;
                case EnemyType.runner:
                    Points = 150;
                    break;
                case EnemyType.grenader:
                    Points = 200;
                    break;
                case EnemyType.cannon:
                    Points = 250;
                    break;
            }

            UpdateBoundingBox();
        }

        void LoadAnimation(EnemyAnimation slot, string asset, Game game)
        {
            CustomAvatarAnimationData data = game.Content.Load<CustomAvatarAnimationData>(asset);
            animations[(int)slot] = new CustomAvatarAnimationPlayer(data.Name, data.Length, data.Keyframes);
        }

        public void LoadContent(Game game)
        {
            animations = new CustomAvatarAnimationPlayer[4];
            LoadAnimation(EnemyAnimation.Walk, "Enemies/Walk", game);
            LoadAnimation(EnemyAnimation.Run, "Enemies/Run", game);
            LoadAnimation(EnemyAnimation.Throw, "Players/Throw", game);
            LoadAnimation(EnemyAnimation.Faint, "Players/Faint", game);

            if (Type == EnemyType.runner)
                blended = new StandardAvatarBlendedAnimation(animations[(int)EnemyAnimation.Run], true);
            else
                blended = new StandardAvatarBlendedAnimation(animations[(int)EnemyAnimation.Walk], true);

            avatarRenderer = new AvatarRenderer(AvatarDescription.CreateRandom());

            bullet.LoadContent(game);
            bullet.enemyBullet = true;
        }

        /// <summary>
        /// The Z where this enemy stops, or the far side of the line for those that never stop.
        /// </summary>
        float StopZ
        {
            get
            {
                if (Type == EnemyType.grenader)
                    return -12f;
                if (Type == EnemyType.cannon)
                    return -20f;
                return float.MaxValue;
            }
        }

        public void KnockDown()
        {
            isKnockedDown = true;
            blended.LoopAnimation = false;
            blended.Play(animations[(int)EnemyAnimation.Faint]);

            for (int i = 0; i < 5; i++)
            {
                Main.DarkSmoke.AddParticle(Position, Vector3.Zero);
            }
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (!isKnockedDown)
            {
                if (Position.Z < StopZ)
                {
                    if (Type == EnemyType.runner)
                        Position.Z += 3f * elapsed;
                    else
                        Position.Z += 1.5f * elapsed;

                    // A thrower never walks past its own distance.
                    if (Position.Z > StopZ)
                        Position.Z = StopZ;
                }
                else
                {
                    UpdateThrow(elapsed);
                }
            }

            UpdateBoundingBox();
            bullet.Update(gameTime);

            blended.Update(gameTime.ElapsedGameTime, null, null);

            avatarRenderer.World = Matrix.CreateTranslation(Position);
            avatarRenderer.View = Main.Camera.ViewMatrix;
            avatarRenderer.Projection = Main.Camera.ProjectionMatrix;
        }

        /// <summary>
        /// Counts time while stopped and throws once the interval is reached, if its snowball is
        /// not still in the air.
        /// </summary>
        void UpdateThrow(float elapsed)
        {
            throwTimer += elapsed;

            float interval = 3f;
            if (Type == EnemyType.cannon)
                interval = 4f;

            if (throwTimer >= interval && !bullet.isShooting)
            {
                throwTimer = 0f;
                bullet.Shoot(Position, false);

                // Rewinds the throw clip so every throw plays it from the start.
                blended.LoopAnimation = false;
                blended.Play(animations[(int)EnemyAnimation.Throw]);
                animations[(int)EnemyAnimation.Throw].CurrentPosition = TimeSpan.Zero;

                if (Type == EnemyType.cannon)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        Main.Smoke.AddParticle(Position, Vector3.Zero);
                    }
                }
            }
        }

        void UpdateBoundingBox()
        {
            boundingBox = new BoundingBox(Position + new Vector3(-0.3f, 0f, -0.3f), Position + new Vector3(0.3f, 1.7f, 0.3f));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            bullet.Draw(gameTime, spriteBatch);

            if (avatarRenderer.IsLoaded)
            {
                avatarRenderer.Draw(blended.BoneTransforms, blended.Expression);
            }
        }

        /// <summary>
        /// Frees the avatar renderer once the enemy is gone.
        /// </summary>
        public void Dispose()
        {
            avatarRenderer.Dispose();
        }
    }
}
