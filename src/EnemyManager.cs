/*
 * Pools enemies. Active ones live in a list that is updated and drawn each frame. Ones that become
 * inactive, or that Reset clears, go onto a stack that Add takes from before it constructs new
 * ones. Add inserts each spawn at a place chosen by comparing its Y position with the active
 * enemies.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class EnemyManager
    {
        /// <summary>
        /// Holds the active enemies, ordered by their Y at the time each was added, with larger Y
        /// first.
        /// </summary>
        List<Enemy> activeEnemies_;
        Stack<Enemy> inactiveEnemies_;

        public List<Enemy> Enemies { get { return activeEnemies_; } }
        public bool AreEnemiesDead
        {
            get
            {
                // True whenever the active list is empty, including before any Add.
                return activeEnemies_.Count == 0;
            }
        }
        public EnemyManager()
        {
            activeEnemies_ = new List<Enemy>();
            inactiveEnemies_ = new Stack<Enemy>();
        }

        public void Initialize()
        {
            Reset();
        }

        public void Reset()
        {
            // Walks backward so that RemoveAt never shifts an element that is still to be visited.
            for (int a = activeEnemies_.Count - 1; a >= 0; --a)
            {
                inactiveEnemies_.Push(activeEnemies_[a]);
                activeEnemies_.RemoveAt(a);
            }
        }

        public void Update(float dt, BulletManager bulletManager, ParticleManager particleManager)
        {
            for (int a = activeEnemies_.Count - 1; a >= 0 ; --a)
            {
                activeEnemies_[a].Update(dt, bulletManager, particleManager);
                // Checked after Update, so an enemy that stops being active this frame goes back
                // to the pool at once.
                if (!activeEnemies_[a].Active)
                {
                    inactiveEnemies_.Push(activeEnemies_[a]);
                    activeEnemies_.RemoveAt(a);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (var enemy in activeEnemies_)
            {
                enemy.Draw(spriteBatch);
            }
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
            foreach (var e in activeEnemies_)
            {

            }
        }

        public void Add(string name, float positionY)
        {
            Enemy e;
            if (inactiveEnemies_.Count > 0)
            {
                e = inactiveEnemies_.Pop();
            }
            else
            {
                e = new Enemy();
            }
            e.Initialize(name, positionY);

            if (e.IsBoss)
            {
                AudioManager.PlaySoundSong("alarm", false);
            }

            // Defaults to the end of the list. Example: with active Y values 500, 300 and 100, a
            // new enemy at 350 gets index 1, and a tie with an existing Y goes after it. Positions
            // that change later are not re-sorted here.
            int goalIndex = activeEnemies_.Count;
            for (int a = 0; a < activeEnemies_.Count; ++a)
            {
                if (positionY > activeEnemies_[a].Position.Y)
                {
                    goalIndex = a;
                    break;
                }
            }

            activeEnemies_.Insert(goalIndex, e);
        }
    }
}
