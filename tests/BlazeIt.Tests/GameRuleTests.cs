/*
 * Checks single game rules on objects each test builds for itself. Every check is wrapped in
 * harness_.Do or harness_.Get so it runs on the game's thread after content and Stats are loaded.
 * Where a rule is a formula, the expected values come from the Stats tables, so the checks follow
 * the content. File work, such as clearing saved leaderboards or reading a sheet text file,
 * happens before the game-thread block. Only the reticle check needs the live menus and pads, so
 * it enters and leaves through harness_.ToMain and restores the aim-assist flag it changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace BlazeIt.Tests
{
    // Rules the jobs rest on that need the game's content, run on the game's thread.
    public partial class GameTests
    {
        [Fact]
        public void FortressHealthStaysBetweenZeroAndItsMaximum()
        {
            harness_.Do(() =>
            {
                Fortress fortress = new Fortress();
                fortress.Initialize();
                // A new fortress starts full at the sum of the level-0 house and level-0 wall
                // maxima, and every later check is relative to this sum.
                int max = Stats.Houses[0].MaxHealth + Stats.Walls[0].MaxHealth;
                Assert.Equal(max, fortress.Health);

                // Damage beyond the whole health stops at zero rather than going negative, so the
                // following repair of 5 leaves exactly 5.
                fortress.Damage(max + 10);
                Assert.Equal(0, fortress.Health);
                fortress.Repair(5);
                Assert.Equal(5, fortress.Health);
                // Healing by the full maximum from 5 is capped at max, and a further repair at max
                // leaves it there.
                fortress.Heal(max);
                Assert.Equal(max, fortress.Health);
                fortress.Repair(5);
                Assert.Equal(max, fortress.Health);

                // After 50 damage, the wall upgrade raises health by the gap between wall levels 1
                // and 0 and does not refill the 50 lost points, so MissingHealth is still 50.
                fortress.Damage(50);
                fortress.UpgradeAsset(AssetType.WALL);
                Assert.Equal(max - 50 + Stats.Walls[1].MaxHealth - Stats.Walls[0].MaxHealth, fortress.Health);
                Assert.Equal(50, fortress.MissingHealth);
            });
        }

        [Fact]
        public void AWaveEndsOnlyWhenEverySpawnerIsDoneAndEveryEnemyDead()
        {
            harness_.Do(() =>
            {
                EnemyManager enemies = new EnemyManager();
                Wave wave = new Wave();
                float bossTime = 0;
                int spawned = 0;
                // Plays one campaign wave to its end in 0.25 second steps; each step's enemies are
                // counted and then cleared with Reset, so the field is always empty and no enemy
                // keeps the wave alive.
                void Play(int index)
                {
                    wave.Initialize(GameMode.CAMPAIGN, index, 1);
                    spawned = 0;
                    while (!wave.Update(0.25f, enemies))
                    {
                        // Keeps only the first moment a boss is seen, in seconds (progress
                        // fraction times Stats.WaveTime); the later reset to zero is what lets the
                        // second Play record its own time.
                        if (enemies.Enemies.Any(e => e.IsBoss) && bossTime == 0)
                        {
                            bossTime = wave.TimeProgress * Stats.WaveTime;
                            // A zero-length update with the boss still on the field must not
                            // finish the wave.
                            Assert.False(wave.Update(0.0f, enemies));
                        }
                        spawned += enemies.Enemies.Count;
                        enemies.Reset();
                    }
                }

                // the first waves bring their last spawner (the boss) forward once the field is clear
                Play(0);
                // Enemies counted over every step equal the sum of the wave's spawner counts, so
                // each spawner releases its count exactly once.
                Assert.Equal(Stats.Waves[0].EnemySpawners.Sum(s => s.Count), spawned);
                // With the field always clear, wave 0 brings its boss in between 1 and 35 seconds.
                Assert.InRange(bossTime, 1.0f, 35.0f);
                Assert.False(wave.IsLastWave());

                bossTime = 0;
                Play(6);
                // Wave index 6 keeps its boss at 36 to 36.5 seconds even with an empty field.
                Assert.InRange(bossTime, 36.0f, 36.5f);

                // The last campaign index is the last wave, and in Zerg wave 0 already counts as
                // last.
                wave.Initialize(GameMode.CAMPAIGN, Stats.Waves.Length - 1, 1);
                Assert.True(wave.IsLastWave());
                wave.Initialize(GameMode.ZERG, 0, 1);
                Assert.True(wave.IsLastWave());
            });
        }

        [Fact]
        public void StorageGivesAFreshTableWithoutASaveAndReadsBackWhatWasSaved()
        {
            // Runs off the game thread: every leaderboard file under the data folder is deleted,
            // so the load below must build a new table.
            foreach (string file in Directory.GetFiles(harness_.DataFolder, Stats.LeaderboardsFileName, SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
            harness_.Do(() =>
            {
                Leaderboards fresh = StorageManager.Helper.LoadLeaderboards();
                // Each of the three mode lists of a fresh table has eight rows, all with the gamer
                // tag "????????".
                Assert.All(new[] { fresh.campaignStats_, fresh.zergStats_, fresh.customStats_ },
                    list => Assert.Equal(Enumerable.Repeat("????????", 8), list.Select(s => s.gamerTag_)));

                // After save and load, the added Zerg row heads the Zerg list, that list is still
                // eight rows long, and the campaign list is untouched.
                fresh.Add(new GameStats("Ann", 3, 40, 20, 50, 12, 700), GameMode.ZERG);
                StorageManager.Helper.SaveLeaderboards(fresh);
                Leaderboards loaded = StorageManager.Helper.LoadLeaderboards();
                Assert.Equal("Ann", loaded.zergStats_[0].gamerTag_);
                Assert.Equal(12, loaded.zergStats_[0].kills_);
                Assert.Equal(8, loaded.zergStats_.Count);
                Assert.Equal("????????", loaded.campaignStats_[0].gamerTag_);
            });
        }

        [Fact]
        public void SpriteSheetLinesGiveEachAnimationItsFramesAndSpeed()
        {
            // The sheet text is checked off the game thread, so a content change fails here before
            // the parsing asserts.
            Assert.Equal("batEnemy_0_4_8.png:0_0_360_110", File.ReadLines("Content/gfx/textureSheets/Enemies.txt").First());
            harness_.Do(() =>
            {
                // From that line, the 360 by 110 region is split into 4 frames of 90 pixels (360 /
                // 4), each shown 0.125 seconds; the texture name matches the sheet file, and the
                // second animation sits one row down at y 110.
                SpriteSet bat = TextureManager.GetSpriteSet("batEnemy");
                Assert.Equal("Enemies", bat.textureName_);
                Assert.True(bat.animated_);
                Assert.Equal(3, bat.animations_.Count);
                Assert.Equal(new Rectangle(0, 0, 90, 110), bat.animations_[0].Frame);
                Assert.Equal(4, bat.animations_[0].FrameNum);
                Assert.Equal(0.125f, bat.animations_[0].FrameTime);
                Assert.Equal(new Rectangle(0, 110, 90, 110), bat.animations_[1].Frame);

                // A plain sprite is not animated and has one animation whose frame is its whole
                // rectangle.
                SpriteSet stain = TextureManager.GetSpriteSet("bloodStain0");
                Assert.False(stain.animated_);
                Assert.Equal(new Rectangle(0, 0, 20, 14), Assert.Single(stain.animations_).Frame);
            });
        }

        [Fact]
        public void TheReticleSlowsOverEnemiesWithAimAssistOrWithTheLeftTriggerWithout()
        {
            // Starts on the main menu with pad 0's stick fully right and lets one frame pass
            // before the InputManager below reads it.
            harness_.ToMain();
            harness_.Do(() => harness_.Pads[0].SetStick(true, 1, 0));
            harness_.Frames(1);
            InputManager input = new InputManager(PlayerIndex.One);
            Reticle reticle = new Reticle();
            EnemyManager enemies = new EnemyManager();
            BulletManager bullets = new BulletManager();
            // The reticle update needs a particle manager, so the scene's private one is used.
            ParticleManager particles = harness_.Get(() => Peek.Get<ParticleManager>(harness_.Scene, "particleManager_"));
            Enemy enemy = null;
            PlayerWeapon weapon = null;
            // Sets aim assist, puts the weapon on the enemy's collision centre or on an empty
            // spot, runs one 0.1 second reticle update and returns the X distance moved.
            float Move(bool autoAim, bool overEnemy)
            {
                Global.AutoAimAllowed = autoAim;
                weapon.Position = overEnemy ? enemy.Position + Peek.Get<CollisionBody>(enemy, "collisionBody_").GetCenter() : new Vector2(300, 200);
                Vector2 start = weapon.Position;
                reticle.Update(0.1f, input, bullets, enemies, particles);
                return weapon.Position.X - start.X;
            }
            try
            {
                List<float> free = harness_.Get(() =>
                {
                    reticle.SetPlayerIndex(0);
                    reticle.Initialize(0);
                    weapon = Peek.Get<PlayerWeapon>(reticle, "weapon_");
                    enemies.Add("batEnemy", 500);
                    enemy = enemies.Enemies[0];
                    enemy.Position = new Vector2(600, 500);
                    input.Update(0.1f);
                    return new List<float> { Move(false, false), Move(false, true), Move(true, false), Move(true, true) };
                });
                // A full stick moves 40 pixels per update; an enemy without aim assist, or aim
                // assist without an enemy, changes nothing, and only both together slow it to 0.6,
                // that is 24 pixels.
                Assert.Equal(40.0f, free[0], 0);
                Assert.Equal(free[0], free[1]);
                Assert.Equal(free[0], free[2]);
                Assert.Equal(free[0] * 0.6f, free[3], 3);

                // The trigger is held, a frame passes, and the InputManager is updated again so
                // the reticle sees it.
                harness_.Do(() => harness_.Pads[0].SetTrigger(true, 1));
                harness_.Frames(1);
                List<float> held = harness_.Get(() =>
                {
                    input.Update(0.1f);
                    return new List<float> { Move(false, false), Move(true, false) };
                });
                // Without aim assist the held trigger halves the move to 20 pixels; with aim
                // assist it has no effect off an enemy.
                Assert.Equal(free[0] * 0.5f, held[0], 3);
                Assert.Equal(free[0], held[1]);
            }
            finally
            {
                // Aim assist is a global flag that later tests read, so it is restored and the
                // menus returned to main even when an assert fails.
                harness_.Do(() => Global.AutoAimAllowed = true);
                harness_.ToMain();
            }
        }
    }
}
