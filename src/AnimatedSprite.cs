/*
 * Plays frame-strip animations on top of Sprite by rewriting the inherited source rectangle.
 * Initialize loads the named sprite set's animation list, and SetAnimation picks one animation and
 * points sourceRect_ at its first or a random frame. Update advances frames on a timer and raises
 * CompletedAnimation when the last frame appears.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class AnimatedSprite : Sprite
    {
        private List<AnimationData> animations_;

        private AnimationData currAnimation_;
        private int currAnimationIndex_;
        private int currFrameIndex_;
        private float frameTimer_;

        /// <summary>
        /// Cleared at the start of every Update and by SetAnimation and Reset, so it reads true
        /// only until the next Update.
        /// </summary>
        private bool completedAnimation_;
        public bool CompletedAnimation
        {
            get { return completedAnimation_; }
        }

        protected AnimatedSprite()
        {
        }

        public AnimatedSprite(string name)
        {
            Initialize(name);
        }

        public override void Initialize(string name)
        {
            SpriteSet spriteSet = TextureManager.GetSpriteSet(name);

            // Must be set before SetAnimation indexes into it; base.Initialize centers the origin
            // on the sprite set's own rectangle, which SetAnimation then replaces with frame 0.
            animations_ = spriteSet.animations_;

            base.Initialize(name);
            SetAnimation(0, false);
        }

        public override void Reset()
        {
            completedAnimation_ = false;

            currFrameIndex_ = 0;
            frameTimer_ = 0;

            UpdateSourceRect();
        }

        protected void SetAnimation(int animationIndex, bool randomFrame)
        {
            completedAnimation_ = false;

            currAnimationIndex_ = animationIndex;
            currAnimation_ = animations_[currAnimationIndex_];

            if (randomFrame)
            {
                currFrameIndex_ = Global.RandomBetweenI(0, currAnimation_.FrameNum);
            }
            else
            {
                currFrameIndex_ = 0;
            }

            frameTimer_ = 0;

            UpdateSourceRect();
        }

        private void UpdateSourceRect()
        {
            // Frames sit side by side in one row starting at Frame; with Frame.X 0, width 32 and
            // frame 3 the rectangle starts at x 96.
            sourceRect_ = new Rectangle(currAnimation_.Frame.X + currFrameIndex_ * currAnimation_.Frame.Width,
                                    currAnimation_.Frame.Y,
                                    currAnimation_.Frame.Width,
                                    currAnimation_.Frame.Height);
        }

        public override void Update(float dt)
        {
            completedAnimation_ = false;

            frameTimer_ += dt;

            // At most one frame advances per call, and subtracting FrameTime rather than zeroing
            // carries the overshoot into the next frame.
            if (frameTimer_ > currAnimation_.FrameTime)
            {
                currFrameIndex_ = (currFrameIndex_ + 1) % currAnimation_.FrameNum;
                // The flag rises when the last frame is shown, not when it wraps: with FrameNum 4
                // that is the step from 2 to 3.
                if (currFrameIndex_ == currAnimation_.FrameNum - 1)
                {
                    completedAnimation_ = true;
                }

                UpdateSourceRect();
                frameTimer_ -= currAnimation_.FrameTime;
            }
        }
    }
}
