/*
 * A projectile takes its settings from a BulletInfo template plus a start and end point. Each
 * frame it moves along one of three path types, and when its path is done it resolves a single
 * hit. Update advances the position and calls Hit; Hit damages enemies (friendly bullets) or the
 * fortress (the rest), spawns particles, raises the static events and clears Active. Initialize
 * must run before Update, and callers read Active to tell when a bullet has finished.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Bullet : Sprite
    {
        private bool aoe_;
        private int damage_;
        private float damageRadius_;
        private float speed_;
        private float height_;
        private PathType pathType_;
        private bool friendly_;
        private int playerIndex_;

        private Vector2 sPosition_;
        private Vector2 ePosition_;
        private float distance_;
        private float progress_;
        private float theta_;

        /// <summary>
        /// Initialize sets this true and the end of Hit sets it false; a newly constructed Bullet
        /// starts inactive.
        /// </summary>
        private bool active_;
        public bool Active { get { return active_; } }

        public Bullet()
        {
            active_ = false;
        }

        public void Initialize(BulletInfo info, int playerIndex, Vector2 sPosition, Vector2 ePosition)
        {
            base.Initialize(info.Name);

            aoe_ = info.Aoe;
            damage_ = info.Damage;
            damageRadius_ = info.DamageRadius;
            speed_ = info.Speed;
            pathType_ = info.PathType;
            height_ = info.Height;
            friendly_ = info.Friendly;
            playerIndex_ = playerIndex;

            sPosition_ = sPosition;
            ePosition_ = ePosition;
            // Straight-line length from start to end. The LINEAR case compares the distance
            // travelled against it, and the ARC case compares progress_ against it.
            distance_ = (ePosition - sPosition).Length();
            
            position_ = sPosition_;
            Vector2 trajectory = ePosition_ - sPosition_;
            // Angle of the start-to-end direction in radians. It is the initial sprite rotation,
            // and it rotates the ARC offset so the arc bulges perpendicular to the path.
            theta_ = (float)Math.Atan2(trajectory.Y, trajectory.X);
            Rotation = theta_;
            progress_ = 0.0f;

            active_ = true;

            layerDepth_ = 0.6f;
        }

        public override void Reset()
        {
            base.Reset();
        }

        public void Update(float dt, Fortress fortress, EnemyManager enemyManager, ParticleManager particleManager)
        {
            switch (pathType_)
            {
                // Resolves the hit on the very first Update, with no travel.
                case PathType.INSTANT:
                    Hit(fortress, enemyManager, particleManager);
                    break;
                case PathType.LINEAR:
                    // Moves at speed_ units per second toward the end point; any overshoot is
                    // undone because Hit snaps the position to ePosition_.
                    position_ += Vector2.Normalize(ePosition_ - sPosition_) * speed_ * dt;
                    Vector2 relPosition = position_ - sPosition_;
                    if (relPosition.Length() > distance_)
                    {
                        Hit(fortress, enemyManager, particleManager);
                    }
                    break;
                case PathType.ARC:
                    progress_ += speed_ * dt;
                    // Arc height is a sine of the fraction travelled: zero at the start, height_
                    // at the midpoint, zero again at the end. Example: distance_ 200 and progress_
                    // 100 give sin(pi/2), so y equals height_.
                    float y = height_ * (float)Math.Sin(MathHelper.Pi * progress_ / distance_);
                    position_ = sPosition_ + Vector2.Normalize(ePosition_ - sPosition_) * progress_
                                + Vector2.Transform(new Vector2(0, y), Matrix.CreateRotationZ(theta_));
                    // Spins the sprite at 6 radians per second while it is in flight.
                    Rotation += 6.0f * dt;
                    if (progress_ > distance_)
                    {
                        Hit(fortress, enemyManager, particleManager);
                    }
                    break;
            }

            base.Update(dt);
        }

        public static event KilledEnemyEventHandler KilledEnemy;
        public static event HitEnemyEventHandler HitEnemy;
        public static event DamageFortressEventHandler DamageFortress;

        private void Hit(Fortress fortress, EnemyManager enemyManager, ParticleManager particleManager)
        {
            position_ = ePosition_;

            if (friendly_)
            {
                Vector2 collisionPosition = Vector2.Zero;
                bool hitEnemy = false;
                Vector2 sparkPosition = Vector2.Zero;

                foreach (Enemy enemy in enemyManager.Enemies)
                {
                    // Every enemy is tested against a circle of damageRadius_ around the impact
                    // point; collisionPosition receives the contact point that places the blood
                    // effect.
                    if (enemy.CollidesWith(position_, damageRadius_, ref collisionPosition))
                    {
                        hitEnemy = true;
                        // Blood is given a layer depth just above the enemy's own.
                        particleManager.AddBlood(collisionPosition, enemy.LayerDepth + .0001f);
                        bool kill = enemy.Damage(damage_);
                        if (kill)
                        {
                            // The reported position is the enemy's position minus its origin,
                            // shifted right by half its source width.
                            KilledEnemy(playerIndex_, enemy.Value, enemy.Position - enemy.Origin + new Vector2(enemy.SourceRect.Width / 2, 0));
                        }
                        // Without area damage only the first enemy found in range is hit; with it
                        // every enemy in range is damaged.
                        if (!aoe_)
                        {
                            break;
                        }
                    }
                }
                if (hitEnemy)
                {
                    HitEnemy(playerIndex_);
                }
                else
                {
                    // A miss leaves dust at the impact point, layered according to its Y on the
                    // field.
                    particleManager.AddDust(position_, Stats.GetFieldLayerDepth(position_.Y, 0.2f, 0.4f));
                }
                // Radii above 20 get a rocket sound and an explosion sized to the radius, whether
                // or not anything was hit.
                if (damageRadius_ > 20.0f)
                {
                    AudioManager.PlaySound("Rocket");
                    particleManager.AddExplosion(position_, 0.4f, damageRadius_);
                }
            }
            else
            {
                // Non-friendly bullets never test enemies; they always chip and damage the
                // fortress wherever they land.
                particleManager.AddChip(position_, 0.4f);
                DamageFortress(damage_);
            }
            

            active_ = false;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
