/*
 * Shows a FillBar turned a quarter turn (−π/2 radians), with the current health, a separator and
 * the maximum health drawn as three stacked labels. SetPosition must be called to place the labels
 * as well as the bar. Update passes the health fraction to the bar and refreshes the label
 * strings.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    // health bar for the fortress
    class FortressHealthBar : FillBar
    {
        private string healthText_ = "";
        private string dashText_ = "_";
        private string healthMaxText_ = "";

        private Vector2 healthTextPosition_;
        private Vector2 dashTextPosition_;
        private Vector2 healthMaxTextPosition_;

        public FortressHealthBar() : base("fortressHealthBarOutline", "fortressHealthBarFill")
        {
            this.Rotation = -MathHelper.PiOver2;
        }

        public override void SetPosition(Vector2 position)
        {
            base.SetPosition(position);

            // The labels sit 13 pixels above the position, 7 pixels above it, and 13 pixels below
            // it.
            healthTextPosition_ = position + new Vector2(1, -13);
            dashTextPosition_ = position + new Vector2(1, -7);
            healthMaxTextPosition_ = position + new Vector2(1, 13);
        }

        public void Update(float dt, int health, int maxHealth)
        {
            // The float cast avoids integer division: 30 of 120 gives 0.25 rather than 0. A
            // maxHealth of zero yields an infinite or NaN fraction.
            base.Update(dt, (float)health / maxHealth);

            healthText_ = health.ToString();
            healthMaxText_ = maxHealth.ToString();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia18Bold, healthText_, healthTextPosition_, Color.White);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia18Bold, dashText_, dashTextPosition_, Color.White);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia18Bold, healthMaxText_, healthMaxTextPosition_, Color.White);

        }
    }
}
