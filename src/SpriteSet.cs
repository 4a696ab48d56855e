/*
 * Describes which part of a texture a sprite draws, either as one fixed rectangle or as a list of
 * animations whose first frame supplies the starting rectangle.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BlazeIt
{
    class SpriteSet
    {
        public string textureName_;
        public bool animated_;
        public Rectangle sourceRect_;
        public List<AnimationData> animations_;

        public SpriteSet(string textureName, Rectangle sourceRect)
        {
            textureName_ = textureName;
            animated_ = false;
            sourceRect_ = sourceRect;
            animations_ = null;
        }

        public SpriteSet(string textureName, List<AnimationData> animations)
        {
            textureName_ = textureName;
            animated_ = true;
            animations_ = animations;
            // Needs a non-empty list; the first animation's Frame becomes the initial source
            // rectangle.
            sourceRect_ = animations_[0].Frame;

        }

        public SpriteSet(string textureName, int x, int y, int width, int height, int frames, int framesPerSecond)
        {
            //Animation
            textureName_ = textureName;
            // Width covers the whole strip and is split per frame with integer division: 256 wide
            // with 4 frames gives 64. Frames must not be zero.
            sourceRect_ = new Rectangle(x, y, width / frames, height);

            //single frame
            if (frames == 1)
            {
                // A single frame is marked not animated but still gets one animation entry, unlike
                // the rectangle constructor, which leaves animations_ null.
                animated_ = false;
                animations_ = new List<AnimationData>() { new AnimationData(sourceRect_, 1.0f / framesPerSecond, frames) };
            }
            else
            {
                animated_ = true;
                animations_ = new List<AnimationData>() { new AnimationData(sourceRect_, 1.0f / framesPerSecond, frames) };
            }
        }
    }
}
