/*
 * Tracks the player's cash total and draws it as a "$"-prefixed label on the weapon UI. One of the
 * two initializers sets the starting balance: 350 for a campaign, 0 otherwise. Add and Spend then
 * adjust it, and SetPosition must run before DrawUI so the label has a place.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    class CurrencyTracker
    {
        // Vector2
        Vector2 textPosition_;

        // UI
        int currencyHeld_;
        public int CurrencyHeld { get { return currencyHeld_; } set { currencyHeld_ = value; } }
        public Vector2 TextPosition { get { return textPosition_; } }

        public CurrencyTracker()
        {
        }

        public void InitializeCampaign()
        {
            currencyHeld_ = 350;
        }

        public void InitializeZero()
        {
            currencyHeld_ = 0;
        }

        public void SetPosition(Vector2 position)
        {
            // The label sits at a fixed Stats offset from the given anchor, so moving the weapon
            // UI moves the cash text with it.
            textPosition_ = position + Stats.WeaponUICurrencyTextOffset;
        }

        public void Reset()
        {
        }

        public void Update(float dt)
        {
        }

        public void Add(int value)
        {
            currencyHeld_ += value;
        }

        public void Spend(int cost)
        {
            currencyHeld_ -= cost;
        }

        public void DrawUI(SpriteBatch spriteBatch)
        {
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia18Bold, "$" + currencyHeld_.ToString(), textPosition_, Color.White);
        }
    }
}
