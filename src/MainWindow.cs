/*
 * Groups the shop's description, stats and purchase panels. Each panel is placed at a Stats offset
 * from one position, and Initialize and Draw are passed on to all three in the same order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class MainWindow
    {
        Vector2 position_;

        DescriptionWindow descriptionWindow_;
        StatsWindow statsWindow_;
        PurchaseWindow purchaseWindow_;

        public MainWindow(Vector2 position)
        {
            position_ = position;

            descriptionWindow_ = new DescriptionWindow(position + Stats.ShopMainDescriptionOffset, Stats.ShopMainWindowDimensions);
            statsWindow_ = new StatsWindow(position + Stats.ShopMainStatsOffset, Stats.ShopMainWindowDimensions);
            purchaseWindow_ = new PurchaseWindow(position + Stats.ShopMainPurchaseOffset);
        }

        /// <summary>
        /// An empty purchaseAction makes the purchase panel show Max, with no price and no button.
        /// </summary>
        public void Initialize(string description, string logoName, string count, string stats, bool centered, string purchaseAction, int cost)
        {
            descriptionWindow_.Initialize(description, logoName, count, centered);
            statsWindow_.Initialize(stats);
            purchaseWindow_.Initialize(purchaseAction, cost);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            descriptionWindow_.Draw(spriteBatch);
            statsWindow_.Draw(spriteBatch);
            purchaseWindow_.Draw(spriteBatch);
        }
    }
}
