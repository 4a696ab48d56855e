/*
 * Plays the game's music and sound effects through static state that every caller shares.
 * Initialize must run first: it hooks the media player's state event, loads every song and sound
 * into name-keyed dictionaries, and starts the opening sound. Songs go through MediaPlayer one at
 * a time. Each sound effect gets its own instance in a fixed slot array, and Update frees the slot
 * once the instance stops. A sound song pauses the music, plays a sound, and lets Update count out
 * the sound's length before resuming the music or switching to the menu song. PlaySong, PauseSong,
 * ResumeSong and StopSong all cancel that pending switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    static class AudioManager
    {
        /// <summary>
        /// What this class last asked the media player to do; the event handler compares it with
        /// MediaPlayer.State to tell a song that ended by itself from one paused or stopped here.
        /// </summary>
        static SongState songState_ = SongState.Stopped;

        static string menuSongName_ = "MenuSong";       //Name of menu song

        static string[] gameSongNames_ =   //Game song name
        {
            "GameSongA",
            "GameSongB",
            "GameSongC",
            "GameSongD",
            "GameSongE",
            "GameSongF"
        };

        /// <summary>
        /// Index of the last game song started, or -1 before any has started, so PlayGameSong knows
        /// which one to skip.
        /// </summary>
        static int gameSongIndex_ = -1;

        /// <summary>
        /// Each name is both the dictionary key and the file name under sfxPath_; the grunt entries
        /// must stay numbered from zero for PlayGruntSound to build their names.
        /// </summary>
        static string[] soundNames_ =        //Sound names
        {
            "ReloadA",
            "ReloadB",
            "ReloadC",

            "Pistol",
            "Shotgun",
            "Rifle",
            "MachineGun",
            "Rocket",

            "Purchase",
            "Scroll",
            "Select",
            "Error",

            "GameOverWin",
            "GameOverLose",

            "WallHit",

            "grunt0",
            "grunt1",
            "grunt2",
            "grunt3",
            "grunt4",

            "SwitchWeapon",

            "Bottle",

            "repair",

            "alarm",
            
            "flicker",

            "end",
            "begin"
        };

        public static float MusicVolume
        {
            get { return MediaPlayer.Volume; }
            set { MediaPlayer.Volume = value; }
        }

        public static float SoundVolume
        {
            get { return SoundEffect.MasterVolume; }        //Sound Effects
            set { SoundEffect.MasterVolume = value; }
        }

        static ContentManager content_;                
        static Dictionary<string, Song> songs_ = new Dictionary<string, Song>();
        static Dictionary<string, SoundEffect> sounds_ = new Dictionary<string, SoundEffect>();

        /// <summary>
        /// Number of sound slots. Static fields initialize in text order, so this must stay above
        /// playingSounds_, or the array would be built while this is still zero.
        /// </summary>
        static int MaxSounds = 32;

        //Delayed music
        static bool delayedSong_ = false;
        /// <summary>
        /// Seconds to wait and seconds waited so far before the delayed song action runs; Update
        /// advances them only while delayedSong_ is set.
        /// </summary>
        static float delayedSongTime_;
        static float delayedSongTimer_;
        /// <summary>
        /// When set, the end of the delay starts the menu song; otherwise it resumes the paused
        /// song.
        /// </summary>
        static bool playMenuSongAfterDelay_ = false;

        /// <summary>
        /// Must run once before any other call; a second call throws as soon as it finds the menu
        /// song already loaded. The opening sound starts with the menu song queued after it.
        /// </summary>
        public static void Initialize(ContentManager content)
        {
            //Create delegate function so that audio manager will be notified when media player state changes
            MediaPlayer.MediaStateChanged += new EventHandler<EventArgs>(HandleSongStateChange);

            //Load the available songs/sounds
            content_ = content;

            LoadSong(menuSongName_);
            foreach (string songName in gameSongNames_)
            {
                LoadSong(songName);
            }

            foreach (string soundName in soundNames_)
            {
                LoadSound(soundName);
            }

            //Play a beginning sound
            PlaySoundSong("flicker", true);
        }

        /// <summary>
        /// The last two states the media player reported, kept so the handler can see the
        /// transition into Stopped and not only the current state.
        /// </summary>
        static MediaState prevMediaState_ = MediaState.Stopped;
        static MediaState currMediaState_ = MediaState.Stopped;

        /// <summary>
        /// Runs on every media player state change. Game songs play without repeat, so when one
        /// ends by itself the player reaches Stopped while songState_ is still Playing, and a new
        /// game song is chosen. A stop that comes straight after a pause is ignored, because the
        /// player goes playing to paused to stopped when the application is deactivated. The
        /// looping menu song is never replaced here.
        /// </summary>
        private static void HandleSongStateChange(object sender, EventArgs e)
        {
            //State has changed so play a new song because one should always be playing
            prevMediaState_ = currMediaState_;
            currMediaState_ = MediaPlayer.State;

            //Check if it finished a song, mediaplayer state gets reset on a new gamestate before song is finished, but only when songState = playing and mediastate = paused
            //For some reason, when deactivating the application, Media: playing->paused->stopped, this avoids
            if (songState_ == SongState.Playing && currMediaState_ == MediaState.Stopped && prevMediaState_ != MediaState.Paused)
            {
                if (currentSongName_ != menuSongName_)          //only play if menusong is not on
                {
                    // Clearing the current song keeps PlaySong's same-song check from skipping the
                    // new start.
                    currentSong_ = null;
                    currentSongName_ = null;
                    PlayGameSong();
                }
            }
        }

        private static void LoadSong(string songName)
        {
            LoadSong(songName, songName);
        }

        /// <summary>
        /// Throws on a duplicate name instead of replacing it. The content path is the music folder
        /// plus songPath, for example audio\music\GameSongA.
        /// </summary>
        private static void LoadSong(string songName, string songPath)
        {
            if (songs_.ContainsKey(songName))
            {
                throw (new InvalidOperationException(string.Format("Song '{0}' has already been loaded", songName)));
            }

            songs_.Add(songName, content_.Load<Song>(musicPath_ + songPath));
        }

        private static void LoadSound(string soundName)
        {
            LoadSound(soundName, soundName);
        }

        private static void LoadSound(string soundName, string soundPath)
        {
            if (sounds_.ContainsKey(soundName))
            {
                throw (new InvalidOperationException(string.Format("Sound '{0}' has already been loaded", soundName)));
            }

            sounds_.Add(soundName, content_.Load<SoundEffect>(sfxPath_ + soundPath));
        }

        public static void PlayMenuSong()
        {
            PlaySong(menuSongName_, true);
        }

        /// <summary>
        /// Picks a random game song that differs from the previous one. After the first pick the
        /// draw range is one shorter, and any draw at or above the previous index moves up by one.
        /// With previous index 2, a draw of 1 stays 1 and a draw of 2 becomes 3, so song 2 cannot
        /// come twice in a row.
        /// </summary>
        public static void PlayGameSong()
        {
            int index;
            //Avoid recent
            if (gameSongIndex_ == -1)
            {
                index = Global.RandomBetweenI(0, gameSongNames_.Length);
                PlayGameSong(index);
            }
            else
            {
                index = Global.RandomBetweenI(0, gameSongNames_.Length - 1);
                if (index >= gameSongIndex_)
                {
                    index++;
                }
                PlayGameSong(index);

            }
        }

        private static void PlayGameSong(int index)
        {
            gameSongIndex_ = index;
            PlaySong(gameSongNames_[gameSongIndex_], false);
        }

        /// <summary>
        /// Cancels any pending delayed song first. Does nothing when the same song is already
        /// playing, so repeated calls from menus don't restart it. On an unknown name, TryGetValue
        /// leaves currentSong_ null before the throw.
        /// </summary>
        private static void PlaySong(string songName, bool loop)
        {
            delayedSong_ = false;
            if (currentSongName_ != songName || songState_ != SongState.Playing)
            {
                if (!songs_.TryGetValue(songName, out currentSong_))
                {
                    throw (new ArgumentException(string.Format("Song '{0}' not found", songName)));
                }

                currentSongName_ = songName;
                MediaPlayer.IsRepeating = loop;
                songState_ = SongState.Playing;
                MediaPlayer.Play(currentSong_);
            }
        }

        /// <summary>
        /// Pause, resume and stop each cancel a pending delayed song and act only once a song has
        /// started and the state would change.
        /// </summary>
        public static void PauseSong()
        {
            delayedSong_ = false;
            if (currentSong_ != null && songState_ != SongState.Paused)
            {
                songState_ = SongState.Paused;
                MediaPlayer.Pause();
            }
        }

        public static void ResumeSong()
        {
            delayedSong_ = false;
            if (currentSong_ != null && songState_ == SongState.Paused)
            {
                songState_ = SongState.Playing;
                MediaPlayer.Resume();
            }
        }

        public static void StopSong()
        {
            delayedSong_ = false;
            if (currentSong_ != null && songState_ != SongState.Stopped)
            {
                songState_ = SongState.Stopped;
                MediaPlayer.Stop();
            }
        }

        #region Sound

        /// <summary>
        /// Ignored while a delay is already running. Pauses the music, plays the sound once, then
        /// arms the delay with the sound's length in seconds, so Update restarts the music after
        /// the sound ends. A false argument leaves an earlier menu-song request in place. The pause
        /// comes before the name lookup, so an unknown name throws with the music already paused.
        /// </summary>
        public static void PlaySoundSong(string soundName, bool playMenuSongAfterDelay)
        {
            //Dont play sound song if one already playing, it'll cause problems
            if (!delayedSong_)
            {
                if (playMenuSongAfterDelay)
                {
                    playMenuSongAfterDelay_ = true;
                }

                PauseSong();

                //Play the sound, get time, then play song
                SoundEffect soundSong;
                if (!sounds_.TryGetValue(soundName, out soundSong))
                {
                    throw (new ArgumentException(string.Format("Sound '{0}' not found", soundName)));
                }

                PlaySound(soundName);

                delayedSong_ = true;
                delayedSongTime_ = (float)soundSong.Duration.TotalSeconds;
                delayedSongTimer_ = 0.0f;
            }

        }

        /// <summary>
        /// Arms a 2.5 second delay with the menu song to follow, without pausing the song that is
        /// playing.
        /// </summary>
        private static void PlayDelayedMenuSong()           //Play after a sound (this version doesnt stop current song when it begins
        {
            playMenuSongAfterDelay_ = true;
            delayedSong_ = true;
            delayedSongTime_ = 2.5f;
            delayedSongTimer_ = 0.0f;
        }

        /// <summary>
        /// Plays one of the numbered grunt sounds at three quarters volume.
        /// </summary>
        public static void PlayGruntSound()
        {
            PlaySound("grunt" + Global.RandomBetweenI(0, 5), 0.75f);
        }

        static Song currentSong_ = null;

        /// <summary>
        /// One slot for each sound that may play at once; a null slot is free.
        /// </summary>
        static SoundEffectInstance[] playingSounds_ = new SoundEffectInstance[MaxSounds];

        public static void PlaySound(string soundName)
        {
            PlaySound(soundName, 1.0f, 0.0f, 0.0f);
        }

        public static void PlaySound(string soundName, float volume)
        {
            PlaySound(soundName, volume, 0.0f, 0.0f);
        }

        /// <summary>
        /// Throws on an unknown name. When every slot is taken, the sound is dropped without an
        /// error. Each call makes a new instance, which Update or StopAllSounds later disposes. XNA
        /// expects volume from 0 to 1 and pitch and pan from -1 to 1.
        /// </summary>
        public static void PlaySound(string soundName, float volume, float pitch, float pan)
        {
            SoundEffect sound;
            if (!sounds_.TryGetValue(soundName, out sound))
            {
                throw (new ArgumentException(string.Format("Sound '{0}' not found", soundName)));
            }

            int soundIndex = GetAvailableSoundIndex();
            if (soundIndex != -1)
            {
                playingSounds_[soundIndex] = sound.CreateInstance();
                playingSounds_[soundIndex].Volume = volume;
                playingSounds_[soundIndex].Pitch = pitch;
                playingSounds_[soundIndex].Pan = pan;
                playingSounds_[soundIndex].Play();
            }
        }

        /// <summary>
        /// Stops and disposes every live instance and frees its slot; the song is left as it is.
        /// </summary>
        public static void StopAllSounds()
        {
            for (int i = 0; i < playingSounds_.Length; i++)
            {
                if (playingSounds_[i] != null)
                {
                    playingSounds_[i].Stop();
                    playingSounds_[i].Dispose();
                    playingSounds_[i] = null;
                }
            }
        }
        #endregion

        static string currentSongName_ = null;
        /// <summary>
        /// Call each frame with dt in seconds, because the delay length comes from TotalSeconds.
        /// First frees the slots whose instance has stopped, then advances the delay. Both branches
        /// end the delay, since PlaySong and ResumeSong clear delayedSong_.
        /// </summary>
        public static void Update(float dt)
        {
            //Check if sounds are done playing, remove from array
            for (int i = 0; i < playingSounds_.Length; i++)
            {
                if (playingSounds_[i] != null && playingSounds_[i].State == SoundState.Stopped)
                {
                    playingSounds_[i].Dispose();
                    playingSounds_[i] = null;
                }
            }


            //Check if there is a delayed song
            if (delayedSong_)
            {
                delayedSongTimer_ += dt;
                if (delayedSongTimer_ >= delayedSongTime_)
                {
                    if (playMenuSongAfterDelay_)
                    {
                        PlaySong(menuSongName_, true);
                        // Cleared only after the menu song starts, so a later sound song without
                        // the flag resumes the music.
                        playMenuSongAfterDelay_ = false;
                    }
                    else
                    {
                        ResumeSong();
                    }
                }
            }
        }

        #region Helper
        /// <summary>
        /// Returns the first free slot, or -1 when all 32 are in use.
        /// </summary>
        private static int GetAvailableSoundIndex()
        {
            for (int i = 0; i < playingSounds_.Length; i++)
            {
                if (playingSounds_[i] == null)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Folder prefixes put before every song and sound name when loading. All static
        /// initializers have run before Initialize can be called, so their place at the end of the
        /// class does not matter.
        /// </summary>
        static string musicPath_ = "audio\\music\\";
        static string sfxPath_ = "audio\\sfx\\";
    }
}
