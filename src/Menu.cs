/*
 * Drives the main menu list. Either thumbstick or the D-pad moves a wrapping cursor over
 * menuItems, and A, Start and B each raise Click with that button and the cursor index, leaving
 * the caller to decide what an index means. The list order is fixed in the constructor, with
 * Purchase inserted as the third item only in trial mode, so the index of every later item depends
 * on it. Update takes input first and then drops Purchase once trial mode ends. Draw lists the
 * items over black outlines, in white for the selected one and dark red for the rest.
 */
using System;
using System.Collections.Generic;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AvatarOnslaught
{
    class Menu
    {
        /// <summary>
        /// Делегат события нажатия на пункт меню
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="button">Нажатая кнопка</param>
        /// <param name="MenuItemId">Идентификатор кнопки</param>
        public delegate void FiredEvent(Object sender, Buttons button, int MenuItemId);
        
        /// <summary>
        /// Событие, возникающее при клике на пункт
        /// </summary>
        public event FiredEvent Click;

        /// <summary>
        /// Items in display order. The index passed to Click is a position in this list.
        /// </summary>
        List<MenuItems> menuItems = new List<MenuItems>();

        MenuItems play;
        MenuItems scoreboard;
        MenuItems purchase;
        MenuItems options;
        MenuItems help;
        MenuItems games;
        MenuItems credits;
        MenuItems exit;

        SpriteFont font;

        /// <summary>
        /// Position of the highlighted item, wrapped into 0..Count-1 by UpdateInput.
        /// </summary>
        int selectedIndex;
        
        /// <summary>
        /// Example in trial mode: Play is 0, Scoreboard 1, Purchase 2, Options 3, and so on to Exit
        /// at 7. In the full game Options is 2 and Exit is 6.
        /// </summary>
        public Menu()
        {
            this.play = new MenuItems("Play"); menuItems.Add(this.play);
            this.scoreboard = new MenuItems("Scoreboard"); menuItems.Add(this.scoreboard);
            if(Guide.IsTrialMode){this.purchase = new MenuItems("Purchase"); menuItems.Add(this.purchase);}
            this.options = new MenuItems("Options"); menuItems.Add(this.options);
            this.help = new MenuItems("Help"); menuItems.Add(this.help);
            this.games = new MenuItems("Games"); menuItems.Add(this.games);
            this.credits = new MenuItems("Credits"); menuItems.Add(this.credits);
            this.exit = new MenuItems("Exit"); menuItems.Add(this.exit);
        }
        public void LoadContent(Game game)
        {
            this.font = game.Content.Load<SpriteFont>("Fonts/ArmyMenu");
        }

        private void UpdateInput(GameTime gameTime)
        {
            // A move happens only on the frame a stick first crosses ±0.35 while both sticks were
            // inside that range last frame. Holding a stick therefore moves the cursor once.
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y > 0.35f | Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y > 0.35f)
            {
                if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y < 0.35f)
                {
                    if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y < 0.35f)
                    {
                        selectedIndex--;
                    }
                }
            }
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y < -0.35f | Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y < -0.35f)
            {
                if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y > -0.35f)
                {
                    if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y > -0.35f)
                    {
                        selectedIndex++;
                    }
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
            

            // Wraps after all moves: below 0 goes to the last item and past the end goes to 0.
            // This also brings the index back into range after Purchase is removed.
            if(selectedIndex < 0)
            {
                selectedIndex = this.menuItems.Count - 1;
            }
            if (selectedIndex > this.menuItems.Count - 1)
            {
                selectedIndex = 0;
            }

            // Click is invoked directly, so a handler must be attached before the first Update.
            if (Main.Input.IsNewButtonPress(Buttons.A,GameHelper.ControllingPlayer))
            {
                Click(this, Buttons.A, selectedIndex);
            }
            if (Main.Input.IsNewButtonPress(Buttons.Start, GameHelper.ControllingPlayer))
            {
                Click(this, Buttons.Start, this.selectedIndex);
            }
            // B is not passed on while a fade runs: it would clear the controlling player just
            // before the fade enters the game.
            if (!Main.Fade.IsFading && Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer))
            {
                Click(this, Buttons.B, this.selectedIndex);
            }
        }

        public void Update(GameTime gameTime)
        {
            this.UpdateInput(gameTime);
            // Removal happens after input, so a Click raised this frame still used the trial
            // numbering. Later indices now point one item further on; for example, 3 was Options
            // and is now Help. A cursor on the last item is now past the end and shows no
            // highlight until the next UpdateInput wraps it to 0.
            if (!Guide.IsTrialMode)
            {
                if (this.menuItems.Contains(this.purchase))
                {
                    this.menuItems.Remove(this.purchase);
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Rows start at y = 133 and step by the font's LineSpacing. The selected item gets
            // four black copies of its lowercased name, shifted to (+2,0), (+2,+2), (-2,0) and
            // (-2,-2), under the white name. Every other item gets one black copy at (-1,-1) under
            // a dark red name.
            int i = 0;
            foreach (MenuItems menuItem in this.menuItems)
            {
                if (i == this.selectedIndex)
                {

                    spriteBatch.DrawString(this.font, menuItem.Name.ToLower(), new Vector2(100, 133 + this.font.LineSpacing * i) - new Vector2(-2, 0), Color.Black);
                    spriteBatch.DrawString(this.font, menuItem.Name.ToLower(), new Vector2(100, 133 + this.font.LineSpacing * i) - new Vector2(-2, -2), Color.Black);
                    spriteBatch.DrawString(this.font, menuItem.Name.ToLower(), new Vector2(100, 133 + this.font.LineSpacing * i) - new Vector2(2, 0), Color.Black);
                    spriteBatch.DrawString(this.font, menuItem.Name.ToLower(), new Vector2(100, 133 + this.font.LineSpacing * i) - new Vector2(2, 2), Color.Black);
                    spriteBatch.DrawString(this.font, menuItem.Name, new Vector2(100, 133 + this.font.LineSpacing * i), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(this.font, menuItem.Name.ToLower(), new Vector2(100, 133 + this.font.LineSpacing * i) - new Vector2(1), Color.Black);
                    spriteBatch.DrawString(this.font, menuItem.Name, new Vector2(100, 133 + this.font.LineSpacing * i), new Color(127, 0, 0));
                }
                i++;

            }
        }
    }
}
