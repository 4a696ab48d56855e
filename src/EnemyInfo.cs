/*
 * Holds one enemy type's settings as read-only values. The constructor copies every argument into
 * a private field once, and each property only returns its field, so nothing in the class can
 * change an instance after it is built.
 */
using System;
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    class EnemyInfo
    {
        private string name_;
        public string Name
        {
            get { return name_; }
        }
        private float speed_;
        public float Speed
        {
            get { return speed_; }
        }
        private int health_;
        public int Health
        {
            get { return health_; }
        }
        private float range_;
        public float Range
        {
            get { return range_; }
        }
        private int value_;
        public int Value
        {
            get { return value_; }
        }
        private bool isBoss_;
        public bool IsBoss
        {
            get { return isBoss_; }
        }

        private WeaponInfo weapon_;
        public WeaponInfo Weapon
        {
            get { return weapon_; }
        }

        private Vector2 weaponOffset_;
        public Vector2 WeaponOffset
        {
            get { return weaponOffset_; }
        }

        private CollisionBodyInfo collisionBody_;
        public CollisionBodyInfo CollisionBody
        {
            get { return collisionBody_; }
        }

        private Vector2 walkOffset_;
        public Vector2 WalkOffset
        {
            get { return walkOffset_; }
        }

        private Vector2 attackOffset_;
        public Vector2 AttackOffset
        {
            get { return attackOffset_; }
        }

        private Vector2 deathOffset_;
        public Vector2 DeathOffset
        {
            get { return deathOffset_; }
        }

        /// <summary>
        /// No argument is checked here: a null name, weapon or collision body, or a negative speed,
        /// health, range or value, is stored unchanged and handed back by the matching property.
        /// </summary>
        public EnemyInfo(string name, float speed, int health, float range, int value, bool isBoss, WeaponInfo weapon, Vector2 weaponOffset, CollisionBodyInfo collisionBody,
                    Vector2 walkOffset, Vector2 attackOffset, Vector2 deathOffset)
        {
            name_ = name;
            speed_ = speed;
            health_ = health;
            range_ = range;
            value_ = value;
            isBoss_ = isBoss;
            weapon_ = weapon;
            weaponOffset_ = weaponOffset;
            collisionBody_ = collisionBody;

            // Walk, attack and death offsets are held as three separate Vector2 values, which are
            // structs and so copied in, so changing the caller's vectors afterwards leaves this
            // instance untouched.
            walkOffset_ = walkOffset;
            attackOffset_ = attackOffset;
            deathOffset_ = deathOffset;
        }
    }
}
