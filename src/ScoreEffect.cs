/*
 * A floating +$ label that drifts up at 40 pixels per second and fades in and out. It marks itself
 * inactive when its duration runs out, so its owner can tell that it has finished. Initialize sets
 * it up again each time it is used.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class ScoreEffect
    {
        Vector2 velocity_ = new Vector2(0.0f, -40.0f);

        string label_;
        Vector2 position_;
        Color color_;
        float time_;
        float timer_;
        bool active_;

        public bool Active
        {
            get { return active_; }
        }

        public ScoreEffect()
        { }

        public void Initialize(int score, Vector2 position, float duration, Color color)
        {
            label_ = "+$" + score.ToString();
            position_ = position;
            time_ = duration;
            color_ = color;

            timer_ = 0.0f;
            active_ = true;
        }

        public void Update(float dt)
        {
            position_ += velocity_ * dt;

            timer_ += dt;
            if(timer_ >= time_)
            {
                active_ = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            //Incorporate fade
            float opacity;
            // Fades in over the first 0.15 s, holds, then fades out over the last 0.4 s. With a 1
            // s duration, at 0.8 s the opacity is 1 - (0.8 - 0.6) / 0.4 = 0.5.
            if (timer_ < 0.15f)
            {
                opacity = (timer_ / 0.15f);
            }
            else if(timer_ < time_ - 0.4f)
            {
                opacity = 1.0f;
            }
            else
            {
                opacity = 1.0f - (timer_ - (time_ - 0.4f)) / 0.4f;
            }

            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia18Bold, label_, position_, color_ * opacity);
        }
    }
}
