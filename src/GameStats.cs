/*
 * Holds one high-score entry and draws it as a row of a leaderboard table. Entries compare by
 * waves, then kills, then cash through IComparable, so an array of them can be ordered with
 * Array.Sort. DrawHeader and Draw add the same static column offsets to their position, so titles
 * and values line up. The public fields and parameterless constructor let XmlSerializer save and
 * load entries.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace BlazeIt
{
    public class GameStats : IComparable
    {
        public string gamerTag_;
        public int waves_;
        public int shots_;
        public int hits_;
        public int accuracy_;
        public int kills_;
        public int bank_;        

        /// <summary>
        /// Indexed by the zero-based rank passed to Draw, so rank must be 0 to 7; rank 0 shows
        /// "1ST".
        /// </summary>
        static string[] rankTexts_ = new string[] { "1ST", "2ND", "3RD", "4TH", "5TH", "6TH", "7TH", "8TH" };
        static Vector2 rankOffset_ = new Vector2(60, 0);

        /// <summary>
        /// Column offsets are relative to the row position, and every row and the header add the
        /// same values.
        /// </summary>
        static Vector2 gamerTagOffset_ = new Vector2(155, 0);        
        
        static Vector2 wavesOffset_ = new Vector2(476, 0);
        static Vector2 killsOffset_ = new Vector2(610, 0);
        static Vector2 accuracyOffset_ = new Vector2(757, 0);
        static Vector2 bankOffset_ = new Vector2(890, 0);

        /// <summary>
        /// accuracy is a whole percentage and is drawn with a "%" suffix; shots and hits are stored
        /// but not drawn by this class.
        /// </summary>
        internal GameStats(string gamerTag, int waves, int shots, int hits, int accuracy, int kills, int bank)
        {
            gamerTag_ = gamerTag;
            waves_ = waves;
            shots_ = shots;
            hits_ = hits;
            accuracy_ = accuracy;
            kills_ = kills;
            bank_ = bank;            
        }

        /// <summary>
        /// Placeholder values make an unfilled slot show "????????" with zero scores.
        /// </summary>
        public GameStats() // used for loading
        {
            gamerTag_ = "????????";
            waves_ = 0;
            shots_ = 0;
            hits_ = 0;
            accuracy_ = 0;
            kills_ = 0;
            bank_ = 0;            
        }

        /// <summary>
        /// Ascending order by waves, with ties broken by kills and then bank. For example (5 waves,
        /// 30 kills) sorts after (5, 20) and before (6, 0). A null argument counts as smaller, and
        /// any other type throws.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj == null) return 1;

            GameStats comparer = obj as GameStats;
            if (comparer != null)
            {
                int comparison = waves_.CompareTo(comparer.waves_);
                if (comparison == 0)
                {
                    comparison = kills_.CompareTo(comparer.kills_);
                    if (comparison == 0)
                    {
                        return bank_.CompareTo(comparer.bank_);
                    }
                    else
                    {
                        return comparison;
                    }
                }
                else
                {
                    return comparison;
                }
            }
            else
            {
                throw new ArgumentException("Object is not GameStats");
            }
        }

        internal void Draw(SpriteBatch spriteBatch, int rank, Vector2 position)
        {
            // Even ranks (1ST, 3RD, ...) get a half-transparent black stripe. With these offsets
            // it starts 30 px right of and 20 px above the row position, and it is 890 - 60 + 116
            // = 946 px wide and 40 px high.
            if ((rank % 2) == 0)
            {
                int height = 40;
                Vector2 topLeft = position + rankOffset_ + new Vector2(-30, -height / 2);
                int width = (int)(bankOffset_.X - rankOffset_.X) + 116;
                DrawHelper.DrawRect(spriteBatch, topLeft.X, topLeft.Y, width, height, Color.Black * 0.5f);
            }
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, rankTexts_[rank], position + rankOffset_);
            // Name and cash use the Y-centred text call, the same calls DrawHeader makes for their
            // titles.
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, gamerTag_, position + gamerTagOffset_);            
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, waves_.ToString(), position + wavesOffset_);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, kills_.ToString(), position + killsOffset_);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, accuracy_.ToString() + "%", position + accuracyOffset_);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, "$" + bank_.ToString(), position + bankOffset_);
        }

        internal static void DrawHeader(SpriteBatch spriteBatch, Vector2 position)
        {
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, "RANK", position + rankOffset_);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, "NAME", position + gamerTagOffset_);            
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, "WAVE", position + wavesOffset_);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, "KILLS", position + killsOffset_);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, "ACCURACY", position + accuracyOffset_);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, "CASH", position + bankOffset_);
        }
    }    
}
