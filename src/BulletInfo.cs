/*
 * Holds one kind of projectile's settings, shared by the bullets that use it. Bullet.Initialize
 * copies every value from it and adds the firing player and the start and end points. All fields
 * are set once in the constructor and exposed read-only.
 */
namespace BlazeIt
{
    class BulletInfo
    {
        private string name_;
        private bool aoe_;
        private int damage_;
        private float damageRadius_;
        private float speed_;
        private float height_;
        private PathType pathType_;
        private bool friendly_;

        public string Name { get { return name_; } }
        public bool Aoe { get { return aoe_; } }
        public int Damage { get { return damage_; } }
        public float DamageRadius { get { return damageRadius_; } }
        public float Speed { get { return speed_; } }
        public float Height { get { return height_; } }
        public PathType PathType { get { return pathType_; } }
        public bool Friendly { get { return friendly_; } }

        /// <summary>
        /// Height matters only for ARC paths, and Aoe decides whether a hit stops at the first
        /// enemy; Bullet.Update and Hit read both.
        /// </summary>
        public BulletInfo(string name, bool aoe, int damage, float damageRadius,
             float speed, float height, PathType pathType, bool friendly)
        {
            name_ = name;
            aoe_ = aoe;
            damage_ = damage;
            damageRadius_ = damageRadius;
            speed_ = speed;
            height_ = height;
            pathType_ = pathType;
            friendly_ = friendly;
        }
    }
}
