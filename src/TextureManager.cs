using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics;
using System.IO;

namespace BlazeIt
{
    /// <summary>
    /// Static cache of textures and sprite sets by name. Initialize must run before any lookup of a
    /// sheet sprite, and it needs StorageManager.Helper already set up.
    /// </summary>
    static class TextureManager
    {
        //Content Manager
        static ContentManager content_;

        //Textures
        static string texturePath_ = "gfx/textures";
        /// <summary>
        /// Both folders are relative to the Content root.
        /// </summary>
        static string textureSheetPath_ = "gfx/textureSheets";

        /// <summary>
        /// Keyed by file name without extension, and shared by both folders.
        /// </summary>
        static Dictionary<string, Texture2D> textures_ = new Dictionary<string, Texture2D>();

        /// <summary>
        /// A missing name asserts in debug builds and returns null in release.
        /// </summary>
        public static Texture2D GetTexture(string textureName)
        {
            Texture2D texture;
            if (!textures_.TryGetValue(textureName, out texture))
            {
                Debug.Assert(false, "Texture doesn't exist");
            }
            return texture;
        }
        /// <summary>
        /// A name already loaded is skipped. Plain textures load first, so a sheet with the same
        /// name as a texture would reuse that texture.
        /// </summary>
        static void LoadTexture(string path, string textureName)
        {
            Texture2D texture;
            //If the texture doesn't already exist, add it.
            if (!textures_.TryGetValue(textureName, out texture))
            {
                texture = content_.Load<Texture2D>(path + "\\" + textureName);
                textures_.Add(textureName, texture);
            }
        }


        //Sprite Sets
        static Dictionary<string, SpriteSet> spriteSets_ = new Dictionary<string, SpriteSet>
        {
            {"pixel", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))}, 
		    {"invisible", new SpriteSet("TransparentPixel",  new Rectangle(0, 0, 1, 1))},

            {"healthSymbol", new SpriteSet("HealthSymbol",  new Rectangle(0, 0, 36, 36))},
            {"ammoBarOutline", new SpriteSet("AmmoBarOutline",  new Rectangle(0, 0, 54, 14))},
            {"ammoBarFill", new SpriteSet("AmmoBarFill",  new Rectangle(0, 0, 50, 10))},
            {"bossBarOutline", new SpriteSet("BossHealthBar",  new Rectangle(0, 0, 64, 16))},
            {"bossBarFill", new SpriteSet("BossHealthBar",  new Rectangle(0, 16, 58, 10))},
            {"currencySymbol", new SpriteSet("CurrencySymbol",  new Rectangle(0, 0, 32, 32))},


            {"aButton", new SpriteSet("ButtonA",  new Rectangle(0, 0, 62, 56))},
            {"xButton", new SpriteSet("Buttons",  new Rectangle(32, 0, 32, 32))},
            {"yButton", new SpriteSet("Buttons",  new Rectangle(0, 32, 32, 32))},
            {"bButton", new SpriteSet("ButtonB",  new Rectangle(0, 0, 62, 56))},
            {"middleButton0", new SpriteSet("MiddleButtons",  new Rectangle(0, 0, 58, 56))},
            {"middleButton1", new SpriteSet("MiddleButtons",  new Rectangle(58, 0, 58, 56))},
            {"middleButton2", new SpriteSet("MiddleButtons",  new Rectangle(116, 0, 58, 56))},
            {"middleButton3", new SpriteSet("MiddleButtons",  new Rectangle(174, 0, 58, 56))},

            {"menuSlideBar", new SpriteSet("SliderBar",  new Rectangle(0, 0, 359, 5))},
            {"menuSlider", new SpriteSet("SliderBar",  new Rectangle(0, 7, 50, 23))},
            {"toggleArrow", new SpriteSet("Arrow",  new Rectangle(0, 0, 20, 39))},
            {"selectSprite", new SpriteSet("SelectSprite",  new Rectangle(0, 0, 60, 15))},

            {"nocturnalLogo", new SpriteSet("NocturnalLogo",  new Rectangle(0, 0, 1280, 720))},
            {"menuLock", new SpriteSet("MenuLock",  new Rectangle(0, 0, 31, 45))},
            {"pressStartBackground", new SpriteSet("PressStartBackground",  new Rectangle(0, 0, 1280, 720))},
            {"bossLogo", new SpriteSet("BossLogo",  new Rectangle(0, 0, 653, 353))},
            {"menuBackground", new SpriteSet("MenuBackground", new Rectangle(0, 0, 1280, 720))},
            {"menuBackgroundA", new SpriteSet("MenuBackgroundA", new Rectangle(0, 0, 1024, 576))},
            {"menuBackgroundB", new SpriteSet("MenuBackgroundB", new Rectangle(0, 0, 1066, 600))},
            {"menuBackgroundC", new SpriteSet("MenuBackgroundC", new Rectangle(0, 0, 1280, 720))},
            {"pauseBackground", new SpriteSet("PauseBackground", new Rectangle(0, 0, 236, 263))},
            {"gameOverBackground", new SpriteSet("GameOverBackground", new Rectangle(0, 0, 458, 192))},
            {"playerStatsBackground", new SpriteSet("PlayerUIBackground", new Rectangle(0, 0, 225, 329))},
            {"loadingForegroundA", new SpriteSet("LoadingForegroundA", new Rectangle(0, 0, 1280, 720))},
            {"loadingForegroundB", new SpriteSet("LoadingForegroundB", new Rectangle(0, 0, 271, 50))},
            {"highlightBar", new SpriteSet("HighlightBar", new Rectangle(0, 0, 245, 45))},
            {"aButtonSmall", new SpriteSet("ButtonASmall", new Rectangle(0, 0, 29, 29))},

            {"unlockSymbol", new SpriteSet("UnlockSymbol", new Rectangle(0, 0, 18, 28))},
            {"upgradeSymbol", new SpriteSet("UpgradeSymbol", new Rectangle(0, 0, 16, 21))},

            {"skullSymbol", new SpriteSet("Skull", new Rectangle(0, 0, 20, 26))},

            {"bullet", new SpriteSet("Bullet",  new Rectangle(0, 0, 8, 5))},
            {"bottle", new SpriteSet("Bottle",  new Rectangle(0, 0, 15, 21))},
            {"blood1", new SpriteSet("BloodA", 0, 0, 222, 30, 6, 20)},
		    {"blood", new SpriteSet("BloodB", 0, 0, 340, 45, 5, 16)},
            {"bloodStain", new SpriteSet("BloodA", new Rectangle(37, 0, 37, 30))},

            {"pistolLogo", new SpriteSet("PistolLogo", new Rectangle(0, 0, 70, 36))},
            {"rifleLogo", new SpriteSet("RifleLogo", new Rectangle(0, 0, 140, 30))},
            {"rocketLogo", new SpriteSet("RocketLogo", new Rectangle(0, 0, 139, 28))},
            {"shotgunLogo", new SpriteSet("ShotgunLogo", new Rectangle(0, 0, 140, 29))},
            {"sniperLogo", new SpriteSet("SniperLogo", new Rectangle(0, 0, 140, 33))},
            {"tommyGunLogo", new SpriteSet("TommyGunLogo", new Rectangle(0, 0, 110, 34))},
            {"pistolReticle", new SpriteSet("PistolReticle", new Rectangle(0, 0, 58, 58))},
            {"rifleReticle", new SpriteSet("RifleReticle", new Rectangle(0, 0, 58, 58))},
            {"rocketReticle", new SpriteSet("RocketReticle", new Rectangle(0, 0, 58, 58))},
            {"shotgunReticle", new SpriteSet("ShotgunReticle", new Rectangle(0, 0, 58, 58))},
            {"sniperReticle", new SpriteSet("SniperReticle", new Rectangle(0, 0, 58, 58))},
            {"tommyGunReticle", new SpriteSet("TommyGunReticle", new Rectangle(0, 0, 58, 58))},

            {"playerUIBackground", new SpriteSet("PlayerUIBackgroundTransparent", new Rectangle(0, 0, 212, 139))},
            {"playerUIWhiteRect", new SpriteSet("PlayerUIWhiteRect", new Rectangle(0, 0, 138, 20))},
            {"fortressHealthBarOutline", new SpriteSet("FortressHealthBarOutline", new Rectangle(0, 0, 220, 41))},
            {"fortressHealthBarFill", new SpriteSet("FortressHealthBarFill", new Rectangle(0, 0, 214, 35))},
            {"enemy1", new SpriteSet("NoseEnemyA", new List<AnimationData>{new AnimationData(new Rectangle(0, 0, 614, 985), 1.0f, 1),
                                                                           new AnimationData(new Rectangle(0, 0, 614, 985), 1.0f, 1),
                                                                           new AnimationData(new Rectangle(0, 0, 614, 985), 1.0f, 1)})},

            {"ground", new SpriteSet("Ground",  new Rectangle(0, 0, 1280, 481))},
            {"trees", new SpriteSet("Trees",  new Rectangle(0, 0, 1280, 174))},
            {"sky", new SpriteSet("Sky",  new Rectangle(0, 0, 1280, 242))},
            {"sun", new SpriteSet("Sun",  new Rectangle(0, 0, 156, 157))},

            {"house0", new SpriteSet("HouseA",  new Rectangle(0, 0, 379, 320))},
            {"house1", new SpriteSet("HouseB",  new Rectangle(0, 0, 381, 329))},
            {"house2", new SpriteSet("HouseC",  new Rectangle(0, 0, 375, 396))},
            {"house3", new SpriteSet("HouseD",  new Rectangle(0, 0, 451, 452))},

            {"wall0", new SpriteSet("WallA",  new Rectangle(0, 0, 164, 449))},
            {"wall1", new SpriteSet("WallB",  new Rectangle(0, 0, 166, 454))},
            {"wall2", new SpriteSet("WallC",  new Rectangle(0, 0, 170, 452))},
            {"wall3", new SpriteSet("WallD",  new Rectangle(0, 0, 189, 467))},

            {"shopMenuBackground", new SpriteSet("ShopMenuBackground",  new Rectangle(0, 0, 1063, 680))},

            {"house0Logo", new SpriteSet("HouseALogo",  new Rectangle(0, 0, 95, 78))},
            {"house1Logo", new SpriteSet("HouseBLogo",  new Rectangle(0, 0, 100, 78))},
            {"house2Logo", new SpriteSet("HouseCLogo",  new Rectangle(0, 0, 96, 102))},
            {"house3Logo", new SpriteSet("HouseDLogo",  new Rectangle(0, 0, 95, 109))},
            
            {"wall0Logo", new SpriteSet("WallALogo",  new Rectangle(0, 0, 79, 89))},
            {"wall1Logo", new SpriteSet("WallBLogo",  new Rectangle(0, 0, 85, 90))},
            {"wall2Logo", new SpriteSet("WallCLogo",  new Rectangle(0, 0, 86, 87))},
            {"wall3Logo", new SpriteSet("WallDLogo",  new Rectangle(0, 0, 100, 103))},
           
            {"gunnerLogo", new SpriteSet("GunnerLogo",  new Rectangle(0, 0, 75, 102))},
            {"turretLogo", new SpriteSet("TurretLogo",  new Rectangle(0, 0, 75, 102))},
            {"doterLogo", new SpriteSet("DoterLogo",  new Rectangle(0, 0, 75, 103))},
            {"slowerLogo", new SpriteSet("SlowerLogo",  new Rectangle(0, 0, 67, 89))},

            {"dealerLogo", new SpriteSet("DealerLogo",  new Rectangle(0, 0, 75, 100))},
            {"firstAidLogo", new SpriteSet("FirstAidLogo",  new Rectangle(0, 0, 62, 72))},
            {"repairerLogo", new SpriteSet("RepairerLogo",  new Rectangle(0, 0, 96, 72))},
            {"pistolShopLogo", new SpriteSet("PistolShopLogo",  new Rectangle(0, 0, 132, 66))},
            {"shotgunShopLogo", new SpriteSet("ShotgunShopLogo",  new Rectangle(0, 0, 209, 42))},
            {"rifleShopLogo", new SpriteSet("RifleShopLogo",  new Rectangle(0, 0, 223, 45))},
            {"sniperShopLogo", new SpriteSet("SniperShopLogo",  new Rectangle(0, 0, 220, 49))},
            {"tommyGunShopLogo", new SpriteSet("TommyGunShopLogo",  new Rectangle(0, 0, 212, 63))},
            {"rocketShopLogo", new SpriteSet("RocketShopLogo",  new Rectangle(0, 0, 221, 41))},

            {"weapon1logo", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
		    {"weapon1reticle", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
            {"weaponBullet1", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},

            {"weapon2logo", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
		    {"weapon2reticle", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
            {"weaponBullet2", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
		    
            {"enemyWeapon0", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))},
            {"enemy0Bullet", new SpriteSet("Pixel",  new Rectangle(0, 0, 1, 1))}

        };

        /// <summary>
        /// Follows the same contract as GetTexture for an unknown name. The returned set is the
        /// shared instance, so changes to it affect every user.
        /// </summary>
        public static SpriteSet GetSpriteSet(string spriteName)
        {
            SpriteSet spriteSet;
            if (!spriteSets_.TryGetValue(spriteName, out spriteSet))
            {
                Debug.Assert(false, "Sprite Set doesn't exist");

            }
            return spriteSet;
        }


        public static void Initialize(ContentManager content)
        {
            // Must be set before LoadSpriteSets, which loads through it.
            content_ = content;

            //Load and Create all textures and sprite sets
            LoadSpriteSets();
        }

        static void LoadSpriteSets()
        {
            // Each name in the sheet folder needs both a loadable texture and a matching .txt
            // descriptor, or loading throws.
            List<string> fileNames = StorageManager.Helper.LoadContentFileNames(texturePath_);
            List<string> sheetFileNames = StorageManager.Helper.LoadContentFileNames(textureSheetPath_);

            //Textures
            foreach (var file in fileNames)
            {
                LoadTexture(texturePath_, file);
            }

            //Texture Sheet
            foreach (var file in sheetFileNames)
            {
                LoadTexture(textureSheetPath_, file);
            }

            //Sprite Sets
            string line = string.Empty;
            // Each descriptor line is split on these characters. Field 0 is the sprite name, and 1
            // to 3 are the animation index, frame count and frames per second. Field 4 is skipped,
            // and 5 to 8 give x, y, width and height on the sheet. A name containing any of these
            // characters shifts every field.
            char[] delimiters = new char[] { '.', '_', ':'};

            foreach (var file in sheetFileNames)
            {
                // Every sprite in a descriptor takes its texture from the sheet with the same file
                // name.
                var textureName = file;

                //open each file
                using (StreamReader sr = new StreamReader("Content/" + textureSheetPath_ + "/" + textureName + ".txt"))
                {
                    //Read each line
                    while ((line = sr.ReadLine()) != null)
                    {
                        //One split of unnecessary characters ahead of time
                        var spriteParams = line.Split(delimiters);

                        //Sprite name and animation settings
                        var spriteName = spriteParams[0];
                        var animationIndex = Int32.Parse(spriteParams[1]);
                        var frames = Int32.Parse(spriteParams[2]);
                        // Frame count and frames per second must both be at least 1, since each is
                        // a divisor below.
                        var framesPerSecond = Int32.Parse(spriteParams[3]);

                        //Animation area on the sheet
                        var animationX = Int32.Parse(spriteParams[5]);
                        var animationY = Int32.Parse(spriteParams[6]);
                        var animationWidth = Int32.Parse(spriteParams[7]);
                        var animationHeight = Int32.Parse(spriteParams[8]);

                        SpriteSet spriteSet = null;
                        // The first line for a name creates its set and each later line appends,
                        // so an animation's index is its place in file order. Sets from the table
                        // above can be extended too.
                        bool contains = spriteSets_.TryGetValue(spriteName, out spriteSet);

                        // A name matching a single-rectangle entry above has a null animation
                        // list, so sheet sprite names must avoid those.
                        if (contains)
                        {
                            // Frame width is the strip width over frames, and frame time is 1 /
                            // fps. For example, 340 wide, 5 frames and 16 fps give 68-pixel frames
                            // shown 0.0625 s each.
                            spriteSet.animations_.Add(new AnimationData(new Rectangle(animationX, animationY, animationWidth / frames, animationHeight), 1.0f / framesPerSecond, frames));
                        }
                        else
                        {
                            //Texture name is the same as the file
                            spriteSet = new SpriteSet(textureName, animationX, animationY, animationWidth, animationHeight, frames, framesPerSecond);
                            // The key is the sprite name from the line, not the file name.
                            spriteSets_.Add(spriteName, spriteSet);
                        }

                    }
                }
            }
        }


    }
}
