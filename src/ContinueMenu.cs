/*
 * Shows the death screen, which asks whether to restart from the last wave; YES returns to the
 * game and NO goes to game over.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class ContinueMenu : Menu
    {
        public ContinueMenu()
            : base (false, "YOU DIED", new Vector2(563.0f, 298.0f), false, Vector2.Zero, "", false, Vector2.Zero, false, MenuState.GAME, "gameOverBackground", new Vector2(1280.0f / 2.0f, 720.0f / 2.0f), "", Vector2.Zero)
        {
            items_.Add(new FlowItem("YES", MenuState.GAME));
            items_.Add(new FlowItem("NO", MenuState.GAMEOVER));

            items_[0].Select();
            UpdatePositions(new Vector2(611.0f, 388.0f), new Vector2(0.0f, 43.0f));
        }

        /// <summary>
        /// Calls Reset(0) whenever the base update changed menuState, that is, once an option was
        /// chosen, so the menu starts over the next time this screen shows.
        /// </summary>
        public override void Update(float dt, InputManager[] inputs, ref MenuState menuState)
        {
            MenuState prevMenuState = menuState;
            base.Update(dt, inputs, ref menuState);
            if (menuState != prevMenuState)
            {
                Reset(0);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, "RESTART FROM LAST WAVE?", new Vector2(640.0f, 340.0f));
        }
    }
}
