/*
 * Shows the shop's buy button with an action label and the price beneath it, or Max alone when
 * nothing is left to buy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class PurchaseWindow
    {
        Vector2 position_;

        Sprite buttonSprite_;

        Vector2 actionPosition_;
        Vector2 pricePosition_;

        string action_ = "";
        string price_ = "";


        public PurchaseWindow(Vector2 position)
        {
            position_ = position;

            buttonSprite_ = new Sprite("aButton");
            buttonSprite_.Position = position_;
            // The text starts 8 pixels past half the button's width, to the right of the button's
            // position, and the price sits 30 pixels lower.
            actionPosition_ = buttonSprite_.Position + new Vector2(buttonSprite_.SourceRect.Width / 2 + 8, 0.0f);
            pricePosition_ = actionPosition_ + new Vector2(0.0f, 30.0f);
        }

        public void Initialize(string action, int price)
        {
            action_ = action;

            // An empty action means fully upgraded, so the button is hidden and the price cleared.
            // Otherwise a price of 250 shows as $250.
            if (action_ == "")      //Fully upgraded
            {
                buttonSprite_.Visible = false;

                action_ = "Max";
                price_ = "";
            }
            else
            {
                buttonSprite_.Visible = true;

                price_ = "$" + price.ToString();
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            buttonSprite_.Draw(spriteBatch);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.Georgia20Bold, action_, actionPosition_);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.Georgia20Bold, price_, pricePosition_);
        }
    }
}
