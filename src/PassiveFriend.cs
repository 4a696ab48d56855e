/*
 * Abstract base for animated helpers that take a fixed position and are updated with the enemy
 * manager.
 */
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    abstract class PassiveFriend : AnimatedSprite
    {
        protected PassiveFriend(Vector2 position)
        {
            position_ = position;
        }

        public abstract void Initialize();

        public abstract void Update(float dt, EnemyManager enemyManager);
    }
}
