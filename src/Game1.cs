using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
  /// <summary>
  /// This is the main type for your game
  /// </summary>
  public class Game1 : Microsoft.Xna.Framework.Game
  {
    GraphicsDeviceManager graphics;
    SpriteBatch spriteBatch;

    Manager manager;

    float total, frameTime, fps;

    public Game1 () {
      // The trial state is read at start-up and again every frame in Update.
      Global.IsTrialMode = Guide.IsTrialMode;
      Content.RootDirectory = "Content";
      StorageManager.Initialize(this);
      GamerServicesComponent gsc = new GamerServicesComponent(this);
      Components.Add(gsc);

      graphics = new GraphicsDeviceManager(this);
      // A 1280x720 back buffer with vsync and a fixed time step means Update runs at a steady
      // rate.
      graphics.PreferredBackBufferWidth = 1280;
      graphics.PreferredBackBufferHeight = 720;
      graphics.SynchronizeWithVerticalRetrace = true;
      graphics.ApplyChanges();      
      IsFixedTimeStep = true;
    }

    /// <summary>
    /// Allows the game to perform any initialization it needs to before starting to run.
    /// This is where it can query for any required services and load any non-graphic
    /// related content.  Calling base.Initialize will enumerate through any components
    /// and initialize them as well.
    /// </summary>
    protected override void Initialize () {
      base.Initialize();
    }

    /// <summary>
    /// LoadContent will be called once per game and is the place to load
    /// all of your content.
    /// </summary>
    protected override void LoadContent () {
      // The content loaders run before Global and the Manager are set up, so the assets are loaded
      // by the time the Manager is constructed.
      spriteBatch = new SpriteBatch(GraphicsDevice);
      TextureManager.Initialize(Content);
      AudioManager.Initialize(Content);
      DrawHelper.Initialize(Content);
      Global.Initialize();
      manager = new Manager(this);
      // The manager's Exit event closes the game.
      manager.Exit += Exit;
    }

    /// <summary>
    /// UnloadContent will be called once per game and is the place to unload
    /// all content.
    /// </summary>
    protected override void UnloadContent () {
    }

    /// <summary>
    /// Allows the game to run logic such as updating the world,
    /// checking for collisions, gathering input, and playing audio.
    /// </summary>
    /// <param name="gameTime">Provides a snapshot of timing values.</param>
    protected override void Update (GameTime gameTime) {
      // The trial state can change while the game runs, so it is refreshed every frame.
      Global.IsTrialMode = Guide.IsTrialMode;
      // The Manager receives the elapsed time in seconds.
      float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;
      manager.Update(dt);
      base.Update(gameTime);
    }

    /// <summary>
    /// This is called when the game should draw itself.
    /// </summary>
    /// <param name="gameTime">Provides a snapshot of timing values.</param>
    protected override void Draw (GameTime gameTime) {
      GraphicsDevice.Clear(Color.Black);
      manager.Draw(spriteBatch);
      base.Draw(gameTime);
    }
  }
}
