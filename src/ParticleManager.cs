/*
 * Runs pooled visual effects. Particle effects and floating score numbers each live in an active
 * list while playing and are parked on a stack when finished, so later requests reuse old objects
 * instead of allocating. The public Add methods choose the effect name, scale, origin and rotation
 * range, then pass them to two private helpers that pop or create an object. Update advances every
 * active item and returns finished ones to its pool, and Draw renders what is still active. Blood
 * also leaves a stain on the shared Background.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class ParticleManager
    {
        Background background_;

        //Particles
        List<ParticleEffect> activeEffects_;
        Stack<ParticleEffect> inactiveEffects_;

        //Scores
        List<ScoreEffect> activeScores_;
        Stack<ScoreEffect> inactiveScores_;


        //Constructors
        public ParticleManager( Background background)
        {
            background_ = background;
            activeEffects_ = new List<ParticleEffect>();
            inactiveEffects_ = new Stack<ParticleEffect>();

            activeScores_ = new List<ScoreEffect>();
            inactiveScores_ = new Stack<ScoreEffect>();
        }

        public void Initialize()
        {
            //reset particles
            for (int i = activeEffects_.Count-1; i >= 0; i--)
            {
                // Walks backward so RemoveAt does not shift entries not yet visited; every active
                // effect and score goes back to its pool, leaving nothing to draw.
                inactiveEffects_.Push(activeEffects_[i]);
                activeEffects_.RemoveAt(i);
            }

            //Reset score
            for (int i = activeScores_.Count - 1; i >= 0; i--)
            {
                inactiveScores_.Push(activeScores_[i]);
                activeScores_.RemoveAt(i);
            }
        }
        public void Reset()
        {

        }

        public void Update(float dt)
        {
            for (int i = activeEffects_.Count - 1; i >= 0; i--)
            {
                activeEffects_[i].Update(dt);

                // Checked after Update, so an effect that ends this frame is pooled now rather
                // than drawn once more.
                if (!activeEffects_[i].Active)
                {
                    inactiveEffects_.Push(activeEffects_[i]);
                    activeEffects_.RemoveAt(i);
                }
            }

            //Scores
            for (int i = activeScores_.Count - 1; i >= 0; i--)
            {
                activeScores_[i].Update(dt);

                if (!activeScores_[i].Active)
                {
                    inactiveScores_.Push(activeScores_[i]);
                    activeScores_.RemoveAt(i);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (ParticleEffect effect in activeEffects_)
            {
                effect.Draw(spriteBatch);
            }

            //Scores
            foreach (ScoreEffect score in activeScores_)
            {
                score.Draw(spriteBatch);
            }
        }



        //Actions
        public void AddBlood(Vector2 position, float layerDepth)
        {
            background_.AddBloodStain(position);
            // Uses a full circle of random rotation and keeps the effect's own origin, since
            // Vector2.Zero leaves Origin untouched.
            AddParticleEffect("blood", position, 1, Vector2.Zero, 0.0f, MathHelper.TwoPi, layerDepth);
        }

        public void AddDust(Vector2 position, float layerDepth)
        {

            // Scaled to 0.3 and turned by a random angle between a quarter and three quarters of
            // pi.
            AddParticleEffect("DustB", position, 0.3f, new Vector2(144, 39), MathHelper.Pi * 0.25f, MathHelper.Pi * 0.75f, layerDepth);
        }

        public void AddChip(Vector2 position, float layerDepth)
        {

        }

        public void AddExplosion(Vector2 position, float layerDepth, float radius)
        {
            // Scale grows with radius against 180: a radius of 90 draws the explosion at 0.5, and
            // 360 draws it at 2. Rotation is fixed at zero.
            AddParticleEffect("ExplosionA", position, radius / (180), new Vector2(185, 195), 0.0f, 0.0f, layerDepth);

        }

        public void AddFlash(Vector2 position, bool toLeft, float layerDepth)
        {
            // Zero rotation when facing left and a half turn otherwise; min and max match, so the
            // flash is never randomly rotated.
            float angle = toLeft ? 0 : MathHelper.Pi;
            AddParticleEffect("MuzzleFlash", position, 1, new Vector2(2, 7.5f), angle, angle, layerDepth);
        }


        //Score
        public void AddScore(int score, Vector2 position, float duration, Color color)
        {
            AddScoreEffect(score, position, duration, color);

        }


        //Helpers
        void AddScoreEffect(int score, Vector2 position, float duration, Color color)
        {
            ScoreEffect scoreEffect;
            // Reuses a finished score from the pool when one exists; Initialize then overwrites
            // its values either way.
            if (inactiveScores_.Count > 0)
            {
                scoreEffect = inactiveScores_.Pop();
            }
            else
            {
                scoreEffect = new ScoreEffect();
            }

            scoreEffect.Initialize(score, position, duration, color);
                       
            activeScores_.Add(scoreEffect);
        }

        void AddParticleEffect(string name, Vector2 position, float scale, Vector2 origin, float minRotation, float maxRotation, float layerDepth)
        {
            ParticleEffect particleEffect;
            if (inactiveEffects_.Count > 0)
            {
                particleEffect = inactiveEffects_.Pop();
                // A reused effect is reset to the requested name; a new one gets the name through
                // the constructor.
                particleEffect.Initialize(name);
            }
            else
            {
                particleEffect = new ParticleEffect(name);
            }
            particleEffect.Position = position;
            particleEffect.LayerDepth = layerDepth;
            particleEffect.Scale = scale;
            particleEffect.Rotation = Global.RandomBetweenF(minRotation, maxRotation);

            // Vector2.Zero means no origin override, so the object keeps whatever Origin it
            // already has.
            if (origin != Vector2.Zero)
            {
                particleEffect.Origin = origin;
            }
            activeEffects_.Add(particleEffect);

        }
    }

}
