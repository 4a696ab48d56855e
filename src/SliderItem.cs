/*
 * Menu entry holding an integer between a minimum and a maximum, shown as text beside the label
 * and as a slider bar. Shift moves the value by offset_ per step, clamped to the range. Only when
 * the value changes does it play a sound, update the text and move the bar. Subclasses read
 * Progress to apply the value.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class SliderItem : TextMenuItem
    {
        private int value_;
        private int minValue_;
        private int maxValue_;
        private int offset_;

        private SliderBar sliderBar_;

        /// <summary>
        /// Fraction of the range from 0 to 1. Example: value 7 in a range of 0 to 10 gives 0.7.
        /// </summary>
        protected float Progress { get { return (float)(value_ - minValue_) / (maxValue_ - minValue_); } }

        public SliderItem(string text, int value, int minValue, int maxValue, int offset)
            : base(text, value.ToString(), Stats.GeneralMenuSliderTextOffset)
        {
            value_ = value;
            minValue_ = minValue;
            maxValue_ = maxValue;
            offset_ = offset;

            sliderBar_ = new SliderBar("menuSlideBar", "menuSlider");
        }

        public override void Shift(int direction)
        {
            int originalValue = value_;
            // Example: value 10 with max 10 and direction +1 clamps back to 10, so the block below
            // is skipped.
            value_ = Global.Clamp(value_ + direction * offset_, minValue_, maxValue_);
            if (value_ != originalValue)
            {
                AudioManager.PlaySound("Scroll", 0.4f);
                otherText_ = value_.ToString();
                sliderBar_.Update(0.0f, Progress);
            }
        }

        public override void Deselect()
        {
            base.Deselect();
            // The slider knob shrinks to 77 percent while the entry is not selected and returns to
            // full size on Select.
            sliderBar_.Slider.Scale = 0.77f;
        }

        public override void Select()
        {
            base.Select();
            sliderBar_.Slider.Scale = 1.0f;
        }

        public override void SetPosition(Vector2 position)
        {
            // The bar is placed at a fixed offset from the entry and redrawn at the current
            // progress before the base moves the text.
            sliderBar_.Position = position + Stats.GeneralMenuSliderBarOffset;
            sliderBar_.Update(0, Progress);
            base.SetPosition(position);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            sliderBar_.Draw(spriteBatch);

            base.Draw(spriteBatch);
        }
    }
}
