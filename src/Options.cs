using System;
using System.Collections.Generic;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    /// <summary>
    /// The options list: Sound Effects, Music and Rumble, each shown with its Settings value, and
    /// Back. It moves like the main menu. A raises Click with the row index; Main's handler
    /// toggles the setting (0 sound effects, 1 music, 2 rumble) or goes back (3).
    /// </summary>
    class Options
    {
        public delegate void FiredEvent(Object sender, Buttons button, int MenuItemId);

        public event FiredEvent Click;

        /// <summary>
        /// Order here is the on-screen order and the index passed to Click.
        /// </summary>
        List<MenuItems> menuItems = new List<MenuItems>();

        MenuItems soundEffects;
        MenuItems music;
        MenuItems rumble;
        MenuItems back;

        SpriteFont font;

        /// <summary>
        /// Wraps within 0..menuItems.Count-1 after each input pass.
        /// </summary>
        int selectedIndex;

        public Options()
        {
            this.soundEffects = new MenuItems("Sound Effects"); menuItems.Add(this.soundEffects);
            this.music = new MenuItems("Music"); menuItems.Add(this.music);
            this.rumble = new MenuItems("Rumble"); menuItems.Add(this.rumble);
            this.back = new MenuItems("Back"); menuItems.Add(this.back);
        }

        public void LoadContent(Game game)
        {
            this.font = game.Content.Load<SpriteFont>("Fonts/ArmyMenu");
        }

        /// <summary>
        /// Selects the first item, so the list opens at the top.
        /// </summary>
        public void Reset()
        {
            selectedIndex = 0;
        }

        /// <summary>
        /// Either stick past 0.35 counts as one step, only on the frame it crosses, as in the main
        /// menu. The D-pad steps on each new press.
        /// </summary>
        private void UpdateInput(GameTime gameTime)
        {
            GamePadState current = Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer];
            GamePadState last = Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer];

            if (current.ThumbSticks.Right.Y > 0.35f | current.ThumbSticks.Left.Y > 0.35f)
            {
                if (last.ThumbSticks.Right.Y < 0.35f && last.ThumbSticks.Left.Y < 0.35f)
                {
                    selectedIndex--;
                }
            }
            if (current.ThumbSticks.Right.Y < -0.35f | current.ThumbSticks.Left.Y < -0.35f)
            {
                if (last.ThumbSticks.Right.Y > -0.35f && last.ThumbSticks.Left.Y > -0.35f)
                {
                    selectedIndex++;
                }
            }

            if (Main.Input.IsNewButtonPress(Buttons.DPadDown, GameHelper.ControllingPlayer))
            {
                selectedIndex++;
            }
            if (Main.Input.IsNewButtonPress(Buttons.DPadUp, GameHelper.ControllingPlayer))
            {
                selectedIndex--;
            }

            // Wraps around both ends: up from the first item selects Back, down from Back selects
            // the first item.
            if (selectedIndex < 0)
            {
                selectedIndex = this.menuItems.Count - 1;
            }
            if (selectedIndex > this.menuItems.Count - 1)
            {
                selectedIndex = 0;
            }

            if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
            {
                Click(this, Buttons.A, selectedIndex);
            }
        }

        public void Update(GameTime gameTime)
        {
            this.UpdateInput(gameTime);
        }

        /// <summary>
        /// The text of a row: the three settings show their value, Back shows its name only.
        /// </summary>
        private string RowText(MenuItems item)
        {
            if (item == this.soundEffects)
            {
                return item.Name + ": " + OnOff(Settings.SFX);
            }
            if (item == this.music)
            {
                return item.Name + ": " + OnOff(Settings.Music);
            }
            if (item == this.rumble)
            {
                return item.Name + ": " + OnOff(Settings.Rumble);
            }
            return item.Name;
        }

        private static string OnOff(bool value)
        {
            return value ? "On" : "Off";
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            int i = 0;
            // Rows sit at 133 + LineSpacing * i, as in the main menu.
            foreach (MenuItems item in this.menuItems)
            {
                string text = RowText(item);
                Vector2 position = new Vector2(100, 133 + this.font.LineSpacing * i);

                if (i == this.selectedIndex)
                {
                    // Four black copies offset by up to 2 px outline the white selected row.
                    spriteBatch.DrawString(this.font, text.ToLower(), position - new Vector2(-2, 0), Color.Black);
                    spriteBatch.DrawString(this.font, text.ToLower(), position - new Vector2(-2, -2), Color.Black);
                    spriteBatch.DrawString(this.font, text.ToLower(), position - new Vector2(2, 0), Color.Black);
                    spriteBatch.DrawString(this.font, text.ToLower(), position - new Vector2(2, 2), Color.Black);
                    spriteBatch.DrawString(this.font, text, position, Color.White);
                }
                else
                {
                    // One black copy up-left by 1 px shadows the dark red rows.
                    spriteBatch.DrawString(this.font, text.ToLower(), position - new Vector2(1), Color.Black);
                    spriteBatch.DrawString(this.font, text, position, new Color(127, 0, 0));
                }
                i++;
            }
        }
    }
}
