/*
 * Builds the main menu and shows or hides its purchase entry according to PurchaseItem.IsAllowed.
 * The list is checked again on each Update, before the base menu handles input. The same
 * PurchaseItem is removed from or put back at index 3, and the selection index is adjusted so it
 * still points at the same entry.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class MainMenu : Menu
    {
        bool purchaseActive_;
        int purchaseItemIndex_;
        PurchaseItem purchaseItem_;

        public MainMenu(InputManager[] inputs)
            : base(false, "MAIN MENU", Stats.GeneralMenuTitlePosition, true, Stats.GeneralMenuSelectPosition, "SELECT", false, Vector2.Zero, false, MenuState.START, "menuBackground", new Vector2(1280.0f / 2.0f, 720.0f / 2.0f), "menuBackgroundA", new Vector2(1536.0f / 2.0f, 864.0f / 2.0f))
        {
            purchaseItem_ = new PurchaseItem(inputs);

            items_.Add(new FlowItem("PLAY", MenuState.MODE));
            items_.Add(new FlowItem("OPTIONS", MenuState.OPTIONS));
            items_.Add(new FlowItem("HIGH SCORES", MenuState.LEADERBOARDS));
            items_.Add(purchaseItem_);
            items_.Add(new FlowItem("EXIT", MenuState.EXIT));

            purchaseActive_ = true;
            // Position of the purchase entry in the full list; every index shift in
            // UpdatePositions relies on it.
            purchaseItemIndex_ = 3;
            items_[0].Select();

            UpdatePositions();
        }

        public void Initialize()
        {
            UpdatePositions();
        }

        public override void Update(float dt, InputManager[] inputs, ref MenuState menuState)
        {
            UpdatePositions();
            base.Update(dt, inputs, ref menuState);
        }

        /// <summary>
        /// Example of hiding: with the cursor on EXIT at index 4, the purchase entry is removed and
        /// the index drops to 3, which is still EXIT. If the cursor was on the purchase entry
        /// itself, the menu resets to index 0. Showing works the other way round: indices from 3 up
        /// move up by one before the insert. purchaseActive_ keeps the two branches from both
        /// running on one call.
        /// </summary>
        private void UpdatePositions()
        {
            bool purchaseAllowed = purchaseItem_.IsAllowed();

            if (purchaseActive_ && !purchaseAllowed)
            {
                if (selectionIndex_ == purchaseItemIndex_)
                {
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
                if (selectionIndex_ >= purchaseItemIndex_)
                {
                    selectionIndex_++;
                }

                items_.Insert(purchaseItemIndex_, purchaseItem_);
                purchaseActive_ = true;
            }

            UpdatePositions(Stats.GeneralMenuItemStartPosition, Stats.GeneralMenuItemOffset);
        }
    }
}
