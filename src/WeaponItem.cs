/*
 * Shop entry for one weapon, chosen by its index into Stats.Weapons; it buys the weapon while
 * locked and upgrades it until the maximum level. Initialize reads the player's assets through the
 * reticle to pick the action icon (unlock, upgrade, or invisible at max level) and lays out logo,
 * description and price. Purchase calls the reticle and then reruns Initialize, so icon, price and
 * stats show the new level. The stats text lists damage, clip size and reload, plus the change to
 * the next level while an upgrade remains.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class WeaponItem : ShopItem
    {
        private int weaponIndex_;
        private bool unlocked_;
        /// <summary>
        /// Icon drawn to the left of the price: the unlock symbol, the upgrade symbol, or an
        /// invisible sprite.
        /// </summary>
        private Sprite actionSprite_;

        public WeaponItem(Vector2 position, int weaponIndex)
            : base(position, Stats.ShopWeaponItemDimensions)
        {
            weaponIndex_ = weaponIndex;
            actionSprite_ = new Sprite("invisible");
            unlocked_ = false;
        }

        public override void Initialize(Fortress fortress, Reticle reticle, Color color)
        {
            // Cached for Draw, which adds a background rectangle to the item while the weapon is
            // locked.
            unlocked_ = reticle.Assets.IsWeaponUnlocked(weaponIndex_);
            if (!unlocked_)
            {
                actionSprite_.Initialize("unlockSymbol");
            }
            else if (reticle.Assets.GetWeaponLevel(weaponIndex_) == reticle.Assets.GetWeaponLevelMax(weaponIndex_))
            {
                actionSprite_.Initialize("invisible");
            }
            else
            {
                actionSprite_.Initialize("upgradeSymbol");
            }
            base.Initialize(fortress, reticle, color);
            // Origin at the logo's top-right, so it sits 10 pixels in from the item's right edge
            // and 6 below its top.
            logoSprite_.Origin = new Vector2(logoSprite_.SourceRect.Width, 0.0f);
            logoSprite_.Position = position_ + new Vector2(bounds_.Width - 10, 6);
            descriptionPosition_ = new Vector2(position_.X + 10, position_.Y + bounds_.Height - 14);
            pricePosition_ = new Vector2(position_.X + bounds_.Width - 10, position_.Y + bounds_.Height - 14);
            // The price is measured after base.Initialize; the icon goes 15 pixels left of the
            // price's left end and 3 pixels above its middle, since pricePosition_ is the price's
            // bottom-right corner.
            Vector2 priceBounds = Fonts.Impact.MeasureString(price_);
            actionSprite_.Position = pricePosition_ - new Vector2(priceBounds.X, priceBounds.Y / 2) - new Vector2(15, 3);
        }

        protected override string GetLogoName(Fortress fortress)
        {
            return Stats.Weapons[weaponIndex_].ShopLogoName;
        }

        protected override string GetAssetName(Fortress fortress)
        {
            string desc = Stats.Weapons[weaponIndex_].Description;
            // Name, plus the description on a second line; just the name when the description is
            // empty.
            return Stats.Weapons[weaponIndex_].WeaponName + (desc == "" ? "" : "\n" + desc);
        }

        protected override string GetAssetStats(Fortress fortress, Reticle reticle)
        {
            int level = reticle.Assets.GetWeaponLevel(weaponIndex_);
            int maxLevel = reticle.Assets.GetWeaponLevelMax(weaponIndex_);
            // Capped at the maximum, so at max level next equals current and the else branch shows
            // plain stats.
            int nextLevel = Math.Min(level + 1, maxLevel);
            bool unlocked = reticle.Assets.IsWeaponUnlocked(weaponIndex_);
            WeaponInfo current = Stats.Weapons[weaponIndex_].WeaponLevels[level];
            WeaponInfo next = Stats.Weapons[weaponIndex_].WeaponLevels[nextLevel];
            // Damage shown is bullet damage times bullets fired. Example: 10 damage and 3 bullets
            // show 30; with 12 and 3 at the next level it reads 30(+6) Damage.
            int currentDamage = current.Bullet.Damage * current.NumBullets;
            int currentClip = current.MaxAmmo;
            float currentReload = (float)Math.Round(current.ReloadTime, 1);
            string text;
            // Differences appear only for an unlocked weapon that can still level up; a locked
            // weapon shows its current level's stats alone.
            if (unlocked && level < nextLevel)
            {
                int addDamage = (next.Bullet.Damage * next.NumBullets) - (current.Bullet.Damage * current.NumBullets);
                int addClip = next.MaxAmmo - current.MaxAmmo;
                // The reload change keeps its own sign and gets no '+', so a shorter reload shows
                // as a negative number.
                float addReload = (float)Math.Round((next.ReloadTime - current.ReloadTime), 1);

                text = currentDamage.ToString() + "(+" + addDamage.ToString() + ") Damage" + "\n" +
                       currentClip.ToString() + "(+" + addClip.ToString() + ") Bullet Clip" + "\n" +
                       currentReload.ToString() + "(" + addReload.ToString() + ") Sec Reload";
            }
            else
            {
                text = currentDamage.ToString() + " Damage" + "\n" +
                       currentClip.ToString() + " Bullet Clip" + "\n" +
                       currentReload.ToString() + " Sec Reload";
            }
            return text;
        }

        protected override int GetCost(Fortress fortress, Reticle reticle)
        {
            return GetPurchaseCost(fortress, reticle);
        }

        public override void SetupMainWindow(MainWindow mainWindow, Fortress fortress, Reticle reticle)
        {
            int cost = GetPurchaseCost(fortress, reticle);
            string buttonText = "";

            string assetName = GetAssetName(fortress);
            string logoName = GetLogoName(fortress);
            string flavorText = "";
            string assetStats = GetAssetStats(fortress, reticle);

            // A zero cost hides the button; otherwise the label depends on whether the weapon is
            // already owned.
            if (cost == 0)
            {
                buttonText = "";
            }
            else if (!reticle.Assets.IsWeaponUnlocked(weaponIndex_))
            {
                buttonText = "Purchase";
            }
            else
            {
                buttonText = "Upgrade";
            }
            mainWindow.Initialize(assetName, logoName, flavorText, assetStats, false, buttonText, cost);
        }

        public override int GetPurchaseCost(Fortress fortress, Reticle reticle)
        {
            return reticle.Assets.GetWeaponCost(weaponIndex_);
        }

        public override void Purchase(Fortress fortress, Reticle reticle)
        {
            reticle.PurchaseWeapon(weaponIndex_);
            // Re-initializing with the stored colour refreshes unlocked_, the icon and the layout
            // after the purchase.
            Initialize(fortress, reticle, color_);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!unlocked_)
            {
                // Locked weapons get a coloured rectangle 2 pixels wider on the left, drawn before
                // the base item.
                DrawHelper.DrawRect(spriteBatch, bounds_.X - 2, bounds_.Y, bounds_.Width + 2, bounds_.Height, new Color(194, 187, 169));
            }

            base.Draw(spriteBatch);

            DrawHelper.DrawBottomLeftAlignedText(spriteBatch, Fonts.Font, description_, descriptionPosition_);
            DrawHelper.DrawBottomRightAlignedText(spriteBatch, Fonts.Impact, price_, pricePosition_);



            actionSprite_.Draw(spriteBatch);

        }
    }
}
