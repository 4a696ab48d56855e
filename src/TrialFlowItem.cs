/*
 * Flow entry that is locked in trial mode: pressing it then only plays an error sound, and each
 * update swaps its selection sprite to a lock and shows an unlock note beside the label. Outside
 * trial mode it acts as a plain FlowItem, with the normal selection sprite and no extra text.
 */
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    class TrialFlowItem : FlowItem
    {
        public TrialFlowItem(string text, MenuState flowState) : base(text, flowState)
        {
            otherTextLeftAligned_ = true;
            // The note is left-aligned, 130 pixels to the right of the label.
            otherTextOffset_ = new Vector2(130.0f, 0.0f);
        }

        public override void Press(ref MenuState menuState)
        {
            if (!Global.IsTrialMode)
            {
                base.Press(ref menuState);
            }
            else
            {
                AudioManager.PlaySound("Error", 0.2f);
            }
        }

        public override void Update(float dt)
        {
            if (!Global.IsTrialMode)
            {
                // The name check re-initializes the sprite only when the mode has changed, not
                // every frame; each sprite gets its own origin to line up with the label.
                if (selectedSprite_.Name != "selectSprite")
                {
                    selectedSprite_.Initialize("selectSprite");
                    selectedSprite_.Origin = new Vector2(selectedSprite_.SourceRect.Width * 1.1f, selectedSprite_.SourceRect.Height * 0.7f);
                }
                otherText_ = "";
            }
            else
            {
                if (selectedSprite_.Name != "menuLock")
                {
                    selectedSprite_.Initialize("menuLock");
                    selectedSprite_.Origin = new Vector2(selectedSprite_.SourceRect.Width * 1.13f, selectedSprite_.SourceRect.Height * 0.55f);
                }
                otherText_ = "(UNLOCK IN FULL VERSION)";
            }
            base.Update(dt);
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
