/*
 * Abstract base for shop entries. It holds the box, the logo sprite and the name and price
 * strings. Initialize fills these through the abstract lookups that subclasses provide. Update
 * animates a pulsing outline that DrawSelect draws around the selected item.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
  abstract class ShopItem : MenuItem
  {
    protected Color color_;
    protected Rectangle bounds_;
    protected Sprite logoSprite_;
    protected string description_ = "", price_ = "";
    protected Vector2 descriptionPosition_, pricePosition_;
    /// <summary>
    /// Static, so every shop item shares one pulse phase and rate.
    /// </summary>
    static float fluctuation_, fluctuationRate_ = 10;

    public ShopItem (Vector2 position, Vector2 dimensions) {
      position_ = position;
      bounds_ = new Rectangle((int)position.X, (int)position.Y, (int)dimensions.X, (int)dimensions.Y);
      logoSprite_ = new Sprite("invisible");
    }

    /// <summary>
    /// Order matters: the logo, description and price are all derived from the fortress state at
    /// the time of the call.
    /// </summary>
    public virtual void Initialize (Fortress fortress, Reticle reticle, Color color) {
      color_ = color;

      string logoName = GetLogoName(fortress);
      logoSprite_.Initialize(logoName);

      InitializeDescription(fortress, reticle);
      InitializeCost(fortress, reticle);
    }

    protected void InitializeDescription (Fortress fortress, Reticle reticle) {
      description_ = GetAssetName(fortress);
    }

    protected void InitializeCost (Fortress fortress, Reticle reticle) {
      int cost = GetCost(fortress, reticle);
      // A zero cost is displayed as "Max" instead of "$0".
      if (cost == 0) price_ = "Max";
      else price_ = "$" + cost;
    }

    public override void Update (float dt) {
      if (selected_) {
        // At a rate of 10 per second, the value bounces between 0 and 3, and the rate flips sign
        // at each bound. The clamp keeps a large dt from overshooting.
        fluctuation_ += fluctuationRate_ * dt;
        if (fluctuation_ >= 3) {
          fluctuation_ = 3;
          fluctuationRate_ = -fluctuationRate_;
        }
        if (fluctuation_ <= 0) {
          fluctuation_ = 0;
          fluctuationRate_ = -fluctuationRate_;
        }
      }
    }

    public override void Draw (SpriteBatch spriteBatch) {
      logoSprite_.Draw(spriteBatch);
    }

    public void DrawSelect (SpriteBatch spriteBatch) {
      if (selected_) 
        DrawHelper.DrawRectOutline(spriteBatch, position_.X, position_.Y, bounds_.Width, bounds_.Height,
            4 + (int)fluctuation_, color_);
    }

    protected abstract string GetLogoName (Fortress fortress);
    protected abstract string GetAssetName (Fortress fortress);
    protected abstract string GetAssetStats (Fortress fortress, Reticle reticle);
    protected abstract int GetCost (Fortress fortress, Reticle reticle);
    public abstract void SetupMainWindow (MainWindow mainWindow, Fortress fortress, Reticle reticle);
    public abstract int GetPurchaseCost (Fortress fortress, Reticle reticle);
    public abstract void Purchase (Fortress fortress, Reticle reticle);
  }
}
