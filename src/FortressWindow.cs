/*
 * Shows a 140 by 128 pixel panel centered on a given point, with the fortress's total hit points,
 * income, damage, repair rate and slow rate. Update rebuilds the five label strings from
 * fortress.Assets. Draw renders only those cached strings, so the text is empty until Update has
 * run once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    // totals of the whole fortress, beside the shop
    class FortressWindow
    {
        private Rectangle bounds_;

        private Sprite healthSprite_;
        private Sprite currencySprite_;

        private string health_ = "";
        private string currency_ = "";
        private string damage_ = "";
        private string repair_ = "";
        private string slow_ = "";

        public FortressWindow(Vector2 position)
        {
            // The box starts 70 pixels left of and 64 pixels above the position, which is half its
            // width and height. A position of (640, 360) gives a box from (570, 296) to (710,
            // 424).
            bounds_ = new Rectangle((int)position.X - 70, (int)position.Y - 64, 140, 128);

            healthSprite_ = new Sprite("healthSymbol");
            // The icons sit 18 pixels in from the box's left edge, at 18 and 44 pixels down from
            // its top.
            healthSprite_.Position = new Vector2(bounds_.X + 18, bounds_.Y + 18);
            healthSprite_.Scale = 0.6f;

            currencySprite_ = new Sprite("currencySymbol");
            currencySprite_.Position = new Vector2(bounds_.X + 18, bounds_.Y + 44);
            currencySprite_.Scale = 0.6f;
        }

        public void Update(Fortress fortress)
        {
            health_ = fortress.Assets.GetTotalHp() + " Hp";
            currency_ = "$" + fortress.Assets.GetTotalCurrencyOutput() + "/Day";
            damage_ = fortress.Assets.GetTotalDamage() + " Damage";
            repair_ = fortress.Assets.GetTotalRepairRate() + " Hp/Sec";
            slow_ = "-" + fortress.Assets.GetTotalSlowRate() + "% Speed";
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            DrawHelper.DrawRectOutline(spriteBatch, bounds_.X, bounds_.Y, bounds_.Width, bounds_.Height, 3);

            healthSprite_.Draw(spriteBatch);
            // The label starts 16 pixels right of the icon's position and is centered vertically
            // on it.
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.Georgia14Bold, health_, healthSprite_.Position + new Vector2(16, 0));
            currencySprite_.Draw(spriteBatch);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.Georgia14Bold, currency_, currencySprite_.Position + new Vector2(16, 0));

            // Center of the lower column, 72 pixels below the top. The three lines follow at 72,
            // 92 and 112 pixels down.
            Vector2 center = new Vector2(bounds_.X + bounds_.Width / 2, bounds_.Y + 72);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia14Bold, damage_, center);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia14Bold, repair_, center + new Vector2(0, 20));
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia14Bold, slow_, center + new Vector2(0, 40));
        }
    }
}
