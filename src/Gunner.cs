/*
 * GunnerInfo holds the per-type stats. Gunner is an animated sprite that takes its stats from
 * Stats by GunnerType in Initialize, which must run before Update. Each Update picks a target
 * among the enemy manager's unmarked enemies and aims its Weapon at the target's predicted
 * position. When the weapon reports a shot, the gunner marks damage on the target, plays a sound
 * and possibly a muzzle flash, and switches to the attack animation until it completes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    class GunnerInfo
    {
        private string name_;
        private string logoName_;
        private int cost_;
        private WeaponInfo weapon_;
        private Vector2 weaponOffset_;
        private Vector2 idleOffset_;
        private Vector2 attackOffset_;

        private string shopName_;

        public string ShopName { get { return shopName_; } }

        public string Name { get { return name_; } }
        public string LogoName { get { return logoName_; } }
        public int Cost { get { return cost_; } }
        public WeaponInfo Weapon { get { return weapon_; } }
        public Vector2 WeaponOffset { get { return weaponOffset_; } }
        public Vector2 IdleOffset { get { return idleOffset_; } }
        public Vector2 AttackOffset { get { return attackOffset_; } }

        public GunnerInfo(string shopName, string name, string logoName, int cost, WeaponInfo weapon, 
            Vector2 weaponOffset, Vector2 idleOffset, Vector2 attackOffset)
        {
            this.shopName_ = shopName;
            this.name_ = name;
            this.logoName_ = logoName;
            this.cost_ = cost;
            this.weapon_ = weapon;
            this.weaponOffset_ = weaponOffset;
            this.idleOffset_ = idleOffset;
            this.attackOffset_ = attackOffset;
        }
    }

    // gunners are put inside the fortress window
    class Gunner : AnimatedSprite
    {
        private GunnerType type_;
        private GunnerState state_;
        private Weapon weapon_;
        private Vector2 weaponOffset_;
        private Vector2[] stateOffsets_;
        
        public Gunner(Vector2 position) 
        {
            this.weapon_ = new Weapon();

            this.position_ = position;

            // The two offsets are read by casting the state to int, so GunnerState.IDLE must be 0
            // and ATTACKING must be 1 to match the assignments in Initialize.
            this.stateOffsets_ = new Vector2[2];
        }

        public void Initialize(GunnerType type)
        {
            this.type_ = type;
            GunnerInfo info = null;

            // Any type outside these three cases leaves info null, and the next line then throws a
            // NullReferenceException.
            switch (type)
            {
                case GunnerType.NORMAL:
                    info = Stats.Gunner;
                    break;
                case GunnerType.TURRET:
                    info = Stats.Turret;
                    break;
                case GunnerType.DOTER:
                    info = Stats.Doter;
                    break;
            }
            
            // This loads the animation by the stats' Name through the inherited string overload of
            // Initialize.
            this.Initialize(info.Name);

            this.weapon_.Initialize(info.Weapon, false);
            this.weapon_.SetRandomFireTime();

            this.weaponOffset_ = info.WeaponOffset;
            this.stateOffsets_[0] = info.IdleOffset;
            this.stateOffsets_[1] = info.AttackOffset;

            this.SpriteEffects = SpriteEffects.None;

            // Layer depth is derived from the Y position, within the 0.1 to 0.2 range passed.
            this.layerDepth_ = Stats.GetFieldLayerDepth(this.position_.Y, 0.1f, 0.2f);

            this.SetState(GunnerState.IDLE);
        }

        private void SetState(GunnerState state)
        {
            this.state_ = state;

            this.SetAnimation((int)state, state == GunnerState.IDLE);

            // The origin is the bottom-left of the frame, moved by the offset of the current
            // state.
            this.Origin = new Vector2(0, sourceRect_.Height) - stateOffsets_[(int)this.state_];
        }

        public override void Reset()
        {
            // Fire timing is re-randomized before the base sprite reset.
            this.weapon_.SetRandomFireTime();

            base.Reset();
        }

        public void Update(float dt, BulletManager bulletManager, EnemyManager enemyManager,
            ParticleManager particleManager)
        {
            Enemy target = null;
            float targetDistance;
            // NORMAL and TURRET take the nearest unmarked enemy. The strict < keeps the first one
            // found on ties. If every enemy is marked or there are none, target stays null and
            // nothing fires.
            if (this.type_ == GunnerType.NORMAL || this.type_ == GunnerType.TURRET)
            {
                // find closest unmarked enemy to gunner
                targetDistance = float.MaxValue;
                foreach (Enemy enemy in enemyManager.Enemies)
                {
                    if (!enemy.IsMarked)
                    {
                        float distance = (enemy.Position - this.position_).Length();

                        if (distance < targetDistance)
                        {
                            target = enemy;
                            targetDistance = distance;
                        }
                    }
                }
            }
            else
            {
                // find unmarked enemy with most neighbors within radius
                int sampleCount = enemyManager.Enemies.Count;
                if (sampleCount > 0)
                {
                    int tries = 6;
                    int neighborCount = 0;
                    int bestNeighborCount = 0;

                    Enemy randomEnemy = null;

                    for (int t = 0; t < tries; t++)
                    {
                        neighborCount = 0;
                        int randomEnemyIndex = Global.RandomBetweenI(0, sampleCount);
                        randomEnemy = enemyManager.Enemies[randomEnemyIndex];
                        foreach (Enemy enemy in enemyManager.Enemies)
                        {
                            if (!enemy.IsMarked)
                            {
                                float distance = (enemy.Position - randomEnemy.Position).Length();
                                if (distance <= this.weapon_.DamageRadius)
                                {
                                    neighborCount++;
                                }
                            }
                        }

                        if (neighborCount > bestNeighborCount)
                        {
                            target = randomEnemy;
                            bestNeighborCount = neighborCount;
                        }
                    }

                    // If every sample counted zero, for example because all enemies are marked,
                    // the last sampled enemy is used even if it is marked.
                    if (target == null)
                    {
                        target = randomEnemy;
                    }
                }
            }

            if (target != null)
            {
                // shoot at target if chosen
                Vector2 shotPosition = position_ + this.weaponOffset_;
                // The aim point is the target's future position for a shot from shotPosition at
                // the weapon's speed. A true return is treated as a shot fired.
                if (this.weapon_.Update(dt, false, true, bulletManager, -1, shotPosition, target.GetFuturePosition(shotPosition, weapon_.Speed)))
                {
                    // The weapon's damage is recorded on the target through MarkDamage. The
                    // searches above skip enemies whose IsMarked is set.
                    target.MarkDamage(this.weapon_.Damage);

                    // A shot during an attack does not call SetState again.
                    if (this.state_ != GunnerState.ATTACKING)
                    {
                        SetState(GunnerState.ATTACKING);
                    }

                    switch (this.type_)
                    {
                        case GunnerType.NORMAL:
                            AudioManager.PlaySound("Pistol", 0.25f);
                            // The flash is placed a tiny step above the gunner's own layer depth.
                            particleManager.AddFlash(shotPosition, false, layerDepth_ + 0.0001f);
                            break;
                        case GunnerType.TURRET:
                            AudioManager.PlaySound("MachineGun", 0.25f);
                            particleManager.AddFlash(shotPosition, false, layerDepth_ + 0.0001f);
                            break;
                        case GunnerType.DOTER:
                            AudioManager.PlaySound("Bottle", 0.6f);
                            break;
                    }
                }
            }

            // transition to idle animation
            if (state_ == GunnerState.ATTACKING)
            {
                if (this.CompletedAnimation)
                {
                    SetState(GunnerState.IDLE);
                }
            }

            base.Update(dt);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
