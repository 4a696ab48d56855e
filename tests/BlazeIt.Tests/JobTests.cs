/*
 * Plays the real game through its player-facing jobs, one test each, by pressing buttons and
 * moving sticks through harness_ and then checking menu states, timings, audio, rumble and private
 * fields read with Peek. The game and its menus persist across tests, so each test after the first
 * returns with ToMain, and most leave through QuitToMain or the main menu. Job01 instead expects
 * the game still at its splash screen. Every read or change of game objects goes through
 * harness_.Get or harness_.Do. Tests that change options or trial mode set them back before they
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace BlazeIt.Tests
{
    // One test a job of the game, played with the gamepad stand-in on the real Game1.
    [Collection("Game")]
    [TestCaseOrderer("BlazeIt.Tests.JobOrderer", "BlazeIt.Tests")]
    public partial class GameTests
    {
        /// <summary>
        /// Shared game fixture injected by xUnit; tests in the one "Game" collection never run in
        /// parallel with each other.
        /// </summary>
        private readonly GameHarness harness_;

        public GameTests(GameHarness harness)
        {
            harness_ = harness;
        }

        /// <summary>
        /// Reads a private field of the menu manager by its field name on the game thread; the
        /// tests use it to reach menus and the loaded leaderboards.
        /// </summary>
        private T Menu<T>(string name)
        {
            return harness_.Get(() => Peek.Get<T>(harness_.Manager, name));
        }

        [Fact]
        public void Job01_SplashHandsOverToPressStartAndStartJoinsAndLoadsHighScores()
        {
            // States pairs each menu state with the time it was entered, so the splash must come
            // first and the start screen must follow about three seconds later, with the menu song
            // already playing.
            harness_.WaitState(MenuState.START, 10);
            Assert.Equal(MenuState.SPLASH, harness_.States[0].Key);
            Assert.InRange(harness_.States[1].Value, 2.9, 3.2);
            Assert.Equal("MenuSong", harness_.Get(() => Peek.Static<string>(typeof(AudioManager), "currentSongName_")));
            Assert.Equal(MediaState.Playing, harness_.Get(() => MediaPlayer.State));
            // High scores are not loaded until someone presses Start.
            Assert.Null(Menu<Leaderboards>("leaderboards_"));

            // A table saved now, before Start, must be the one that Start loads, which shows as
            // its "Saved" row heading the campaign list.
            Leaderboards saved = new Leaderboards(true);
            saved.Add(new GameStats("Saved", 5, 10, 5, 50, 3, 900), GameMode.CAMPAIGN);
            harness_.Do(() => StorageManager.Helper.SaveLeaderboards(saved));

            harness_.Press("Start");
            harness_.WaitState(MenuState.MAIN, 1);
            Assert.Equal(1, harness_.Get(() => harness_.NumPlayers));
            Assert.Equal("Saved", Menu<Leaderboards>("leaderboards_").campaignStats_[0].gamerTag_);
        }

        [Fact]
        public void Job02_OtherControllersJoinWithAAndLeaveWithB()
        {
            // Pads 1 to 3 join with A, giving four players with the default tags Player 1 to
            // Player 4.
            harness_.ToMain();
            for (int pad = 1; pad < 4; pad++)
            {
                harness_.Press(pad, "A");
            }
            Assert.Equal(4, harness_.Get(() => harness_.NumPlayers));
            Assert.Equal(new[] { "Player 1", "Player 2", "Player 3", "Player 4" },
                harness_.Get(() => harness_.Players.Inputs.Select(i => i.GamerTag).ToArray()));

            // When the third pad leaves, the others close up in order to One, Two and Four; only
            // the first NumPlayers inputs are active.
            harness_.Press(2, "B");
            Assert.Equal(new[] { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Four },
                harness_.Get(() => harness_.Players.Inputs.Take(harness_.NumPlayers).Select(i => i.PlayerIndex).ToArray()));
            // Even after every remaining pad presses B, one player stays joined and the game stays
            // on the main menu.
            harness_.Press(0, "B");
            harness_.Press(1, "B");
            harness_.Press(3, "B");
            Assert.Equal(1, harness_.Get(() => harness_.NumPlayers));
            Assert.Equal(MenuState.MAIN, harness_.Get(() => harness_.State));
        }

        [Fact]
        public void Job03_MenusMoveWithDPadOrStickSelectWithAAndGoBackWithB()
        {
            harness_.ToMain();
            MainMenu main = Menu<MainMenu>("mainMenu_");
            // The main menu has four items; index 1 opens the options and B returns.
            Assert.Equal(4, harness_.Get(() => Peek.Get<List<MenuItem>>(main, "items_").Count));

            harness_.Choose(main, 1);
            harness_.WaitState(MenuState.OPTIONS, 1);
            harness_.Press("B");
            harness_.WaitState(MenuState.MAIN, 1);

            // The stick is pushed down instead of the D-pad, and the check centres it in the same
            // frame the selection reaches index 2, so it cannot move on to index 3.
            harness_.Do(() => harness_.Pads[0].SetStick(true, 0, -0.8f));
            harness_.Until(() =>
            {
                bool moved = Peek.Get<int>(main, "selectionIndex_") == 2;
                if (moved)
                {
                    harness_.Pads[0].SetStick(true, 0, 0);
                }
                return moved;
            }, 2, "the stick to move the selection");
            harness_.Wait(0.2);
            // Index 2 opens the high scores.
            harness_.Press("A");
            harness_.WaitState(MenuState.LEADERBOARDS, 1);
            harness_.Press("B");
            harness_.WaitState(MenuState.MAIN, 1);
        }

        [Fact]
        public void Job04_ModeMenuStartsTheCampaignAndRefusesZergAndCustomInTrial()
        {
            harness_.ToMain();
            // Main menu index 0 opens the mode menu.
            harness_.Choose(Menu<MainMenu>("mainMenu_"), 0);
            harness_.WaitState(MenuState.MODE, 1);
            ModeMenu mode = Menu<ModeMenu>("modeMenu_");
            List<MenuItem> items = harness_.Get(() => Peek.Get<List<MenuItem>>(mode, "items_"));

            // In the trial, choosing the second or third mode keeps the game in the mode menu for
            // half a second and marks the item with the unlock text and a lock sprite.
            foreach (int locked in new[] { 1, 2 })
            {
                harness_.Choose(mode, locked);
                harness_.Wait(0.5);
                Assert.Equal(MenuState.MODE, harness_.Get(() => harness_.State));
                Assert.Equal("(UNLOCK IN FULL VERSION)", harness_.Get(() => Peek.Get<string>(items[locked], "otherText_")));
                Assert.Equal("menuLock", harness_.Get(() => Peek.Get<Sprite>(items[locked], "selectedSprite_").Name));
            }

            // The first mode still starts loading a campaign.
            harness_.Choose(mode, 0);
            harness_.WaitState(MenuState.LOADING, 1);
            harness_.QuitToMain();
        }

        [Fact]
        public void Job05_OptionsSetVolumesVibrationAndAimAssist()
        {
            harness_.ToMain();
            MainMenu main = Menu<MainMenu>("mainMenu_");
            LoadingMenu loading = Menu<LoadingMenu>("loadingMenu_");
            harness_.Choose(main, 1);
            harness_.WaitState(MenuState.OPTIONS, 1);

            // One left press on the first row drops the music volume from 1.0 to 0.9, and two on
            // the second row drop sound to 0.8, so each press is 0.1; A on the next two rows
            // switches vibration and aim assist off.
            harness_.Press("DPadLeft");
            Assert.Equal(0.9f, harness_.Get(() => MediaPlayer.Volume), 3);
            harness_.Press("DPadDown");
            harness_.Press("DPadLeft");
            harness_.Press("DPadLeft");
            Assert.Equal(0.8f, harness_.Get(() => SoundEffect.MasterVolume), 3);
            harness_.Press("DPadDown");
            harness_.Press("A");
            Assert.False(harness_.Get(() => VibrationManager.Allowed));
            harness_.Press("DPadDown");
            harness_.Press("A");
            Assert.False(harness_.Get(() => Global.AutoAimAllowed));
            harness_.Press("B");

            // With aim assist off, the loading screen shows controlsSpriteB_.
            harness_.StartCampaignLoading();
            Assert.True(harness_.Get(() => Peek.Get<Sprite>(loading, "controlsSpriteB_").Visible));
            harness_.QuitToMain();

            // The options reopen on the first row, so the same path with right instead of left
            // restores both volumes to 1.0 and switches both options back on.
            harness_.Choose(main, 1);
            harness_.Press("DPadRight");
            harness_.Press("DPadDown");
            harness_.Press("DPadRight");
            harness_.Press("DPadRight");
            harness_.Press("DPadDown");
            harness_.Press("A");
            harness_.Press("DPadDown");
            harness_.Press("A");
            harness_.Press("B");
            Assert.Equal(1.0f, harness_.Get(() => MediaPlayer.Volume), 3);
            Assert.Equal(1.0f, harness_.Get(() => SoundEffect.MasterVolume), 3);
            Assert.True(harness_.Get(() => VibrationManager.Allowed && Global.AutoAimAllowed));

            harness_.StartCampaignLoading();
            // With aim assist on again, the loading screen hides that sprite.
            Assert.False(harness_.Get(() => Peek.Get<Sprite>(loading, "controlsSpriteB_").Visible));
            harness_.QuitToMain();
        }

        [Fact]
        public void Job06_LoadingLastsThreeAndAHalfSecondsThenTheFirstWave()
        {
            harness_.ToMain();
            LoadingMenu loading = Menu<LoadingMenu>("loadingMenu_");
            harness_.StartCampaignLoading();
            // The loading dots reach three within a second, and the campaign starts within five.
            harness_.Until(() => Peek.Get<string>(loading, "dots_") == "...", 1, "the moving dots");
            harness_.WaitState(MenuState.GAME, 5);

            // The last two recorded states are loading and game, so the gap between their times is
            // the loading length, 3.4 to 3.7 seconds.
            double loaded = harness_.Get(() => harness_.States.Last().Value - harness_.States[harness_.States.Count - 2].Value);
            Assert.InRange(loaded, 3.4, 3.7);
            Assert.Equal(0, harness_.Get(() => harness_.Scene.WaveIndex));
            Assert.Equal(GameMode.CAMPAIGN, harness_.Get(() => harness_.Scene.Mode));
            harness_.QuitToMain();
        }

        [Fact]
        public void Job07_AWaveAttacksTheWallIsShotDownAndEndsInTheShop()
        {
            harness_.ToMain();
            harness_.StartCampaign();
            // Scene parts are taken once; the enemy list is the manager's live list and is read
            // again inside later checks.
            GameScene scene = harness_.Get(() => harness_.Scene);
            Fortress fortress = scene.Fortress;
            Reticle reticle = scene.Reticles[0];
            Wave wave = harness_.Get(() => Peek.Get<Wave>(scene, "wave_"));
            Sprite sun = harness_.Get(() => Peek.Get<Sprite>(Peek.Get<Background>(scene, "background_"), "sun_"));
            List<Enemy> enemies = harness_.Get(() => Peek.Get<EnemyManager>(scene, "enemyManager_").Enemies);
            Assert.True(harness_.Get(() => Peek.Get<float>(wave, "timer_") < 0));
            float sunStart = harness_.Get(() => sun.Position.X);
            int health = harness_.Get(() => fortress.Health);

            // Half a second of the stick at 0.8 to the right must move the reticle more than 50
            // pixels.
            Vector2 start = harness_.Get(() => harness_.ReticlePosition(0));
            harness_.Do(() => harness_.Pads[0].SetStick(true, 0.8f, 0));
            harness_.Wait(0.5);
            harness_.Do(() => harness_.Pads[0].SetStick(true, 0, 0));
            Assert.True(harness_.Get(() => harness_.ReticlePosition(0).X) > start.X + 50);

            // The first enemy walks right, its X growing over half a second.
            harness_.Until(() => enemies.Count > 0, 5, "an enemy");
            Enemy walker = harness_.Get(() => enemies[0]);
            float x = harness_.Get(() => walker.Position.X);
            harness_.Wait(0.5);
            Assert.True(harness_.Get(() => walker.Position.X) > x);

            // An attack on the wall lowers health and makes pad 0 rumble with low-frequency
            // strength above 0.5.
            harness_.Until(() => fortress.Health < health && harness_.Pads[0].LowFrequencyRumble > 0.5f, 30, "an attack on the wall");

            // The first kill pays out: the player has more than 350 and a score effect is on
            // screen.
            harness_.Defend(() => reticle.ReticleStats.Kills > 0, 30, "a kill");
            Assert.True(harness_.Get(() => reticle.Currency) > 350);
            Assert.NotEmpty(harness_.Get(() => Peek.Get<List<ScoreEffect>>(Peek.Get<ParticleManager>(scene, "particleManager_"), "activeScores_")));

            // The trigger is released and a frame passes so the pistol can be seen ready; one shot
            // follows, X starts a reload, and Y leaves the same pistol in place.
            harness_.Do(() => harness_.Pads[0].SetTrigger(false, 0));
            harness_.Frames(1);
            PlayerWeapon pistol = harness_.Get(() => Peek.Get<PlayerWeapon>(reticle, "weapon_"));
            harness_.Until(() => !Peek.Get<bool>(pistol, "reloading_"), 3, "the pistol to be ready");
            harness_.Fire();
            harness_.Press("X");
            Assert.True(harness_.Get(() => Peek.Get<bool>(pistol, "reloading_")));
            harness_.Press("Y");
            Assert.Same(pistol, harness_.Get(() => Peek.Get<PlayerWeapon>(reticle, "weapon_")));

            // On the way to the shop a boss must appear; afterwards the wave index reads 1 and the
            // sun has moved more than 500 pixels.
            bool bossSeen = false;
            harness_.Defend(() =>
            {
                bossSeen = bossSeen || enemies.Any(e => e.IsBoss);
                return harness_.State == MenuState.SHOP;
            }, 120, "the end of the wave");
            Assert.True(bossSeen);
            Assert.Equal(1, harness_.Get(() => scene.WaveIndex));
            Assert.True(harness_.Get(() => sun.Position.X) > sunStart + 500);

            // B ends the shop for the single player before quitting.
            harness_.Press("B");
            harness_.QuitToMain();
        }

        [Fact]
        public void Job08_ShopSellsWhatEachPlayerCanPayThenStartsTheNextWave()
        {
            harness_.ToMain();
            // Pad 1 joins before the campaign starts, so two players use the shop in turn.
            harness_.Press(1, "A");
            harness_.StartCampaign();
            harness_.Defend(() => harness_.State == MenuState.SHOP, 150, "the shop");
            GameScene scene = harness_.Get(() => harness_.Scene);
            Reticle first = scene.Reticles[0];
            ShopMenu shop = Menu<ShopMenu>("shopMenu_");
            MainWindow main = harness_.Get(() => Peek.Get<MainWindow>(shop, "mainWindow_"));
            int cash = harness_.Get(() => first.Currency);

            // A on the item reached by right, down, down buys nothing: cash and count stay the
            // same, while the stats window still shows its effect.
            harness_.Press("DPadRight");
            harness_.Press("DPadDown");
            harness_.Press("DPadDown");
            harness_.Press("A");
            Assert.Equal(cash, harness_.Get(() => first.Currency));
            Assert.Equal(0, harness_.Get(() => scene.Fortress.Assets.GetCount(AssetType.SLOWER)));
            Assert.Equal("-15% Speed", harness_.Get(() => Peek.Get<string>(Peek.Get<StatsWindow>(main, "statsWindow_"), "stats_")));

            // Two presses up reach the dealer, bought for Stats.Dealer.Cost; the windows then show
            // 1 of 20 owned, a price of $200, and daily income of the level-0 house output plus
            // one dealer's output.
            harness_.Press("DPadUp");
            harness_.Press("DPadUp");
            harness_.Press("A");
            Assert.Equal(cash - Stats.Dealer.Cost, harness_.Get(() => first.Currency));
            Assert.Equal(1, harness_.Get(() => scene.Fortress.Assets.GetCount(AssetType.DEALER)));
            Assert.Equal("1/20", harness_.Get(() => Peek.Get<string>(Peek.Get<DescriptionWindow>(main, "descriptionWindow_"), "count_")));
            Assert.Equal("$200", harness_.Get(() => Peek.Get<string>(Peek.Get<PurchaseWindow>(main, "purchaseWindow_"), "price_")));
            Assert.Equal("$" + (Stats.Houses[0].CurrencyOutput + Stats.Dealer.CurrencyOutput) + "/Day", harness_.Get(() => Peek.Get<string>(Peek.Get<FortressWindow>(shop, "fortressWindow_"), "currency_")));

            // B hands the shop to the second player, whose own cash buys a second dealer for the
            // shared fortress while the shop stays open.
            harness_.Press("B");
            Assert.Equal(1, harness_.Get(() => Peek.Get<int>(shop, "playerIndex_")));
            int secondCash = harness_.Get(() => scene.Reticles[1].Currency);
            harness_.Press(1, "DPadRight");
            harness_.Press(1, "A");
            Assert.Equal(secondCash - Stats.Dealer.Cost, harness_.Get(() => scene.Reticles[1].Currency));
            Assert.Equal(2, harness_.Get(() => scene.Fortress.Assets.GetCount(AssetType.DEALER)));
            Assert.Equal(MenuState.SHOP, harness_.Get(() => harness_.State));

            // B from the last player ends the shop and starts wave 1; after quitting, pad 1 leaves
            // so later tests start with one player.
            harness_.Press(1, "B");
            harness_.WaitState(MenuState.GAME, 1);
            Assert.Equal(1, harness_.Get(() => scene.WaveIndex));
            harness_.QuitToMain();
            harness_.Press(1, "B");
            Assert.Equal(1, harness_.Get(() => harness_.NumPlayers));
        }

        [Fact]
        public void Job09_WhatWasBoughtActsInTheNextWave()
        {
            harness_.ToMain();
            harness_.StartCampaign();
            harness_.Defend(() => harness_.State == MenuState.SHOP, 120, "the shop");
            GameScene scene = harness_.Get(() => harness_.Scene);
            Fortress fortress = scene.Fortress;
            Reticle reticle = scene.Reticles[0];
            ShopMenu shop = Menu<ShopMenu>("shopMenu_");
            // Added cash lets every purchase on the route go through.
            harness_.Do(() => reticle.AddCurrency(20000));

            // Walks the shop grid, pressing A once before moving and after each move, except after
            // a move right that lands on column 3.
            foreach (string move in new[] { "", "DPadRight", "DPadDown", "DPadDown", "DPadRight", "DPadUp", "DPadUp", "DPadRight", "DPadDown" })
            {
                if (move != "")
                {
                    harness_.Press(move);
                }
                if (move != "DPadRight" || harness_.Get(() => Peek.Get<int>(shop, "selectionIndexX_")) != 3)
                {
                    harness_.Press("A");
                }
            }
            // The route leaves the house at level 1, one each of the six other asset types, and
            // weapon 1 unlocked.
            Assets assets = fortress.Assets;
            Assert.Equal(1, harness_.Get(() => assets.GetLevel(AssetType.HOUSE)));
            foreach (AssetType type in new[] { AssetType.DEALER, AssetType.REPAIRER, AssetType.SLOWER, AssetType.DOTER, AssetType.TURRET, AssetType.GUNNER })
            {
                Assert.Equal(1, harness_.Get(() => assets.GetCount(type)));
            }
            Assert.True(harness_.Get(() => reticle.Assets.IsWeaponUnlocked(1)));

            // Handlers on three static events record where currency pops up, kills by player -1
            // and each repair; they are attached and detached on the game thread, and detached in
            // finally so no later test keeps feeding them.
            List<Vector2> paid = new List<Vector2>();
            int friendlyKills = 0;
            int repairs = 0;
            AddCurrencyEventHandler pay = (currency, position, duration) => paid.Add(position);
            KilledEnemyEventHandler kill = (player, value, position) => friendlyKills += (player == -1) ? 1 : 0;
            RepairEventHandler repair = strength => repairs++;
            harness_.Do(() =>
            {
                Fortress.AddCurrency += pay;
                Bullet.KilledEnemy += kill;
                Repairer.Repair += repair;
            });
            try
            {
                harness_.Press("B");
                harness_.WaitState(MenuState.GAME, 1);

                int shots = harness_.Get(() => reticle.ReticleStats.Shots);
                harness_.Fire();
                // One Fire now adds eight shots to the player's count.
                Assert.Equal(shots + 8, harness_.Get(() => reticle.ReticleStats.Shots));

                List<Enemy> enemies = harness_.Get(() => Peek.Get<EnemyManager>(scene, "enemyManager_").Enemies);
                Enemy walker = null;
                float lastX = 0;
                float speed = 0;
                // The first pass picks an enemy walking on screen and keeps its X; the next pass,
                // if that enemy is still walking and in the list, multiplies the one-frame X step
                // by 60 to get speed per second at 60 frames a second.
                harness_.Until(() =>
                {
                    if (walker != null && Peek.Get<EnemyState>(walker, "state_") == EnemyState.WALKING && enemies.Contains(walker))
                    {
                        speed = (walker.Position.X - lastX) * 60.0f;
                        return true;
                    }
                    walker = enemies.FirstOrDefault(e => Peek.Get<EnemyState>(e, "state_") == EnemyState.WALKING && e.Position.X > 0);
                    lastX = walker == null ? 0 : walker.Position.X;
                    return false;
                }, 20, "a walking enemy");
                // The measured speed must equal the enemy's own speed scaled by
                // Stats.Slower.Strength, to one decimal.
                Assert.Equal(harness_.Get(() => Peek.Get<float>(walker, "speed_")) * Stats.Slower.Strength, speed, 1);

                int health = 0;
                bool healed = false;
                // Waits until health has risen between two readings, a kill by player -1 is seen,
                // and currency has popped up both at (1125, 350) and somewhere else.
                harness_.Until(() =>
                {
                    healed = healed || fortress.Health > health && health > 0;
                    health = fortress.Health;
                    return healed && friendlyKills > 0 && paid.Contains(new Vector2(1125.0f, 350.0f)) && paid.Any(p => p != new Vector2(1125.0f, 350.0f));
                }, 45, "the house, dealer, repair box and gunners to act");
            }
            finally
            {
                harness_.Do(() =>
                {
                    Fortress.AddCurrency -= pay;
                    Bullet.KilledEnemy -= kill;
                    Repairer.Repair -= repair;
                });
            }
            // The repair count is a plain local, read once the handlers are detached.
            Assert.True(repairs > 0);
            harness_.QuitToMain();
        }

        [Fact]
        public void Job10_PauseStopsTheWaveAndResumesOrQuits()
        {
            harness_.ToMain();
            harness_.StartCampaign();
            // After a second of play, Start pauses the game: music pauses, vibration is off, and
            // the wave's progress stands still for another second.
            harness_.Wait(1);
            harness_.Press("Start");
            harness_.WaitState(MenuState.PAUSE, 1);
            Assert.Equal(MediaState.Paused, harness_.Get(() => MediaPlayer.State));
            Assert.False(harness_.Get(() => Peek.Static<bool>(typeof(VibrationManager), "on_")));
            Wave wave = harness_.Get(() => Peek.Get<Wave>(harness_.Scene, "wave_"));
            float progress = harness_.Get(() => wave.TimeProgress);
            harness_.Wait(1);
            Assert.Equal(progress, harness_.Get(() => wave.TimeProgress));

            // A resumes: music plays again and progress moves on.
            harness_.Press("A");
            harness_.WaitState(MenuState.GAME, 1);
            Assert.Equal(MediaState.Playing, harness_.Get(() => MediaPlayer.State));
            harness_.Wait(0.5);
            Assert.True(harness_.Get(() => wave.TimeProgress) > progress);

            harness_.QuitToMain();
            // Quitting brings the menu song back.
            Assert.Equal("MenuSong", harness_.Get(() => Peek.Static<string>(typeof(AudioManager), "currentSongName_")));

            // a sound song that hands back to the menu song it paused
            harness_.Do(() => AudioManager.PlaySoundSong("flicker", true));
            // The media player stays paused while that sound plays and is playing again 2.5
            // seconds later.
            Assert.Equal(MediaState.Paused, harness_.Get(() => MediaPlayer.State));
            harness_.Wait(2.5);
            Assert.Equal(MediaState.Playing, harness_.Get(() => MediaPlayer.State));
        }

        [Fact]
        public void Job11_DeathRestartsTheWaveFromItsStartOrEndsTheGame()
        {
            harness_.ToMain();
            harness_.StartCampaign();
            GameScene scene = harness_.Get(() => harness_.Scene);
            // Health and cash at the wave's start are kept to compare after a continue.
            int health = harness_.Get(() => scene.Fortress.Health);
            int cash = harness_.Get(() => scene.Reticles[0].Currency);

            // Defending stops at the first kill, so the wall falls and the continue menu appears
            // with health at zero and the earned cash still held.
            harness_.Defend(() => scene.Reticles[0].ReticleStats.Kills > 0, 30, "a kill");
            harness_.WaitState(MenuState.CONTINUE, 120);
            Assert.Equal(0, harness_.Get(() => scene.Fortress.Health));
            Assert.True(harness_.Get(() => scene.Reticles[0].Currency) > cash);

            // Continuing restores the wave-start health and cash and replays wave 0.
            harness_.Press("A");
            harness_.WaitState(MenuState.GAME, 1);
            Assert.Equal(health, harness_.Get(() => scene.Fortress.Health));
            Assert.Equal(cash, harness_.Get(() => scene.Reticles[0].Currency));
            Assert.Equal(0, harness_.Get(() => scene.WaveIndex));

            // A second loss, then the continue menu's second item, leads to game over, and A
            // returns to the main menu.
            harness_.WaitState(MenuState.CONTINUE, 120);
            harness_.Choose(Menu<ContinueMenu>("continueMenu_"), 1);
            harness_.WaitState(MenuState.GAMEOVER, 1);
            harness_.Press("A");
            harness_.WaitState(MenuState.MAIN, 1);
        }

        [Fact]
        public void Job12_GameOverShowsResultsAndEntersTheHighScores()
        {
            harness_.ToMain();
            harness_.StartCampaign();
            Reticle reticle = harness_.Get(() => harness_.Scene.Reticles[0]);
            // Defending stops at the first kill, so the results must show exactly one kill, one
            // wave and a bank equal to all currency earned.
            harness_.Defend(() => reticle.ReticleStats.Kills > 0, 30, "a kill");
            harness_.WaitState(MenuState.CONTINUE, 120);
            harness_.Choose(Menu<ContinueMenu>("continueMenu_"), 1);
            harness_.WaitState(MenuState.GAMEOVER, 1);

            GameOverMenu gameOver = Menu<GameOverMenu>("gameOverMenu_");
            Assert.Equal("GAME OVER", harness_.Get(() => Peek.Get<string>(gameOver, "title_")));
            GameStats stats = harness_.Get(() => Peek.Get<GameStats[]>(gameOver, "stats_")[0]);
            Assert.Equal("Player 1", stats.gamerTag_);
            Assert.Equal(1, stats.waves_);
            Assert.Equal(1, stats.kills_);
            Assert.Equal(harness_.Get(() => reticle.ReticleStats.CurrencyTotal), stats.bank_);
            // The row goes into the campaign high scores, which keep eight rows.
            Leaderboards leaderboards = Menu<Leaderboards>("leaderboards_");
            Assert.Contains(stats, leaderboards.campaignStats_);
            Assert.Equal(8, leaderboards.campaignStats_.Count);

            harness_.Press("A");
            harness_.WaitState(MenuState.MAIN, 1);
        }

        [Fact]
        public void Job13_HighScoresShowTheTopEightOfTheChosenMode()
        {
            harness_.ToMain();
            // Main menu index 2 opens the high scores on the campaign list.
            harness_.Choose(Menu<MainMenu>("mainMenu_"), 2);
            harness_.WaitState(MenuState.LEADERBOARDS, 1);
            LeaderboardsMenu menu = Menu<LeaderboardsMenu>("leaderboardsMenu_");
            ToggleItem toggle = harness_.Get(() => Peek.Get<ToggleItem>(menu, "modeToggle_"));
            Leaderboards leaderboards = Menu<Leaderboards>("leaderboards_");
            Assert.Equal(0, harness_.Get(() => toggle.Index));

            // DPadRight steps the mode toggle to 1 and 2 and wraps back to 0, with two frames
            // after each change.
            foreach (int index in new[] { 1, 2, 0 })
            {
                harness_.Press("DPadRight");
                Assert.Equal(index, harness_.Get(() => toggle.Index));
                harness_.Frames(2);
            }
            Assert.All(new[] { leaderboards.campaignStats_, leaderboards.zergStats_, leaderboards.customStats_ }, list => Assert.Equal(8, list.Count));
            harness_.Press("B");
            harness_.WaitState(MenuState.MAIN, 1);
        }

        [Fact]
        public void Job14_ExitSavesTheHighScoresAndClosesTheGame()
        {
            harness_.ToMain();
            MainMenu main = Menu<MainMenu>("mainMenu_");
            Leaderboards shown = Menu<Leaderboards>("leaderboards_");
            // The selection is back on the first item before three presses down reach the fourth
            // item.
            harness_.Until(() => Peek.Get<int>(main, "selectionIndex_") == 0, 1, "the first item");
            for (int a = 0; a < 3; a++)
            {
                harness_.Press("DPadDown");
            }
            // A is held on the pad directly while Ended is polled off the game thread for up to
            // ten seconds (100 waits of 100 ms).
            harness_.Do(() => harness_.Pads[0].SetButton("A", true));
            for (int a = 0; a < 100 && !harness_.Ended; a++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(harness_.Ended);

            // Exactly one leaderboard file must exist; it is read back with XmlSerializer as a
            // Leaderboards.
            string file = Directory.GetFiles(harness_.DataFolder, Stats.LeaderboardsFileName, SearchOption.AllDirectories).Single();
            Leaderboards saved;
            using (Stream stream = File.OpenRead(file))
            {
                saved = (Leaderboards)new XmlSerializer(typeof(Leaderboards)).Deserialize(stream);
            }
            // The saved campaign list matches the shown one row by row, comparing tag, waves and
            // kills joined into one string, and includes a Player 1 row.
            Assert.Equal(shown.campaignStats_.Select(s => s.gamerTag_ + s.waves_ + s.kills_), saved.campaignStats_.Select(s => s.gamerTag_ + s.waves_ + s.kills_));
            Assert.Contains(saved.campaignStats_, s => s.gamerTag_ == "Player 1");
        }

        [Fact]
        public void Job15_CustomGameStartsAtTheChosenWaveWithTheChosenCash()
        {
            harness_.ToMain();
            // Trial mode is turned off so the custom mode can be chosen, and back on in finally
            // for later tests.
            Guide.IsTrialMode = false;
            try
            {
                harness_.Choose(Menu<MainMenu>("mainMenu_"), 0);
                harness_.Choose(Menu<ModeMenu>("modeMenu_"), 2);
                harness_.WaitState(MenuState.CUSTOM_SETTINGS, 1);
                CustomSettingsMenu custom = Menu<CustomSettingsMenu>("customSettingsMenu_");
                // Four presses right on the first row choose wave 4, two on the second choose 5000
                // cash, and A on the third row starts the game.
                for (int a = 0; a < 4; a++)
                {
                    harness_.Press("DPadRight");
                }
                harness_.Press("DPadDown");
                harness_.Press("DPadRight");
                harness_.Press("DPadRight");
                Assert.Equal(4, harness_.Get(() => custom.SelectedWave));
                Assert.Equal(5000, harness_.Get(() => custom.SelectedCash));
                harness_.Press("DPadDown");
                harness_.Press("A");
                harness_.WaitState(MenuState.LOADING, 1);
                // A custom game loads straight into the shop with the chosen cash, and leaving the
                // shop starts wave index 4.
                harness_.WaitState(MenuState.SHOP, 5);

                GameScene scene = harness_.Get(() => harness_.Scene);
                Assert.Equal(GameMode.CUSTOM, harness_.Get(() => scene.Mode));
                Assert.Equal(5000, harness_.Get(() => scene.Reticles[0].Currency));
                harness_.Press("B");
                harness_.WaitState(MenuState.GAME, 1);
                Assert.Equal(4, harness_.Get(() => scene.WaveIndex));
                harness_.QuitToMain();
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void Job16_ZergStartsInTheShopWith30000ForOneLongLastWave()
        {
            harness_.ToMain();
            // Zerg also needs trial mode off, restored in finally.
            Guide.IsTrialMode = false;
            try
            {
                harness_.Choose(Menu<MainMenu>("mainMenu_"), 0);
                harness_.Choose(Menu<ModeMenu>("modeMenu_"), 1);
                harness_.WaitState(MenuState.LOADING, 1);
                // Zerg loads into the shop with 30000.
                harness_.WaitState(MenuState.SHOP, 5);

                GameScene scene = harness_.Get(() => harness_.Scene);
                Assert.Equal(GameMode.ZERG, harness_.Get(() => scene.Mode));
                Assert.Equal(30000, harness_.Get(() => scene.Reticles[0].Currency));
                harness_.Press("B");
                harness_.WaitState(MenuState.GAME, 1);

                // Progress and game time are sampled after 3 seconds and again 5 seconds later;
                // elapsed time over progress gained is the wave length, e.g. 5 seconds over about
                // 0.0278 progress gives 180 seconds.
                Wave wave = harness_.Get(() => Peek.Get<Wave>(scene, "wave_"));
                harness_.Wait(3);
                double[] start = harness_.Get(() => new[] { wave.TimeProgress, harness_.Time });
                harness_.Wait(5);
                double[] end = harness_.Get(() => new[] { wave.TimeProgress, harness_.Time });
                Assert.Equal(180.0, (end[1] - start[1]) / (end[0] - start[0]), 0);
                Assert.True(harness_.Get(() => wave.IsLastWave()));
                harness_.QuitToMain();
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
