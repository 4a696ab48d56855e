/*
 * Pause screen with Resume, an optional Purchase entry and Quit. On Initialize and before each
 * update it checks whether purchasing is allowed, inserts or removes the purchase item at index 1
 * while keeping the selection on the same entry, and lays the items out. Pressing Start returns to
 * the game, and any change of menu state resets the selection to the first item.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class PauseMenu : Menu
    {
        private bool purchaseActive_;
        private int purchaseItemIndex_;
        private PurchaseItem purchaseItem_;

        public PauseMenu(InputManager[] inputs)
            : base(false, "PAUSED", new Vector2(582, 268), false, Vector2.Zero, "",
            false, Vector2.Zero, true, MenuState.GAME, "pauseBackground", new Vector2(640, 360), "",
            Vector2.Zero)
        {
            purchaseItem_ = new PurchaseItem(inputs);

            items_.Add(new FlowItem("RESUME", MenuState.GAME)); // RESUME
            items_.Add(purchaseItem_); // PURCHASE
            items_.Add(new FlowItem("QUIT", MenuState.MAIN)); // QUIT

            purchaseActive_ = true;
            purchaseItemIndex_ = 1;

            items_[0].Select();

            UpdatePositions();
        }

        public override void Initialize(bool acceptSecondaryPlayer, int secondaryPlayerIndex)
        {
            UpdatePositions();
            base.Initialize(acceptSecondaryPlayer, secondaryPlayerIndex);
        }

        public override void Update(float dt, InputManager[] inputs, ref MenuState menuState)
        {
            UpdatePositions();

            // Start overrides whatever state the base update chose, so it always resumes the game.
            bool pausePressed = GetPressed(inputs, Buttons.Start);
            MenuState originalState = menuState;

            base.Update(dt, inputs, ref menuState);

            if (pausePressed)
            {
                AudioManager.PlaySound("Rifle");
                menuState = MenuState.GAME;
            }

            if (menuState != originalState)
            {
                // Leaving the pause menu by any route puts the selection back on the first item.
                Reset(0);
            }
        }

        private void UpdatePositions()
        {
            // Index 1 is kept for the purchase item; the two blocks below keep items_ and
            // selectionIndex_ in step when it disappears or returns.
            bool purchaseAllowed = purchaseItem_.IsAllowed();

            if (purchaseActive_ && !purchaseAllowed)
            {
                // no longer allowed, remove from menu
                if (selectionIndex_ == purchaseItemIndex_)
                {
                    // The selected entry is about to be removed, so the selection goes back to the
                    // first item.
                    Reset(0);
                }
                else if (selectionIndex_ > purchaseItemIndex_)
                {
                    selectionIndex_--;
                }
                items_.RemoveAt(purchaseItemIndex_);
                purchaseActive_ = false;
            }
            if (!purchaseActive_ && purchaseAllowed)
            {
                // Entries at or after the insertion point move down by one, and the index follows
                // them. Example: with Quit selected at index 1, inserting makes it index 2.
                if (selectionIndex_ >= purchaseItemIndex_)
                {
                    selectionIndex_++;
                }
                items_.Insert(purchaseItemIndex_, purchaseItem_);
                purchaseActive_ = true;
            }

            // Two items means the purchase entry is hidden; the list then starts lower, at 360
            // instead of 340.
            if (items_.Count == 2)
            {
                UpdatePositions(new Vector2(610, 360), Stats.GeneralMenuItemOffset);
            }
            else
            {
                UpdatePositions(new Vector2(610, 340), Stats.GeneralMenuItemOffset);
            }
        }
    }
}
