/*
 * Runs one play session. GameScene owns the wave, background, fortress, the enemy, bullet and
 * particle managers, and four reticles. It steps them each frame and turns fortress death or wave
 * completion into a new MenuState for the caller. Bullet and fortress events come back through
 * handlers that credit currency, hits and kills to reticles. LastWaveStats snapshots fortress
 * health and each reticle's currency and stats so that Continue can roll a wave back to that
 * snapshot. Most loops use numPlayers_, which is only set in Initialize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class LastWaveStats
    {
        int health_;

        int[] currencyHeld_;

        ReticleStats[] reticleStats_;

        /// <summary>
        /// Captures by value: currency is copied as ints and each ReticleStats through its copy
        /// constructor, so later play does not change the snapshot. The arrays are sized from the
        /// reticles passed in, all four here, not from the player count.
        /// </summary>
        public LastWaveStats(int health, Reticle[] reticles)
        {
            health_ = health;

            currencyHeld_ = new int[reticles.Length];
            reticleStats_ = new ReticleStats[reticles.Length];

            for (int a = 0; a < reticles.Length; ++a)
            {
                currencyHeld_[a] = reticles[a].Currency;
                reticleStats_[a] = new ReticleStats(reticles[a].ReticleStats);
            }
        }

        public void LoadInto(Fortress fortress, Reticle[] reticles)
        {
            fortress.Health = health_;

            for (int a = 0; a < reticles.Length; ++a)
            {
                reticles[a].Currency = currencyHeld_[a];
                // Makes a fresh copy on every load, so the stored snapshot stays intact and the
                // same wave can be restored more than once.
                reticles[a].ReticleStats = new ReticleStats(reticleStats_[a]);
            }
        }
    }

    class GameScene
    {
        /// <summary>
        /// Holds the player who pressed Start, recorded when Update switches to the pause menu.
        /// </summary>
        public int PausePlayerIndex { get { return pausePlayerIndex_; } }
        int pausePlayerIndex_ = 0;

        LastWaveStats lastWaveStats_;

        Wave wave_;
        Background background_;
        Fortress fortress_;
        EnemyManager enemyManager_;
        ParticleManager particleManager_;
        Reticle[] reticles_;
        InputManager[] inputs_;
        int numPlayers_;
        BulletManager bulletManager_;

        bool won_;
        int killPlayerIndex_;

        public Fortress Fortress { get { return fortress_; } }
        public Reticle[] Reticles { get { return reticles_; } }

        public int WaveIndex { get { return wave_.Index; } }
        public GameMode Mode { get { return wave_.Mode; } }
        public bool Won { get { return won_; } }

        public GameScene(InputManager[] inputs, GraphicsDevice graphicsDevice)
        {
            inputs_ = inputs;

            wave_ = new Wave();
            background_ = new Background(graphicsDevice);
            fortress_ = new Fortress();
            enemyManager_ = new EnemyManager();
            particleManager_ = new ParticleManager(background_);
            // Always creates four reticles, one per possible controller; only the first
            // numPlayers_ are updated and have their UI drawn.
            reticles_ = new Reticle[4];
            for (int a = 0; a < reticles_.Length; ++a)
            {
                reticles_[a] = new Reticle();
                reticles_[a].SetPlayerIndex(a);
            }
            bulletManager_ = new BulletManager();

            // Attaching the handlers here means KilledEnemy, HitEnemy, DamageFortress and
            // AddCurrency run whenever those events are raised.
            Bullet.KilledEnemy += KilledEnemy;
            Bullet.HitEnemy += HitEnemy;
            Bullet.DamageFortress += DamageFortress;
            Fortress.AddCurrency += AddCurrency;
        }

        public void Initialize(GameMode mode, int startWaveIndex, int startCash, int numPlayers)
        {
            numPlayers_ = numPlayers;

            AudioManager.PlayGameSong();
            wave_.Initialize(mode, startWaveIndex, numPlayers_);
            background_.Initialize();
            fortress_.Initialize();
            enemyManager_.Initialize();
            particleManager_.Initialize();
            for (int a = 0; a < reticles_.Length; ++a)
            {
                reticles_[a].Initialize(startCash);
                reticles_[a].SetPosition();
            }
            bulletManager_.Initialize();

            killPlayerIndex_ = 0;

            // The starting state becomes the first snapshot, so Continue on the opening wave
            // restores the starting health and cash.
            SaveLastWaveStats();
        }

        public void SaveLastWaveStats()
        {
            lastWaveStats_ = new LastWaveStats(fortress_.Health, reticles_);
        }

        void LoadLastWaveStats()
        {
            lastWaveStats_.LoadInto(fortress_, reticles_);
        }

        public void Continue()
        {
            // Resets first and loads second, so the snapshot's health, currency and stats are what
            // remain after each component resets.
            Reset(false);
            LoadLastWaveStats();
        }

        void Reset(bool nextWave)
        {
            wave_.Reset(nextWave, numPlayers_);
            background_.Reset();
            fortress_.Reset();
            enemyManager_.Reset();
            bulletManager_.Reset();
            particleManager_.Reset();

            foreach (var reticle in reticles_)
            {
                reticle.Reset();
            }
        }

        void KilledEnemy(int playerIndex, int value, Vector2 position)
        {
            // A player index of -1 marks a kill with no owning player: its value is split evenly
            // and the kill credit rotates among players.
            if (playerIndex == -1)
            {
                // Shared loot value amongst all reticles
                int share = value / numPlayers_;
                // Integer division drops the remainder: a value of 100 with 3 players gives 33
                // each. AddCurrency also spawns one score particle per player at the same
                // position.
                AddCurrency(share, position, 0.8f);
                reticles_[killPlayerIndex_].AddKill();
                // Rotates round-robin: with 3 players, successive shared kills go to players 0, 1,
                // 2, 0 and so on.
                killPlayerIndex_ = (killPlayerIndex_ + 1) % numPlayers_;
            }
            else
            {
                // Goes to single reticle
                reticles_[playerIndex].AddCurrency(value);
                // Score text is white in single-player and in the player's color otherwise.
                particleManager_.AddScore(value, position,0.8f, numPlayers_ == 1 ? Color.White : reticles_[playerIndex].Color);

                reticles_[playerIndex].AddKill();
            }
        }

        void HitEnemy(int playerIndex)
        {
            if (playerIndex != -1)
            {
                reticles_[playerIndex].AddHit();
            }
        }

        void DamageFortress(int damage)
        {
            VibrationManager.TurnOn(inputs_, numPlayers_);
            AudioManager.PlaySound("WallHit", 0.3f);
            fortress_.Damage(damage);
        }

        void AddCurrency(int currency, Vector2 position, float duration)
        {
            // Every joined player gets the full amount passed in, not a share.
            for (int a = 0; a < numPlayers_; ++a)
            {
                reticles_[a].AddCurrency(currency);
                particleManager_.AddScore(currency, position, duration, Color.White);
            }
        }

        public void Update(float dt, ref MenuState menuState)
        {
            background_.Update(dt, wave_.TimeProgress);
            bulletManager_.Update(dt, fortress_, enemyManager_, particleManager_);

            // A Start press ends this frame early. Later players' reticles, enemies, fortress,
            // particles and the win and lose checks all skip that frame.
            for (int a = 0; a < numPlayers_; ++a)
            {
                reticles_[a].Update(dt, inputs_[a], bulletManager_, enemyManager_, particleManager_);
                if (inputs_[a].IsButtonPressed(Buttons.Start))
                {
                    menuState = MenuState.PAUSE;
                    pausePlayerIndex_ = a;
                    return;
                }
            }
            enemyManager_.Update(dt, bulletManager_, particleManager_);
            fortress_.Update(dt, bulletManager_, enemyManager_, particleManager_);

            particleManager_.Update(dt);

            // Fortress death is checked before the wave, so a loss takes precedence when both
            // happen in the same frame.
            if (fortress_.Health <= 0)
            {
                won_ = false;
                AudioManager.PlaySound("GameOverLose");
                menuState = MenuState.CONTINUE;
            }
            else if (wave_.Update(dt, enemyManager_))
            {
                // Reached when wave_.Update returns true. The last wave ends the game as a win;
                // any other wave resets with nextWave true and opens the shop.
                if (wave_.IsLastWave())
                {
                    won_ = true;
                    menuState = MenuState.GAMEOVER;
                }
                else
                {
                    Reset(true);
                    AudioManager.PlaySound("end");
                    menuState = MenuState.SHOP;
                }
            }
        }

        /// <summary>
        /// Keeps bullets, enemies and particles moving, with no reticle input and no win or lose
        /// checks.
        /// </summary>
        public void UpdateGameOver(float dt)
        {
            bulletManager_.Update(dt, fortress_, enemyManager_, particleManager_);
            enemyManager_.Update(dt, bulletManager_, particleManager_);
            particleManager_.Update(dt);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The background renders its target before Begin, outside the batch used below.
            background_.DrawTarget(spriteBatch);

            // FrontToBack sorting orders sprites by layer depth, so the draw calls below need not
            // follow visual stacking order.
            spriteBatch.Begin(SpriteSortMode.FrontToBack,
                BlendState.AlphaBlend);

            background_.Draw(spriteBatch);
            fortress_.Draw(spriteBatch);
            enemyManager_.Draw(spriteBatch);
            bulletManager_.Draw(spriteBatch);

            particleManager_.Draw(spriteBatch);

            wave_.Draw(spriteBatch);

            spriteBatch.End();
        }

        /// <summary>
        /// Per-player UI is drawn only for joined players, and crosshairs only when the caller asks
        /// for them.
        /// </summary>
        public void DrawUI(SpriteBatch spriteBatch, InputManager[] inputs, bool drawReticles)
        {
            fortress_.DrawUI(spriteBatch);
            int a = 0;
            for (; a < numPlayers_; ++a)
            {
                reticles_[a].DrawUI(spriteBatch, inputs[a]);
            }
            if (drawReticles)
            {
                a = 0;
                for (; a < numPlayers_; ++a)
                {
                    reticles_[a].Draw(spriteBatch);
                }
            }
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
            enemyManager_.DrawDebug(spriteBatch);
            for (int a = 0; a < numPlayers_; ++a)
            {
                reticles_[a].DrawDebug(spriteBatch);
            }

            wave_.DrawDebug(spriteBatch);
        }
    }
}
