/*
 * Presents one fortress asset type as a shop entry. Houses and walls are upgraded by level, while
 * every other type is bought by count up to a cap. The logo, name and stats come from the Stats
 * entry for the next level, capped at the maximum, or from the type's single entry. Purchase sends
 * the change to the fortress and then calls Initialize again, so the logo, description and price
 * reflect the new state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
  class AssetItem : ShopItem
  {
    /// <summary>
    /// Fixed at construction; every lookup and the upgrade-versus-purchase choice switch on this
    /// value.
    /// </summary>
    AssetType type_;
    
    public AssetItem (Vector2 position, AssetType type)
      : base(position, Stats.ShopItemDimensions) {
      type_ = type;
    }

    public override void Initialize (Fortress fortress, Reticle reticle, Color color) {
      // Must run first: the layout below reads description_, which base.Initialize has just
      // filled.
      base.Initialize(fortress, reticle, color);
      // Anchors the logo at its right edge and vertical middle, so it sits right-aligned 2 pixels
      // inside the item box.
      logoSprite_.Origin = new Vector2(logoSprite_.SourceRect.Width, logoSprite_.SourceRect.Height / 2);
      logoSprite_.Position = position_ + new Vector2(bounds_.Width - 2, bounds_.Height/ 2);

      // X is the item's left edge, plus half the distance to a point half a logo width left of the
      // logo anchor, minus 20. Y is the logo's centre raised by half the height of "$" in Impact.
      descriptionPosition_ = new Vector2(position_.X - 20 + (logoSprite_.Position.X - logoSprite_.SourceRect.Width / 2 - position_.X) / 2,
          logoSprite_.Position.Y - Fonts.Impact.MeasureString("$").Y / 2);
      // The price sits half a description-line height below the description text.
      pricePosition_ = descriptionPosition_ + new Vector2(0, Fonts.Font.MeasureString(description_).Y / 2);
    }

    protected override string GetLogoName (Fortress fortress) {
      int level = fortress.Assets.GetLevel(type_);
      int max = fortress.Assets.GetLevelMax(type_);
      // Next level, clamped to the maximum. For example, level 2 of max 4 gives index 3, and level
      // 4 of max 4 gives index 4.
      int index = Math.Min(level + 1, max);

      switch (type_) {
        case AssetType.HOUSE:
          return Stats.Houses[index].LogoName;
        case AssetType.WALL:
          return Stats.Walls[index].LogoName;
        case AssetType.DEALER:
          return Stats.Dealer.LogoName;
        case AssetType.GUNNER:
          return Stats.Gunner.LogoName;
        case AssetType.REPAIRER:
          return Stats.Repairer.LogoName;
        case AssetType.TURRET:
          return Stats.Turret.LogoName;
        case AssetType.SLOWER:
          return Stats.Slower.LogoName;
        case AssetType.DOTER:
          return Stats.Doter.LogoName;
      }
      // Fallback sprite name for a type not handled above.
      return "invisible";
    }

    protected override int GetCost (Fortress fortress, Reticle reticle) {
      // Houses and walls cost an upgrade; other types cost another unit.
      if (type_ == AssetType.HOUSE || type_ == AssetType.WALL)
        return fortress.Assets.GetUpgradeCost(type_);
      else
        return fortress.Assets.GetPurchaseCost(type_);
    }

    protected override string GetAssetName (Fortress fortress) {
      int level = fortress.Assets.GetLevel(type_);
      int max = fortress.Assets.GetLevelMax(type_);
      int index = Math.Min(level + 1, max);
      
      switch (type_) {
        case AssetType.HOUSE:
          return Stats.Houses[index].ShopName;
        case AssetType.WALL:
          return Stats.Walls[index].ShopName;
        case AssetType.DEALER:
          return Stats.Dealer.ShopName;
        case AssetType.GUNNER:
          return Stats.Gunner.ShopName;
        case AssetType.REPAIRER:
          return Stats.Repairer.ShopName;
        case AssetType.TURRET:
          return Stats.Turret.ShopName;
        case AssetType.SLOWER:
          return Stats.Slower.ShopName;
        case AssetType.DOTER:
          return Stats.Doter.ShopName;
      }

      return "No Name";
    }

    protected override string GetAssetStats (Fortress fortress, Reticle reticle) {
      int level = fortress.Assets.GetLevel(type_);
      int max = fortress.Assets.GetLevelMax(type_);
      int index = Math.Min(level + 1, max);
      int count = fortress.Assets.GetCount(type_);
      int countMax = fortress.Assets.GetCountMax(type_);

      switch (type_) {
        case AssetType.HOUSE: {
          // level < index only below the maximum. In that case the text shows the gain from the
          // next level; at the maximum it shows the current absolute values.
          if (level < index) {
            int hp = Stats.Houses[index].MaxHealth - Stats.Houses[level].MaxHealth;
            int cur = Stats.Houses[index].CurrencyOutput - Stats.Houses[level].CurrencyOutput;
            return "+" + hp + " Hp\n+$" + cur + "/Day";
          }
          else {
            int hp = Stats.Houses[level].MaxHealth;
            int cur = Stats.Houses[level].CurrencyOutput;
            return hp + " Hp\n$" + cur + "/Day";
          }
        }
        case AssetType.WALL: {
          if (level < index) {
            int hp = Stats.Walls[index].MaxHealth - Stats.Walls[level].MaxHealth;
            return "+" + hp + " Hp";
          }
          else {
            int hp = Stats.Walls[level].MaxHealth;
            return hp + " Hp";
          }
        }
        case AssetType.DEALER: {
          // Once every slot is filled, the text shows the total over all units. Otherwise it shows
          // the "+" gain from one more unit.
          if (count == countMax)
            return "$" + (Stats.Dealer.CurrencyOutput * count) + "/Day";
          else
            return "+$" + Stats.Dealer.CurrencyOutput + "/Day";
        }
        case AssetType.GUNNER: {
          if (count == countMax) 
            return (Stats.Gunner.Weapon.GetDPS() * count) + " Damage";
          else
            return (Stats.Gunner.Weapon.GetDPS()) + " Damage";
        }
        case AssetType.REPAIRER: {
          // The integer cast truncates the per-second rate.
          if (count == countMax)
            return (int)(Stats.Repairer.Strength / Stats.Repairer.Time * count) + " Hp/Sec";
          else
            return "+" + (int)(Stats.Repairer.Strength / Stats.Repairer.Time) + " Hp/Sec";
        }
        case AssetType.TURRET: {
          if (count == countMax)
            return (Stats.Turret.Weapon.GetDPS() * count) + " Damage";
          else
            return (Stats.Turret.Weapon.GetDPS()) + " Damage";
        }
        case AssetType.SLOWER: {
          if (count == countMax)
            return "-" + (int)Math.Round((1 - Stats.Slower.Strength) * 100 * count) + "% Speed";
          else
            return "-" + (int)Math.Round((1 - Stats.Slower.Strength) * 100) + "% Speed";
        }
        case AssetType.DOTER: {
          if (count == countMax)
            return (Stats.Doter.Weapon.GetDPS() * count) + " Damage (AoE)";
          else
            return (Stats.Doter.Weapon.GetDPS()) + " Damage (AoE)";
        }
      }
      return "No Stats";
    }

    public override void SetupMainWindow (MainWindow mainWindow, Fortress fortress, Reticle reticle) {
      int cost = GetPurchaseCost(fortress, reticle);
      string option = "Purchase";

      string name = GetAssetName(fortress);
      string logoName = GetLogoName(fortress);
      string info = "";
      string mainStat = GetAssetStats(fortress, reticle);

      // Count-based types show "count/countMax" and drop the purchase option when full.
      if (type_ != AssetType.HOUSE && type_ != AssetType.WALL) {
        int count = fortress.Assets.GetCount(type_);
        int countMax = fortress.Assets.GetCountMax(type_);
        info = count + "/" + countMax;

        if (count == countMax)
          option = "";
      }
      else {
        // Level-based types drop the option when the cost is zero, which is the same case that
        // ShopItem labels "Max".
        if (cost == 0)
          option = "";
      }

      mainWindow.Initialize(name, logoName, info, mainStat, true, option, cost);
    }

    public override int GetPurchaseCost (Fortress fortress, Reticle reticle) {
      return GetCost(fortress, reticle);
    }

    public override void Purchase (Fortress fortress, Reticle reticle) {
      if (type_ == AssetType.HOUSE || type_ == AssetType.WALL)
        fortress.UpgradeAsset(type_);
      else
        fortress.PurchaseAsset(type_);
      // Re-initialises with the stored colour, so the cost, logo and name move to the next level
      // or count.
      Initialize(fortress, reticle, color_);
    }

    public override void Draw (SpriteBatch spriteBatch) {
      base.Draw(spriteBatch);
      // The name is drawn with the regular font and the price with Impact, at the positions
      // computed in Initialize.
      DrawHelper.DrawCenteredParagraph(spriteBatch, Fonts.Font, description_, descriptionPosition_);
      DrawHelper.DrawCenteredXText(spriteBatch, Fonts.Impact, price_, pricePosition_);
    }      
  }
}
