/*
 * Holds one weapon type's settings for Weapon.Initialize to read: fire interval, automatic mode,
 * magazine size, reload time, bullet type and optional shotgun spread. The shorter constructor
 * fills in the defaults for a weapon that is not a shotgun.
 */
namespace BlazeIt
{
    class WeaponInfo
    {
        string name_;             //Name of weapon
        float fireTime_;             //Time between shots
        bool automatic_;            //Automatic? (hold shoot button)
                                    //Bullet stuff
        int maxAmmo_;               //Max ammo
        float reloadTime_;              //Time to reload

        BulletInfo bullet_;
        
        //Added for and used only by Shotgun
        bool isShotgun_;                      
        float shotgunRadius_;               
        /// <summary>
        /// Pellets per shot; the short constructor sets 1.
        /// </summary>
        int numBullets_; 
                   
        public string Name
        {
            get { return name_; }
        }

        public float FireTime
        {
            get { return fireTime_; }
        }

        public bool Automatic
        {
            get { return automatic_; }
        }

        public int MaxAmmo
        {
            get { return maxAmmo_; }
        }

        public float ReloadTime
        {
            get { return reloadTime_; }
        }

        public BulletInfo Bullet
        {
            get { return bullet_; }
        }

        public bool IsShotgun
        {
            get { return isShotgun_; }
        }

        public float ShotgunRadius
        {
            get { return shotgunRadius_; }
        }

        public int NumBullets
        {
            get { return numBullets_; }
        }

        /// <summary>
        /// For a weapon that is not a shotgun: no spread and one bullet per shot.
        /// </summary>
        public WeaponInfo(string name, float fireTime, bool automatic, int maxAmmo, float reloadTime, BulletInfo bullet)
            : this(name, fireTime, automatic, maxAmmo, reloadTime, bullet, false, 0.0f, 1)
        { }

        public WeaponInfo(string name, float fireTime, bool automatic, int maxAmmo, float reloadTime, BulletInfo bullet, bool isShotgun, float shotgunRadius, int numBullets)
        {
            name_ = name;
            fireTime_ = fireTime;
            automatic_ = automatic;
            maxAmmo_ = maxAmmo;
            reloadTime_ = reloadTime;
            bullet_ = bullet;
            isShotgun_ = isShotgun;
            shotgunRadius_ = shotgunRadius;
            numBullets_ = numBullets;
        }

        /// <summary>
        /// Returns the damage of one full magazine, maxAmmo_ times bullet damage, without fire
        /// time, reload time or pellet count; 12 rounds of 25 damage give 300.
        /// </summary>
        public int GetDPS()
        {
            return maxAmmo_ * bullet_.Damage;
        }
    }
}
