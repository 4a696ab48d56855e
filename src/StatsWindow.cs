/*
 * Draws an outlined box with a block of text centered inside it. The constructor fixes the box,
 * and Initialize supplies the text and computes its center; a Draw before Initialize shows empty
 * text centered at the zero vector.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class StatsWindow
    {
        private string stats_ = "";

        private Vector2 position_;
        private Rectangle bounds_;
        private Vector2 statsPosition_;

        public StatsWindow(Vector2 position, Vector2 dimensions)
        {
            position_ = position;

            // Position and size are truncated to int, so 10.7 becomes 10.
            bounds_ = new Rectangle(
                                (int)position.X,
                                (int)position.Y,
                                (int)dimensions.X,
                                (int)dimensions.Y);
        }

        public void Initialize(string stats)
        {
            stats_ = stats;

            // Half sizes use integer division, so a box 101 wide centers 50 pixels in.
            statsPosition_ = position_ + new Vector2(bounds_.Width / 2, bounds_.Height / 2);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            DrawHelper.DrawRectOutline(spriteBatch, bounds_.X, bounds_.Y, bounds_.Width, bounds_.Height, 3);
            DrawHelper.DrawCenteredParagraph(spriteBatch, Fonts.Georgia24, stats_, statsPosition_);
        }
    }
}
