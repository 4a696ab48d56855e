/*
 * Pairs an outline sprite with a fill sprite at the same position, and shows progress by cropping
 * the fill's source rectangle to a share of its full width. Callers run Initialize to set the
 * depth, the offset and the white color. After that they call SetPosition and Update each frame,
 * and then Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    // an outline with a fill cropped to the progress
    class FillBar
    {
        private Sprite outline_;
        private Sprite fill_;
        /// <summary>
        /// Full width of the fill's source rectangle, read once so every crop scales from the
        /// uncropped width.
        /// </summary>
        private int fillWidth_;
        private Vector2 offset_;

        public Vector2 Position
        {
            get { return outline_.Position; }
        }

        public Color Color
        {
            get { return outline_.Color; }
            set
            {
                outline_.Color = value;
                fill_.Color = value;
            }
        }

        public float Rotation
        {
            get { return outline_.Rotation; }
            set
            {
                outline_.Rotation = value;
                fill_.Rotation = value;
            }
        }

        public FillBar(string outlineName, string fillName)
        {
            outline_ = new Sprite(outlineName);
            fill_ = new Sprite(fillName);
            fillWidth_ = fill_.SourceRect.Width;
        }

        public void Initialize(float layerDepth, Vector2 offset)
        {
            offset_ = offset;
            outline_.LayerDepth = layerDepth;
            // The fill sits slightly deeper in layer depth than the outline. Which of the two
            // shows on top depends on the SpriteBatch sort mode.
            fill_.LayerDepth = layerDepth + 0.00001f;
            Color = Color.White;
        }

        public virtual void SetPosition(Vector2 position)
        {
            // The offset is subtracted, so the given position marks the point that lies offset_
            // into the bar.
            outline_.Position = position - offset_;
            fill_.Position = outline_.Position;
        }

        public void Update(float dt, float progress)
        {
            Rectangle sourceRect = fill_.SourceRect;
            // Example: a fillWidth_ of 200 and a progress of 0.37 give 74 pixels. Progress is
            // clamped first, so values outside 0..1 never widen or invert the crop.
            sourceRect.Width = (int)(fillWidth_ * MathHelper.Clamp(progress, 0.0f, 1.0f));
            fill_.SourceRect = sourceRect;
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            outline_.Draw(spriteBatch);
            fill_.Draw(spriteBatch);
        }
    }
}
