/*
 * Drives one enemy from walking toward the fortress wall, through attacking it, to a death
 * animation and fade. Initialize loads its stats by name and resets all per-life state, so one
 * instance can be reused; Update runs the state machine each frame and clears Active once the fade
 * ends, while other code uses the collision, damage and aim-prediction methods. Each EnemyState
 * value doubles as the animation index and as the index into stateOffsets_.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Enemy : AnimatedSprite
    {
        private EnemyState state_;
        /// <summary>
        /// One offset per state, subtracted from the frame's bottom-right corner to place the
        /// origin for that state's animation.
        /// </summary>
        private Vector2[] stateOffsets_ = new Vector2[3];
        private float deathFade_;

        private float speed_;
        /// <summary>
        /// Slow multiplies speedMultiplier_, so two slows of 0.5 give a quarter of speed_ until
        /// SetNormalSpeed restores 1.
        /// </summary>
        private float Speed
        {
            get { return speed_ * speedMultiplier_; }
        }

        private float speedMultiplier_;
        private int health_;
        private int maxHealth_;
        /// <summary>
        /// Lowered only by MarkDamage, independently of health_, so IsMarked can turn true before
        /// Damage kills the enemy.
        /// </summary>
        private int markedHealth_;

        private float range_;

        private int value_;

        private CollisionBody collisionBody_;

        private Weapon weapon_;
        private Vector2 weaponOffset_;

        private bool isBoss_;

        private Sprite skullSymbol_;
        private FillBar healthBar_;

        private bool active_;
        public bool Active
        {
            get { return active_; }
        }

        /// <summary>
        /// X at which this row meets the wall; walking stops once the enemy is within range_ of it.
        /// </summary>
        private float wallPositionX_;

        public bool IsMarked
        {
            get { return state_ == EnemyState.DYING || markedHealth_ <= 0; }
        }

        public bool IsBoss
        {
            get { return isBoss_; }
        }

        public int Value
        {
            get { return value_; }
        }

        public Enemy()
        {
            weapon_ = new Weapon();
            collisionBody_ = new CollisionBody();
            skullSymbol_ = new Sprite("skullSymbol");
            healthBar_ = new FillBar("bossBarOutline", "bossBarFill");

            active_ = false;
        }

        public void Initialize(string name, float positionY)
        {
            EnemyInfo enemy = Stats.Enemies[name];

            // The sprite set comes from the stats entry's Name, not from the lookup key.
            base.Initialize(enemy.Name);

            speed_ = enemy.Speed;
            maxHealth_ = enemy.Health;
            health_ = enemy.Health;
            markedHealth_ = enemy.Health;
            range_ = enemy.Range;
            value_ = enemy.Value;
            isBoss_ = enemy.IsBoss;

            collisionBody_.Initialize(enemy.CollisionBody);

            stateOffsets_[(int)EnemyState.WALKING] = enemy.WalkOffset;
            stateOffsets_[(int)EnemyState.ATTACKING] = enemy.AttackOffset;
            stateOffsets_[(int)EnemyState.DYING] = enemy.DeathOffset;

            weapon_.Initialize(enemy.Weapon, true);
            weaponOffset_ = enemy.WeaponOffset;

            position_ = new Vector2(0, positionY);
            layerDepth_ = Stats.GetFieldLayerDepth(positionY, 0.2f, 0.4f);
            wallPositionX_ = Stats.GetWallPositionX(positionY);

            Origin = new Vector2(sourceRect_.Width, sourceRect_.Height);
            color_ = Color.White;
            deathFade_ = 1.0f;
            speedMultiplier_ = 1.0f;
            SetState(EnemyState.WALKING);
            active_ = true;

            healthBar_.Initialize(layerDepth_, new Vector2(sourceRect_.Width / 2, -10));
            skullSymbol_.LayerDepth = layerDepth_;
            skullSymbol_.Color = Color.White;

            UpdateHealthBarPosition();
        }

        private void UpdateHealthBarPosition()
        {
            healthBar_.SetPosition(position_);
            skullSymbol_.Position = healthBar_.Position + new Vector2(-73.0f, 10.0f);
        }

        private void SetState(EnemyState state)
        {
            state_ = state;
            SetAnimation((int)state, false);
            // SpriteBatch draws position_ at the origin, so with a zero offset position_ marks the
            // bottom-right corner of the frame.
            Origin = new Vector2(sourceRect_.Width, sourceRect_.Height) - stateOffsets_[(int)state_];
        }

        public void Update(float dt, BulletManager bulletManager, ParticleManager particleManager)
        {
            if (state_ == EnemyState.WALKING)
            {
                // Enemies move toward larger X; with the wall at 900 and range 150, attacking
                // starts once X reaches 750.
                if (wallPositionX_ - position_.X <= range_)
                {
                    SetState(EnemyState.ATTACKING);
                }
                else
                {
                    position_.X += Speed * dt;
                }
            }

            // Checked after the walking branch so the weapon is updated in the same frame the
            // state switches.
            if (state_ == EnemyState.ATTACKING)
            {
                Vector2 weaponPosition = position_ + weaponOffset_;

                if (weapon_.Update(dt, false, true, bulletManager, -1, weaponPosition, new Vector2(wallPositionX_, position_.Y + weaponOffset_.Y)))
                {
                    if (weapon_.BulletPath == PathType.LINEAR)
                    {
                        particleManager.AddFlash(weaponPosition, true, layerDepth_ + 0.0001f);
                    }
                }
            }

            if (isBoss_)
            {
                UpdateHealthBarPosition();
                // Cast to float first so a boss at 30 of 120 health gives 0.25 rather than integer
                // 0.
                healthBar_.Update(dt, (float)health_ / maxHealth_);
            }

            if (state_ == EnemyState.DYING)
            {
                // Once the death animation completes, base.Update is no longer called, so
                // CompletedAnimation stays true and the fade continues; deathFade_ starts at 1, so
                // the fade lasts about one second of dt.
                if (CompletedAnimation)
                {
                    deathFade_ -= dt;
                    color_ = Color.White * deathFade_;
                    healthBar_.Color = color_;
                    skullSymbol_.Color = color_;

                    if (deathFade_ <= 0.0f)
                    {
                        active_ = false;
                    }
                }
                else
                {
                    base.Update(dt);
                }
            }
            else
            {
                base.Update(dt);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            if (isBoss_)
            {
                skullSymbol_.Draw(spriteBatch);
                healthBar_.Draw(spriteBatch);
            }
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
            collisionBody_.DrawDebug(spriteBatch, position_);
        }

        public bool CollidesWithSlow(Vector2 position, float radius, ref Vector2 collisionPosition)
        {
            // Dying enemies no longer take hits from either collision test.
            if (state_ == EnemyState.DYING)
            {
                return false;
            }
            return collisionBody_.CollidesWithSlow(position_, position, radius, ref collisionPosition);
        }

        public bool CollidesWith(Vector2 position, float radius, ref Vector2 collisionPosition)
        {
            if (state_ == EnemyState.DYING)
            {
                return false;
            }
            return collisionBody_.CollidesWith(position_, position, radius, ref collisionPosition);
        }

        /// <summary>
        /// Returns true only when a hit brings health to zero or below, which also plays the grunt
        /// and starts the dying state.
        /// </summary>
        public bool Damage(int damage)
        {
            health_ -= damage;

            if (health_ <= 0)
            {
                health_ = 0;

                AudioManager.PlayGruntSound();
                SetState(EnemyState.DYING);
                return true;
            }

            return false;
        }

        public void MarkDamage(int damage)
        {
            markedHealth_ -= damage;
        }

        public void SetNormalSpeed()
        {
            speedMultiplier_ = 1.0f;
        }

        public void Slow(float strength)
        {
            speedMultiplier_ *= strength;
        }

        /// <summary>
        /// Predicts where a bullet fired now from bulletPosition at bulletSpeed meets the enemy,
        /// returned at the collision body's center.
        /// </summary>
        public Vector2 GetFuturePosition(Vector2 bulletPosition, float bulletSpeed)
        {
            Vector2 futurePosition = position_;

            // Only walking enemies move; in other states position_ is used as it is.
            if (state_ == EnemyState.WALKING)
            {
                // The intercept heading theta satisfies a·sinθ + b·cosθ = −c, rewritten as R·sin(θ
                // + atan2(b, a)) = −c with R = sqrt(a² + b²) and solved with asin. Example: same Y
                // gives b = c = 0 and theta 0; with the enemy 100 ahead, bulletSpeed 300 and Speed
                // 50, impactTime is 100 / 250 = 0.4 and X grows by 20.
                float a = bulletSpeed * (futurePosition.X - bulletPosition.X);
                float b = bulletSpeed * (bulletPosition.Y - futurePosition.Y);
                float c = (Speed) * (futurePosition.Y - bulletPosition.Y);

                float theta = (float)(Math.Asin(-c / Math.Sqrt(a * a + b * b)) - Math.Atan2(b, a));

                float impactTime = (futurePosition.X - bulletPosition.X) / (-Speed + bulletSpeed * (float)(Math.Cos(theta)));

                float newPositionX = futurePosition.X + Speed * impactTime;

                // Past wallPositionX_ − range_ the enemy stops to attack, so the prediction is
                // clamped there.
                if (newPositionX < wallPositionX_ - range_)
                {
                    futurePosition.X = newPositionX;
                }
                else
                {
                    futurePosition.X = wallPositionX_ - range_;
                }
            }

            return futurePosition + collisionBody_.GetCenter();
        }
    }
}
