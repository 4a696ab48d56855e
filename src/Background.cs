/*
 * Draws the level's backdrop of sky, sun, ground, stains and trees, moves the sun and dims the sky
 * as the level's time passes. The layer depths set in the constructor fix the stacking order from
 * sky at the back to trees in front. Update takes the elapsed fraction of the level and places the
 * sun on a sine arc. All stain work, DrawTarget included, is passed on to the Stains object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace BlazeIt
{
    class Background
    {
        /// <summary>
        /// The sun's position at the start of a level, written as a difference of screen
        /// coordinates, which comes to (128, 270).
        /// </summary>
        Vector2 sunStartPosition_ = new Vector2(1280.0f - 1152.0f, 990.0f - 720.0f);
        float sunDistance_ = 1024.0f;   //Horizontal distance the sun travels in a level
        float sunHeight_ = 216.0f;      //Max altitude of the sun


        /// <summary>
        /// The sky stays full white until this fraction of the level, then darkens linearly toward
        /// minColor_ at the end.
        /// </summary>
        float fadeStart_ = 0.6f;
        float minColor_ = 0.7f;

        Stains stains_;
        Sprite ground_;
        Sprite sky_;
        Sprite sun_;
        Sprite trees_;

        public Background(GraphicsDevice graphicsDevice)
        {
            stains_ = new Stains(graphicsDevice);

            ground_ = new Sprite("ground");
            ground_.Origin = new Vector2(0.0f, ground_.SourceRect.Height);
            ground_.Position = new Vector2(0.0f, 1080.0f - 360.0f);

            sky_ = new Sprite("sky");
            sky_.Origin = Vector2.Zero;

            sun_ = new Sprite("sun");

            trees_ = new Sprite("trees");
            trees_.Origin = Vector2.Zero;
            trees_.Position = new Vector2(0.0f, 994.0f - 888.0f);

            sky_.LayerDepth = 0.0f;
            sun_.LayerDepth = 0.0001f;
            ground_.LayerDepth = 0.0002f;
            stains_.LayerDepth = 0.0003f;
            trees_.LayerDepth = 0.0004f;
        }

        public void Initialize()
        {
            stains_.Initialize();
            sun_.Position = sunStartPosition_;
            sky_.Color = Color.White;
        }

        public void Reset()
        {
            stains_.Reset();
        }

        /// <summary>
        /// timeProgress runs from 0 to 1. The sun moves right by sunDistance_ times progress and
        /// rises by sunHeight_ times sin(pi times progress), reaching 216 pixels up at 0.5 and its
        /// start height again at 1; the minus is there because screen y grows downward. For the
        /// sky, progress 0.8 gives 1 - (0.2 / 0.4) * 0.3 = 0.85. The clamp holds the value at 0.7
        /// if progress passes 1.
        /// </summary>
        public void Update(float dt, float timeProgress)
        {
            stains_.Update(dt);

            //Go along arc
            sun_.Position = sunStartPosition_ + new Vector2(sunDistance_ * timeProgress, -sunHeight_ * (float)Math.Sin(MathHelper.Pi * timeProgress));
            
            if(timeProgress >= fadeStart_)
            {
                float lightValue = 1.0f - ((timeProgress - fadeStart_) / (1.0f - fadeStart_)) * (1.0f - minColor_);
                if(lightValue < minColor_)
                {
                    lightValue = minColor_;
                }

                sky_.Color = new Color(lightValue, lightValue, lightValue);
            }
            else
            {
                sky_.Color = Color.White;
            }
        }

        public void DrawTarget(SpriteBatch spriteBatch)
        {
            stains_.DrawTarget(spriteBatch);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            sky_.Draw(spriteBatch);
            sun_.Draw(spriteBatch);
            ground_.Draw(spriteBatch);
            stains_.Draw(spriteBatch);
            trees_.Draw(spriteBatch);
        }

        public void AddBloodStain(Vector2 position)
        {
            stains_.AddBloodStain(position);
        }
    }
}
