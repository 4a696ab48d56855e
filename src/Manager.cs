/*
 * Drives the game's screen flow as a state machine. Each frame, Update ticks the shared
 * multiplayer, audio and vibration systems, then updates only the screen that matches state_,
 * passing state_ by reference so that screen can switch to another one. When the state changed
 * during that call, Update runs exit actions for the old state and then entry actions for the new
 * one: loading leaderboards, pausing or resuming music, and initializing the next screen with data
 * read from the previous screen. Draw renders the game scene behind the gameplay-related screens,
 * then draws the current screen's UI inside one SpriteBatch Begin/End pair. Every screen and the
 * game scene share the input array owned by multiplayerManager_.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    class Manager
    {
        /// <summary>
        /// Owns the per-player InputManager array and the player count that screens, vibration and
        /// the game scene read.
        /// </summary>
        private MultiplayerManager multiplayerManager_;
        /// <summary>
        /// Current screen; screens change it only through the ref parameter of their Update calls.
        /// </summary>
        private MenuState state_;

        private SplashMenu splashMenu_;
        private MainMenu mainMenu_;
        private ModeMenu modeMenu_;
        private CustomSettingsMenu customSettingsMenu_;
        private OptionsMenu optionsMenu_;
        private LeaderboardsMenu leaderboardsMenu_;
        private GameScene gameScene_;
        private ShopMenu shopMenu_;
        private PauseMenu pauseMenu_;
        private GameOverMenu gameOverMenu_;
        private LoadingMenu loadingMenu_;
        private ContinueMenu continueMenu_;

        /// <summary>
        /// Stays null from construction until the first transition away from START, and Save does
        /// nothing while it is null.
        /// </summary>
        private Leaderboards leaderboards_;

        /// <summary>
        /// Invoked without a null check once the EXIT state is handled, so it must be assigned
        /// before that state can be reached.
        /// </summary>
        public ExitEventHandler Exit;

        public Manager(Game game)
        {
            // Must run before the menus are built, because the ShopMenu constructor below reads
            // Stats.ShopPosition.
            Stats.Initialize();

            multiplayerManager_ = new MultiplayerManager();
            state_ = MenuState.SPLASH;
            
            splashMenu_ = new SplashMenu();
            mainMenu_ = new MainMenu(multiplayerManager_.Inputs);
            modeMenu_ = new ModeMenu();
            customSettingsMenu_ = new CustomSettingsMenu();
            optionsMenu_ = new OptionsMenu();
            leaderboardsMenu_ = new LeaderboardsMenu();
            // Needs the game's GraphicsDevice, so the Game must already have one when the Manager
            // is constructed.
            gameScene_ = new GameScene(multiplayerManager_.Inputs, game.GraphicsDevice);
            shopMenu_ = new ShopMenu(Stats.ShopPosition);
            pauseMenu_ = new PauseMenu(multiplayerManager_.Inputs);
            gameOverMenu_ = new GameOverMenu();
            loadingMenu_ = new LoadingMenu();
            continueMenu_ = new ContinueMenu();

            // Leaderboards are not read here; Load runs when the START screen is left.
            leaderboards_ = null;
        }

        private void Load()
        {
            // Replaces any leaderboards held before with the stored copy.
            leaderboards_ = StorageManager.Helper.LoadLeaderboards();
        }

        private void Save()
        {
            // Skips writing when leaderboards were never loaded, for example when exiting before
            // START is left.
            if (leaderboards_ != null)
            {
                StorageManager.Helper.SaveLeaderboards(leaderboards_);
            }
        }

        public void Update(float dt)
        {
            // These shared systems tick every frame, whatever screen is active.
            multiplayerManager_.Update(dt);
            AudioManager.Update(dt);
            VibrationManager.Update(dt, multiplayerManager_.Inputs, multiplayerManager_.NumPlayers);

            InputManager[] inputs = multiplayerManager_.Inputs;

            // Kept so that a state change made by any screen's Update can be detected after the
            // switch.
            MenuState lastState = state_;

            switch (state_)
            {
                case MenuState.SPLASH:
                    splashMenu_.Update(dt, ref state_);
                    break;
                case MenuState.START:
                    // The splash screen keeps updating under the start menu, matching Draw, which
                    // renders both in START.
                    splashMenu_.Update(dt, ref state_);
                    multiplayerManager_.UpdateStartMenu(dt, ref state_);
                    break;
                case MenuState.MAIN:
                    mainMenu_.Update(dt, inputs, ref state_);
                    multiplayerManager_.UpdateSideBar(dt);
                    break;
                case MenuState.MODE:
                    modeMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.CUSTOM_SETTINGS:
                    customSettingsMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.OPTIONS:
                    optionsMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.LEADERBOARDS:
                    leaderboardsMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.GAME:
                    gameScene_.Update(dt, ref state_);
                    break;
                case MenuState.SHOP:
                    // The shop works directly on the game scene's fortress and reticles, so
                    // purchases change the running game.
                    shopMenu_.Update(dt, inputs, gameScene_.Fortress, gameScene_.Reticles, ref state_);
                    break;
                case MenuState.PAUSE:
                    pauseMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.CONTINUE:
                    continueMenu_.Update(dt, inputs, ref state_);
                    break;
                case MenuState.GAMEOVER:
                    // The game scene keeps updating behind the game-over menu, which records
                    // results into the leaderboards.
                    gameScene_.UpdateGameOver(dt);
                    gameOverMenu_.Update(dt, leaderboards_, inputs, ref state_);
                    break;
                case MenuState.LOADING:
                    loadingMenu_.Update(dt, ref state_);
                    break;
                case MenuState.EXIT:
                    Save();
                    Exit();
                    break;
            }

            // Transition hooks run once per change, exit actions before entry actions. Example:
            // PAUSE to MAIN first resumes the song, then the MAIN entry plays the menu song
            // because lastState is PAUSE.
            if (state_ != lastState)
            {
                switch (lastState)
                {
                    case MenuState.START:
                        Load();
                        break;
                    case MenuState.PAUSE:
                        AudioManager.ResumeSong();
                        break;
                    case MenuState.LOADING:
                        // Leaving LOADING starts the scene with the mode, wave and cash stored by
                        // loadingMenu_.Initialize on entry.
                        gameScene_.Initialize(loadingMenu_.Mode, loadingMenu_.StartWaveIndex, loadingMenu_.StartCash, multiplayerManager_.NumPlayers);
                        break;
                }
                switch (state_)
                {
                    case MenuState.PAUSE:
                        AudioManager.PauseSong();
                        VibrationManager.TurnOff(multiplayerManager_.Inputs, multiplayerManager_.NumPlayers);
                        // Gives the pause menu the index of the player the game scene reports as
                        // having paused.
                        pauseMenu_.Initialize(true, gameScene_.PausePlayerIndex);
                        break;
                    case MenuState.MAIN:
                        if (lastState == MenuState.PAUSE)
                        {
                            AudioManager.PlayMenuSong();
                        }
                        VibrationManager.TurnOff(multiplayerManager_.Inputs, multiplayerManager_.NumPlayers);
                        mainMenu_.Initialize();
                        break;
                    case MenuState.SHOP:
                        VibrationManager.TurnOff(multiplayerManager_.Inputs, multiplayerManager_.NumPlayers);
                        // Vibration is stopped before the shop opens over the game scene's current
                        // fortress and reticles.
                        shopMenu_.Initialize(0, multiplayerManager_.NumPlayers, gameScene_.Fortress, gameScene_.Reticles);
                        break;
                    case MenuState.GAMEOVER:
                        gameOverMenu_.Initialize(gameScene_, leaderboards_, inputs, multiplayerManager_.NumPlayers);
                        break;
                    case MenuState.LOADING:
                        // The loading settings depend on the screen just left. From
                        // CUSTOM_SETTINGS it goes to SHOP with the chosen wave and cash. From
                        // MODE, CAMPAIGN goes straight to GAME with wave 0 and cash 0, and ZERG
                        // goes to SHOP with wave 0 and Stats.ZergStartCash. For any other
                        // combination, loadingMenu_ keeps its earlier settings.
                        AudioManager.PauseSong();
                        if (lastState == MenuState.CUSTOM_SETTINGS)
                        {
                            loadingMenu_.Initialize(MenuState.SHOP, GameMode.CUSTOM, customSettingsMenu_.SelectedWave, customSettingsMenu_.SelectedCash);
                        }
                        if (lastState == MenuState.MODE)
                        {
                            if (modeMenu_.Mode == GameMode.CAMPAIGN)
                            {
                                loadingMenu_.Initialize(MenuState.GAME, GameMode.CAMPAIGN, 0, 0);
                            }
                            if (modeMenu_.Mode == GameMode.ZERG)
                            {
                                loadingMenu_.Initialize(MenuState.SHOP, GameMode.ZERG, 0, Stats.ZergStartCash);
                            }
                        }
                        break;
                    case MenuState.GAME:
                        // Coming from CONTINUE, the scene's Continue runs before the begin sound
                        // and wave stats below.
                        if (lastState == MenuState.CONTINUE)
                        {
                            gameScene_.Continue();
                        }
                        // Every entry into GAME except a return from PAUSE plays "begin" and calls
                        // SaveLastWaveStats, so unpausing does not repeat them.
                        if (lastState != MenuState.PAUSE)
                        {
                            AudioManager.PlaySound("begin");
                            gameScene_.SaveLastWaveStats();
                        }
                        break;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // These five states show the running game scene underneath. It is drawn before Begin
            // below, so GameScene.Draw manages its own batching.
            if (state_ == MenuState.GAME || state_ == MenuState.SHOP || state_ == MenuState.PAUSE ||
                state_ == MenuState.CONTINUE || state_ == MenuState.GAMEOVER)
            {
                gameScene_.Draw(spriteBatch);
            }

            // All screen UI shares this one batch, so each screen's Draw must not call Begin or
            // End itself.
            spriteBatch.Begin();

            switch (state_)
            {
                case MenuState.SPLASH:
                    splashMenu_.Draw(spriteBatch);
                    break;
                case MenuState.START:
                    multiplayerManager_.DrawStartMenu(spriteBatch);
                    splashMenu_.Draw(spriteBatch);
                    break;
                case MenuState.MAIN:
                    mainMenu_.Draw(spriteBatch);
                    multiplayerManager_.DrawSideBar(spriteBatch, true);
                    break;
                case MenuState.MODE:
                    modeMenu_.Draw(spriteBatch);
                    multiplayerManager_.DrawSideBar(spriteBatch, false);
                    break;
                case MenuState.CUSTOM_SETTINGS:
                    customSettingsMenu_.Draw(spriteBatch);
                    multiplayerManager_.DrawSideBar(spriteBatch, false);
                    break;
                case MenuState.OPTIONS:
                    optionsMenu_.Draw(spriteBatch);
                    break;
                case MenuState.LEADERBOARDS:
                    leaderboardsMenu_.Draw(spriteBatch, leaderboards_);
                    break;
                case MenuState.GAME:
                    // DrawUI gets true only in GAME and PAUSE, and false in SHOP, CONTINUE and
                    // GAMEOVER.
                    gameScene_.DrawUI(spriteBatch, multiplayerManager_.Inputs, true);
                    break;
                case MenuState.SHOP:
                    // Within a batch, later calls draw on top, so the scene UI lands over the shop
                    // here but under the pause menu in PAUSE.
                    shopMenu_.Draw(spriteBatch);
                    gameScene_.DrawUI(spriteBatch, multiplayerManager_.Inputs, false);
                    break;
                case MenuState.PAUSE:
                    gameScene_.DrawUI(spriteBatch, multiplayerManager_.Inputs, true);
                    pauseMenu_.Draw(spriteBatch);
                    break;
                case MenuState.CONTINUE:
                    continueMenu_.Draw(spriteBatch);
                    gameScene_.DrawUI(spriteBatch, multiplayerManager_.Inputs, false);
                    break;
                case MenuState.GAMEOVER:
                    gameOverMenu_.Draw(spriteBatch);
                    gameScene_.DrawUI(spriteBatch, multiplayerManager_.Inputs, false);
                    break;
                // EXIT has no case, so nothing is drawn between Begin and End in that state.
                case MenuState.LOADING:
                    loadingMenu_.Draw(spriteBatch);
                    break;
            }

            spriteBatch.End();
        }
    }
}
