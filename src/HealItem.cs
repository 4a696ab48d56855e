/*
 * Shop entry that sells a fixed amount of fortress healing. The price is strength_ times perCost_,
 * but it drops to zero when the fortress has no missing health, and the main window then shows no
 * button. Purchasing heals, then refreshes the shown description and cost through ShopItem's
 * helpers. Initialize pins the logo at the right edge and places the description and price in the
 * space to its left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class HealItem : ShopItem
    {
        private int strength_;
        /// <summary>
        /// Set from the fortress's missing health each time the cost is computed; only its test
        /// against zero is used.
        /// </summary>
        private int fullStrength_;
        private float perCost_;

        public HealItem(Vector2 position)
            : base(position, Stats.ShopItemDimensions)
        {
            strength_ = Stats.HealPartialStrength;
            perCost_ = Stats.HealPerCost;
        }

        public override void Initialize(Fortress fortress, Reticle reticle, Color color)
        {
            base.Initialize(fortress, reticle, color);
            // Origin at the logo's right-middle, so the position below puts it 2 pixels inside the
            // item's right edge, vertically centred.
            logoSprite_.Origin = new Vector2(logoSprite_.SourceRect.Width, logoSprite_.SourceRect.Height / 2);
            logoSprite_.Position = position_ + new Vector2(bounds_.Width - 2, bounds_.Height / 2);
            // X is the midpoint between the item's left edge and the logo's centre, moved 20
            // pixels left; Y is half a line of the price font above the logo's centre.
            descriptionPosition_ = new Vector2(position_.X - 20 + (logoSprite_.Position.X - logoSprite_.SourceRect.Width / 2 - position_.X) / 2, logoSprite_.Position.Y - Fonts.Impact.MeasureString("$").Y / 2);
            pricePosition_ = descriptionPosition_ + new Vector2(0, Fonts.Font.MeasureString(description_).Y / 2);
        }

        protected override string GetLogoName(Fortress fortress)
        {
            return Stats.HealLogoName;
        }

        protected override string GetAssetName(Fortress fortress)
        {
            return "First Aid";
        }

        protected override string GetAssetStats(Fortress fortress, Reticle reticle)
        {
            return "Heals " + strength_.ToString() + " Hp";
        }
        
        protected override int GetCost(Fortress fortress, Reticle reticle)
        {
            return GetPurchaseCost(fortress, reticle);
        }

        public override void SetupMainWindow(MainWindow mainWindow, Fortress fortress, Reticle reticle)
        {
            fullStrength_ = fortress.MissingHealth;
            int cost = GetPurchaseCost(fortress, reticle);
            string buttonText = "Purchase";
            
            string assetName = GetAssetName(fortress);
            string logoName = GetLogoName(fortress);
            string flavorText = "";
            string assetStats = GetAssetStats(fortress, reticle);

            if (fullStrength_ == 0)
            {
                buttonText = "";
            }
            mainWindow.Initialize(assetName, logoName, flavorText, assetStats, true, buttonText, cost);
        }

        public override int GetPurchaseCost(Fortress fortress, Reticle reticle)
        {
            fullStrength_ = fortress.MissingHealth;
            if (fullStrength_ == 0)
            {
                return 0;
            }
            else
            {
                // The cost does not shrink when less than strength_ is missing. Example: strength
                // 25 at 2.5 per point gives 62.5, truncated to 62.
                return (int)(strength_ * perCost_);
            }
        }

        public override void Purchase(Fortress fortress, Reticle reticle)
        {
            // Heals the full strength_ whatever the missing health.
            fortress.Heal(strength_);
            InitializeDescription(fortress, reticle);
            InitializeCost(fortress, reticle);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            DrawHelper.DrawCenteredParagraph(spriteBatch, Fonts.Font, description_, descriptionPosition_);
            DrawHelper.DrawCenteredXText(spriteBatch, Fonts.Impact, price_, pricePosition_);
        }
    }
}
