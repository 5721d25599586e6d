/*
 * Runs the pause window, a blue Window headed "Pause" that offers two entries: return to the game
 * or to the menu. Update reads the controlling player's gamepad to move a highlighted index, which
 * stops at the first and last entries rather than wrapping. Pressing A or B raises Click with that
 * index, leaving the action to the subscriber. Draw renders the base window and then each entry,
 * highlighting the selected one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LGSE.Helpers;


namespace AvatarOnslaught
{
    class Pause : Window
    {
        /// <summary>
        /// MenuItemId is the highlighted index, which follows the order of menuItems: 0 is "Back to
        /// Game" and 1 is "Back to Menu".
        /// </summary>
        public delegate void FiredEvent(object sender, Buttons button, int MenuItemId);

        MenuItems backGame = new MenuItems("Back to Game");
        MenuItems backMenu = new MenuItems("Back to Menu");
        int selectedIndex = 0;

        List<MenuItems> menuItems = new List<MenuItems>();

        public event FiredEvent Click;

        #region Constructor

        public Pause():
            base(Window.backgroundColor.blue)
        {

            Header = "Pause";

            // The order of these Add calls sets both the index reported by Click and the vertical
            // order on screen.
            menuItems.Add(backGame);
            menuItems.Add(backMenu);
        }

        public void Reset()
        {
            // Puts the highlight back on the first entry, "Back to Game".
            selectedIndex = 0;
        }

        #endregion

        #region Update and Draw Methods

        private void UpdateInput(GameTime gameTime)
        {
            // A stick move counts only on the frame it first passes 0.35 while both sticks were
            // below it the frame before, so holding a stick moves the selection by one step rather
            // than once per frame. Up decrements, because lower indices are drawn higher.
            if ((Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y > 0.35f || Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y > 0.35f) &&
                (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y < 0.35f && Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y < 0.35f))
            {
                selectedIndex--;
            }
            if ((Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y < -0.35f || Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y < -0.35f) &&
                (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Right.Y > -0.35f && Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.Y > -0.35f))
            {
                selectedIndex++;

            }
            if (Main.Input.IsNewButtonPress(Buttons.DPadDown, GameHelper.ControllingPlayer ) )
            {
                selectedIndex++;
            }
            if (Main.Input.IsNewButtonPress(Buttons.DPadUp, GameHelper.ControllingPlayer))
            {
                selectedIndex--;
            }

            // The index is clamped, not wrapped, so with two entries it stays within 0 and 1.
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }
            if (selectedIndex > menuItems.Count - 1)
            {
                selectedIndex = (menuItems.Count - 1);
            }

            if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer ))
            {
                // Click is invoked directly, so a handler must be attached before Update runs.
                Click(this, Buttons.A, selectedIndex);
            }

            if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer ))
            {
                Click(this, Buttons.B, selectedIndex);
            }
           
        }
    

        public override void Update(GameTime gameTime)
        {
            
            // Input is handled before the base window updates.
            UpdateInput(gameTime);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);

            int i = 0;
            foreach (MenuItems mi in menuItems)
            {
                if (selectedIndex == i)
                {
                    // Each entry is centred horizontally in the window at y = 100 + 60 × index, so
                    // the entries sit at 100 and 160; the selected entry is white and the others
                    // are grey.
                    spriteBatch.DrawString(headerDesc, mi.Name, pos + new Vector2(size.Width / 2 - headerDesc.MeasureString(mi.Name).X / 2, 100 + 60 * i), Color.White);

                }
                else
                {
                    spriteBatch.DrawString(headerDesc, mi.Name, pos + new Vector2(size.Width / 2 - headerDesc.MeasureString(mi.Name).X / 2, 100 + 60 * i), Color.Gray);
                }
               
                i++;
            }



        }
        #endregion
    }
}
