/*
 * A wall sprite whose image and maximum health come from Stats.Walls for its level; Reset and
 * Update only pass through to the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Wall : Sprite
    {
        int maxHealth_;

        public int MaxHealth
        {
            get { return maxHealth_; }
        }

        /// <summary>
        /// Only the position is set here; Initialize supplies the image name and the health.
        /// </summary>
        public Wall(Vector2 position)
        {
            position_ = position;
        }

        public void Initialize(int level)
        {
            WallInfo wallInfo = Stats.Walls[level];

            base.Initialize(wallInfo.Name);

            maxHealth_ = wallInfo.MaxHealth;
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void Update(float dt)
        {
            base.Update(dt);
        }
    }
}
