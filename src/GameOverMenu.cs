/*
 * Shows the end-of-game screen. Initialize sets the title from whether the scene was won, turns
 * each player's reticle stats into a GameStats record and adds that record to the leaderboards.
 * Draw lays the records out as side-by-side panels. Initialize has to run before Draw, because
 * Draw reads numPlayers_ and stats_ as Initialize left them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    // results of each player after the last wave or a death
    class GameOverMenu : Menu
    {
        private int numPlayers_;
        private GameStats[] stats_;
        private Sprite statsBackground_;

        public GameOverMenu()
            : base(true, "", new Vector2(640.0f, 200.0f), true, new Vector2(566.0f, 640.0f), "MAIN MENU", false, Vector2.Zero, false, MenuState.MAIN,
                "invisible", Vector2.Zero, "", Vector2.Zero)
        {
            // Four slots, so numPlayers must not exceed four.
            stats_ = new GameStats[4];
            statsBackground_ = new Sprite("playerStatsBackground");
        }

        public void Initialize(GameScene gameScene, Leaderboards leaderboards, InputManager[] inputs, int numPlayers)
        {
            numPlayers_ = numPlayers;

            if (gameScene.Won)
            {
                title_ = "VICTORY";
                // A sound plays here only for a win.
                AudioManager.PlaySound("GameOverWin");
            }
            else
            {
                title_ = "GAME OVER";
            }

            for (int i = 0; i < numPlayers_; i++)
            {
                ReticleStats reticleStats = gameScene.Reticles[i].ReticleStats;
                // Integer percentage, rounded down: 7 hits from 9 shots gives 77. With no shots
                // the result is 0 instead of a division by zero.
                int accuracy = (reticleStats.Shots == 0) ? 0 : reticleStats.Hits * 100 / reticleStats.Shots;

                // WaveIndex is zero-based, so the stored wave count adds one.
                stats_[i] = new GameStats(inputs[i].GamerTag, gameScene.WaveIndex + 1, reticleStats.Shots, reticleStats.Hits,
                    accuracy, reticleStats.Kills, reticleStats.CurrencyTotal);
                // Each call adds one leaderboard entry per player, under the scene's mode.
                leaderboards.Add(stats_[i], gameScene.Mode);
            }
        }

        public void Update(float dt, Leaderboards leaderboards, InputManager[] inputs, ref MenuState menuState)
        {
            base.Update(dt, inputs, ref menuState);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            for (int i = 0; i < numPlayers_; i++)
            {
                // Panels sit 240 pixels apart, centered on x 640. With three players (numPlayers_
                // - 1) / 2.0 is 1, giving x values of 400, 640 and 880; two players give 520 and
                // 760.
                Vector2 position = new Vector2(640.0f + (i - (numPlayers_ - 1) / 2.0f) * 240.0f, 420.0f);
                statsBackground_.Position = position;
                statsBackground_.Draw(spriteBatch);

                DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia20Bold, stats_[i].gamerTag_, position + new Vector2(0, -134));
                DrawStat(spriteBatch, "WAVE", stats_[i].waves_.ToString(), position + new Vector2(0, -84));
                DrawStat(spriteBatch, "KILLS", stats_[i].kills_.ToString(), position + new Vector2(0, -19));
                DrawStat(spriteBatch, "ACCURACY", stats_[i].accuracy_.ToString() + "%", position + new Vector2(0, 46));
                DrawStat(spriteBatch, "CASH", "$" + stats_[i].bank_.ToString(), position + new Vector2(0, 111));
            }
        }

        /// <summary>
        /// Draws the label in the deco font, with the value 28 pixels below it.
        /// </summary>
        private void DrawStat(SpriteBatch spriteBatch, string label, string value, Vector2 position)
        {
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, label, position);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia24Bold, value, position + new Vector2(0, 28));
        }
    }
}
