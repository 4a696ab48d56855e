/*
 * Draws a button sprite with a text caption to its right. The caption is empty until Initialize
 * supplies it, so a Draw before that shows only the button.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    class ContinueWindow
    {
        private Vector2 position_;

        private Sprite buttonSprite_;

        private string action_ = "";

        private Vector2 actionPosition_;

        public ContinueWindow(Vector2 position)
        {
            this.position_ = position;

            // press b prompt
            buttonSprite_ = new Sprite("bButton");
            buttonSprite_.Position = this.position_;

            // The caption sits half the sprite's source width plus 8 pixels to the right of the
            // sprite's position, at the same Y. For example, a 40-pixel-wide source puts it 28
            // pixels right. It is fixed here and not updated if the sprite moves later.
            actionPosition_ = buttonSprite_.Position + new Vector2(buttonSprite_.SourceRect.Width / 2 + 8, 0);
        }

        public void Initialize(string action)
        {
            this.action_ = action;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            buttonSprite_.Draw(spriteBatch);

            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.Georgia20Bold, action_, actionPosition_);
        }
    }
}
