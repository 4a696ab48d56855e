/*
 * A weapon sprite that limits its fire rate, counts ammo, reloads and sends bullets to a
 * BulletManager. Initialize copies a WeaponInfo's stats and resets the counters. Update runs each
 * frame with the trigger state and the start and end points; it counts down the fire and reload
 * timers and fires when allowed. Each shot spends one round and starts a reload when the magazine
 * is empty. A shotgun spreads several bullets around the end point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace BlazeIt
{
    class Weapon : Sprite
    {
        float fireTime_;            //Time between shots
        bool automatic_;            //Automatic? (hold shoot button)

        //Bullet stuff
        protected int maxAmmo_;               //Max ammo
        protected float reloadTime_;              //Time to reload

        protected BulletInfo bullet_;

        //Added for and used only by Shotgun
        bool isShotgun_;                      
        float shotgunRadius_;               
        int numBullets_;                    

        /// <summary>
        /// Counts down between shots; only held automatic fire waits for it to reach zero.
        /// </summary>
        float fireTimer_;

        protected int ammo_;
        protected bool reloading_;
        /// <summary>
        /// Counts down from reloadTime_ while reloading_ is set.
        /// </summary>
        protected float reloadTimer_;

        public float Speed
        {
            get { return bullet_.Speed; }
        }

        public int Damage
        {
            get { return bullet_.Damage; }
        }

        public float DamageRadius
        {
            get { return bullet_.DamageRadius; }
        }

        public bool IsShotgun
        {
            get { return isShotgun_; }
        }

        public int NumShotgunBullets
        {
            get { return numBullets_; }
        }

        public PathType BulletPath
        {
            get { return bullet_.PathType; }
        }

        public Weapon()
        { }

        public virtual void Initialize(WeaponInfo info, bool isEnemy)
        {
            base.Initialize(info.Name);

            fireTime_ = info.FireTime;
            automatic_ = info.Automatic;
            maxAmmo_ = info.MaxAmmo;
            reloadTime_ = info.ReloadTime;
            bullet_ = info.Bullet;
            isShotgun_ = info.IsShotgun;
            shotgunRadius_ = info.ShotgunRadius;
            numBullets_ = info.NumBullets;

            Reset();

            // Enemy weapons start mid-reload, so their first shot comes one reload time after
            // setup.
            if (isEnemy)
            {
                reloading_ = true;
            }
        }

        public override void Reset()
        {
            fireTimer_ = 0.0f;

            ammo_ = maxAmmo_;
            reloading_ = false;
            reloadTimer_ = reloadTime_;

            base.Reset();
        }

        public void SetRandomFireTime()
        {
            fireTimer_ = Global.RandomBetweenF(0.0f, fireTime_);        //Used to get volleys going out of sync
        }

        /// <summary>
        /// Returns true when a shot was fired. A press fires at once whenever the weapon is not
        /// reloading, without checking fireTimer_, while holding only fires automatic weapons, and
        /// only once fireTimer_ reaches zero. Ammo is not checked here; Fire starts a reload when
        /// ammo reaches zero, and that blocks further shots until it ends. With fireTime_ 0.1 and
        /// dt 0.016, a held automatic weapon fires every seventh frame.
        /// </summary>
        public virtual bool Update(float dt, bool pressed, bool down, BulletManager bulletManager, int playerIndex, Vector2 sPosition, Vector2 ePosition)
        {
            fireTimer_ -= dt;

            if(reloading_)
            {
                reloadTimer_ -= dt;
                if(reloadTimer_ <= 0.0f)
                {
                    ammo_ = maxAmmo_;
                    reloading_ = false;
                }
            }

            base.Update(dt);

            //Immediate fire OR down and can fire automatic can fire
            if(!reloading_ && (pressed || (automatic_ && down && fireTimer_ <= 0)))
            {
                Fire(bulletManager, playerIndex, sPosition, ePosition);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a reload only when the weapon is not already reloading and the magazine isn't
        /// full, and returns whether it started. The full reloadTime_ applies however many rounds
        /// are left.
        /// </summary>
        public virtual bool Reload()
        {
            if(!reloading_ && ammo_ != maxAmmo_)
            {
                reloadTimer_ = reloadTime_;
                reloading_ = true;
                return true;
            }
            return false;
        }

        protected void Fire(BulletManager bulletManager, int playerIndex, Vector2 sPosition, Vector2 ePosition)
        {
            ammo_--;
            fireTimer_ = fireTime_;

            if (isShotgun_)
            {
                for (int i = 0; i < numBullets_; i++)
                {
                    // Each pellet lands at a random radius and angle within shotgunRadius_ of the
                    // target point. Because the radius is drawn uniformly, pellets gather toward
                    // the centre.
                    float radius = Global.RandomBetweenF(0.0f, shotgunRadius_);
                    float angle = Global.RandomBetweenF(0.0f, MathHelper.TwoPi);

                    //Add to MPos
                    Vector2 adjust = radius * new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                    bulletManager.Add(bullet_, playerIndex, sPosition, ePosition + adjust);
                }
            }
            else
            {
                bulletManager.Add(bullet_, playerIndex, sPosition, ePosition);
            }

            // An empty weapon reloads by itself.
            if (ammo_ == 0)
            {
                Reload();
            }
        }
    }
}
