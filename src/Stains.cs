/*
 * Collects blood stains as sprites and draws them into a 1280×720 render target that keeps its
 * contents between frames, so pixels drawn there persist. Initialize arranges a single clear on
 * the next DrawTarget. AddBloodStain reuses a sprite marked invisible, or adds a new one. Update
 * marks every sprite invisible, which makes them all available for reuse. Draw blits only the part
 * of the target below y = 244.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Stains
    {
        private GraphicsDevice graphicsDevice_;
        private RenderTarget2D stainsTarget_;
        private bool reset_;
        
        private string[] stainNames_ = { "bloodStain0", "bloodStain1", "bloodStain2", "bloodStain3",
                                             "bloodStain4", "bloodStain5" };

        private List<Sprite> stains_;
        private float layerDepth_;

        public float LayerDepth { get { return layerDepth_; } set { layerDepth_ = value; } }

        public Stains(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice_ = graphicsDevice;

            // PreserveContents keeps the pixels already drawn when the device switches back to the
            // back buffer. No depth buffer is created.
            this.stainsTarget_ = new RenderTarget2D(graphicsDevice, 1280, 720, false,
                SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);

            stains_ = new List<Sprite>();
        }

        public void Initialize()
        {
            this.reset_ = true;
        }

        public void Reset()
        {

        }

        public void Update(float dt)
        {
            foreach (Sprite stain in stains_)
            {
                stain.Visible = false;
            }
        }

        public void DrawTarget(SpriteBatch spriteBatch)
        {
            graphicsDevice_.SetRenderTarget(this.stainsTarget_);
            // The target is cleared to transparent only on the first DrawTarget after Initialize.
            if (this.reset_)
            {
                graphicsDevice_.Clear(Color.Transparent);
                reset_ = false;
            }

            spriteBatch.Begin();

            foreach (Sprite item in stains_)
            {
                item.Draw(spriteBatch);
            }

            spriteBatch.End();

            // Setting the target to null makes the back buffer the render target again.
            graphicsDevice_.SetRenderTarget(null);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The source rectangle and the destination both start at y = 244 and span 476 rows, so
            // the lower band is drawn in place at layerDepth_.
            spriteBatch.Draw(this.stainsTarget_, new Vector2(0, 244), new Rectangle(0, 244, 1280, 720 - 244), 
                Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, layerDepth_);
        }

        public void AddBloodStain(Vector2 position)
        {
            string stainName = stainNames_[Global.RandomBetweenI(0, stainNames_.Length)];

            AddStain(position, stainName);
        }

        private void AddStain(Vector2 position, string name)
        {
            Sprite stain = null;
            // The first invisible sprite is reused and re-initialized with the new name. The list
            // only grows.
            foreach (Sprite sprite in stains_)
            {
                if (!sprite.Visible)
                {
                    stain = sprite;
                    stain.Initialize(name);
                    break;
                }
            }

            if (stain == null)
            {
                stain = new Sprite(name);
                stains_.Add(stain);
            }

            stain.Visible = true;
            stain.Position = position;
            // Each stain gets a random rotation over the full circle and a random scale between
            // 0.6 and 0.8.
            stain.Rotation = Global.RandomBetweenF(0.0f, MathHelper.TwoPi);
            stain.Scale = Global.RandomBetweenF(0.6f, 0.8f);
        }
        
    }
}
