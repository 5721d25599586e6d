/*
 * Runs the upgrade screen in two modes, switched by the added flag. While added is false, Update
 * moves a wrapping row cursor with either thumbstick or the D-pad. On A it raises the selected
 * LevelUps value, and a raise that succeeds sets added, which hides the cursor and swaps the
 * levelUp pulse for the nextLevel pulse. While added is true, the next A hides the window and sets
 * isComplete for the caller to read. In trial mode any raise above 2 is undone and the
 * PurchasePopup is shown instead. Update and Draw do nothing while isVisible is false.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using LGSE.Helpers;
using Microsoft.Xna.Framework.GamerServices;


namespace AvatarOnslaught
{
    /// <summary>
    /// Screen shown after a level where the player raises one of five upgrades by one point. Rows
    /// 0..4 map to RunningSpeed, SnowballSpeed, RateOfFire, ReloadTime and Ammo. Each upgrade ranges
    /// 0..5.
    /// </summary>
    class LevelUpMenu : Window
    {
        public Boolean isEnabled;

        Texture2D dottedLine;
        /// <summary>
        /// Dot textures: spotEmpty is drawn in all five slots of a row and spotFull over the filled
        /// ones. Slot spacing uses spotEmpty's width for both textures.
        /// </summary>
        Texture2D spotFull;
        Texture2D spotEmpty;

        Texture2D upArrow;
        Texture2D downArrow;
        Texture2D add;

        /// <summary>
        /// Pulsing prompts at the bottom right. Only one of them is drawn at a time, chosen by
        /// added.
        /// </summary>
        LGSE.Helpers.Pulse levelUp;
        LGSE.Helpers.Pulse nextLevel;

        /// <summary>
        /// isVisible gates both Update and Draw. added marks that a point was spent, or that
        /// nothing is left to raise, and switches the screen to its confirm mode. isComplete is set
        /// only by the confirming A press and cleared only by ResetMenu.
        /// </summary>
        public bool isVisible;
        public bool added;
        public bool isComplete;

        SoundEffect menuSwoosh;
        SoundEffect click;
        SoundEffect error;

        /// <summary>
        /// Shown when a trial player tries to go past level 2. It is updated and drawn by this menu
        /// after its own content, so it appears on top.
        /// </summary>
        PurchasePopup purchase;

        /// <summary>
        /// Row cursor, kept in 0..4 by the wrapping in Update.
        /// </summary>
        int selectedIndex;

        /// <summary>
        /// Blue window of 575 by 333 pixels. The layout in Draw uses fixed pixel offsets inside
        /// this size.
        /// </summary>
        public LevelUpMenu()
            : base(Window.backgroundColor.blue)
        {
            this.Header = "Level Up";
            this.size = new Size(575, 333);
        }
        /// <summary>
        /// Full reset for a new showing: the cursor goes to the first row, the menu returns to
        /// selection mode, and it is hidden and not complete. The caller still has to set isVisible
        /// to show it again.
        /// </summary>
        public void ResetMenu()
        {
            this.selectedIndex = 0;
            this.added = false;
            this.isVisible = false;
            this.isComplete = false;
        }
        /// <summary>
        /// Partial reset that clears only the cursor and selection mode. isVisible and isComplete
        /// stay as they are, so a visible menu stays open and asks for a new point.
        /// </summary>
        public void Reset()
        {
            this.selectedIndex = 0;
            this.added = false;
        }
        /// <summary>
        /// Loads the menu's textures and sounds and the purchase popup's own content, then calls
        /// the base window's LoadContent. All of this must happen before the first Update or Draw.
        /// </summary>
        public override void LoadContent(Game game)
        {
            this.dottedLine = game.Content.Load<Texture2D>("Menu/DottedLine");
            this.spotFull = game.Content.Load<Texture2D>("Menu/Selected");
            this.spotEmpty = game.Content.Load<Texture2D>("Menu/Black");
            this.add = game.Content.Load<Texture2D>("Menu/add");
            this.upArrow = game.Content.Load<Texture2D>("Menu/up");
            this.downArrow = game.Content.Load<Texture2D>("Menu/down");
            this.levelUp = new Pulse(game, "Menu/LevelUp", TimeSpan.FromSeconds(1), 0.9f, 1.0f);
            this.nextLevel = new Pulse(game, "Menu/Continue", TimeSpan.FromSeconds(1), 0.9f, 1.0f);

            this.menuSwoosh = game.Content.Load<SoundEffect>("SFX/Menu/ScrollE");
            this.click = game.Content.Load<SoundEffect>("SFX/Menu/UI_Clicks17");
            this.error = game.Content.Load<SoundEffect>("SFX/Menu/UIerror2");

            this.purchase = new PurchasePopup();
            this.purchase.LoadContent(game);

            base.LoadContent(game);
        }
        public override void Update(GameTime gameTime)
        {
            // Returning here also skips the popup and pulse updates below, so their animations
            // freeze while the menu is hidden.
            if (!this.isVisible)
            {
                return;
            }
            if (added == false)
            {
                // Moves up only when either stick is now above 0.35 and both sticks were below it
                // last frame. Holding a stick therefore moves one row, not one row per frame.
                if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Right.Y > 0.35f | Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y > 0.35f)
                {
                    if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Right.Y < 0.35f)
                    {
                        if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Left.Y < 0.35f)
                        {
                            this.selectedIndex--;
                            if (Settings.SFX)
                            {
                                this.menuSwoosh.Play();
                            }
                        }
                    }
                }
                // Same edge test downward at -0.35. A lower row means a larger index.
                if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Right.Y < -0.35f | Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y < -0.35f)
                {
                    if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Right.Y > -0.35f)
                    {
                        if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer.Value].ThumbSticks.Left.Y > -0.35f)
                        {
                            this.selectedIndex++;
                            if (Settings.SFX)
                            {
                                this.menuSwoosh.Play();
                            }
                        }
                    }
                }

                if (Main.Input.IsNewButtonPress(Buttons.DPadDown, GameHelper.ControllingPlayer))
                {
                    this.selectedIndex++;
                    if (Settings.SFX)
                    {
                        this.menuSwoosh.Play();
                    }
                }
                if (Main.Input.IsNewButtonPress(Buttons.DPadUp, GameHelper.ControllingPlayer))
                {
                    if (Settings.SFX)
                    {
                        this.menuSwoosh.Play();
                    }
                    this.selectedIndex--;
                }

                // Wraps the cursor. From row 0, moving up gives -1 and lands on 4 (Ammo); from row
                // 4, moving down gives 5 and lands on 0. A stick flick and a D-pad press in the
                // same frame both count, and any such overshoot lands on the same end.
                if (this.selectedIndex < 0)
                {
                    this.selectedIndex = 4;
                }
                if (this.selectedIndex > 4)
                {
                    this.selectedIndex = 0;
                }

                // Every case follows one pattern. Below 5, the value is raised, added is set and
                // the click plays. At 5, nothing changes, the error sound plays and the menu stays
                // in selection mode.
                if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
                {
                    switch (selectedIndex)
                    {
                        case 0:
                            {
                                if (LevelUps.RunningSpeed < 5)
                                {
                                    this.added = true;
                                    LevelUps.RunningSpeed++;
                                    if (Settings.SFX)
                                    {
                                        this.click.Play();
                                    }
                                    // Trial cap: a raise to 3 or more is undone at once, added is
                                    // cleared and the purchase popup opens. Example: with
                                    // RunningSpeed at 2, pressing A makes it 3 and the click still
                                    // plays, then it drops back to 2 and the cursor stays active.
                                    // Values 0 and 1 can still be raised in trial.
                                    if (Guide.IsTrialMode)
                                    {
                                        if (LevelUps.RunningSpeed > 2)
                                        {
                                            LevelUps.RunningSpeed--;
                                            this.purchase.isVisible = true;
                                            this.added = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Settings.SFX)
                                    {
                                        this.error.Play();
                                    }
                                }
                                break;
                            }
                        case 1:
                            {
                                if (LevelUps.SnowballSpeed < 5)
                                {
                                    this.added = true;
                                    LevelUps.SnowballSpeed++;
                                    if (Settings.SFX)
                                    {
                                        this.click.Play();
                                    }
                                    if (Guide.IsTrialMode)
                                    {
                                        if (LevelUps.SnowballSpeed > 2)
                                        {
                                            LevelUps.SnowballSpeed--;
                                            this.purchase.isVisible = true;
                                            this.added = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Settings.SFX)
                                    {
                                        this.error.Play();
                                    }
                                }
                                break;
                            }
                        case 2:
                            {
                                if (LevelUps.RateOfFire < 5)
                                {
                                    this.added = true;
                                    LevelUps.RateOfFire++;
                                    if (Settings.SFX)
                                    {
                                        this.click.Play();
                                    }
                                    if (Guide.IsTrialMode)
                                    {
                                        if (LevelUps.RateOfFire > 2)
                                        {

                                            LevelUps.RateOfFire--;
                                            this.purchase.isVisible = true;
                                            this.added = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Settings.SFX)
                                    {
                                        this.error.Play();
                                    }
                                }
                                break;
                            }
                        case 3:
                            {
                                if (LevelUps.ReloadTime < 5)
                                {
                                    this.added = true;
                                    LevelUps.ReloadTime++;
                                    if (Settings.SFX)
                                    {
                                        this.click.Play();
                                    }
                                    if (Guide.IsTrialMode)
                                    {
                                        if (LevelUps.ReloadTime > 2)
                                        {

                                            LevelUps.ReloadTime--;
                                            this.purchase.isVisible = true;
                                            this.added = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Settings.SFX)
                                    {
                                        this.error.Play();
                                    }
                                }
                                break;
                            }
                        case 4:
                            {
                                if (LevelUps.Ammo < 5)
                                {
                                    this.added = true;
                                    LevelUps.Ammo = LevelUps.Ammo + 1;
                                    if (Settings.SFX)
                                    {
                                        this.click.Play();
                                    }
                                    if (Guide.IsTrialMode)
                                    {
                                        if (LevelUps.Ammo > 2)
                                        {

                                            LevelUps.Ammo = LevelUps.Ammo - 1;
                                            this.purchase.isVisible = true;
                                            this.added = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Settings.SFX)
                                    {
                                        this.error.Play();
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            else if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
            {
                this.isVisible = false;
                this.isComplete = true;
            }
            // When all five upgrades are at 5 there is nothing to spend, so selection mode is
            // skipped and the next A closes the menu. This check runs after the input on every
            // visible frame. Reset clears added, but the next Update sets it again while
            // everything stays maxed.
            if (LevelUps.Ammo == 5 && LevelUps.SnowballSpeed == 5 && LevelUps.RateOfFire == 5 && LevelUps.ReloadTime == 5 && LevelUps.RunningSpeed == 5)
            {
                added = true;
            }
            // The popup and both pulses are updated every visible frame, in either mode.
            this.purchase.Update(gameTime);
            this.levelUp.Update(gameTime);
            this.nextLevel.Update(gameTime);
            base.Update(gameTime);

        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A hidden menu draws nothing, including the purchase popup.
            if (!this.isVisible)
            {
                return;
            }
            // The base window is drawn first so the rows, dots and prompts below overlay it.
            base.Draw(gameTime, spriteBatch);


            // Selection bar behind the current row, shown only in selection mode. It starts 13
            // pixels in, is size.Width - 27 = 548 pixels wide and 33 tall, and steps 34 pixels per
            // row, so row 2 sits at y = 80 + 68 = 148. Labels and dots step by
            // headerDesc.LineSpacing instead, so the bar lines up with them only when that spacing
            // is 34.
            if (!added)
                spriteBatch.Draw(white, this.pos + new Vector2(13, 80 + this.selectedIndex * 34), new Rectangle(0, 0, this.size.Width - 27, 33), new Color(0, 59, 89, 255));
            // Labels are right-aligned to x = 300 by subtracting their measured width, so each one
            // ends just left of the dots at x = 313.
            spriteBatch.DrawString(this.headerDesc, "Running Speed", this.pos + new Vector2(300 - headerDesc.MeasureString("Running Speed").X, 80), Color.White);
            spriteBatch.DrawString(this.headerDesc, "Snowball Speed", this.pos + new Vector2(300 - headerDesc.MeasureString("Snowball Speed").X, 80 + headerDesc.LineSpacing), Color.White);
            spriteBatch.DrawString(this.headerDesc, "Rate of Fire", this.pos + new Vector2(300 - headerDesc.MeasureString("Rate of Fire").X, 80 + headerDesc.LineSpacing * 2), Color.White);
            spriteBatch.DrawString(this.headerDesc, "Reload Speed", this.pos + new Vector2(300 - headerDesc.MeasureString("Reload Speed").X, 80 + headerDesc.LineSpacing * 3), Color.White);
            spriteBatch.DrawString(this.headerDesc, "Ammo", this.pos + new Vector2(300 - headerDesc.MeasureString("Ammo").X, 80 + headerDesc.LineSpacing * 4), Color.White);
            // Each pass of i draws slot i of all five rows: an empty dot always, then a full one
            // over it when that row's value exceeds i. Slots sit at x = 313 + i * (spotEmpty.Width
            // + 8). A value of 3 fills slots 0, 1 and 2, and a value of 0 leaves all of them
            // empty.
            for (int i = 0; i < 5; i++)
            {
                spriteBatch.Draw(this.spotEmpty, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85), Color.White);
                spriteBatch.Draw(this.spotEmpty, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing), Color.White);
                spriteBatch.Draw(this.spotEmpty, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 2), Color.White);
                spriteBatch.Draw(this.spotEmpty, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 3), Color.White);
                spriteBatch.Draw(this.spotEmpty, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 4), Color.White);

                if (LevelUps.RunningSpeed > i)
                {
                    spriteBatch.Draw(this.spotFull, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85), Color.White);
                }
                if (LevelUps.SnowballSpeed > i)
                {
                    spriteBatch.Draw(this.spotFull, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing), Color.White);
                }
                if (LevelUps.RateOfFire > i)
                {
                    spriteBatch.Draw(this.spotFull, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 2), Color.White);
                }
                if (LevelUps.ReloadTime > i)
                {
                    spriteBatch.Draw(this.spotFull, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 3), Color.White);
                }
                if (LevelUps.Ammo > i)
                {
                    spriteBatch.Draw(this.spotFull, this.pos + new Vector2(313 + i * (spotEmpty.Width + 8), 85 + headerDesc.LineSpacing * 4), Color.White);
                }
            }
            // The cursor arrows sit at x = 17, 14 pixels apart vertically. The add icon sits at x
            // = 510 on the selected row and appears only while that row is below 5, so a maxed row
            // shows no add icon even in selection mode.
            if (!added)
            {
                spriteBatch.Draw(this.upArrow, this.pos + new Vector2(17, 84 + this.selectedIndex * 34), Color.White);
                spriteBatch.Draw(this.downArrow, this.pos + new Vector2(17, 98 + this.selectedIndex * 34), Color.White);

                switch (selectedIndex)
                {
                    case 0:
                        {
                            if (LevelUps.RunningSpeed < 5)
                            {
                                spriteBatch.Draw(this.add, this.pos + new Vector2(510, 85 + this.selectedIndex * 34), Color.White);
                            }
                            break;
                        }
                    case 1:
                        {
                            if (LevelUps.SnowballSpeed < 5)
                            {
                                spriteBatch.Draw(this.add, this.pos + new Vector2(510, 85 + this.selectedIndex * 34), Color.White);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (LevelUps.RateOfFire < 5)
                            {
                                spriteBatch.Draw(this.add, this.pos + new Vector2(510, 85 + this.selectedIndex * 34), Color.White);
                            }
                            break;
                        }
                    case 3:
                        {
                            if (LevelUps.ReloadTime < 5)
                            {
                                spriteBatch.Draw(this.add, this.pos + new Vector2(510, 85 + this.selectedIndex * 34), Color.White);
                            }
                            break;
                        }
                    case 4:
                        {
                            if (LevelUps.Ammo < 5)
                            {
                                spriteBatch.Draw(this.add, this.pos + new Vector2(510, 85 + this.selectedIndex * 34), Color.White);
                            }
                            break;
                        }
                }
            }

            // Bottom prompt at (440, size.Height - 33) = (440, 300). It shows nextLevel once a
            // point is spent or all upgrades are full, and levelUp while a point is still to be
            // chosen.
            if (this.added)
            {
                this.nextLevel.Draw(gameTime, spriteBatch, this.pos + new Vector2(440, this.size.Height - 33));

            }
            else
            {
                this.levelUp.Draw(gameTime, spriteBatch, this.pos + new Vector2(440, this.size.Height - 33));
            }
            // Divider above the prompt at y = 333 - 67 = 266. It takes the first size.Width - 67 =
            // 508 pixels of the texture's width.
            spriteBatch.Draw(this.dottedLine, this.pos + new Vector2(33, this.size.Height - 67), new Rectangle(0, 0, this.size.Width - 67, dottedLine.Height), Color.White);
            // The popup is drawn last so it covers the rest of the window.
            this.purchase.Draw(gameTime, spriteBatch);
        }
    }
}
