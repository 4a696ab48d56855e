/*
 * Pools Bullet objects for reuse. Live bullets sit in a list that is updated and drawn each frame,
 * and spent ones wait on a stack so that Add reuses them before allocating. A bullet leaves the
 * list when Update finds it inactive or when Reset returns all of them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class BulletManager
    {
        List<Bullet> activeBullets_;
        Stack<Bullet> inactiveBullets_;

        public BulletManager()
        {
            activeBullets_ = new List<Bullet>();
            inactiveBullets_ = new Stack<Bullet>();
        }

        public void Initialize()
        {
            Reset();
        }

        public void Reset()
        {
            // Walking backwards keeps the indexes valid while RemoveAt shrinks the list.
            for (int i = activeBullets_.Count - 1; i >= 0; i--)
            {
                inactiveBullets_.Push(activeBullets_[i]);
                activeBullets_.RemoveAt(i);
            }
        }

        public void Update(float dt, Fortress fortress,
            EnemyManager enemyManager, ParticleManager particleManager)
        {
            for (int i = activeBullets_.Count - 1; i >= 0; i--)
            {
                // Each bullet is checked right after its own update, so one that finishes this
                // frame is pooled before Draw runs.
                activeBullets_[i].Update(dt, fortress, enemyManager, particleManager);

                if (!activeBullets_[i].Active)
                {
                    inactiveBullets_.Push(activeBullets_[i]);
                    activeBullets_.RemoveAt(i);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Bullet bullet in activeBullets_)
            {
                bullet.Draw(spriteBatch);
            }
        }

        public void Add(BulletInfo info, int playerIndex,
            Vector2 sPosition, Vector2 ePosition)
        {
            Bullet bullet;
            if (inactiveBullets_.Count > 0)
            {
                bullet = inactiveBullets_.Pop();
            }
            else
            {
                bullet = new Bullet();
            }
            // A reused bullet receives the new info, player and positions through Initialize.
            bullet.Initialize(info, playerIndex, sPosition, ePosition);
            activeBullets_.Add(bullet);
        }
    }
}
