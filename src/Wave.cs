/*
 * Runs one wave of enemies at a time. Initialize picks the wave length and start index by game
 * mode, Reset builds a fresh EnemySpawner for each spawner entry of the current wave, and Update
 * advances one timer and passes it to every spawner. Each reset starts the timer at minus
 * nameTime_, and the wave title is drawn while it is at or below zero. Update reports the wave
 * finished only when every spawner is done and the enemy manager reports all enemies dead. Moving
 * on goes through IsLastWave and Reset(true, ...).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Wave
    {
        private GameMode mode_;
        private int index_;
        public int Index
        {
            get { return index_; }
        }
        private float nameTime_ = 2;

        private float timer_;
        private float time_;

        private EnemySpawner[] enemySpawners_;

        /// <summary>
        /// Elapsed over full wave time: negative during the title period, 0.5 at timer 30 of 60,
        /// and above 1 once timer passes time_.
        /// </summary>
        public float TimeProgress
        {
            get { return (timer_ / time_); }
        }

        private bool IsOvertime
        {
            get { return timer_ > time_; }
        }

        public GameMode Mode
        {
            get { return mode_; }
        }

        public Wave()
        {
        }

        public void Initialize(GameMode mode, int startIndex, int numPlayers)
        {
            mode_ = mode;

            if (mode_ == GameMode.ZERG)
            {
                time_ = Stats.ZergWaveTime;
            }
            else
            {
                time_ = Stats.WaveTime;
            }

            index_ = startIndex;
            Reset(false, numPlayers);
        }

        public void Reset(bool nextWave, int numPlayers)
        {
            if (nextWave)
            {
                index_ += 1;
            }

            WaveInfo waveInfo;
            if (mode_ == GameMode.ZERG)
            {
                waveInfo = Stats.ZergWave;
            }
            else
            {
                // Outside ZERG the index reads Stats.Waves directly, so an index at or past its
                // length throws; IsLastWave reports whether the next index would reach that
                // length.
                waveInfo = Stats.Waves[index_];
            }

            enemySpawners_ = new EnemySpawner[waveInfo.EnemySpawners.Length];
            for (int i = 0; i < enemySpawners_.Length; ++i)
            {
                enemySpawners_[i] = new EnemySpawner();
                enemySpawners_[i].Initialize(waveInfo.EnemySpawners[i], numPlayers);
            }

            // With nameTime_ at 2, the timer runs from -2 up to 0 before the title stops drawing.
            timer_ = -nameTime_;
        }

        public bool Update(float dt, EnemyManager enemyManager)
        {
            timer_ += dt;

            bool spawnersDone = true;

            for (int i = 0; i < enemySpawners_.Length; ++i)
            {
                enemySpawners_[i].Update(timer_, enemyManager);

                // After one unfinished spawner is found, later spawners are still updated but no
                // longer checked.
                if (spawnersDone)
                {
                    if (!enemySpawners_[i].IsDone)
                    {
                        // Outside ZERG and for index 0 to 5, an unfinished last spawner is forced
                        // when no enemies are alive; since this check runs only while spawnersDone
                        // is still true, every earlier spawner must already be done.
                        if (mode_ != GameMode.ZERG && index_ < 6 && i == enemySpawners_.Length - 1 && enemyManager.AreEnemiesDead)
                        {
                            enemySpawners_[i].Force(enemyManager);
                        }

                        spawnersDone = false;
                    }
                }

            }

            // A forced spawner still set spawnersDone to false above, so the frame that forces it
            // returns false.
            if (spawnersDone && enemyManager.AreEnemiesDead)
            {
                return true;
            }

            return false;
        }

        public bool IsLastWave()
        {
            int nextWaveIndex = index_ + 1;

            if (mode_ == GameMode.ZERG)
            {
                // ZERG uses a single wave definition, so any index of 0 or more counts as last.
                return nextWaveIndex >= 1;
            }
            else
            {
                return nextWaveIndex >= Stats.Waves.Length;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (timer_ <= 0)
            {
                string waveText = "";
                if (mode_ == GameMode.ZERG)
                {
                    waveText = "ZERG";
                }
                else
                {
                    // The last entry of Stats.Waves is titled FINAL WAVE; others show a 1-based
                    // number, so index 0 reads WAVE 1.
                    if (index_ == Stats.Waves.Length - 1)
                    {
                        waveText = "FINAL WAVE";
                    }
                    else
                    {
                        waveText = "WAVE " + (index_ + 1).ToString();
                    }
                }

                DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDeco120, waveText, new Vector2(640, 440), Color.Black);
            }
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
            DrawHelper.DrawText(spriteBatch, Fonts.Font, index_.ToString() + " " + timer_.ToString() + "/" + time_.ToString(), new Vector2(300, 0));
            DrawHelper.DrawText(spriteBatch, Fonts.Font, mode_.ToString(), new Vector2(300, 20));
        }
    }
}
