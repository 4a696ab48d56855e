/*
 * A passive unit that, on every update, calls Slow with its strength on each enemy the manager
 * holds and then runs the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Slower : PassiveFriend
    {
        float strength_;

        public Slower(Vector2 position) : base(position)
        {
        }

        public override void Initialize()
        {
            SlowerInfo info = Stats.Slower;
            base.Initialize(info.Name);

            strength_ = info.Strength;

            // The bottom-left origin anchors the sprite at its base, and its draw depth follows
            // its Y position between 0.1 and 0.2.
            Origin = new Vector2(0, SourceRect.Height);
            layerDepth_ = Stats.GetFieldLayerDepth(position_.Y,
                0.1f, 0.2f);
        }

        public override void Update(float dt, EnemyManager enemyManager)
        {
            foreach (Enemy enemy in enemyManager.Enemies)
            {
                enemy.Slow(strength_);
            }

            base.Update(dt);
        }
    }
}
