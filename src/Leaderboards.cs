/*
 * Keeps a highest-first, length-capped list of GameStats for each game mode, shaped for XML
 * serialization: the lists are public fields, and a parameterless constructor exists for the
 * serializer. Add inserts a score and trims the list, and Draw lays one mode's list out as rows
 * under a header.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace BlazeIt
{
    public class Leaderboards
    {
        public List<GameStats> campaignStats_;
        public List<GameStats> zergStats_;
        public List<GameStats> customStats_;

        /// <summary>
        /// Whatever bool is passed, each mode is filled with Stats.LeaderboardsCount blank
        /// GameStats entries; the value itself is not read.
        /// </summary>
        public Leaderboards(bool fresh)
        {
            campaignStats_ = new List<GameStats>();
            zergStats_ = new List<GameStats>();
            customStats_ = new List<GameStats>();
            for (int i = 0; i < Stats.LeaderboardsCount; i++)
            {
                Add(new GameStats(), GameMode.CAMPAIGN);
                Add(new GameStats(), GameMode.ZERG);
                Add(new GameStats(), GameMode.CUSTOM);
            }
        }
        /// <summary>
        /// Leaves all three lists null. XmlSerializer uses this constructor and then fills the
        /// fields from saved data.
        /// </summary>
        public Leaderboards()
        {
            
        }
       

        internal void Add(GameStats gameStats, GameMode gameMode)
        {
            List<GameStats> stats;
            // Any mode other than CAMPAIGN or ZERG falls back to the custom list, here and in
            // Draw.
            switch (gameMode)
            {
                case GameMode.CAMPAIGN: stats = campaignStats_; break;
                case GameMode.ZERG: stats = zergStats_; break;
                case GameMode.CUSTOM: stats = customStats_; break;
                default: stats = customStats_; break;
            }
            stats.Add(gameStats);
            // Sorting uses GameStats' own comparison, and Reverse makes the list highest-first. If
            // it then exceeds the cap, the last entry is dropped, e.g. with a cap of 10 an
            // eleventh score removes the lowest, which may be the new score itself.
            stats.Sort();
            stats.Reverse();
            if (stats.Count > Stats.LeaderboardsCount)
            {
                stats[stats.Count - 1] = null;
                stats.RemoveAt(stats.Count - 1);
            }
            
        }

        internal void Draw(SpriteBatch spriteBatch, GameMode gameMode)
        {
            Vector2 position = topRowPosition_;
            
            GameStats.DrawHeader(spriteBatch, position);
            // The header sits at (150, 210) and each row 40 pixels below the one before, so the
            // first entry lands at y 250.
            position += rowOffset_;
            List<GameStats> stats;
            switch (gameMode)
            {
                case GameMode.CAMPAIGN: stats = campaignStats_; break;
                case GameMode.ZERG: stats = zergStats_; break;
                case GameMode.CUSTOM: stats = customStats_; break;
                default: stats = customStats_; break;
            }
            
            for (int i = 0; i < stats.Count; i++)
            {
                stats[i].Draw(spriteBatch, i, position);
                position += rowOffset_;
            }
            
            
        }

        static Vector2 topRowPosition_ = new Vector2(150, 210);
        static Vector2 rowOffset_ = new Vector2(0, 40);
    }
}
