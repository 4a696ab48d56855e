/*
 * Builds game menus on a shared base. Menu owns a list of MenuItem objects, the selection index,
 * button prompts and backgrounds. Each frame its Update merges input from player one and
 * optionally a second controller, moves the selection, and forwards left/right to the selected
 * item's Shift and A to its Press. Screen changes travel through the MenuState passed by ref,
 * which items and the back handler overwrite. TextMenuItem adds a bobbing selector sprite,
 * ToggleItem steps through option strings, and its subclasses write global settings as they
 * change; SliderBar and DescriptionWindow are standalone drawing helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    /// <summary>
    /// Subclasses add entries to items_ and place them with UpdatePositions. The constructor leaves
    /// selectionIndex_ at 0 without calling Select, so the first item is not marked selected until
    /// Reset is called.
    /// </summary>
    abstract class Menu
    {
        protected string title_;
        private Vector2 titlePosition_;

        protected int selectionIndex_;
        private bool allowBack_;
        /// <summary>
        /// Target state for B when allowBack_ is set, and for A when the menu has no items.
        /// </summary>
        private MenuState backState_;
        protected List<MenuItem> items_;

        private bool centered_;

        // Prompts
        private Sprite aButton_;
        private Sprite bButton_;
        private string selectText_;
        private Vector2 selectPosition_;
        private string backText_;
        private Vector2 backPosition_;

        private Sprite background_;
        private Sprite secondaryBackground_;

        /// <summary>
        /// inputs[0] is always read; these add one more controller whose input is merged with it.
        /// </summary>
        private bool acceptSecondaryPlayer_;
        private int secondaryPlayerIndex_;

        // Selected item
        private MenuItem SelectedItem
        {
            get { return items_[selectionIndex_]; }
        }

        /// <summary>
        /// A hidden button prompt also gets an empty label, and an empty secondaryBackgroundName
        /// means no second background is drawn.
        /// </summary>
        public Menu(bool centered, string title, Vector2 titlePosition, bool aButtonVisible, Vector2 aButtonPosition, string selectText, bool bButtonVisible, Vector2 bButtonPosition, bool allowBack, MenuState backState, string backgroundName, Vector2 backgroundPosition, string secondaryBackgroundName, Vector2 secondaryBackgroundPosition)
        {
            centered_ = centered;
            title_ = title;
            titlePosition_ = titlePosition;
            selectionIndex_ = 0;
            items_ = new List<MenuItem>();

            aButton_ = new Sprite("aButton");
            aButton_.Position = aButtonPosition;
            aButton_.Visible = aButtonVisible;
            if (!aButtonVisible)
                selectText_ = "";
            else
                selectText_ = selectText;
            selectPosition_ = aButtonPosition + new Vector2(36, 0);

            bButton_ = new Sprite("bButton");
            bButton_.Position = bButtonPosition;
            bButton_.Visible = bButtonVisible;
            if (!bButtonVisible)
                backText_ = "";
            else
                backText_ = "BACK";
            backPosition_ = bButtonPosition + new Vector2(36, 0);

            background_ = new Sprite(backgroundName);
            background_.Position = backgroundPosition;
            if (secondaryBackgroundName != "")
            {
                secondaryBackground_ = new Sprite(secondaryBackgroundName);
                secondaryBackground_.Position = secondaryBackgroundPosition;
            }
            else
            {
                secondaryBackground_ = null;
            }

            allowBack_ = allowBack;
            backState_ = backState;
        }

        public virtual void Initialize(bool acceptSecondaryPlayer, int secondaryPlayerIndex)
        {
            // Index 0 is already read as player one, so accepting it again would count that
            // controller's input twice; the secondary player is turned off instead.
            if (secondaryPlayerIndex != 0)
            {
                acceptSecondaryPlayer_ = acceptSecondaryPlayer;
                secondaryPlayerIndex_ = secondaryPlayerIndex;
            }
            else
            {
                acceptSecondaryPlayer_ = false;
            }
        }

        /// <summary>
        /// Moves the highlight by deselecting the old item before selecting the new one, so only
        /// one item carries the selected look. Requires a non-empty items_.
        /// </summary>
        protected void Reset(int selectionIndex)
        {
            SelectedItem.Deselect();
            selectionIndex_ = selectionIndex;
            SelectedItem.Select();
        }

        // Combine inputs from both players
        private int GetMoveDirectionX(InputManager[] inputs)
        {
            // Directions are summed, so opposite presses from the two controllers cancel and
            // matching presses give 2, which Update then clamps.
            int moveDirectionX = inputs[0].GetMenuDirectionX();
            if (acceptSecondaryPlayer_)
            {
                moveDirectionX += inputs[secondaryPlayerIndex_].GetMenuDirectionX();
            }

            return moveDirectionX;
        }

        private int GetMoveDirectionY(InputManager[] inputs)
        {
            int moveDirectionY = inputs[0].GetMenuDirectionY();
            if (acceptSecondaryPlayer_)
                moveDirectionY += inputs[secondaryPlayerIndex_].GetMenuDirectionY();

            return moveDirectionY;
        }

        /// <summary>
        /// True if the button reads as pressed on player one or on the accepted secondary
        /// controller.
        /// </summary>
        protected bool GetPressed(InputManager[] inputs, Buttons button)
        {
            bool pressed = inputs[0].IsButtonPressed(button);
            if (acceptSecondaryPlayer_)
                pressed = pressed || inputs[secondaryPlayerIndex_].IsButtonPressed(button);

            return pressed;
        }

        public virtual void Update(float dt, InputManager[] inputs, ref MenuState menuState)
        {
            int moveDirectionX = GetMoveDirectionX(inputs);
            int moveDirectionY = GetMoveDirectionY(inputs);
            bool aPressed = GetPressed(inputs, Buttons.A);
            bool bPressed = GetPressed(inputs, Buttons.B);

            if (items_.Count > 0)
            {
                if (moveDirectionY != 0)
                {
                    int oldSelectionIndex = selectionIndex_;
                    // Example: selection 1 of 3 items with a summed direction of 2 gives 3, which
                    // is clamped to 2; moves past either end do not wrap.
                    int newSelectionIndex = selectionIndex_ + moveDirectionY;
                    newSelectionIndex = Global.Clamp(newSelectionIndex, 0, items_.Count - 1);

                    // At an end the clamp leaves the index unchanged, so no scroll sound plays and
                    // the highlight is not reset.
                    if (newSelectionIndex != oldSelectionIndex)
                    {
                        AudioManager.PlaySound("Scroll", 0.4f);
                        Reset(newSelectionIndex);
                    }
                }

                if (moveDirectionX != 0)
                {
                    // Only items that override Shift, such as toggles, react; the base MenuItem
                    // ignores it.
                    SelectedItem.Shift(moveDirectionX);                    
                }
            }

            if (aPressed)
            {
                // With no items the menu acts as a notice screen, and A leaves to backState_.
                if (items_.Count > 0)
                {
                    SelectedItem.Press(ref menuState);
                }
                else
                {
                    AudioManager.PlaySound("Rifle");
                    menuState = backState_;
                }
            }

            if (bPressed)
            {
                if (allowBack_)
                {
                    AudioManager.PlaySound("Rifle");
                    // Going back also returns the highlight to the first item, so the menu opens
                    // at the top next time.
                    menuState = backState_;

                    if (items_.Count > 0)
                        Reset(0);
                }
            }

            // Items update after input handling, so a selection made this frame already gets its
            // first animation step.
            foreach (MenuItem item in items_)
            {
                item.Update(dt);
            }
        }

        /// <summary>
        /// Lays items out in a line with item i at sPosition + i * offset; with an offset of (0,
        /// 50) the third item sits 100 px below the first.
        /// </summary>
        protected void UpdatePositions(Vector2 sPosition, Vector2 offset)
        {
            for (int i = 0; i < items_.Count; ++i)
            {
                items_[i].SetPosition(sPosition + i * offset);
            }
        }

        /// <summary>
        /// Draws in this order: backgrounds, title, items, prompts. centered_ chooses full or
        /// Y-only centring for the title, and DrawCentered or Draw for each item.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            background_.Draw(spriteBatch);
            if (secondaryBackground_ != null)
                secondaryBackground_.Draw(spriteBatch);

            if (centered_)
                DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco45, title_, titlePosition_, Color.Black);
            else
                DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco45, title_, titlePosition_, Color.Black);

            foreach (MenuItem item in items_)
            {
                if (centered_)
                    item.DrawCentered(spriteBatch);
                else
                    item.Draw(spriteBatch);
            }

            aButton_.Draw(spriteBatch);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, selectText_, selectPosition_);
            bButton_.Draw(spriteBatch);
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, backText_, backPosition_);
        }
    }

    // Abstract class
    abstract class MenuItem
    {
        protected Vector2 position_;
        /// <summary>
        /// Toggled by Select and Deselect; Menu.Reset keeps it true for just the highlighted item.
        /// </summary>
        protected bool selected_;

        // Abstract methods
        public abstract void Draw(SpriteBatch spriteBatch);

        // Public methods
        public MenuItem()
        {
            selected_ = false;
        }

        public virtual void Select()
        {
            selected_ = true;
        }        

        public virtual void Deselect()
        {
            selected_ = false;
        }        

        public virtual void Update(float dt)
        {
        }

        /// <summary>
        /// Receives the summed left/right direction from Menu.Update; the base does nothing.
        /// </summary>
        public virtual void Shift(int direction)
        {
        }

        /// <summary>
        /// menuState is passed by ref so an item can switch the active menu by assigning it; the
        /// base leaves it unchanged.
        /// </summary>
        public virtual void Press(ref MenuState menuState)
        {            
        }

        public virtual void SetPosition(Vector2 position)
        {
            position_ = position;
        }

        /// <summary>
        /// Empty by default, so items that do not override it draw nothing in a centered menu.
        /// </summary>
        public virtual void DrawCentered(SpriteBatch spriteBatch)
        {
        }
    }

    // A simple text menu item
    class TextMenuItem : MenuItem
    {
        // Sprites
        protected Sprite selectedSprite_;
        // Text
        private string baseText_;
        /// <summary>
        /// Swapped between the Stats selected and unselected colours by Select and Deselect.
        /// </summary>
        private Color color_;
        protected string otherText_;
        /// <summary>
        /// When false, the extra text is drawn with the right-aligned helper, which ToggleItem
        /// relies on when placing its arrows.
        /// </summary>
        protected bool otherTextLeftAligned_ = false;
        protected Vector2 otherTextOffset_;

        // Select Animation ************************
        private float deltaX_ = 10;
        /// <summary>
        /// offset_ moves by this rate times dt, and only the sign changes at runtime. The selector
        /// swings between 0 and -deltaX_, 10 px to the left.
        /// </summary>
        private float speed_ = 40;

        public TextMenuItem(string text) : this(text, "", Vector2.Zero)
        {
        }

        private float offset_ = 0;

        public TextMenuItem(string text, string otherText, Vector2 otherTextOffset)
        {
            selectedSprite_ = new Sprite("selectSprite");
            // The origin lies past the sprite's right edge and 70% down, so the selector is drawn
            // just left of the position it is given, ahead of the text.
            selectedSprite_.Origin = new Vector2(selectedSprite_.SourceRect.Width * 1.1f, selectedSprite_.SourceRect.Height * 0.7f);            
            selectedSprite_.Visible = false;

            baseText_ = text;
            otherText_ = otherText;
            otherTextOffset_ = otherTextOffset;
            color_ = Stats.GeneralMenuItemUnselectedColor;
        }

        public override void SetPosition(Vector2 position)
        {
            // Only Y is stored here; Draw and DrawCentered recompute the selector's full position
            // each frame.
            selectedSprite_.Position = new Vector2(selectedSprite_.Position.X, position.Y);
            base.SetPosition(position);
        }

        // Selecting and deslecting
        public override void Select()
        {
            color_ = Stats.GeneralMenuItemSelectedColor;
            selectedSprite_.Visible = true;

            // Restarting at 0 with a negative speed makes every selection begin by moving left.
            offset_ = 0f;
            speed_ = -Math.Abs(speed_);

            base.Select();
        }

        public override void Deselect()
        {
            color_ = Stats.GeneralMenuItemUnselectedColor;
            selectedSprite_.Visible = false;

            offset_ = 0f;
            speed_ = -Math.Abs(speed_);

            base.Deselect();
        }

        public override void Update(float dt)
        {
            if (selected_)
            {
                // Example with speed 40 and dt 0.1: offset goes 0, -4, -8. Then -12 is clamped to
                // -10 and the speed flips to +40, so the offset climbs back to 0, where it flips
                // again.
                offset_ += speed_ * dt;
                if (offset_ > 0)
                {
                    offset_ = 0f;
                    speed_ = -speed_;
                }

                if (offset_ < -deltaX_)
                {
                    offset_ = -deltaX_;
                    speed_ = -speed_;
                }
            }

            base.Update(dt);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Selector and main text share offset_ and bob together; the extra text stays at its
            // fixed offset.
            selectedSprite_.Position = position_ + new Vector2(offset_, 0);
            selectedSprite_.Draw(spriteBatch);

            // Bold marks the selected item, and ToggleItem picks its measuring font the same way.
            SpriteFont font;
            if (selected_)
                font = Fonts.TallDeco24Bold;
            else
                font = Fonts.TallDeco24;

            DrawHelper.DrawCenteredYText(spriteBatch, font, baseText_, position_ + new Vector2(offset_, 0), color_);
            if (otherTextLeftAligned_)
                DrawHelper.DrawCenteredYText(spriteBatch, font, otherText_, position_ + otherTextOffset_, color_);
            else
                DrawHelper.DrawRightAlignedCenteredYText(spriteBatch, font, otherText_, position_ + otherTextOffset_, color_);
        }

        public override void DrawCentered(SpriteBatch spriteBatch)
        {
            // Puts the selector at the left edge of the centered text, measured in the same
            // regular font the text uses; the bobbing offset is not applied in this layout.
            selectedSprite_.Position = position_ - new Vector2(Fonts.TallDeco24.MeasureString(baseText_).X / 2, 0);
            selectedSprite_.Draw(spriteBatch);

            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco24, baseText_, position_, color_);
            DrawHelper.DrawRightAlignedCenteredYText(spriteBatch, Fonts.TallDeco24, otherText_, position_ + otherTextOffset_, color_);
        }
    }

    /// <summary>
    /// A "Purchase" entry that opens the marketplace for player one's controller when buying is
    /// allowed, and plays an error sound otherwise.
    /// </summary>
    class PurchaseItem : TextMenuItem
    {
        private InputManager[] inputs_;

        public PurchaseItem(InputManager[] inputs)
            :
            base("Purchase")
        {
            inputs_ = inputs;
        }

        public override void Press(ref MenuState menuState)
        {
            if (IsAllowed())
            {
                AudioManager.PlaySound("Rifle");
                Guide.ShowMarketplace(inputs_[0].PlayerIndex);
            }
            else
            {
                AudioManager.PlaySound("Error", 0.2f);
            }
        }

        /// <summary>
        /// Finds the signed-in gamer on player one's controller. Returns true only in trial mode,
        /// with that gamer found and signed in to Live, the Guide closed, and the gamer's
        /// privileges allowing content purchase.
        /// </summary>
        public bool IsAllowed()
        {
            SignedInGamer gamer = null;
            PlayerIndex index = inputs_[0].PlayerIndex;

            foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
            {
                // Get the player who pressed start.
                if (index == signedInGamer.PlayerIndex)
                {
                    gamer = signedInGamer;
                    break;
                }
            }

            // Did we find a signed in gamer?
            if (!Global.IsTrialMode || gamer == null || !gamer.IsSignedInToLive || Guide.IsVisible)
                return false;

            // If we're in trial mode, then the trial tile should be in the list of 
            // purchasable items. Make sure the user is able to purchase it.
            return gamer.Privileges.AllowPurchaseContent;
        }
    }

    /// <summary>
    /// Draws a knob over a bar, placed by a progress fraction along the bar's width.
    /// </summary>
    class SliderBar
    {
        private Vector2 position_;

        private Sprite bar_;
        private Sprite slider_;

        public Sprite Slider
        {
            get { return slider_; }
        }

        public Vector2 Position
        {
            set
            {
                position_ = value;
                bar_.Position = position_;
                slider_.Position = position_;
            }
        }

        public SliderBar(string barName, string sliderName)
        {
            bar_ = new Sprite(barName);
            slider_ = new Sprite(sliderName);

            // An X origin of 0 makes the bar's position its left edge, so progress 0 puts the knob
            // there.
            bar_.Origin = new Vector2(0, bar_.Origin.Y);            
        }

        public void Update(float dt, float progress)
        {
            // With a 200 px bar, progress 0.5 puts the knob 100 px right of the left edge and 1
            // puts it at the right end; values outside 0 to 1 are not clamped.
            slider_.Position = bar_.Position + new Vector2(progress * bar_.SourceRect.Width, 0);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            bar_.Draw(spriteBatch);
            slider_.Draw(spriteBatch);
        }
    }

    /// <summary>
    /// An outlined box showing a description, a logo and an optional count, laid out by Initialize.
    /// </summary>
    class DescriptionWindow
    {
        private Vector2 position_;

        private Rectangle bounds_;
        private string description_ = "";
        private Vector2 descriptionPosition_;

        private Sprite logoSprite_;
        private string count_ = "";
        private Vector2 countPosition_;

        private bool centered_;

        public DescriptionWindow(Vector2 position, Vector2 dimensions)
        {
            position_ = position;
            bounds_ = new Rectangle((int)position.X, (int)position.Y, (int)dimensions.X, (int)dimensions.Y);

            // Placeholder sprite until Initialize loads the real logo; Initialize must run before
            // Draw to set the layout positions.
            logoSprite_ = new Sprite("invisible");
        }

        public void Initialize(string description, string logoName, string count, bool centered)
        {
            description_ = description;
            logoSprite_.Initialize(logoName);
            count_ = count;
            centered_ = centered;

            if (!centered_)
            {
                // Left layout: the logo's top-right corner sits 10 px in from the right and 6 px
                // down, and the description is anchored 6 px in from the bottom-left corner.
                logoSprite_.Origin = new Vector2(logoSprite_.SourceRect.Width, 0);

                logoSprite_.Position = position_ + new Vector2(bounds_.Width - 10, 6);
                descriptionPosition_ = position_ + new Vector2(6, bounds_.Height - 6);
            }
            else
            {
                logoSprite_.Origin = new Vector2(logoSprite_.SourceRect.Width / 2, logoSprite_.SourceRect.Height / 2);

                if (count_ == "")
                {
                    // With no count, logo and description split the width at 70% and 30%, both
                    // centred vertically.
                    logoSprite_.Position = position_ + new Vector2(bounds_.Width * 0.7f, bounds_.Height / 2);
                    descriptionPosition_ = position_ + new Vector2(bounds_.Width * 0.3f, bounds_.Height / 2);
                }
                else
                {
                    // The logo is centred, and the description and count are each centred in the
                    // gap on either side. Example: a box at x 0 and width 400 with a logo 100 wide
                    // puts the logo centre at 200 and the description at 150 / 2 = 75. The count
                    // goes at 250 + (400 - 250) / 2 = 325.
                    logoSprite_.Position = position_ + new Vector2(bounds_.Width / 2, bounds_.Height / 2);
                    descriptionPosition_ = new Vector2(position_.X + (logoSprite_.Position.X - logoSprite_.SourceRect.Width / 2 - position_.X) / 2, logoSprite_.Position.Y);
                    countPosition_ = new Vector2(logoSprite_.Position.X + logoSprite_.SourceRect.Width / 2 + (position_.X + bounds_.Width - (logoSprite_.Position.X + logoSprite_.SourceRect.Width / 2)) / 2, logoSprite_.Position.Y);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            DrawHelper.DrawRectOutline(spriteBatch, bounds_.X, bounds_.Y, bounds_.Width, bounds_.Height, 3);

            if (centered_)
                DrawHelper.DrawCenteredParagraph(spriteBatch, Fonts.Georgia16, description_, descriptionPosition_);
            else
                DrawHelper.DrawBottomLeftAlignedText(spriteBatch, Fonts.Georgia16, description_, descriptionPosition_);

            logoSprite_.Draw(spriteBatch);
            // countPosition_ is set only in the centered layout with a count; other layouts leave
            // it unchanged.
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia24, count_, countPosition_);
        }
    }

    class ToggleItem : TextMenuItem
    {
        // Toggle options
        private string[] options_;
        private int index_;
        public int Index { get { return index_; } }
        /// <summary>
        /// When true, stepping past either end wraps around. When false, the index stops at the
        /// ends and the arrow on a blocked side is hidden.
        /// </summary>
        private bool allowCycling_;        

        // Arrows
        private Sprite leftArrow_;
        private Sprite rightArrow_;

        /// <summary>
        /// initialIndex must be a valid index into options. Shift(0) sets arrow visibility for the
        /// starting index; because Shift is virtual, a subclass override also runs here during
        /// construction.
        /// </summary>
        public ToggleItem(string text, string[] options, int initialIndex, bool allowCycling, Vector2 textOffset)
            :
            base(text, options[initialIndex], textOffset)
        {
            options_ = options;
            index_ = initialIndex;
            allowCycling_ = allowCycling;            

            leftArrow_ = new Sprite("toggleArrow");
            rightArrow_ = new Sprite("toggleArrow");

            // The left arrow is anchored by its right edge and the mirrored right arrow by its
            // left edge, so each extends away from the option text.
            leftArrow_.Origin = new Vector2(leftArrow_.SourceRect.Width, leftArrow_.Origin.Y);
            rightArrow_.SpriteEffects = SpriteEffects.FlipHorizontally;
            rightArrow_.Origin = new Vector2(0, rightArrow_.Origin.Y);

            Shift(0);
        }

        public override void Shift(int direction)
        {
            int oldIndex = index_;

            if (allowCycling_)
            {
                // Adding Length keeps the sum non-negative for a step of -1: with 2 options, index
                // 0 shifted by -1 gives (0 - 1 + 2) % 2 = 1.
                index_ = (index_ + direction + options_.Length) % options_.Length;
            }
            else
            {
                index_ = Global.Clamp(index_ + direction, 0, options_.Length - 1);
                leftArrow_.Visible = (index_ != 0);
                rightArrow_.Visible = (index_ != options_.Length - 1);
            }

            // Sound, text and arrow positions change only when the index moves, so Shift(0) and
            // blocked steps are silent.
            if (index_ != oldIndex)
            {
                AudioManager.PlaySound("Scroll", 0.4f);
                otherText_ = options_[index_];
                UpdateArrowPositions();
            }
        }

        public override void SetPosition(Vector2 position)
        {
            base.SetPosition(position);
            UpdateArrowPositions();
        }

        public override void Deselect()
        {
            base.Deselect();
            UpdateArrowPositions();
        }

        public override void Select()
        {
            base.Select();
            UpdateArrowPositions();
        }

        private void UpdateArrowPositions()
        {
            // Width is measured in the font Draw will use, so the left arrow clears the
            // right-aligned text by 4 px plus the Stats arrow offset.
            float width = (selected_ ? Fonts.TallDeco24Bold.MeasureString(otherText_).X : Fonts.TallDeco24.MeasureString(otherText_).X);
            leftArrow_.Position = position_ + otherTextOffset_ - new Vector2(width + 4, 0) - Stats.GeneralMenuToggleArrowOffset;
            rightArrow_.Position = position_ + otherTextOffset_ + Stats.GeneralMenuToggleArrowOffset;

            // Arrows are drawn at full size on the selected item and at 77% otherwise.
            leftArrow_.Scale = (selected_ ? 1 : 0.77f);
            rightArrow_.Scale = leftArrow_.Scale;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            leftArrow_.Draw(spriteBatch);
            rightArrow_.Draw(spriteBatch);
        }
    }

    /// <summary>
    /// ON/OFF toggle that writes VibrationManager.Allowed on every shift. It starts at ON, and
    /// because the base constructor calls Shift(0), constructing it sets Allowed to true.
    /// </summary>
    class VibrationItem : ToggleItem
    {
        public VibrationItem()
            : base("CONTROLLER VIBRATION", new string[] { "OFF", "ON" }, 1, true, Stats.GeneralMenuSliderTextOffset)
        {
        }

        public override void Press(ref MenuState menuState)
        {
            // A press acts as a right step; with two cycling options this flips between OFF and
            // ON.
            Shift(1);
            base.Press(ref menuState);
        }

        public override void Shift(int direction)
        {
            base.Shift(direction);
            VibrationManager.Allowed = Index != 0;
        }
    }

    /// <summary>
    /// Follows the VibrationItem pattern for Global.AutoAimAllowed, which is likewise set to true
    /// when the item is constructed.
    /// </summary>
    class AutoAimItem : ToggleItem
    {
        public AutoAimItem()
            : base("AIM ASSIST", new string[] { "OFF", "ON" }, 1, true, Stats.GeneralMenuSliderTextOffset)
        {
        }

        public override void Press(ref MenuState menuState)
        {
            Shift(1);
            base.Press(ref menuState);
        }

        public override void Shift(int direction)
        {
            base.Shift(direction);
            Global.AutoAimAllowed = Index != 0;
        }
    }
}
