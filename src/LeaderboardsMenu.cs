/*
 * Shows a menu with one toggle choosing among three game modes, and draws the leaderboard for the
 * chosen mode on top of the base menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class LeaderboardsMenu : Menu
    {
        private ToggleItem modeToggle_;

        public LeaderboardsMenu()
            : base(false, "MAIN MENU/HIGH SCORES", Stats.GeneralMenuTitlePosition, true, Stats.GeneralMenuSelectPosition, "SELECT", true, Stats.GeneralMenuBackPosition, true, MenuState.MAIN,
                "menuBackground", new Vector2(1280.0f / 2, 720.0f / 2), "", Vector2.Zero)
        {
            // init options
            string[] toggles = new string[] { "CAMPAIGN", "ZERG", "CUSTOM" };

            this.modeToggle_ = new ToggleItem("MODE", toggles,
                0, true, new Vector2(280.0f, 0.0f));
            items_.Add(modeToggle_);

            // The only item is selected so the toggle has focus from the start.
            items_[0].Select();

            this.UpdatePositions(Stats.GeneralMenuItemStartPosition, Stats.GeneralMenuItemOffset);
        }

        public void Draw(SpriteBatch spriteBatch, Leaderboards leaderboards)
        {
            base.Draw(spriteBatch);

            // The toggle index is cast straight to GameMode, so the toggle order must match the
            // enum values: 0 for CAMPAIGN, 1 for ZERG, 2 for CUSTOM.
            leaderboards.Draw(spriteBatch, (GameMode)this.modeToggle_.Index);
        }
    }
}
