/*
 * Runs the between-rounds shop, in which each player in turn moves a cursor over a 5 by 3 grid of
 * items, buys with their reticle's currency and hands over to the next player with B. The
 * constructor lays out the grid and the framing rectangle once; Initialize rebinds every item and
 * the main window to the current player; Update handles input, purchases and the turn change,
 * setting menuState to GAME after the last player. Draw paints the background, frames, items,
 * highlights and windows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class ShopMenu
    {
        private int numPlayers_;
        private int playerIndex_;
        private int selectionIndexX_;
        private int selectionIndexY_;

        private Sprite backgroundSprite_;

        /// <summary>
        /// Indexed [column, row]; the constructor fills all 15 cells: three asset columns with the
        /// heal item in column 0, and six weapons across columns 3 and 4.
        /// </summary>
        private ShopItem[,] items_;
        private ShopItem SelectedItem
        {
            get { return items_[selectionIndexX_, selectionIndexY_]; }
        }

        private MainWindow mainWindow_;
        private ContinueWindow continueWindow_;
        private FortressWindow fortressWindow_;

        private Rectangle bounds_;
        private Rectangle playerUIBounds_;

        public ShopMenu(Vector2 position)
        {
            backgroundSprite_ = new Sprite("shopMenuBackground");
            backgroundSprite_.Position = new Vector2(640, 350);

            items_ = new ShopItem[5, 3];

            AddAssetItem(0, 0, position, AssetType.HOUSE);
            AddAssetItem(0, 1, position, AssetType.WALL);
            AddHealItem(0, 2, position);

            AddAssetItem(1, 0, position, AssetType.DEALER);
            AddAssetItem(1, 1, position, AssetType.REPAIRER);
            AddAssetItem(1, 2, position, AssetType.SLOWER);

            AddAssetItem(2, 0, position, AssetType.GUNNER);
            AddAssetItem(2, 1, position, AssetType.TURRET);
            AddAssetItem(2, 2, position, AssetType.DOTER);

            // Column 4 items get column 3's position shifted by ShopWeaponItemHorizontalOffset, so
            // both weapon columns share a base position; the last argument is the weapon index.
            AddWeaponItem(3, 0, 0, position, 0);
            AddWeaponItem(3, 0, 1, position, 2);
            AddWeaponItem(3, 1, 0, position, 1);
            AddWeaponItem(3, 1, 1, position, 3);
            AddWeaponItem(3, 2, 0, position, 4);
            AddWeaponItem(3, 2, 1, position, 5);

            mainWindow_ = new MainWindow(Stats.ShopMainWindowPosition);
            continueWindow_ = new ContinueWindow(Stats.ShopContinueWindowPosition);
            fortressWindow_ = new FortressWindow(Stats.ShopFortressWindowPosition);

            int borderX = -6;
            int borderY = -6;
            int x = (int)position.X + borderX;
            int y = (int)position.Y + borderY;
            // Width mirrors the left margin on the right so bounds_ is centered on the background:
            // a 1000-wide background at X 640 has its left edge at 140, and position.X 206 gives x
            // 200, a 60 margin and width 880.
            int width = (int)(backgroundSprite_.SourceRect.Width - 2 * (x - (backgroundSprite_.Position.X - backgroundSprite_.SourceRect.Width / 2)));
            int height = 376;
            bounds_ = new Rectangle(x, y, width, height);
        }

        private void AddAssetItem(int x, int y, Vector2 position, AssetType type)
        {
            AssetItem item = new AssetItem(GetItemPosition(x, y, position), type);
            items_[x, y] = item;
        }

        private void AddWeaponItem(int x, int y, int xOffset, Vector2 position, int index)
        {
            WeaponItem item = new WeaponItem(GetItemPosition(x, y, position) + xOffset * Stats.ShopWeaponItemHorizontalOffset, index);
            items_[x + xOffset, y] = item;
        }

        private void AddHealItem(int x, int y, Vector2 position)
        {
            HealItem item = new HealItem(GetItemPosition(x, y, position));
            items_[x, y] = item;
        }

        private Vector2 GetItemPosition(int x, int y, Vector2 position)
        {
            return position + Stats.ShopItemHorizontalOffset * x + Stats.ShopItemVerticalOffset * y;
        }

        public void Initialize(int playerIndex, int numPlayers, Fortress fortress, Reticle[] reticles)
        {
            // Deselects whatever the previous player left highlighted before resetting the cursor
            // to the top-left cell.
            SelectedItem.Deselect();
            selectionIndexX_ = 0;
            selectionIndexY_ = 0;
            SelectedItem.Select();

            playerIndex_ = playerIndex;

            foreach (ShopItem item in items_)
            {
                if(item != null)
                {
                    // Every item is rebound to the current player's reticle before the main window
                    // is filled in for the selected one.
                    item.Initialize(fortress, reticles[playerIndex], Color.Black);
                }
            }

            SelectedItem.SetupMainWindow(mainWindow_, fortress, reticles[playerIndex]);

            numPlayers_ = numPlayers;
            if (playerIndex_ + 1 == numPlayers_)
            {
                continueWindow_.Initialize("Continue");
            }
            else
            {
                continueWindow_.Initialize("Continue");
            }
        }

        public void Update(float dt, InputManager[] inputs, Fortress fortress, Reticle[] reticles, ref MenuState menuState)
        {
            fortressWindow_.Update(fortress);

            // The player panel box is rebuilt each frame around that player's weapon UI: 12 pixels
            // wider on each side, starting 10 above it and ending 3 pixels above bounds_.
            Vector2 weaponPosition = Stats.GetWeaponUIPosition(playerIndex_);
            int x = (int)(weaponPosition.X - Stats.WeaponUIDimensions.X / 2) - 12;
            int y = (int)(weaponPosition.Y - Stats.WeaponUIDimensions.Y / 2) - 10;
            int width = (int)Stats.WeaponUIDimensions.X + 2 * 12;
            int height = bounds_.Y - y - 3;
            playerUIBounds_ = new Rectangle(x, y, width, height);

            InputManager input = inputs[playerIndex_];
            Reticle reticle = reticles[playerIndex_];

            int dirX = input.GetMenuDirectionX();
            int dirY = input.GetMenuDirectionY();

            if (dirX != 0 || dirY != 0)
            {
                // Movement is clamped at the grid edges without wrapping, and the scroll sound and
                // reselect happen only when the cell actually changes.
                int newSelectionIndexX = Global.Clamp(selectionIndexX_ + dirX, 0, items_.GetLength(0) - 1);
                int newSelectionIndexY = Global.Clamp(selectionIndexY_ + dirY, 0, items_.GetLength(1) - 1);
                if (selectionIndexX_ != newSelectionIndexX || selectionIndexY_ != newSelectionIndexY)
                {
                    AudioManager.PlaySound("Scroll", 0.4f);
                    SelectedItem.Deselect();
                    selectionIndexX_ = newSelectionIndexX;
                    selectionIndexY_ = newSelectionIndexY;
                    SelectedItem.Select();

                    SelectedItem.SetupMainWindow(mainWindow_, fortress, reticle);
                }
            }

            if (input.IsButtonPressed(Buttons.A))
            {
                int cost = SelectedItem.GetPurchaseCost(fortress, reticle);

                // A cost of 0 counts as not purchasable and plays the error sound, as does too
                // little currency.
                if (cost != 0 && reticle.Currency >= cost)
                {
                    AudioManager.PlaySound("Purchase");
                    // Currency is spent before Purchase, and the main window is set up again
                    // afterwards so it shows the item's state after buying.
                    reticle.SpendCurrency(cost);
                    SelectedItem.Purchase(fortress, reticle);

                    SelectedItem.SetupMainWindow(mainWindow_, fortress, reticle);
                }
                else
                {
                    AudioManager.PlaySound("Error", 0.2f);
                }
            }

            if (input.IsButtonPressed(Buttons.B))
            {
                AudioManager.PlaySound("Rifle");
                // B ends this player's turn: the next player gets a fresh Initialize, and after
                // the last one the menu switches to the game, leaving playerIndex_ equal to
                // numPlayers_ until the next Initialize.
                playerIndex_++;
                if (playerIndex_ < numPlayers_)
                {
                    Initialize(playerIndex_, numPlayers_, fortress, reticles);
                }
                else
                {
                    menuState = MenuState.GAME;
                }
            }

            foreach (ShopItem item in items_)
            {
                // With the constructor's layout every cell is non-null, so each item is updated.
                item.Update(dt);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            backgroundSprite_.Draw(spriteBatch);
            DrawHelper.DrawRectOutline(spriteBatch, bounds_.X, bounds_.Y, bounds_.Width, bounds_.Height, 3, Color.Black, false, true, true, true);
            DrawHelper.DrawRectOutline(spriteBatch, playerUIBounds_.X, playerUIBounds_.Y, playerUIBounds_.Width, playerUIBounds_.Height, 3, Color.Black, true, true, false, true);
            // These zero-height calls run along bounds_.Y from its left edge to 3 pixels before
            // the player panel, and from 3 pixels after the panel to the right edge of bounds_.
            DrawHelper.DrawRectOutline(spriteBatch, bounds_.X, bounds_.Y, playerUIBounds_.X - bounds_.X - 3, 0, 3, Color.Black, true, false, false, false);
            DrawHelper.DrawRectOutline(spriteBatch, playerUIBounds_.X + playerUIBounds_.Width + 3, bounds_.Y, bounds_.X + bounds_.Width - (playerUIBounds_.X + playerUIBounds_.Width) - 3, 0, 3, Color.Black, true, false, false, false);

            foreach (ShopItem item in items_)
            {
                if (item != null)
                {
                    item.Draw(spriteBatch);
                }
            }

            // Highlights are drawn in a second pass after all items.
            foreach (ShopItem item in items_)
            {
                if (item != null)
                {
                    item.DrawSelect(spriteBatch);
                }
            }

            mainWindow_.Draw(spriteBatch);
            continueWindow_.Draw(spriteBatch);
            fortressWindow_.Draw(spriteBatch);
        }
    }
}
